using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace Alvolix.Utils
{
    /// <summary>
    /// NgUtils - string, path, file, digest and decompression helpers.
    /// </summary>
    public static class NgUtils
    {
        public const int MD5_DIGEST_LENGTH = 16;

        // Key of the reversible password scrambling; a placeholder like the program's other keys.
        private const string EnDeCodeKey = "ENDECODE_KEY_PLACEHOLDER";

        /// <summary>
        /// Escapes a value for an application/x-www-form-urlencoded body.
        /// </summary>
        public static string UrlEncode(string s)
        {
            return Uri.EscapeDataString(s ?? "");
        }

        public static void ChkDir(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        public static string AppendTrailingChar(string s, char c)
        {
            s = s ?? "";
            return (s.Length > 0 && s[s.Length - 1] == c) ? s : s + c;
        }

        /// <summary>
        /// Adds the platform's directory separator unless the path already ends with a '\' or '/'.
        /// </summary>
        public static string IncludeTrailingPathDelimiter(string path)
        {
            path = path ?? "";
            if (path.EndsWith("\\") || path.EndsWith("/"))
                return path;
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The [Description] text of an enum value, or its name when it has none.
        /// </summary>
        public static string GetEnumDesc(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi != null)
            {
                DescriptionAttribute[] attrs = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attrs.Length > 0)
                    return attrs[0].Description;
            }
            return value.ToString();
        }

        /// <summary>
        /// Scrambles or unscrambles a password: the same call does both, so
        /// EnDeCode(EnDeCode(s)) == s. Each printable non-space ASCII char is reflected within
        /// '!'..'~' around a key char, so the result stays printable and never turns into blanks;
        /// other chars pass unchanged.
        /// </summary>
        public static string EnDeCode(string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            const int first = 33, range = 94;
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                int c = s[i];
                if (c >= first && c < first + range)
                {
                    int k = EnDeCodeKey[i % EnDeCodeKey.Length];
                    c = first + (((k - (c - first)) % range) + range) % range;
                }
                sb.Append((char)c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Decodes an LZMA stream from the current position of inStream: 5 property bytes, the
        /// 8-byte little-endian decoded size, then the compressed data. The callback, if any,
        /// gets the input and output progress as percentages.
        /// </summary>
        public static void LzmaDecode(Stream inStream, Stream outStream, pbCallbackHandler pbCallback)
        {
            byte[] properties = new byte[5];
            if (inStream.Read(properties, 0, 5) != 5)
                throw new Exception("LZMA input too short");

            long outSize = 0;
            for (int i = 0; i < 8; i++)
            {
                int v = inStream.ReadByte();
                if (v < 0)
                    throw new Exception("LZMA input too short");
                outSize |= ((long)(byte)v) << (8 * i);
            }
            long compressedSize = inStream.Length - inStream.Position;

            SevenZip.Compression.LZMA.Decoder decoder = new SevenZip.Compression.LZMA.Decoder();
            decoder.SetDecoderProperties(properties);
            decoder.Code(inStream, outStream, compressedSize, outSize,
                pbCallback == null ? null : new LzmaProgress(pbCallback, compressedSize, outSize));
        }

        private class LzmaProgress : SevenZip.ICodeProgress
        {
            private readonly pbCallbackHandler callback;
            private readonly long inTotal, outTotal;

            public LzmaProgress(pbCallbackHandler callback, long inTotal, long outTotal)
            {
                this.callback = callback;
                this.inTotal = inTotal;
                this.outTotal = outTotal;
            }

            public void SetProgress(long inSize, long outSize)
            {
                callback(inTotal > 0 ? inSize * 100 / inTotal : 100, outTotal > 0 ? outSize * 100 / outTotal : 100);
            }
        }

        public static byte[] CalcMd5Digest(string fileName)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return md5.ComputeHash(fs);
            }
        }

        public static bool Md5Compare(byte[] a, byte[] b)
        {
            if (a == null || b == null || a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        /// <summary>
        /// "0aF3..." to bytes; surrounding blanks are ignored.
        /// </summary>
        public static byte[] HexToByteArray(string hex)
        {
            hex = (hex ?? "").Trim();
            byte[] result = new byte[hex.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return result;
        }

        /// <summary>
        /// Elapsed time as h:mm:ss.fff.
        /// </summary>
        public static string TimerString(TimeSpan ts)
        {
            return string.Format("{0}:{1:00}:{2:00}.{3:000}", (int)ts.TotalHours, ts.Minutes, ts.Seconds, ts.Milliseconds);
        }

        /// <summary>
        /// Deletes the files in folder that match the mask (subfolders are left alone). A file
        /// that cannot be deleted, e.g. one still open, is skipped.
        /// </summary>
        public static void EraseFiles(string folder, string mask)
        {
            if (!Directory.Exists(folder))
                return;
            foreach (string f in Directory.GetFiles(folder, mask))
            {
                try { File.Delete(f); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

    }// End NgUtils.
}
