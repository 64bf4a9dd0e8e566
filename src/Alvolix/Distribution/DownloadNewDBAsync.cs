/*
 * Downloads the history databases that the configuration marks as missing or out of date, then
 * unpacks each one into the database folder. DownloadAsyncSegmentedDBS checks the subscription and
 * the missing list, then posts encrypted user details to a cascade of servers. The XML reply
 * supplies cloud URL prefixes and the real file names. getNextDatabase then works through
 * G.Cfg.MissingFiles one at a time: each file is fetched by a segmented download controller, and
 * that controller's Finished event checks the MD5 and LZMA-decodes the file on a worker thread
 * before calling getNextDatabase again. Progress, messages and the final outcome go out through
 * three events, and Cancel sets a flag that is checked between steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AsyncHttpTools;
using MultiThreadSegmentedDownloader;
using Pelsalia.Tools;
using Alvolix;
using Alvolix.Utils;

namespace Alvolix.Distribution
{
    public class DownloadNewDBAsync
    {
        /// <summary>
        /// Set only by Cancel. Once true, the next check ends the run with UserAborted, and
        /// decompress reports failure even after a good decode.
        /// </summary>
        private bool cancelled;
        private MultiSegDownloadController controller;
        private SimpleAsyncWebRequest asyncPost;
        /// <summary>
        /// Indexes into G.Http.ServerUrls, tried in this order when posting user details; the post
        /// loop wraps back to the first entry after the last.
        /// </summary>
        public List<int> cascadeOrder = new List<int>(new int[] { 1, 2, 3, 4 });
        private Thread threadDecompress;
        private bool decompressResult;
        /// <summary>
        /// Signalled by decompress when it finishes; extractNgdb waits on it, so the thread that
        /// raised controller_Finished blocks until extraction is done.
        /// </summary>
        public ManualResetEvent decompressDone;
        /// <summary>
        /// Compressed source file and final database path handed to the worker thread; extractNgdb
        /// sets both before starting it.
        /// </summary>
        private string decompressNGDBLName = "";
        private string decompressNGDBName = "";
        /// <summary>
        /// Overall bar (bar 1) position. Each database owns two steps, one for download and one for
        /// extraction.
        /// </summary>
        private int overallPBStart;
        /// <summary>
        /// Size of one step. With 3 missing files, 100 / (3 * 2) = 16.
        /// </summary>
        private int overallPBFullStep;
        private int missingDbCount;
        /// <summary>
        /// Index into G.Cfg.MissingFiles of the file being fetched.
        /// </summary>
        private int onMissingFile = 0;
        /// <summary>
        /// Next cloud prefix and legacy server to try for the current file; both go back to zero
        /// when a file succeeds or every source has failed.
        /// </summary>
        private int onCloudServer = 0;
        private int onLegacyServer = 0;

        /// <summary>
        /// Key is the server file name up to its first dot, value the full name carrying the
        /// digest; a repeated key in the reply makes Add throw, which reaches the catch in
        /// DownloadAsyncSegmentedDBS.
        /// </summary>
        SortedList<string, string> fileNameList = new SortedList<string, string>();
        /// <summary>
        /// Filled from the server reply. These prefixes are tried before the legacy servers for
        /// each file.
        /// </summary>
        List<string> cloudUrls = new List<string>();

        // Custom Event Delegate
        public delegate void ProgressChangedEventHandler(int progbar, int percent);
        public delegate void FinishedEventHandler(CallbackFlag flag);
        /// <summary>
        /// param1 and param2 carry numbers such as the overall bar start for
        /// EnableTieOverallPBToSubPB; log asks the listener to record the text.
        /// </summary>
        public delegate void MessageEventHandler(CallbackFlag flag, int param1, int param2, string msg, bool log);
        // Custom Event
        public event ProgressChangedEventHandler ProgressChanged;
        public event FinishedEventHandler Finished;
        public event MessageEventHandler Message;

        /// <summary>
        /// Sets the flag first so that any step reached afterwards sees it, then stops whichever of
        /// the post, the segmented download or the extraction thread exists.
        /// </summary>
        public void Cancel()
        {
            cancelled = true;
            if (asyncPost != null)
                asyncPost.Cancel();
            if (controller != null)
            {
                controller.Cancel();
            }
            if (threadDecompress != null)
            {
                if (threadDecompress.IsAlive)
                {
                    threadDecompress.Abort();
                }
            }
        }

        /// <summary>
        /// Entry point. Each cancel check between steps ends with UserAborted, and any exception is
        /// logged and reported as FailedDownloadNewDBEXCEPTION.
        /// </summary>
        public void DownloadAsyncSegmentedDBS()
        {
            try
            {
                sendEventCallback(CallbackFlag.StartedDownloadNewDB, 1, 0, "Program started downloading missing or old databases", true);

                if (cancelled)
                {
                    goToFinished(CallbackFlag.UserAborted);
                    return;
                }



                // No subscribed history databases means nothing can be fetched.
                if (G.Cfg.PS.ValidHistoryDBs.Count <= 0)
                {
                    goToFinished(CallbackFlag.FailNoSubscription);
                    return;
                }

                if (cancelled)
                {
                    goToFinished(CallbackFlag.UserAborted);
                    return;
                }

                // A list the caller already built is kept, for example one made with
                // includeDisabledHistoryDownloads; the list is only built here when absent or
                // empty.
                if (G.Cfg.MissingFiles == null || G.Cfg.MissingFiles.Count <= 0)
                {
                    GetListOfMissingDBs();
                }

                if (cancelled)
                {
                    goToFinished(CallbackFlag.UserAborted);
                    return;
                }

                // An empty list, even after rebuilding, is reported as a failure rather than a
                // success.
                if (G.Cfg.MissingFiles.Count == 0)
                {
                    goToFinished(CallbackFlag.FailedDownloadNewDB);
                    return;
                }

                doProgressBar(1, 0);
                doProgressBar(1, 101); // therefore its not marquee but continuous

                missingDbCount = G.Cfg.MissingFiles.Count;
                // The check above makes missingDbCount at least 1, so this never divides by zero.
                // With 4 files the step is 100 / 8 = 12, so with integer division the bar can stop
                // short of 100.
                overallPBFullStep = 100 / (missingDbCount * 2);
                overallPBStart = 0;

                if (cancelled)
                {
                    goToFinished(CallbackFlag.UserAborted);
                    return;
                }

                // Download and extraction go on from here, through the reply parsing and
                // controller events.
                getUsersDBSFromServer();

            }
            catch (Exception ex)
            {
                controller_Message("Exception downloading new DB:\n" + ex.ToString());
                goToFinished(CallbackFlag.FailedDownloadNewDBEXCEPTION);
            }
        }

        /// <summary>
        /// Posts the user details to each server in cascadeOrder until one answers, parses the
        /// reply into cloudUrls and fileNameList, then starts the first download.
        /// </summary>
        private void getUsersDBSFromServer()
        {

            //get username / password from G.CFG - XMLLines have been ENC 
            string postData = string.Format("username={0}&password={1}", G.Cfg.UserName, NgUtils.EnDeCode(G.Cfg.Password));

            Crypto crypt = new Crypto("CRYPTO_KEY_PLACEHOLDER");

            // The encrypted username and password are URL-encoded into a single userdetails field.
            postData = "userdetails=" + NgUtils.UrlEncode(crypt.Encrypt(postData));

            //loop around until got file!
            bool gotfile = false;
            int count = 0;

            int indexOfCurrentServerSelected = -1;

            bool posted = false;
            while (!gotfile)
            {
                // Moves to the next server each pass, wrapping to index 0 after the end of
                // cascadeOrder.
                indexOfCurrentServerSelected++;
                count++;
                if (indexOfCurrentServerSelected > cascadeOrder.Count - 1)
                {
                    indexOfCurrentServerSelected = 0;
                }
                //start download first server returned
                int orderIndex = cascadeOrder[indexOfCurrentServerSelected];
                StringBuilder sb = new StringBuilder(G.Http.ServerUrls[orderIndex]);
                sb.Append("elvonia.historydownloads.php");
                SimpleAsyncWebRequest webrequest = new SimpleAsyncWebRequest();

                // postData is passed by ref and is loaded as XML on success, so the reply body
                // comes back through the same string.
                posted = webrequest.Post(sb.ToString(), ref postData);

                if (cancelled)
                {
                    // Leaving on cancel gives FailedDownloadNewDB if no post succeeded, otherwise
                    // UserAborted below.
                    break;
                }

                if (posted)
                {
                    gotfile = true;

                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(postData);

                    string cloudUrlsStr = xdoc.SelectSingleNode("/historydownloads/cloudserverhistoryurlprefixes").InnerText;
                    // Prefixes are space-separated. Parts of 9 characters or fewer are dropped,
                    // which also removes the empty entries left by repeated spaces.
                    string[] cloudParts = cloudUrlsStr.Split(' ');
                    foreach (string cloudpart in cloudParts)
                    {
                        if (cloudpart.Length > 9)
                        {
                            cloudUrls.Add(cloudpart.Trim());
                        }
                    }


                    XmlNodeList filenodes = xdoc.SelectNodes("/historydownloads/files/file");
                    foreach (XmlNode node in filenodes)
                    {
                        string fullDBName = node.SelectSingleNode("filename").InnerText;
                        // For example "name.part.part" is stored under the key "name", the form
                        // G.Cfg.MissingFiles uses in its Filename.
                        string[] fullDBParts = fullDBName.Split('.');
                        string cleanName = fullDBParts[0];
                        fileNameList.Add(cleanName, fullDBName);
                    }
                }
                    // try others
                else
                {
                    // After more than four failed posts the user is asked. Yes resets the count
                    // for another round of attempts; No ends the loop with posted still false, which
                    // leads to FailedDownloadNewDB below.
                    if (count > 4)
                    {
                        // try all listed servers or stop
                        if (!continueTrying())
                        {
                            // Ends the loop with posted still false.
                            gotfile = true;
                        }
                        else
                        {
                            count = 0;
                        }
                    }
                }
            }

            if (!posted)
            {
                goToFinished(CallbackFlag.FailedDownloadNewDB);
                return;
            }

            if (cancelled)
            {
                goToFinished(CallbackFlag.UserAborted);
                return;
            }
            getNextDatabase();

        }

        /// <summary>
        /// Handles one entry of G.Cfg.MissingFiles per call. Skipped files recurse at once; a
        /// started download returns, and the next call comes from controller_Finished. Once the
        /// index passes the end, success is reported even if some files were skipped.
        /// </summary>
        private void getNextDatabase()
        {
            //loop around remaining db's to get
            if (onMissingFile < G.Cfg.MissingFiles.Count)
            {
                Alvolix.HistoryToDownload ht = G.Cfg.MissingFiles[onMissingFile];

                // A file the server did not list is reported and skipped.
                if (!fileNameList.ContainsKey(ht.Filename))
                {
                    sendEventCallback(CallbackFlag.FailedDownloadNewDB, 0, 0, string.Format("Failed to find {0} in xml history list",ht.Filename), true);
                    onMissingFile++;
                    getNextDatabase();
                    return;
                }

                //get friendly db name for UI
                string hardtoreadName = ht.CleanDBName();
                // Replaces the internal name with its display name when one is configured.
                if (G.Cfg.DbFriendlyNames.ContainsKey(hardtoreadName))
                {
                    G.Cfg.DbFriendlyNames.TryGetValue(hardtoreadName, out hardtoreadName);
                }
                string friendlyName = hardtoreadName;
                // Price databases get only a space, so the text reads "<name>  database".
                if (ht.Group.ToLower() == "price")
                {
                    friendlyName += " ";
                }
                else if (ht.Group.ToLower() == "core" || ht.Filename.ToLower() == "core.ngdb")
                {
                    friendlyName += " Core";
                }
                else
                {
                    friendlyName += " Custom";
                }
                friendlyName += " database";

                sendEventCallback(CallbackFlag.DownloadNewDBFileName, 0, 0, "Downloading " + friendlyName, true);
                // While downloading, bar 1 is driven by controller_ProgressChanged rather than by
                // the sub bar.
                sendEventCallback(CallbackFlag.DisableTieOverallPBToSubPB, 0, 0, "",false);
                string folderGroup = ht.Group.ToLower();
                string cleanName = ht.CleanDBName().ToLower();
                string expectedFilename = fileNameList[ht.Filename];

                string absoluteDestFilename = G.Cfg.TempPth + expectedFilename;

                // The server-given name must resolve inside TempPth; a name such as "..\x" is
                // reported and skipped.
                if (!IsInsideFolder(G.Cfg.TempPth, absoluteDestFilename))
                {
                    sendEventCallback(CallbackFlag.FailedDownloadNewDB, 0, 0, string.Format("Invalid file name for {0} in xml history list", ht.Filename), true);
                    onMissingFile++;
                    getNextDatabase();
                    return;
                }

                // we have to honor filename, which 'should be' lower case anyway,
                // but incase someone in another section modifies the file list
                string ngdbName = G.Cfg.SqlDbPth + ht.Filename.ToLower() + ".ngdb";

                // The expected MD5 is the hex text in the third dot-separated part for core and
                // the fourth part for every other database.
                string[] finalDBNameParsed = expectedFilename.Split('.');
                byte[] md5 = null;
                if (cleanName.Equals("core"))
                {
                    md5 = NgUtils.HexToByteArray(finalDBNameParsed[2]);
                }
                else
                {
                    md5 = NgUtils.HexToByteArray(finalDBNameParsed[3]);
                }

                bool resume = false;
                // Resume only when both the partial file and its .resume marker remain from an
                // earlier attempt.
                if (File.Exists(absoluteDestFilename) && File.Exists(absoluteDestFilename + ".resume"))
                {
                    resume = true;
                }

                string httpStr = "";

                string servername = "";

                //first try cloud
                if (onCloudServer < cloudUrls.Count)
                {
                    // Download URL is prefix + group folder + "/" + server file name.
                    httpStr = string.Format("{0}{1}/{2}", cloudUrls[onCloudServer], folderGroup, expectedFilename);
                    if (cloudUrls[onCloudServer].Contains(".rackspacecloud."))
                    {
                        servername = "RackSpace";
                    }
                    else if (cloudUrls[onCloudServer].Contains(".cloudfront."))
                    {
                        servername = "CloudFront";
                    }
                    else
                    {
                        string[] dotbits = cloudUrls[onCloudServer].Split('.');
                        if (dotbits.Length > 2)
                        {
                            servername = dotbits[dotbits.Length - 2];
                        }
                    }
                    // Advanced now, so a failed download retried through controller_Finished uses
                    // the next prefix.
                    onCloudServer++;

                }
                else
                {

                    // After all cloud prefixes, up to four legacy servers are tried, in
                    // G.Http.cascadeOrder order, under a "taipanhistory" path.
                    if (onLegacyServer < 4)
                    {
                        httpStr = string.Format("{0}taipanhistory/{1}/{2}", G.Http.ServerUrls[G.Http.cascadeOrder[(onLegacyServer)]], folderGroup, expectedFilename);

                        servername = G.Http.ServerUrls[G.Http.cascadeOrder[(onLegacyServer)]];
                        onLegacyServer++;
                    }
                    else
                    {
                        // cant find the file anywhere!
                        sendEventCallback(CallbackFlag.FailedDownloadNewDB, 0, 0, string.Format("(Bad State) Failed to download {0} from any server", ht.Filename), true);
                        // Every source failed: reset the server counters and move on to the next
                        // file.
                        onCloudServer = 0;
                        onLegacyServer = 0;
                        onMissingFile++;
                        getNextDatabase();
                        return;
                    }
                }

                if (cancelled)
                {
                    goToFinished(CallbackFlag.UserAborted);
                    return;
                }

                if (httpStr != "")
                {

                    // Downloads to the temp file; the MD5, final path and names travel with the
                    // controller so controller_Finished can check and extract without other state.
                    controller = new MultiSegDownloadController(
                        httpStr,
                        absoluteDestFilename);
                    controller.FriendlyURL = servername;
                    controller.MD51 = md5;
                    controller.ExpectedFileName = absoluteDestFilename;
                    controller.FinalDestinationFileName = ngdbName;
                    controller.DisplayDBName = friendlyName;
                    controller.CleanDBName = ht.CleanDBName();
                    controller.Segments = 10;
                    controller.ProgressChanged += controller_ProgressChanged;
                    controller.Finished += controller_Finished;
                    controller.Message += controller_Message;
                    controller.Resume = resume;
                    controller.StartDownload();
                }
            }
            else
            {
                // Reached when onMissingFile is past the end of the list.
                goToFinished(CallbackFlag.SuccessDownloadNewDbWithDistrib);
            }
        }

        private void controller_Message(string msg)
        {
            sendEventCallback(CallbackFlag.WriteToLog, 0, 0, msg, true);
        }

        /// <summary>
        /// Compares full paths. The added trailing separator stops "C:\temp2\x" from matching base
        /// "C:\temp", the length check rejects the folder itself, and any path error returns false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(path);
                return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A good download whose extraction succeeds moves on to the next file with fresh server
        /// counters. A failed extraction or a Failed download calls getNextDatabase for the same
        /// file, which then tries the next source. Any other state does nothing.
        /// </summary>
        private void controller_Finished(MultiThreadSegmentedDownloader.MultiSegDownloadController retController)
        {

            //got back retController
            if (cancelled)
            {
                goToFinished(CallbackFlag.UserAborted);
                return;
            }

            if (retController.ErrorState == DownloadState.Finished)
            {
                if (extractNgdb(retController))
                {
                    onCloudServer = 0;
                    onLegacyServer = 0;
                    onMissingFile++;
                    cleanUpFiles(retController);
                    getNextDatabase();
                }
                else
                {
                    cleanUpFiles(retController);
                    getNextDatabase();
                }
            }
            else
            {
                if (retController.ErrorState == DownloadState.Failed)
                {
                    cleanUpFiles(retController);
                    getNextDatabase();
                }
            }
        }

        /// <summary>
        /// Removes the downloaded file and its resume marker. Each delete has its own try, so a
        /// failure on one still tries the other, and errors are only logged.
        /// </summary>
        private void cleanUpFiles(MultiSegDownloadController retController)
        {
            try
            {
                if (File.Exists(retController.ExpectedFileName))
                {
                    File.Delete(retController.ExpectedFileName);
                }
            }
            catch (Exception ex)
            {
                controller_Message("cleanUpFiles: ExpectedFileName - " + ex.ToString());
            }

            try
            {
                if (File.Exists(retController.ExpectedFileName + ".resume"))
                {
                    File.Delete(retController.ExpectedFileName + ".resume");
                }
            }
            catch (Exception ex)
            {
                controller_Message("cleanUpFiles: ExpectedFileName.resume - " + ex.ToString());
            }
        }

        /// <summary>
        /// Moves bar 1 one step on, then ties it to the sub bar scaled by stepFrac; a step of 12 is
        /// sent as 0.12. Checks the MD5 of the file on disk, decodes on a worker thread, and waits
        /// for it. Returns decompressResult.
        /// </summary>
        private bool extractNgdb(MultiSegDownloadController retController)
        {


            overallPBStart += overallPBFullStep;
            doProgressBar(1, overallPBStart);

            string display = "Extracting " + retController.DisplayDBName;
            double stepFrac = (overallPBFullStep / 100d);
            sendEventCallback(CallbackFlag.DownloadNewDBFileName, 0, 0, display, true);
            sendEventCallback(CallbackFlag.EnableTieOverallPBToSubPB, overallPBStart, 0, stepFrac.ToString(), false);

            // md5 check the disk file
            byte[] md51 = NgUtils.CalcMd5Digest(retController.ExpectedFileName);

            if (NgUtils.Md5Compare(retController.MD51, md51))
            {
                decompressDone = new ManualResetEvent(false);

                decompressNGDBLName = retController.ExpectedFileName;
                decompressNGDBName = retController.FinalDestinationFileName;

                decompressResult = false;

                // Background thread, so it does not keep the process alive on exit.
                new Thread(decompress)
                {
                    IsBackground = true,
                    Name = string.Format("DecompressDBFile"),
                }.Start();

                //blocking while it works
                decompressDone.WaitOne();

                if (decompressResult)
                {
                    // The database is marked active only after a successful decode.
                    G.Cfg.SetHistoryDBActivity(retController.CleanDBName,true);
                }
                sendEventCallback(CallbackFlag.DisableTieOverallPBToSubPB, 0, 0, "", false);
                // Second step for this database, completing its share of bar 1.
                overallPBStart += overallPBFullStep;
                G.Cfg.UpdatePB(1, overallPBStart);

            }
            else
            {
                G.Cfg.AddLogLine("MD5 error: " + retController.MD51);
                // A digest mismatch deletes the download, so the next attempt starts from scratch.
                cleanUpFiles(retController);
            }

            return decompressResult;
        }

        /// <summary>
        /// Runs on the worker thread. Moves any existing database to ".tmp", LZMA-decodes the
        /// download into the final path, and on error deletes the partial output and moves the
        /// backup back. The compressed file is deleted either way, and both catch blocks fall
        /// through to decompressDone.Set.
        /// </summary>
        private void decompress()
        {
            
            decompressResult = false;

            try
            {

                G.Cfg.AddMbLine("Decompressing " + decompressNGDBLName, true);

                if (File.Exists(decompressNGDBLName))
                {
                    FileStream _in = null;
                    FileStream _out = null;
                    bool backedUp = false;
                    try
                    {

                        FileInfo ngdbNameFileInfo = new FileInfo(decompressNGDBName);
                        // Creates the destination folder if needed.
                        DirectoryInfo ngdbdirInfo = Directory.CreateDirectory(ngdbNameFileInfo.DirectoryName);

                        G.Cfg.UpdatePB(0, 101);


                        if (File.Exists(decompressNGDBName))
                        {
                            //backup current file
                            if (File.Exists(decompressNGDBName + ".tmp"))
                            {
                                File.Delete(decompressNGDBName + ".tmp");
                            }

                            // Keeps the current database so it can be restored if decoding fails.
                            File.Move(decompressNGDBName, decompressNGDBName + ".tmp");
                            backedUp = true;
                        }
                        _in = new FileStream(decompressNGDBLName, FileMode.Open, FileAccess.Read);
                        _out = new FileStream(decompressNGDBName, FileMode.Create, FileAccess.Write);


                        NgUtils.LzmaDecode(_in, _out, InternalPBCallback);
                        decompressResult = true;
                    }
                    catch (Exception exception)
                    {
                        if (_in != null)
                        {
                            _in.Close();
                        }
                        if (_out != null)
                        {
                            _out.Close();
                        }
                        // Output is deleted only if it was opened, so an existing database is
                        // never removed before the move above.
                        if (_out != null && File.Exists(decompressNGDBName))
                        {
                            File.Delete(decompressNGDBName);
                        }
                        if (backedUp)
                        {
                            File.Move(decompressNGDBName + ".tmp", decompressNGDBName);
                        }
                        G.Cfg.AddMbLine("Exception extracting ngdbName", true);
                        G.Cfg.AddMbLine(exception.ToString(), true);

                        if (File.Exists(decompressNGDBLName))
                        {
                            File.Delete(decompressNGDBLName);
                        }
                        decompressResult = false;
                    }
                    // The streams are closed again on the normal path; closing an already closed
                    // FileStream has no effect.
                    if (_in != null)
                    {
                        _in.Close();
                    }
                    if (_out != null)
                    {
                        _out.Close();
                    }

                    if (File.Exists(decompressNGDBLName))
                    {
                        File.Delete(decompressNGDBLName);
                    }
                }
                else
                {
                    decompressResult = false;
                }
            }
            catch(Exception ex)
            {
                G.Cfg.AddLogLine("Exception extracting a DB file");
                G.Cfg.AddLogLine(ex.ToString());
                decompressResult = false;
            }

            // A cancel during decoding turns a success into a failure, so the database is not
            // marked active.
            if (cancelled)
            {
                decompressResult = false;
            }

            decompressDone.Set();
        }

        /// <summary>
        /// Only the output figure from the decoder drives sub bar 0.
        /// </summary>
        private void InternalPBCallback(long percentin, long percentout)
        {
            doProgressBar(0, (int)percentout);
        }

        void controller_ProgressChanged(int percent)
        {
            doProgressBar(0, percent);
            // Download fills half of this database's share of bar 1. At 50% with 2 databases: 50 /
            // 2 / 2 = 12 on top of overallPBStart.
            doProgressBar(1, overallPBStart + (percent / missingDbCount / 2));
        }

       

        /// <summary>
        /// Asks whether to keep retrying the servers; only a Yes answer returns true. It is virtual
        /// so a subclass can answer without the dialog.
        /// </summary>
        public virtual bool continueTrying()
        {
            bool ret = false;
            string msg = "Could not download a required file.\n";
            msg += "This is most likely due to:\n";
            msg += "1. Congestion on the Internet; or\n";
            msg += "2. Loss of Internet connection part-way through the download.\n\n";
            msg += "Do you wish to retry the download immediately?";
            const string captionRec = "Internet Problem";
            ret = (DialogResult.Yes == MsgBoxRF.Show(msg, captionRec, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 20000));
            return ret;
        }

        /// <summary>
        /// These overloads only pick a default for includeDisabledHistoryDownloads (false when not
        /// given) and drop the out flags they do not need.
        /// </summary>
        public static void GetListOfMissingDBs(bool includeDisabledHistoryDownloads)
        {
            bool missingDBs = false;
            bool outofdateDBs = false;
            GetListOfMissingDBs(includeDisabledHistoryDownloads, out missingDBs, out outofdateDBs);
        }

        public static void GetListOfMissingDBs()
        {
            bool missingDBs = false;
            bool outofdateDBs = false;
            GetListOfMissingDBs(false, out missingDBs, out outofdateDBs);
        }

        public static void GetListOfMissingDBs(out bool missingDBs, out bool outofdateDBs)
        {
            GetListOfMissingDBs(false, out missingDBs, out outofdateDBs);
        }

        /// <summary>
        /// Rebuilds G.Cfg.MissingFiles from the subscribed databases. A database counts when it
        /// downloads history, is active, or includeDisabledHistoryDownloads is true; it is listed
        /// when missing, empty, or out of date and not core. Core is also added first when its file
        /// is absent.
        /// </summary>
        public static void GetListOfMissingDBs(bool includeDisabledHistoryDownloads, out bool missingDBs, out bool outofdateDBs)
        {
            // Always a new list, so entries from an earlier call never carry over.
            G.Cfg.MissingFiles = new List<Alvolix.HistoryToDownload>();

            missingDBs = false;
            outofdateDBs = false;

            //add missing ones
            foreach (ValidDBClass d in G.Cfg.PS.ValidHistoryDBs)
            {
                bool needrawhistoryat1 = d.DownloadHistory;
                if (includeDisabledHistoryDownloads == true)
                {
                    needrawhistoryat1 = true;
                }
                bool dbempty = FileIsEmpty(d.DBName);
                bool dbmissing = DBIsMissing(d.DBName);
                bool dboutofdate = OutOfDateEdition(d.DBName);

                if (needrawhistoryat1 == false)
                {
                    needrawhistoryat1 = d.Active;
                }

                if (needrawhistoryat1)
                {
                    //states to force dl
                    if (dbmissing == true || (d.TypeOfDB != DBType.core && dboutofdate == true) || dbempty == true)
                    {
                        if (dbempty || dbmissing)
                        {
                            missingDBs = true;
                        }
                        if (dboutofdate)
                        {
                            outofdateDBs = true;
                        }

                        //so we have dbmissing or dboutofdate, and will download
                        if (!dbmissing)
                        {
                            //goahead to delete the file or rename it .bak
                            if (dbempty == true || (dboutofdate == true && d.DownloadHistory))
                            {
                                try
                                {
                                    string destFile = GetFullDBPath(d.DBName);
                                    if (File.Exists(destFile + ".bak"))
                                    {
                                        File.Delete(destFile + ".bak");
                                    }
                                    File.Move(destFile, destFile + ".bak");
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Adds the database unless an entry with the same name is already listed.
                        AddFileToListOfMissingFiles(ref G.Cfg.MissingFiles, d.DBName, d.Active);
                    }
                }
            }

            //also always check for core as good backup
            if (!File.Exists(G.Cfg.DataPth + @"bin\core.ngdb"))
            {
                // Core is placed first, so it is fetched before the other databases.
                if (G.Cfg.PS.ValidHistoryDBs.Count > 0)
                {
                    G.Cfg.MissingFiles.Insert(0, new Alvolix.HistoryToDownload("core", true));
                }
            }
        }

        /// <summary>
        /// Names are compared exactly; a second entry with the same name is not added.
        /// </summary>
        private static void AddFileToListOfMissingFiles(ref List<Alvolix.HistoryToDownload> missingFiles, string filename,bool active)
        {
            Alvolix.HistoryToDownload hist = missingFiles.Find(delegate(Alvolix.HistoryToDownload h) { return h.Filename == filename; });
            if (hist == null)
            {
                missingFiles.Add(new Alvolix.HistoryToDownload(filename,active));
            }
        }

        /// <summary>
        /// True when the file under SqlDbPth is absent or cannot be read, when it has no lastupdate
        /// row, or when its last date is more than six months ago. Last updated seven months ago
        /// gives true; one month ago gives false.
        /// </summary>
        private static bool OutOfDateEdition(string exchange)
        {
            DateTime dtNgDBFileLastUpdatedDateTime = DateTime.MinValue;

            string destFileName = G.Cfg.SqlDbPth + exchange + ".ngdb";

            if (File.Exists(destFileName))
            {
                NGDB ngdb = null;
                NGTable lastUpdatedTable = null;
                try
                {
                    ngdb = new NGDB(destFileName);

                    // Single quotes in the field name are doubled to keep the SQL literal intact.
                    string lastDownloadSql = "select lastdate from lastupdate where item = '" + ElvoniaGlobals.GetLastUpdatedFieldName(exchange).Replace("'", "''") + "';";


                    lastUpdatedTable = ngdb.GetTable(lastDownloadSql);

                    if (!lastUpdatedTable.EOF)
                    {
                        dtNgDBFileLastUpdatedDateTime = lastUpdatedTable.FieldAsDateTime(0);
                    }
                }
                catch
                {
                    return true;
                }
                finally
                {
                    if (lastUpdatedTable != null)
                    {
                        lastUpdatedTable.Close();
                    }
                    if (ngdb != null)
                    {
                        ngdb.Close();
                    }
                }
            }
            else
            {
                return true;
            }
            if (dtNgDBFileLastUpdatedDateTime != DateTime.MinValue)
            {
                if (DateTime.Now.AddMonths(-6) > dtNgDBFileLastUpdatedDateTime)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the database file is not found under DataPth's bin folder.
        /// </summary>
        private static bool DBIsMissing(string dbname)
        {
            if (dbname == "core")
            {
                string destFile = G.Cfg.DataPth + @"bin\core.ngdb";
                return !File.Exists(destFile);
            }
            else
            {
                string destFile = G.Cfg.DataPth + @"bin\" + dbname + ".ngdb";
                return !File.Exists(destFile);
            }
        }

        /// <summary>
        /// Same bin-folder path as DBIsMissing, used for the rename to ".bak".
        /// </summary>
        private static string GetFullDBPath(string dbname)
        {
            if (dbname == "core")
            {
                return G.Cfg.DataPth + @"bin\core.ngdb";
            }
            return G.Cfg.DataPth + @"bin\" + dbname + ".ngdb";
        }

        /// <summary>
        /// Any error, including a file that does not exist, counts as empty.
        /// </summary>
        public static bool FileIsEmpty(string dbname)
        {
            try
            {
                return new FileInfo(GetFullDBPath(dbname)).Length == 0;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// The three helpers below raise their event only when it has a listener, on the calling
        /// thread, which may be the download or worker thread.
        /// </summary>
        private void doProgressBar(int bar, int percent)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(bar, percent);
            }
        }

        private void goToFinished(CallbackFlag flag)
        {
            if (Finished != null)
            {
                Finished(flag);
            }
        }

        private void sendEventCallback(CallbackFlag flag, int param1, int param2, string msg, bool log)
        {
            if (Message != null)
            {
                Message(flag, param1, param2, msg, log);
            }
        }


    }
}
