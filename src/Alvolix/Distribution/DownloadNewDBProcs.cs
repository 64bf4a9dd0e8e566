/*
 * Finds history databases that are missing, empty or more than six months old, then downloads and
 * installs them. Start builds G.Cfg.MissingFiles through the static GetListOfMissingDBs and asks
 * the server for the file list and cloud URL prefixes through getDownloadData. For each entry it
 * tries every cloud prefix and then up to four servers from G.Http.cascadeOrder. getNgdblFile
 * fetches the compressed file into G.Cfg.TempPth, resuming a partial file where it can.
 * ExtractNgdbl then checks the file's MD5 against the hex digest carried in its name and unpacks
 * it with decompress. Progress fields and md51 are instance state that Start sets before those
 * helpers read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;
using Pelsalia.Tools;
using Alvolix;
using Alvolix.Utils;

namespace Alvolix.Distribution
{
    public class DownloadNewDBProcs
    {
        /// <summary>
        /// Start invokes this without a null check, so it must be assigned before Start runs; every
        /// run ends with exactly one outcome flag sent from Start's finally block.
        /// </summary>
        public NgCallbackHandler EventCallback;

        /// <summary>
        /// Only chooses which success flag Start reports at the end; it has no effect on the
        /// download itself.
        /// </summary>
        public bool distrbuteAfterDownload = true;

        /// <summary>
        /// Maps the first dot-separated segment of each server file name to the full server file
        /// name. Start looks entries up by HistoryToDownload.Filename, so that segment must equal
        /// the entry's Filename. SortedList.Add throws on a repeated key.
        /// </summary>
        SortedList<String, String> fileNameList = new SortedList<String, String>();
        /// <summary>
        /// Cloud URL prefixes from the server response, tried in order before the legacy servers;
        /// each prefix is joined directly to "group/file", so it must end with a path separator.
        /// </summary>
        List<String> cloudUrls = new List<String>();

        public NgProgressHandler ProgBarHandle;

        /// <summary>
        /// Left edge, in percent, of the current database's span on the overall bar (bar 1); it
        /// moves forward as each download and extract half completes.
        /// </summary>
        int overallPBStart;
        /// <summary>
        /// Overall-bar width for one half (download or extract) of one database: 100 / (count * 2)
        /// in integer division. With 3 files it is 16, so each database covers 32 points. With more
        /// than 50 files it is 0, and the overall bar then does not move.
        /// </summary>
        int overallPBFullStep;

        /// <summary>
        /// Expected MD5 of the file being installed. Start parses it from the server file name
        /// before the download attempts, and ExtractNgdbl compares against it.
        /// </summary>
        byte[] md51;

        public DownloadNewDBProcs()
        {
        }

        public void Start()
        {
            bool downloadFinishedSuccessfully = true;
            bool aborted = false;

            try
            {
                // Without any valid database there is nothing to fetch. The return still runs the
                // finally block, so FailedDownloadNewDB follows the FailNoSubscription notice.
                EventCallback(CallbackFlag.StartedDownloadNewDB, 1, 0, "Program started downloading missing or old databases", true);

                if (G.Cfg.PS.ValidHistoryDBs.Count <= 0)
                {
                    G.Cfg.NgCallbackProc(CallbackFlag.FailNoSubscription, 0, 1, "", true);
                    downloadFinishedSuccessfully = false;
                    return;
                }

                // A list already filled by a caller is reused. Otherwise it is rebuilt with
                // disabled downloads excluded, using the same rules as the parameterless
                // GetListOfMissingDBs.
                if (G.Cfg.MissingFiles == null || G.Cfg.MissingFiles.Count <= 0)
                {
                    GetListOfMissingDBs();
                }

                if (G.Cfg.MissingFiles.Count == 0)
                {
                    EventCallback(CallbackFlag.FailedDownloadNewDB, 0, 0, "Failed to find new databases to download", true);
                    downloadFinishedSuccessfully = false;
                    return;
                }

                G.Cfg.UpdatePB(1, 0);
                G.Cfg.UpdatePB(1, 101);

                // Each database gets two equal steps, one for downloading and one for extracting.
                // For example, 4 missing files give 100 / 8 = 12 points per step.
                overallPBFullStep = 100 / (G.Cfg.MissingFiles.Count * 2);
                overallPBStart = 0;

                // Must run before the loop, because the loop only handles entries that this call
                // put in fileNameList.
                getDownloadData();

                int barCount = 0;
                foreach (HistoryToDownload ngdb in G.Cfg.MissingFiles)
                {
                    // An entry the server did not list is skipped and only its first step is
                    // advanced. This case alone does not set downloadFinishedSuccessfully to
                    // false.
                    if (!fileNameList.ContainsKey(ngdb.Filename))
                    {
                        EventCallback(CallbackFlag.FailedDownloadNewDB, 0, 0, string.Format("Failed to find {0} in xml history list", ngdb.Filename), true);
                        overallPBStart = (overallPBStart + overallPBFullStep);
                        continue;
                    }

                    string friendlyName = ngdb.CleanDBName();
                    // A display name replaces the cleaned name only when the dictionary has one;
                    // otherwise the cleaned name is shown as is.
                    if (G.Cfg.DbFriendlyNames.ContainsKey(friendlyName))
                    {
                        G.Cfg.DbFriendlyNames.TryGetValue(friendlyName, out friendlyName);
                    }

                    string friendlyDBName2Display = friendlyName;
                    // Price databases get no type word, core ones get " Core" and all others "
                    // Custom". ExtractNgdbl builds its message with the same rule.
                    if (ngdb.Group.ToLower() == "price")
                    {
                        friendlyDBName2Display += " ";
                    }
                    else if (ngdb.Group.ToLower() == "core" || ngdb.Filename.ToLower() == "core.ngdb")
                    {
                        friendlyDBName2Display += " Core";
                    }
                    else
                    {
                        friendlyDBName2Display += " Custom";
                    }

                    friendlyDBName2Display += " database";

                    EventCallback(CallbackFlag.DownloadNewDBFileName, 0, 0, "Downloading " + friendlyDBName2Display, true);
                    EventCallback(CallbackFlag.DisableTieOverallPBToSubPB, 0, 0, "", false);


                    // PB setup for this db
                    string group = ngdb.Group.ToLower();
                    string dbName = ngdb.CleanDBName().ToLower();


                    string filename = fileNameList[ngdb.Filename];

                    string saveFilenameAndPath = G.Cfg.TempPth + filename;
                    string finalNgdbLocation = G.Cfg.SqlDbPth + ngdb.Filename.ToLower() + ".ngdb";

                    // Core file names carry the hex digest in their third dot-separated segment
                    // and others in their fourth. A name with fewer segments throws, and the outer
                    // catch then disables downloads for every database.
                    string[] fileNameSplit = filename.Split('.');
                    if (dbName.Equals("core"))
                    {
                        md51 = NgUtils.HexToByteArray(fileNameSplit[2]);
                    }
                    else
                    {
                        md51 = NgUtils.HexToByteArray(fileNameSplit[3]);
                    }

                    // first do cloud downloads
                    bool dlSucc = false;
                    // Each prefix gets one download and, if that works, one extract; the first
                    // full success ends the loop. A failed cloud attempt is logged with a short
                    // label and a low-severity error count of 25.
                    if (cloudUrls.Count > 0)
                    {
                        foreach (string url in cloudUrls)
                        {
                            dlSucc = getNgdblFile(url, group, filename);
                            if (dlSucc)
                                dlSucc = ExtractNgdbl(ref barCount, ngdb, friendlyName, group, saveFilenameAndPath, finalNgdbLocation);

                            if (dlSucc)
                            {
                                G.Cfg.AddLogLine("Succesfully installed " + friendlyDBName2Display + " (cloud)");
                                G.Cfg.ImportantEvents.Add("Installed " + friendlyDBName2Display);
                                break;
                            }
                            else
                            {
                                string cloudName = "";
                                if (url.Contains(".rackspacecloud."))
                                    cloudName = "RackSpace";
                                else if (url.Contains(".cloudfront."))
                                    cloudName = "CloudFront";
                                else
                                {
                                    string[] splitUrl = url.Split('.');
                                    if (splitUrl.Length > 2)
                                        cloudName = splitUrl[splitUrl.Length - 2];
                                }

                                G.Cfg.AddLogLine(string.Format("Failed to download from cloud: {0}::{1}", cloudName, filename));
                                G.Cfg.IncErrorCount(25, "Cloud Error", ConfigELVONIA.ELVONIAErrorType.Low);
                            }
                        }
                    }

                    int i = 0;
                    bool succesfullyDownloadedNgdb = dlSucc;
                    // Legacy servers are tried only when no cloud attempt succeeded. i indexes
                    // cascadeOrder, so at most four servers are used, in that order.
                    if (!succesfullyDownloadedNgdb)
                    {
                        G.Cfg.AddMbLine("Could not download history from the Cloud, attempting to download off legacy servers");
                        do
                        {
                            if (!succesfullyDownloadedNgdb)
                                succesfullyDownloadedNgdb = getNgdblFile(G.Http.cascadeOrder[i], group, filename);

                            if (!succesfullyDownloadedNgdb)
                                G.Cfg.AddMbLine("Error getting new DB " + filename + " from " + G.Http.ServerUrls[G.Http.cascadeOrder[i]], true, false, true);
                            else
                            {
                                G.Cfg.AddMbLine("Succesfully downloaded new DB " + filename + " from " + G.Http.ServerUrls[G.Http.cascadeOrder[i]], true, false, true);
                                // A download counts only if extraction also works. An MD5 mismatch
                                // or a decompress failure moves the loop on to the next server.
                                succesfullyDownloadedNgdb = ExtractNgdbl(ref barCount, ngdb, friendlyName, group, saveFilenameAndPath, finalNgdbLocation);

                                if (succesfullyDownloadedNgdb)
                                {
                                    G.Cfg.AddLogLine("Succesfully installed " + friendlyDBName2Display);
                                    G.Cfg.ImportantEvents.Add("Installed " + friendlyDBName2Display);
                                }
                                else
                                    G.Cfg.AddMbLine("Failed to extract new DB " + filename, true, false, true);
                            }

                            i++;

                        } while (!succesfullyDownloadedNgdb && i < 4);
                    }

                    // did we finish on a failed db?
                    if (!succesfullyDownloadedNgdb && i >= 4)
                    {
                        EventCallback(CallbackFlag.DisableTieOverallPBToSubPB, 0, 0, "", false);
                        barCount += overallPBFullStep + overallPBFullStep;
                        G.Cfg.UpdatePB(1, barCount);
                        overallPBStart = (barCount);
                        downloadFinishedSuccessfully = false;

                        DisableDBDownload(ngdb.CleanDBName());
                    }
                    overallPBStart = (overallPBStart + overallPBFullStep);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                aborted = true;
            }
            catch (System.Exception e)
            {
                // Any other exception stops the remaining databases, adds an error count of 1000
                // and turns off history downloads for every valid database.
                G.Cfg.IncErrorCount(1000, "Failed to Download DB");

                EventCallback(CallbackFlag.FailedDownloadNewDBEXCEPTION, 0, 0, e.ToString(), true);

                DisableDBDownloadForAllDB();
            }
            finally
            {
                // Always unties the overall bar from the sub bar before the outcome is reported,
                // whichever way the try block ended.
                EventCallback(CallbackFlag.DisableTieOverallPBToSubPB, 0, 0, "", false);

                if (aborted)
                {
                    EventCallback(CallbackFlag.UserAborted, 0, 0, "User aborted the download", true);
                }
                else
                {
                    if (downloadFinishedSuccessfully)
                    {
                        if (distrbuteAfterDownload)
                            EventCallback(CallbackFlag.SuccessDownloadNewDbWithDistrib, 0, 0, "User successfully downloaded a new database", true);
                        else
                            EventCallback(CallbackFlag.SuccessDownloadNewDbWithNoDistrib, 0, 0, "User successfully downloaded a new database", true);
                    }
                    else
                    {
                        EventCallback(CallbackFlag.FailedDownloadNewDB, 0, 0, "Failed to successfully download all new databases", true);
                    }
                }
            }

        }

        /// <summary>
        /// count is Start's shared barCount. It first moves one step, marking the download half
        /// done, and the overall bar is then tied to the sub bar with a scale of step/100. For
        /// example, with a step of 16, count goes from 0 to 16, barPart is 0.16, and a full
        /// decompress adds another 16. On an MD5 match the file is decompressed and the database
        /// marked active. On a mismatch the temp file is deleted, so the next attempt starts a
        /// fresh download instead of resuming or accepting the same bad file.
        /// </summary>
        private bool ExtractNgdbl(ref int count, HistoryToDownload toDown, string friendlydbname, string group, string ngdblName, string ngdbName)
        {
            bool succ = false;

            count = count + overallPBFullStep;
            G.Cfg.UpdatePB(1, count);
            overallPBStart = count;

            string decompMsg = "Extracting " + friendlydbname;

            if (toDown.Group.ToLower() == "price")
            {
                decompMsg += " ";
            }
            else if (toDown.Group.ToLower() == "core" || toDown.Filename.ToLower() == "core.ngdb")
            {
                decompMsg += " Core";
            }
            else
            {
                decompMsg += " Custom";
            }

            decompMsg += " database";
            double barPart = (((double)overallPBFullStep) / 100.0);

            EventCallback(CallbackFlag.DownloadNewDBFileName, 0, 0, decompMsg, true);
            EventCallback(CallbackFlag.EnableTieOverallPBToSubPB, overallPBStart, 1, barPart.ToString(), false);

            // md51 must already hold the digest for this file; Start sets it before any download
            // attempt for the entry.
            byte[] md52 = NgUtils.CalcMd5Digest(ngdblName);
            if (NgUtils.Md5Compare(md51, md52))
            {
                succ = decompress(group, ngdblName, ngdbName);
                if (succ)
                {
                    G.Cfg.SetHistoryDBActivity(toDown.CleanDBName(), true);
                }

                EventCallback(CallbackFlag.DisableTieOverallPBToSubPB, 0, 0, "", false);

                // The second step is added even when decompress fails, as long as the MD5 matched.
                count = count + overallPBFullStep;
                G.Cfg.UpdatePB(1, count);
                overallPBStart = count;
            }
            else
            {
                G.Cfg.AddLogLine("MD5 error: " + ngdbName);
                try { File.Delete(ngdblName); }
                catch (Exception e2)
                {
                    G.Cfg.AddLogLine("Unable to delete the file: " + ngdblName);
                    G.Cfg.AddLogLine(e2.ToString());
                    G.Cfg.IncErrorCount(1000, "Error Extracting History");
                }
            }
            return succ;
        }

        /// <summary>
        /// Returns false when the compressed file is absent. An existing database is first renamed
        /// to ".tmp", so a failed decode can delete the partial output and move the original back.
        /// The compressed file is deleted after both success and failure, so a retry must download
        /// it again.
        /// </summary>
        private bool decompress(string dbn, string ngdblName, string ngdbName)
        {
            try
            {
                G.Cfg.AddMbLine("Decompressing " + ngdblName, true);
                if (File.Exists(ngdblName))
                {
                    FileStream inFile = null, outFile = null;
                    bool movedOriginal = false;
                    try
                    {
                        FileInfo fi = new FileInfo(ngdbName);
                        Directory.CreateDirectory(fi.DirectoryName);
                        G.Cfg.UpdatePB(0, 101);
                        if (File.Exists(ngdbName))
                        {
                            // File.Move fails if the target exists, so any leftover ".tmp" from an
                            // earlier run is removed first.
                            if (File.Exists(ngdbName + ".tmp"))
                                File.Delete(ngdbName + ".tmp");
                            File.Move(ngdbName, ngdbName + ".tmp");
                            movedOriginal = true;
                        }

                        inFile = new FileStream(ngdblName, FileMode.Open, FileAccess.Read);
                        outFile = new FileStream(ngdbName, FileMode.Create, FileAccess.Write);

                        // Streams the compressed input into the output file; InternalPBCallback
                        // receives progress during the decode.
                        NgUtils.LzmaDecode(inFile, outFile, InternalPBCallback);
                    }
                    catch (Exception e)
                    {
                        if (inFile != null)
                            inFile.Close();
                        if (outFile != null)
                        {
                            outFile.Close();
                            if (File.Exists(ngdbName))
                                File.Delete(ngdbName);
                        }
                        if (movedOriginal)
                            File.Move(ngdbName + ".tmp", ngdbName);
                        G.Cfg.AddMbLine("Exception extracting ngdbName", true);
                        G.Cfg.AddMbLine(e.ToString(), true);
                        if (File.Exists(ngdblName))
                            File.Delete(ngdblName);
                        return false;
                    }


                    if (inFile != null)
                        inFile.Close();
                    if (outFile != null)
                        outFile.Close();

                    if (File.Exists(ngdblName))
                        File.Delete(ngdblName);
                }
                else
                {
                    return false;
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                return false;
            }
            catch (Exception e)
            {
                G.Cfg.AddLogLine("Exception extracting a DB file");
                G.Cfg.AddLogLine(e.ToString());
                return false;
            }
            return true;
        }


        /// <summary>
        /// Only the first value goes to the sub bar (bar 0); the second value is ignored.
        /// </summary>
        private void InternalPBCallback(long percentin, long percentout)
        {
            G.Cfg.UpdatePB(0, (int)percentin);

        }



        /// <summary>
        /// Legacy-server form: the server base URL from G.Http.ServerUrls, followed by
        /// "taipanhistory/", the group and the file name.
        /// </summary>
        private bool getNgdblFile(int serverno, string groupname, string fileName)
        {
            string url = G.Http.ServerUrls[serverno] + "taipanhistory/{0}/{1}";
            url = String.Format(url, groupname, fileName);
            return getNgdblFile(url, fileName);
        }

        private bool getNgdblFile(string url, string groupname, string fileName)
        {
            url = String.Format("{0}{1}/{2}", url, groupname, fileName);
            return getNgdblFile(url, fileName);
        }

        /// <summary>
        /// Saves to G.Cfg.TempPth + fileName, the same path Start passes to ExtractNgdbl. Returns
        /// true when the whole file is on disk, or when an existing local file already matches the
        /// server length. Every failure is logged and returns false, and a partial file is left
        /// behind for a later resume.
        /// </summary>
        private bool getNgdblFile(string url, string fileName)
        {
            url = G.Http.AddRandomNumberToUrl(url);

            string saveFilenameAndPath = G.Cfg.TempPth + fileName;

            #region Setting up the connection requirements

            int bufferSize = 32768;
            bool downloadedFile = false;
            FileStream fl = null;
            int size;
            int currSent = 0;
            int dlsofar = 0;
            byte[] buffer = new byte[bufferSize];
            HttpWebRequest req = null;
            HttpWebResponse hwr = null;
            int oldPbVal = -1;

            G.Cfg.UpdatePB(0, 101);

            try
            {

                req = (HttpWebRequest)WebRequest.Create(url);
                // HTTP 1.0 without keep-alive, except through a proxy. Credentials are attached
                // only when both user name and password are non-empty. Direct access sets Proxy to
                // null so that no default proxy is used, and other access types keep the default.
                req.ProtocolVersion = HttpVersion.Version10;
                req.UserAgent = String.Format("ELVONIA ({0}  {1} {2} FetchNgdblFile)", G.Cfg.verStrLong, G.Cfg.UserName, G.Cfg.AgentID);
                req.ContentType = "application/x-www-form-urlencoded";

                req.KeepAlive = false;

                if (G.Http.AccessType == AccessTypes.Proxy && G.Http.ProxyServerURI != "")
                {
                    WebProxy wbp = new WebProxy(G.Http.ProxyServerURI + ":" + G.Http.ProxyPort.ToString(), true);
                    if (G.Http.ProxyPassword != "" && G.Http.ProxyUsername != "")
                    {
                        wbp.Credentials = new NetworkCredential(
                                        G.Http.ProxyUsername,
                                        G.Http.ProxyPassword,
                                        G.Http.ProxyDomain);
                    }

                    req.Proxy = wbp;
                    req.KeepAlive = true;
                }
                else if (G.Http.AccessType == AccessTypes.Direct)
                {
                    req.Proxy = null;
                }

                int defaultLimit = ServicePointManager.DefaultConnectionLimit;

                // This first response only supplies ContentLength, the full size, which decides
                // whether a local temp file is complete, too large or resumable.
                hwr = (HttpWebResponse)req.GetResponse();
                // We will read data via the response stream 

                if (File.Exists(saveFilenameAndPath))
                {
                    //resume
                    FileInfo tempInfo = new FileInfo(saveFilenameAndPath);
                    // Equal length counts as already downloaded and no bytes are read. A larger
                    // local file is deleted.
                    if (tempInfo.Length == hwr.ContentLength)
                    {
                        downloadedFile = true;
                    }
                    else if (tempInfo.Length > hwr.ContentLength)
                    {
                        File.Delete(saveFilenameAndPath);
                    }
                    else
                    {
                        

                        // Resume: the file is opened for appending, and a second request asks for
                        // the range from the local length onward. For example, 40,000 local bytes
                        // of 100,000 give AddRange(40000, 100000), and dlsofar starts at 40000.
                        // The int casts limit sizes to the int range.
                        dlsofar = (int)tempInfo.Length;
                        fl = new FileStream(saveFilenameAndPath, FileMode.Append, FileAccess.Write);
                        fl.Seek(0, SeekOrigin.End);


                        HttpWebRequest req2 = (HttpWebRequest)WebRequest.Create(url);
                        req.ProtocolVersion = HttpVersion.Version10;
                        req2.UserAgent = String.Format("ELVONIA ({0}  {1} {2} FetchNgdblFile)", G.Cfg.verStrLong, G.Cfg.UserName, G.Cfg.AgentID);
                        req2.ContentType = "application/x-www-form-urlencoded";

                        req2.KeepAlive = false;

                        if (G.Http.AccessType == AccessTypes.Proxy && G.Http.ProxyServerURI != "")
                        {
                            WebProxy wbp = new WebProxy(G.Http.ProxyServerURI + ":" + G.Http.ProxyPort.ToString(), true);
                            if (G.Http.ProxyPassword != "" && G.Http.ProxyUsername != "")
                            {
                                wbp.Credentials = new NetworkCredential(
                                                G.Http.ProxyUsername,
                                                G.Http.ProxyPassword,
                                                G.Http.ProxyDomain);
                            }

                            req2.Proxy = wbp;
                            req2.KeepAlive = true;
                        }
                        else if (G.Http.AccessType == AccessTypes.Direct)
                        {
                            req2.Proxy = null;
                        }

                        req2.AddRange((int)tempInfo.Length, (int)hwr.ContentLength);

                        // The first response is closed before the ranged request is sent, so only
                        // one response is open at a time.
                        hwr.Close();

                        hwr = (HttpWebResponse)req2.GetResponse();
                    }
                }
                else
                {
                    fl = new FileStream(saveFilenameAndPath, FileMode.Create, FileAccess.Write);
                }


                if (!downloadedFile)
                {
                    G.Cfg.UpdatePB(0, 101);
                    size = (int)hwr.ContentLength;
                    // A 206 response's ContentLength covers only the remaining bytes. Because
                    // dlsofar already counts the local part, size is replaced with the total after
                    // '/' in Content-Range. For example, "bytes 40000-99999/100000" gives 100000.
                    if (hwr.StatusCode == HttpStatusCode.PartialContent)
                    {
                        string[] crHeaders = hwr.Headers.GetValues("content-range");
                        if (crHeaders.Length > 0)
                        {
                            //byte str1 - str2 / total
                            string[] lenStr = crHeaders[0].Split('/');
                            if (lenStr.Length > 1)
                                size = Convert.ToInt32(lenStr[1]);
                        }
                    }

                    Stream rStream = hwr.GetResponseStream();

                    int currRead = 0;
                    double barPart = (((double)overallPBFullStep) / 100.0);

                    // A read of 0 before size is reached throws, which the general catch turns
                    // into false while keeping the partial file. The bars update only when the
                    // rounded percent changes. The overall value is overallPBStart + barPart * x,
                    // so with a step of 16 and x = 50 it is 8 points past the start.
                    while (dlsofar < size)
                    {
                        currRead = rStream.Read(buffer, 0, bufferSize);
                        if (currRead <= 0)
                            throw new IOException("Connection closed before the download completed");
                        //Write the <bytes read in this iteration> # of bytes out to the file
                        fl.Write(buffer, 0, currRead);
                        dlsofar += currRead;
                        currSent = currSent + currRead;

                        int x = (int)Math.Round((100.0 * (double)dlsofar / (double)size));
                        if (x != oldPbVal)
                        {
                            oldPbVal = x;
                            G.Cfg.UpdatePB(0, x);
                            int h = (overallPBStart + (int)(barPart * x));
                            G.Cfg.UpdatePB(1, h);
                        }
                    }

                    rStream.Close();
                    rStream = null;
                    fl.Close();
                    downloadedFile = true;
                }
                #endregion
            }
            catch (System.Net.WebException e)
            {
                // A 404 gets a short log line and anything else the full exception. downloadedFile
                // stays false in both cases.
                if (e.Status == WebExceptionStatus.ProtocolError && e.Response != null)
                {
                    HttpWebResponse hres = (HttpWebResponse)e.Response;
                    if (hres.StatusCode == HttpStatusCode.NotFound)
                    {
                        G.Cfg.AddLogLine("(404) file not found on server");
                    }
                    else
                    {
                        G.Cfg.AddLogLine(e.ToString());
                    }
                }
                else
                {
                    G.Cfg.AddLogLine(e.ToString());
                }
            }
            catch (Exception ee)
            {
                G.Cfg.AddLogLine(ee.ToString());
                downloadedFile = false;
            }
            finally
            {
                if (hwr != null)
                    hwr.Close();
                if (fl != null)
                    fl.Close();
                if (req != null)
                    req.Abort();
                if (hwr != null)
                    hwr.Close();
            }

            return downloadedFile;
        }

        /// <summary>
        /// Convenience overloads that fill G.Cfg.MissingFiles and discard whichever flags the
        /// caller does not ask for. Without the bool argument, databases whose downloads are turned
        /// off are not listed unless they are active.
        /// </summary>
        public static void GetListOfMissingDBs(bool includeDisabledHistoryDownloads)
        {
            bool x, y;
            GetListOfMissingDBs(includeDisabledHistoryDownloads, out x, out y);
        }

        public static void GetListOfMissingDBs()
        {
            bool x, y;
            GetListOfMissingDBs(false, out x, out y);
        }

        public static void GetListOfMissingDBs(out bool missingDBs, out bool outofdateDBs)
        {
            GetListOfMissingDBs(false, out missingDBs, out outofdateDBs);
        }

        /// <summary>
        /// Rebuilds G.Cfg.MissingFiles from scratch. A valid database is a candidate when
        /// DownloadHistory or Active is set, or any database is when
        /// includeDisabledHistoryDownloads is true. It is listed when its file is absent or empty,
        /// or when it is a non-core type whose edition is out of date. missingDBs and outofdateDBs
        /// report which of these reasons came up. Core data is listed as "core" whenever
        /// bin\core.ngdb is absent and any valid database exists.
        /// </summary>
        public static void GetListOfMissingDBs(bool includeDisabledHistoryDownloads, out bool missingDBs, out bool outofdateDBs)
        {
            G.Cfg.MissingFiles = new List<HistoryToDownload>();

            missingDBs = false;
            outofdateDBs = false;

            foreach (ValidDBClass db in G.Cfg.PS.ValidHistoryDBs)
            {
                bool downloadHistory = db.DownloadHistory;
                if (includeDisabledHistoryDownloads)
                    downloadHistory = true;		// always display the missing but disabled dbs

                bool dbIsEmpty = FileIsEmpty(db.DBName);
                bool missingDB = DBIsMissing(db.DBName);
                bool outofdateEdition = OutOfDateEdition(db.DBName);

                if (!downloadHistory)
                    downloadHistory = db.Active;

                if (!downloadHistory)
                    continue;

                // Present, non-empty files are skipped when they are current; core-type files are
                // skipped even when old.
                if (!missingDB && (db.TypeOfDB == DBType.core || !outofdateEdition) && !dbIsEmpty)
                    continue;

                if (dbIsEmpty || missingDB)
                {
                    missingDBs = true;		// some files are missing
                }

                if (outofdateEdition)
                {
                    outofdateDBs = true;	// old edition files
                }

                if (!missingDB)
                {
                    // && binds tighter, so this reads dbIsEmpty || (outofdateEdition &&
                    // db.DownloadHistory). Such a file is renamed to ".bak", replacing any older
                    // .bak. Errors are ignored, and the entry is listed either way.
                    if (dbIsEmpty || outofdateEdition && db.DownloadHistory)
                    {
                        try
                        {
                            string currentlocation = GetFullDBPath(db.DBName);

                            if (File.Exists(currentlocation + ".bak"))
                                File.Delete(currentlocation + ".bak");

                            File.Move(currentlocation, currentlocation + ".bak");
                        }
                        catch { }
                    }
                }

                // The list is keyed by DBName; AddFileToListOfMissingFiles ignores a name that is
                // already present.
                AddFileToListOfMissingFiles(ref G.Cfg.MissingFiles, db.DBName, db.Active);
            }

            if (!File.Exists(G.Cfg.DataPth + @"bin\core.ngdb") && G.Cfg.PS.ValidHistoryDBs.Count > 0)
            {
                AddFileToListOfMissingFiles(ref G.Cfg.MissingFiles, "core", true);
            }
        }

        private static string GetFullDBPath(string dbname)
        {
            if (dbname == "core")
                return G.Cfg.DataPth + @"bin\core.ngdb";
            else
                return G.Cfg.DataPth + @"bin\" + dbname + ".ngdb";
        }

        /// <summary>
        /// True when core_&lt;exchange&gt;.ngdb is empty or absent, or when its size cannot be
        /// read.
        /// </summary>
        public static bool PairedCoreIsEmpty(string exchange)
        {
            try
            {
                return FileIsEmpty("core_" + exchange);
            }
            catch (System.Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// FileInfo.Length throws for a file that does not exist, so a missing file also counts as
        /// empty here.
        /// </summary>
        public static bool FileIsEmpty(string dbname)
        {
            try
            {
                return new FileInfo(GetFullDBPath(dbname)).Length == 0;
            }
            catch (System.Exception)
            {
                return true;
            }
        }

        private static void AddFileToListOfMissingFiles(ref List<HistoryToDownload> missingFiles, string filename, bool active)
        {
            if (missingFiles.Find(h => h.Filename == filename) == null)
                missingFiles.Add(new HistoryToDownload(filename, active));
        }

        /// <summary>
        /// True when the file is absent, cannot be opened or queried, has no lastupdate row for
        /// this exchange, or its last update is more than six months back. For example, an update
        /// seven months ago gives true and one five months ago gives false. Single quotes in the
        /// item name are doubled to keep the SQL literal intact.
        /// </summary>
        private static bool OutOfDateEdition(string exchange)
        {
            DateTime today = DateTime.Now;
            int currentyear = today.Year;

            DateTime lastUpdateDateTime = DateTime.MinValue;

            string filename = G.Cfg.SqlDbPth + exchange + ".ngdb";

            if (File.Exists(filename))
            {
                NGDB dbConnection = null;
                NGTable dbTable = null;

                try
                {
                    dbConnection = new NGDB(filename);

                    string sql2Use = "select lastdate from lastupdate where item = '" + ElvoniaGlobals.GetLastUpdatedFieldName(exchange).Replace("'", "''") + "';";
                    dbTable = dbConnection.GetTable(sql2Use);
                    if (!dbTable.EOF)
                    {
                        lastUpdateDateTime = dbTable.FieldAsDateTime(0);
                    }
                }
                catch
                {
                    return true;
                }
                finally
                {
                    if (dbTable != null)
                        dbTable.Close();

                    if (dbConnection != null)
                        dbConnection.Close();
                }
            }
            else
                return true;


            bool missingFiles;
            if (lastUpdateDateTime != DateTime.MinValue)
            {
                if(DateTime.Now.AddMonths(-6) > lastUpdateDateTime)
                    missingFiles = true;
                else
                    missingFiles = false;
            }
            else
            {
                missingFiles = true;
            }

            return missingFiles;
        }

        private static bool DBIsMissing(string dbname)
        {
            if (dbname == "core")
            {
                string filename = G.Cfg.DataPth + @"bin\core.ngdb";
                return (!File.Exists(filename));
            }
            else
            {
                string filename = G.Cfg.DataPth + @"bin\" + dbname + ".ngdb";
                return (!File.Exists(filename));
            }
        }

        /// <summary>
        /// Presence check on bin\core_&lt;exchange&gt;.ngdb only; it does not look at size or age.
        /// </summary>
        public static bool PairedCoreIsMissing(string exchange)
        {
            string filename = G.Cfg.DataPth + @"bin\core_" + exchange + ".ngdb";
            if (File.Exists(filename))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Uses CommonDBName, so DisableDBDownload turns off both the price_ and core_ entries of
        /// every valid database.
        /// </summary>
        public static void DisableDBDownloadForAllDB()
        {
            foreach (ValidDBClass db in G.Cfg.PS.ValidHistoryDBs)
            {
                DisableDBDownload(db.CommonDBName);
            }
        }

        /// <summary>
        /// Only price databases whose own file and paired core_ file both exist have downloads
        /// turned off; anything with a file still absent keeps its setting.
        /// </summary>
        public static void DisableDBDownloadForExistingDB()
        {
            string coredbname;
            foreach (ValidDBClass db in G.Cfg.PS.ValidHistoryDBs)
            {
                if (db.TypeOfDB == DBType.price && !DBIsMissing(db.DBName))
                {
                    coredbname = "core_" + db.CommonDBName;
                    if (!DBIsMissing(coredbname))
                    {
                        DisableDBDownload(db.CommonDBName);
                    }
                }
            }
        }

        /// <summary>
        /// p is the bare name, and only entries named "price_" + p or "core_" + p change. A name
        /// matching nothing leaves every entry untouched.
        /// </summary>
        public static void DisableDBDownload(string p)
        {
            foreach (ValidDBClass db in G.Cfg.PS.ValidHistoryDBs)
            {
                if ((db.DBName == ("price_" + p)) || (db.DBName == ("core_" + p)))
                {
                    db.DownloadHistory = false;
                }
            }
        }

        /// <summary>
        /// Posts the user name and encoded password, encrypted and URL-encoded, using G.Http's
        /// cascading post; on success parsFile is replaced by the XML reply. If the post fails,
        /// both lists stay empty and Start skips every entry as unlisted.
        /// </summary>
        private void getDownloadData()
        {
            string parsFile = string.Format("username={0}&password={1}", G.Cfg.UserName, NgUtils.EnDeCode(G.Cfg.Password));

            Crypto crypt = new Crypto("CRYPTO_KEY_PLACEHOLDER");
            parsFile = "userdetails=" + NgUtils.UrlEncode(crypt.Encrypt(parsFile));


            if (G.Http.PostDataUsingCascading("elvonia.historydownloads.php", G.Http.ServerUrls, ref parsFile))
            {
                XmlDocument xd1 = new XmlDocument();
                // A null resolver stops LoadXml from fetching external resources referenced by the
                // reply.
                xd1.XmlResolver = null;
                xd1.LoadXml(parsFile);

                string cloudurls = xd1.SelectSingleNode("/historydownloads/cloudserverhistoryurlprefixes").InnerText;
                // Prefixes are space-separated; pieces of 9 characters or fewer, including the
                // empties left by repeated spaces, are dropped.
                string[] cloudurlsarry = cloudurls.Split(' ');

                foreach (string c in cloudurlsarry)
                {
                    if (c.Length > 9)
                        cloudUrls.Add(c.Trim());
                }


                XmlNodeList xnl = xd1.SelectNodes("/historydownloads/files/file");
                foreach (XmlNode xn in xnl)
                {

                    string filename = xn.SelectSingleNode("filename").InnerText;
                    // Names must be plain file names, because they are appended to G.Cfg.TempPth;
                    // anything empty, "." or "..", or containing invalid characters is skipped.
                    if (filename.Length == 0 || filename == "." || filename == ".." || filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        G.Cfg.AddLogLine("Ignoring invalid history file name: " + filename);
                        continue;
                    }

                    string[] fileNameSplit = filename.Split('.');
                    
                    // The first dot segment becomes the key. For example, "a.b.c.d" is stored
                    // under "a", which must match the HistoryToDownload.Filename it serves.
                    string groupname = fileNameSplit[0];

                    fileNameList.Add(groupname, filename);
                }
            }
        }
    }
}
