/*
 * Packages the newest ElvoniaLog.*.txt file from the configured log folder into a one-entry zip in
 * the temp folder, then uploads it as a multipart form post. All the work happens in the
 * constructor. It picks the log, calls zipLogFile to write the archive, then reopens that archive
 * to read its length and bytes. It builds the whole post body in memory before sending it.
 * Settings and the HTTP helper come from G.Cfg and G.Http, and when no matching log exists nothing
 * is zipped or sent.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
// SharpZipLib http://www.icsharpcode.net/opensource/sharpziplib/default.aspx
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksums;
using Alvolix;

namespace Alvolix.Distribution
{
    public class SendLog
    {
        const string crlf = "\r\n";
        /// <summary>
        /// Appends ss plus CRLF, so each call adds one line of the multipart body; an empty ss
        /// gives the blank line that ends a part's headers.
        /// </summary>
        void addStr(ref string s, string ss) // string function
            { s += ss + crlf; }
        public SendLog(string subject)
        {
            // create sorted list of elvonia logs
            SortedList logList = new SortedList();
            DirectoryInfo di = new DirectoryInfo(G.Cfg.LogPth);
            // Only the log folder itself is searched, not its subfolders.
            FileInfo[] logFiles = di.GetFiles("ElvoniaLog.*.txt", SearchOption.TopDirectoryOnly);
            foreach (FileInfo fi in logFiles)
                logList.Add(fi.Name, fi.FullName);
            if (logList.Count > 0)
            {
                // SortedList orders its entries by key, here the file name, so the last index
                // holds the greatest name; with ElvoniaLog.a.txt and ElvoniaLog.b.txt present, the
                // b file is the one sent.
                string logPath = (string)logList.GetByIndex(logList.Count - 1);
                string zipFileName = G.Cfg.TempPth + "log.zip";
                string logDate = "";
                // logDate is the text between the first and second dots of the file name, and
                // stays empty if there is no dot.
                string[] fileStr = Path.GetFileName(logPath).Split('.');
                if (fileStr.Length > 1)
                    logDate = fileStr[1];
                if (File.Exists(zipFileName))
                    File.Delete(zipFileName);
                // The archive is written and closed inside zipLogFile before it is opened for
                // reading on the next line.
                zipLogFile(logPath, zipFileName);
                FileStream fs = File.OpenRead(zipFileName);
                // the Boundary separates the post fields.
                string strBoundary = "------7d21fd3431048e";
                string contentType = string.Format("multipart/form-data; boundary="
                    + strBoundary);
                var scriptPath = string.Format("ELVONIA ({0}  {1} {2} sendlog)",
                    G.Cfg.verStrLong, G.Cfg.UserName, G.Cfg.AgentID);
                var submitVals = "";
                // Boundary lines inside the body carry a leading "--", while the Content-Type
                // header above keeps the bare boundary value.
                strBoundary = "--" + strBoundary;
                addStr(ref submitVals, strBoundary);
                addStr(ref submitVals, "Content-Disposition: form-data; name=\"un\"");
                addStr(ref submitVals, "");
                addStr(ref submitVals, G.Cfg.UserName);
                addStr(ref submitVals, strBoundary);
                addStr(ref submitVals, "Content-Disposition: form-data; name=\"agentid\"");
                addStr(ref submitVals, "");
                addStr(ref submitVals, Convert.ToString(G.Cfg.AgentID));
                addStr(ref submitVals, strBoundary);
                addStr(ref submitVals, "Content-Disposition: form-data; name=\"date\"");
                addStr(ref submitVals, "");
                addStr(ref submitVals, logDate);
                addStr(ref submitVals, strBoundary);
                addStr(ref submitVals, "Content-Disposition: form-data; name=\"subject\"");
                addStr(ref submitVals, "");
                addStr(ref submitVals, subject);
                addStr(ref submitVals, strBoundary);
                addStr(ref submitVals, "Content-Disposition: form-data; name=\"MAX_FILE_SIZE\"");
                addStr(ref submitVals, "");
                addStr(ref submitVals, "5000000");
                addStr(ref submitVals, strBoundary);
                addStr(ref submitVals, "Content-Disposition: form-data; name=\"ZIP_FILE_SIZE\"");
                addStr(ref submitVals, "");
                // This is the byte length of the zip archive, not of the original log.
                addStr(ref submitVals, Convert.ToString(fs.Length));
                addStr(ref submitVals, strBoundary);
                addStr(ref submitVals, "Content-Disposition: form-data; name=\"logemail\"");
                addStr(ref submitVals, "");
                addStr(ref submitVals, G.Cfg.LogEmail);
                addStr(ref submitVals, strBoundary);
                // The blank line added after the Content-Type header ends this part's headers, and
                // the raw zip bytes follow directly after it.
                addStr(ref submitVals, string.Format(
                    "Content-Disposition: form-data; name=\"log\"; filename=\"{0}\"", zipFileName));
                addStr(ref submitVals, "Content-Type: application/x-zip-compressed");
                addStr(ref submitVals, "");
                MemoryStream ms = new MemoryStream();
                ASCIIEncoding ascii = new ASCIIEncoding();
                // send submitvals
                byte[] values;
                values = ascii.GetBytes(submitVals);
                ms.Write(values, 0, values.Length);
                // send file
                fs.Position = 0;
                values = new byte[fs.Length];
                fs.Read(values, 0, (int)fs.Length);
                fs.Close();
                ms.Write(values, 0, values.Length);
                // sentend marker
                values = ascii.GetBytes(crlf + strBoundary + crlf);
                ms.Write(values, 0, values.Length);
                // copy post body
                values = new byte[ms.Length];
                ms.Position = 0;
                // The whole body becomes a single byte array, which is passed to SendPostData.
                ms.Read(values, 0, (int)ms.Length);
                ms.Close();
                // posting url.
                string postingurl = "logproblem2.php";
                // Agent IDs 33 and 41 post to their own pages, and every other agent uses
                // logproblem2.php.
                if (G.Cfg.AgentID == 33)
                    postingurl = "logproblemSWS.php";
                else if (G.Cfg.AgentID == 41)
                    postingurl = "logproblemBC.php";
                // On the first server of the cascade, like the program's other requests.
                G.Http.GetBestUrlForPage(ref postingurl, 0);
                string response = "";
                G.Cfg.AddMbLine("Log being sent", true, false, true, 3);
                G.Http.SendPostData(postingurl, contentType, values, ref response);
            }
        }

        void zipLogFile(string logPath, string zipFn)
        {
            // Compression level 5 lies within SharpZipLib's range of 0 to 9.
            ZipOutputStream zipOut = new ZipOutputStream(File.Create(zipFn));
            zipOut.SetLevel(5);
            FileStream fst = File.OpenRead(logPath);
            // The whole log is loaded into one array, which feeds both the checksum and the entry
            // data.
            byte[] fileBtAr = new byte[fst.Length];
            fst.Read(fileBtAr, 0, fileBtAr.Length);
            FileInfo fi = new System.IO.FileInfo(logPath);
            // The entry uses the bare file name, so the archive holds no folder path.
            ZipEntry zpEntry = new ZipEntry(fi.Name);
            zpEntry.DateTime = DateTime.Now;
            zpEntry.Size = fst.Length;
            fst.Close();
            Crc32 crc = new Crc32();
            crc.Reset();
            crc.Update(fileBtAr);
            // Size and CRC are set before PutNextEntry, computed from the same bytes that are
            // written next.
            zpEntry.Crc = crc.Value;
            zipOut.PutNextEntry(zpEntry);
            zipOut.Write(fileBtAr, 0, fileBtAr.Length);
            // Finish writes the zip's central directory, and Close then also closes the file
            // stream made by File.Create.
            zipOut.Finish();
            zipOut.Close();
        }
    }
}
