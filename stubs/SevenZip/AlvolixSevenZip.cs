// Stand-in for the 7-zip COM interop (AlvolixSevenZip over 7z.dll, and Microsoft.COM.PropVariant), not
// available here: the same types and callbacks the program uses, with SharpCompress reading the archive.
using System;
using System.IO;
using System.Linq;
using Microsoft.COM;
using SharpCompress.Archives;
using SharpCompress.Readers;

namespace Microsoft.COM
{
    public struct PropVariant
    {
        private object value;

        internal PropVariant(object value)
        {
            this.value = value;
        }

        public object GetObject()
        {
            return value;
        }
    }
}

namespace AlvolixSevenZip
{
    public enum KnownSevenZipFormat
    {
        SevenZip,
        Zip
    }

    public enum ItemPropId : uint
    {
        Path = 3,
        Name = 4,
        IsFolder = 6,
        Size = 7,
        PackedSize = 8,
        Encrypted = 15
    }

    public enum AskMode : int
    {
        kExtract = 0,
        kTest,
        kSkip
    }

    public enum OperationResult : int
    {
        kOK = 0,
        kUnSupportedMethod,
        kDataError,
        kCRCError
    }

    public interface IProgress
    {
        void SetTotal(ulong total);
        void SetCompleted(ref ulong completeValue);
    }

    public interface IArchiveOpenCallback
    {
        void SetTotal(IntPtr files, IntPtr bytes);
        void SetCompleted(IntPtr files, IntPtr bytes);
    }

    public interface ISequentialOutStream
    {
        int Write(byte[] data, uint size);
    }

    public interface IArchiveExtractCallback : IProgress
    {
        int GetStream(uint index, out ISequentialOutStream outStream, AskMode askExtractMode);
        void PrepareOperation(AskMode askExtractMode);
        void SetOperationResult(OperationResult resultEOperationResult);
    }

    public interface ICryptoGetTextPassword
    {
        int CryptoGetTextPassword(out string password);
    }

    public interface ICryptoGetTextPassword2
    {
        void CryptoGetTextPassword2(out bool passwordIsDefined, out string password);
    }

    public interface IInArchive
    {
        /// <summary>Returns 0 when the archive was read, 1 when it is not an archive this reads.</summary>
        int Open(InStreamWrapper stream, ref ulong maxCheckStartPosition, IArchiveOpenCallback openArchiveCallback);
        uint GetNumberOfItems();
        void GetProperty(uint index, ItemPropId propID, ref PropVariant value);
        /// <summary>testMode 0 extracts, any other value tests; each item reports through the callback.</summary>
        void Extract(uint[] indices, uint numItems, int testMode, IArchiveExtractCallback extractCallback);
    }

    public class InStreamWrapper : IDisposable
    {
        internal readonly Stream BaseStream;

        public InStreamWrapper(Stream baseStream)
        {
            BaseStream = baseStream;
        }

        public void Dispose()
        {
            BaseStream.Dispose();
        }
    }

    public class OutStreamWrapper : ISequentialOutStream, IDisposable
    {
        private readonly Stream baseStream;

        public OutStreamWrapper(Stream baseStream)
        {
            this.baseStream = baseStream;
        }

        public int Write(byte[] data, uint size)
        {
            baseStream.Write(data, 0, (int)size);
            return 0;
        }

        public void Dispose()
        {
            baseStream.Dispose();
        }
    }

    /// <summary>
    /// Stands for the loaded 7z.dll; no library file is needed, so the path is not used.
    /// </summary>
    public class SevenZipFormat : IDisposable
    {
        private InArchive created;

        public SevenZipFormat(string sevenZipLibPath)
        {
        }

        public static Guid GetClassIdFromKnownFormat(KnownSevenZipFormat format)
        {
            // This Guid is only the format's number plus one, not a class id that 7-Zip defines,
            // so CreateInArchive accepts only ids made by this method.
            return new Guid((int)format + 1, 0, 0, new byte[8]);
        }

