// Stand-in for the LZMA SDK (SevenZip, SevenZip.Compression.LZMA), not available here: the coder
// types ExeUtils uses, with SharpCompress's LZMA decoder and LzmaStream doing the coding.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip
{
    /// <summary>Progress from the LZMA coders: input and output bytes so far.</summary>
    public delegate void SevenZipPbCallbackHandler(long percent, long totpercent);

    public interface ICodeProgress
    {
        void SetProgress(long inSize, long outSize);
    }

    public enum CoderPropID
    {
        DictionarySize,
        PosStateBits,
        LitContextBits,
        LitPosBits,
        Algorithm,
        NumFastBytes,
        MatchFinder,
        EndMarker
    }
}

namespace SevenZip.Compression.LZMA
{
    public class Decoder
    {
        private readonly SharpCompress.Compressors.LZMA.Decoder decoder = new SharpCompress.Compressors.LZMA.Decoder();

        /// <summary>properties: the 5-byte LZMA header (lc/lp/pb byte, then the dictionary size).</summary>
        public void SetDecoderProperties(byte[] properties)
        {
            decoder.SetDecoderProperties(properties);
        }

        /// <summary>Decodes outSize bytes (or up to the end marker when outSize is -1).</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            if (outSize == 0)
                return;
            decoder.Code(inStream, outStream, inSize, outSize, progress == null ? null : new Progress(progress));
        }

        private class Progress : SharpCompress.Compressors.LZMA.ICodeProgress
        {
            private readonly ICodeProgress target;

            public Progress(ICodeProgress target)
            {
                this.target = target;
            }

            public void SetProgress(long inSize, long outSize)
            {
                target.SetProgress(inSize, outSize);
            }
        }
    }

    /// <summary>
    /// LzmaStream takes the dictionary size, fast bytes and end marker; it always codes with
    /// lc 3, lp 0, pb 2, bt4 and the normal algorithm, the values ExeUtils sets.
    /// </summary>
    public class Encoder
    {
        private LzmaEncoderProperties properties = new LzmaEncoderProperties();

        public void SetCoderProperties(CoderPropID[] propIDs, object[] properties)
        {
            bool eos = false;
            int dictionary = 1 << 22, numFastBytes = 32;
            for (int i = 0; i < propIDs.Length; i++)
            {
                if (propIDs[i] == CoderPropID.EndMarker)
                    eos = (bool)properties[i];
                else if (propIDs[i] == CoderPropID.DictionarySize)
                    dictionary = (int)properties[i];
                else if (propIDs[i] == CoderPropID.NumFastBytes)
                    numFastBytes = (int)properties[i];
            }
            this.properties = new LzmaEncoderProperties(eos, dictionary, numFastBytes);
        }

        /// <summary>Writes the 5-byte LZMA properties header.</summary>
        public void WriteCoderProperties(Stream outStream)
        {
            using (LzmaStream lz = new LzmaStream(properties, false, Stream.Null))
                outStream.Write(lz.Properties, 0, 5);
        }

        /// <summary>Codes inStream from its position to its end; the sizes and progress are not used.</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            using (LzmaStream lz = new LzmaStream(properties, false, outStream))
                inStream.CopyTo(lz);
        }
    }
}
