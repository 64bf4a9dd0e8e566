/*
 * Writes one chosen entry of a 7-Zip style archive to a file, acting as the callback the extractor
 * calls during extraction. GetStream opens a file stream only for the entry whose index matches
 * FileNumber in extract mode, and returns a null stream for every other entry. SetOperationResult
 * then closes that stream and prints the result. Both password callbacks report the same fixed
 * password.
 */
using System;
using System.IO;
using AlvolixSevenZip;

namespace Alvolix
{
    class ArchiveExtractCallback: AlvolixSevenZip.IProgress, AlvolixSevenZip.IArchiveExtractCallback, AlvolixSevenZip.ICryptoGetTextPassword2, AlvolixSevenZip.ICryptoGetTextPassword
    {
        /// <summary>
        /// Index of the only archive entry that GetStream writes to FileName.
        /// </summary>
        private uint FileNumber;
        private string FileName;
        private OutStreamWrapper fileStream;

        public ArchiveExtractCallback(uint fileNumber, string fileName)
        {
            this.FileNumber = fileNumber;
            this.FileName = fileName;
        }





        #region IProgress Members
        public void SetTotal(ulong total)
        {
        }

        public void SetCompleted(ref ulong completeValue)
        {
        }

        #endregion

        #region IArchiveExtractCallback Members
        /// <summary>
        /// The parent directory is created first so that File.Create works for a path in a folder
        /// that does not exist yet. Returning kOK with a null stream lets other entries pass
        /// without being written.
        /// </summary>
        public int GetStream(uint index, out ISequentialOutStream outStream, AskMode askExtractMode)
        {
            try
            {


                if (index == FileNumber && askExtractMode == AskMode.kExtract)
                {
                    string dirName = Path.GetDirectoryName(FileName);
                    if (!string.IsNullOrEmpty(dirName))
                        Directory.CreateDirectory(dirName);
                    fileStream = new OutStreamWrapper(File.Create(FileName));
                    outStream = fileStream;
               }
                else
                    outStream = null;
                return (int)OperationResult.kOK;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                outStream = null;
                return (int)OperationResult.kDataError;
            }
        }
        public void PrepareOperation(AskMode askExtractMode)
        {
        }
        /// <summary>
        /// Disposes the stream that GetStream opened, so it relies on GetStream having created one.
        /// </summary>
        public void SetOperationResult(AlvolixSevenZip.OperationResult resultEOperationResult)
        {
            fileStream.Dispose();
            Console.WriteLine(resultEOperationResult);
        }
        #endregion

        #region ICryptoGetTextPassword2 Members
        public void CryptoGetTextPassword2(out bool passwordIsDefined, out string password)
        {
            passwordIsDefined = true;
            password = "<archive-password>";
        }
        #endregion

        #region ICryptoGetTextPassword Members

        public int CryptoGetTextPassword(out string password)
        {
            password = "<archive-password>";
            return 0;
        }

        #endregion
    }
}