        public IInArchive CreateInArchive(Guid classId)
        {
            int format = BitConverter.ToInt32(classId.ToByteArray(), 0) - 1;
            if (!Enum.IsDefined(typeof(KnownSevenZipFormat), format))
                return null;
            return created = new InArchive();
        }

        public void Dispose()
        {
            if (created != null)
                created.Close();
        }

        private class InArchive : IInArchive
        {
            private Stream stream;
            private long origin;
            private IArchive archive;
            private IArchiveEntry[] entries = new IArchiveEntry[0];

            private void Load(string password)
            {
                Close();
                stream.Position = origin;
                archive = ArchiveFactory.Open(stream, new ReaderOptions { LeaveStreamOpen = true, Password = password });
                entries = archive.Entries.ToArray();
            }

            internal void Close()
            {
                if (archive != null)
                    archive.Dispose();
                archive = null;
            }

            /// <summary>A password is asked for only if the callback answers ICryptoGetTextPassword.</summary>
            private static string AskPassword(object callback)
            {
                string password = null;
                ICryptoGetTextPassword asker = callback as ICryptoGetTextPassword;
                if (asker != null && asker.CryptoGetTextPassword(out password) != 0)
                    password = null;
                return password;
            }

            /// <summary>
            /// This stub ignores maxCheckStartPosition and never reports open progress to
            /// openArchiveCallback; only its password answer is used.
            /// </summary>
            public int Open(InStreamWrapper stream, ref ulong maxCheckStartPosition, IArchiveOpenCallback openArchiveCallback)
            {
                this.stream = stream.BaseStream;
                origin = this.stream.Position;
                try
                {
                    Load(AskPassword(openArchiveCallback));
                    return 0;
                }
                catch (Exception)
                {
                    // Not an archive, or its headers cannot be read (encrypted without a password).
                    return 1;
                }
            }

            public uint GetNumberOfItems()
            {
                return (uint)entries.Length;
            }

            public void GetProperty(uint index, ItemPropId propID, ref PropVariant value)
            {
                IArchiveEntry e = entries[index];
                switch (propID)
                {
                    case ItemPropId.Path:
                    case ItemPropId.Name:
                        value = new PropVariant(e.Key);
                        break;
                    case ItemPropId.IsFolder:
                        value = new PropVariant(e.IsDirectory);
                        break;
                    case ItemPropId.Size:
                        value = new PropVariant((ulong)e.Size);
                        break;
                    case ItemPropId.PackedSize:
                        value = new PropVariant((ulong)e.CompressedSize);
                        break;
                    case ItemPropId.Encrypted:
                        value = new PropVariant(e.IsEncrypted);
                        break;
                    default:
                        value = new PropVariant(null);
                        break;
                }
            }

            public void Extract(uint[] indices, uint numItems, int testMode, IArchiveExtractCallback extractCallback)
            {
                string password = AskPassword(extractCallback);
                if (password != null)
                    Load(password);
                AskMode mode = testMode == 0 ? AskMode.kExtract : AskMode.kTest;
                ulong done = 0;
                extractCallback.SetTotal((ulong)indices.Take((int)numItems).Sum(i => entries[i].Size));
                byte[] buffer = new byte[81920];
                foreach (uint index in indices.Take((int)numItems))
                {
                    ISequentialOutStream outStream;
                    // A non-zero GetStream answer skips only that item in this stub, whereas 7-Zip
                    // stops the whole extraction with that error.
                    if (extractCallback.GetStream(index, out outStream, mode) != 0)
                        continue;
                    extractCallback.PrepareOperation(mode);
                    OperationResult result = OperationResult.kOK;
                    try
                    {
                        using (Stream data = entries[index].OpenEntryStream())
                        {
                            int n;
                            while ((n = data.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                if (outStream != null)
                                    outStream.Write(buffer, (uint)n);
                                done += (ulong)n;
                                extractCallback.SetCompleted(ref done);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Wrong password, bad CRC or damaged data.
                        result = OperationResult.kDataError;
                    }
                    // Every failure is reported here as kDataError, while 7-Zip also reports
                    // kCRCError and kUnSupportedMethod.
                    extractCallback.SetOperationResult(result);
                }
            }
        }
    }
}
