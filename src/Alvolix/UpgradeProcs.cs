/*
 * Checks installed program modules against server-listed versions, downloads the newer ones in one
 * HTTP POST, and installs them with backup and rollback. RunupgradeCheck is the entry point: it
 * first removes local price databases whose order exceeds the entitlement, then calls upgrade when
 * upgrading is allowed and not delayed. upgrade reads the base path and identity from the registry
 * and parses G.Cfg.PS.ProgramVersions into upgradeRecords. It then tries up to four server indexes
 * through getUpgradeFiles, which relies on those records and on basePath being set beforehand.
 * Progress and outcomes go out through the callback field, so it must be assigned before
 * RunupgradeCheck runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Alvolix;

namespace Alvolix
{
    public class UpgradeProcs
    {
        /// <summary>
        /// Chunk size for copying each file's bytes from the response into the temp file.
        /// </summary>
        private const int blockSize = 16384;

        /// <summary>
        /// One module to upgrade: file name, target version, local folder (basePath plus the listed
        /// folder and a backslash), remote folder ending in "/", and a numeric type. Type 1 raises
        /// the restart count when installed. Type 3 keeps its version in the registry instead of in
        /// file version info. Types 4 and 5 set flags when an upgrade is needed.
        /// </summary>
        [Serializable]
        private struct ugRec
        {
            public string fn;
            public string verNr;
            public string localFolder;
            public string remoteFolder;
            public int ugType;
        }

        /// <summary>
        /// Must be assigned before RunupgradeCheck, which reports every outcome and log line
        /// through it.
        /// </summary>
        public NgCallbackHandler callback = null;

        /// <summary>
        /// Keyed by file name plus ".lzma", the same name the server uses in its reply, which is
        /// how getUpgradeFiles finds each record. Keys stay sorted, so the request lists files in
        /// key order.
        /// </summary>
        private SortedList upgradeRecords = new SortedList();
        private string amibrokerPath = "";
        private string basePath = "";
        private int agentID = 1;
        private string userName = "";

        /// <summary>
        /// Reads a per-user registry value and keeps it with a trailing backslash; an empty value
        /// leaves the path empty.
        /// </summary>
        public UpgradeProcs()
        {
            string amibrokerDir = (string)Utils.NgRegUtils.readRegValue(
                Registry.CurrentUser,
                @"software\tjp\broker\defaults",
                "lastgoodpath",
                "");

            if (amibrokerDir.Length > 0)
            {
                amibrokerPath = Utils.NgUtils.AppendTrailingChar(amibrokerDir, '\\');
            }
        }

        /// <summary>
        /// Returns the number of modules needing an upgrade, or -1 when the base path is missing,
        /// the version list cannot be parsed, or every server attempt fails. The count is returned
        /// even when the registry "upgrade" value is 0 and nothing is downloaded.
        /// </summary>
        private int upgrade()
        {
            G.Cfg.NgCallbackProc(CallbackFlag.UpdateInformationMessage, 0, 0, "Looking for program upgrades", false);

            StringCollection binCol = new StringCollection();

            basePath = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("BasePath", "");
            agentID = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("sequenceid", 1);
            userName = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("username", "defaulttester");

            // Without a base path no local folder can be built, so nothing is checked.
            if (basePath.Length == 0)
            {
                return -1;
            }
            // As ConfigELVONIA.setPaths takes it: the module folders are appended to it.
            basePath = Utils.NgUtils.AppendTrailingChar(basePath, '\\');

            G.Cfg.HasUpgradedAmibroker = false;

            Utils.Crypto crypto = new Utils.Crypto("CRYPTO_KEY_PLACEHOLDER");
            try
            {
                string[] files = G.Cfg.PS.ProgramVersions.Split('\n');
                ElvoniaGlobals.UpgradeCount = 0;
                foreach (string line in files)
                {
                    // Lines without exactly one "=" or with an empty name are skipped silently.
                    string[] keyVal = line.Split('=');
                    if (keyVal.Length == 2)
                    {
                        if (keyVal[0].Length > 0)
                        {
                            ugRec upgrade;
                            upgrade.localFolder = "";
                            upgrade.fn = keyVal[0];
                            string[] valData = keyVal[1].Split(',');
                            upgrade.verNr = valData[0];
                            upgrade.ugType = Convert.ToInt32(valData[2]);
                            upgrade.localFolder = basePath + valData[1] + "\\";
                            upgrade.remoteFolder = valData[3] + @"/";
                            // Every bin module with a non-zero version is listed here, whether or
                            // not it needs an upgrade; the list is written to the registry value
                            // binList after parsing.
                            if (!valData[0].Equals("0.0.0.0") && valData[1].ToLower().CompareTo("bin") == 0)
                            {
                                binCol.Add(keyVal[0]);
                            }
                            if (fileNeedsUpgrade(upgrade.fn, upgrade.verNr, upgrade.localFolder, upgrade.ugType, upgrade.remoteFolder))
                            {
                                if (upgrade.ugType == 4)
                                {
                                    G.Cfg.HasUpgradedAmibroker = true;
                                }

                                if (upgrade.ugType == 5)
                                {
                                    ElvoniaGlobals.RunJailBreak = true;
                                }

                                upgradeRecords.Add(upgrade.fn + ".lzma", upgrade);
                            }
                        }
                    }
                }
            }
            catch
            {
                return -1;
            }

            if (binCol.Count > 0)
            {
                string[] binList = new string[binCol.Count];
                binCol.CopyTo(binList, 0);
                ElvoniaRegFuncs.WriteElvoniaTradApps("binList", binList);
            }
            if (upgradeRecords.Count > 0)
            {
                // Builds "downloadupgradefiles=mods/a.dll.lzma,mods/b.dll.lzma". The Length
                // decrement drops the final comma, and the whole string is encrypted before being
                // sent as filedetails.
                StringBuilder postData = new StringBuilder("downloadupgradefiles=");
                for (int i = 0; i < upgradeRecords.Count; i++)
                {
                    ugRec rec = (ugRec)upgradeRecords.GetByIndex(i);
                    postData.Append(rec.remoteFolder + rec.fn + ".lzma,");
                }
                postData.Length -= 1;
                string postFormatted = "filedetails=" + crypto.Encrypt(postData.ToString());
                if ((int)ElvoniaRegFuncs.ReadElvoniaTradApps("upgrade", 1) > 0)
                {
                    int i = 1;
                    bool errorFound = false;
                    bool tryingBackup = false;
                    // Tries server indexes 1 to 4 in turn. getUpgradeFiles returns true on
                    // success, which ends the loop; each failure is logged as critical before the
                    // next index is tried.
                    for (; i < 5; i++)
                    {
                        errorFound = getUpgradeFiles(i, postFormatted);
                        if (errorFound) break;

                        tryingBackup = true;

                        string error = "Critical error upgrading from server : " + ELVONIA.ExeUtils.GetCascadingURL(i);
                        G.Cfg.AddLogLine(error);
                        G.Cfg.IncErrorCount(20000, error, ConfigELVONIA.ELVONIAErrorType.Critical);
                    }

                    // After any failed attempt, the requested file list is written to the log.
                    if (tryingBackup)
                    {
                        G.Cfg.AddLogLine("  Download list used during error state:");

                        for (int ii = 0; ii < upgradeRecords.Count; ii++)
                        {
                            ugRec rec = (ugRec)upgradeRecords.GetByIndex(ii);
                            G.Cfg.AddLogLine(rec.remoteFolder + rec.fn + ".lzma");
                        }
                    }

                    // No server succeeded, so the call fails and RunupgradeCheck delays the next
                    // try.
                    if (!errorFound)
                    {
                        return -1;
                    }
                }
            }
            
            // When a new config file is among the upgrades, the config object is rebuilt. The
            // callback and progress handlers are carried over so reporting continues on the new
            // object.
            if (upgradeRecords.Contains("app.cf7.lzma"))
            {
                // reset the config object to refresh the server settings
                NgCallbackHandler handler = G.Cfg.NgCallbackProc;
                NgProgressHandler p = G.Cfg.NgProgressProc;
                G.Cfg = new ConfigELVONIA(handler);
                G.Cfg.NgProgressProc = p;

            }
            return upgradeRecords.Count;
        }

        /// <summary>
        /// Downloads and installs every record in one POST to server index SvrNr, and returns true
        /// only when every file arrived intact and was installed. The reply is a file count, then
        /// per file a name-length byte, a 60-character name field and an Int32 size. After that,
        /// each file's MD5 digest is followed by exactly that many bytes of LZMA data. Any failure
        /// after the first file is touched rolls back all files installed in this call.
        /// </summary>
        private bool getUpgradeFiles(int SvrNr, string postdata)
        {
            
            bool upgradeFailed = false;
            List<string> deletelist = new List<string>();
            List<Alvolix.Pairs> verLog = new List<Pairs>();

            string uri = ELVONIA.ExeUtils.GetCascadingURL(SvrNr) + "getupgradefiles4.php";

            byte[] md5Local = new byte[Utils.NgUtils.MD5_DIGEST_LENGTH];
            byte[] md5Remote = new byte[Utils.NgUtils.MD5_DIGEST_LENGTH];
            int ByteLength = 0;

            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] data = encoding.GetBytes(postdata);

            HttpWebRequest http = null;

            try
            {
                http = (HttpWebRequest)WebRequest.Create(uri);
            }
            catch
            {
                http = null;
            }

            // Returning false lets upgrade try the next server index.
            if (http == null) return false;

            // PASSING A COMMON ID THAT LINKS ENGINE TO ELVONIA - AGENTID AND USERNAME ARE READ ABOVE
            http.ProtocolVersion = HttpVersion.Version10;
            http.Method = "POST";
            http.UserAgent = String.Format("ELVONIA4 ({0}  {1} {2} GetUpgradeFiles4)", Application.ProductVersion, userName, agentID);
            http.ContentType = "application/x-www-form-urlencoded";
            http.ContentLength = data.Length;
            http.KeepAlive = false;

            // Use the configured proxy, or no proxy at all when access is direct
            if ((G.Http.AccessType == Utils.AccessTypes.Proxy) &&
                (G.Http.ProxyServerURI != ""))
            {
                // The true argument bypasses the proxy for local addresses. Credentials are added
                // only when both user name and password are set, and keep-alive is enabled for
                // proxied requests. With any access type other than Proxy or Direct, the request
                // keeps the default proxy.
                WebProxy myProxy = new WebProxy(G.Http.ProxyServerURI + ":" + G.Http.ProxyPort, true);
                if ((G.Http.ProxyPassword != "") && (G.Http.ProxyUsername != ""))
                {
                    myProxy.Credentials = new NetworkCredential(
                        G.Http.ProxyUsername,
                        G.Http.ProxyPassword,
                        G.Http.ProxyDomain);
                }
                http.Proxy = myProxy;
                http.KeepAlive = true;
            }
            else if (G.Http.AccessType == Utils.AccessTypes.Direct)
            {
                http.Proxy = null;
            }

            // SEND THE REQUEST
            Stream sendStream = null;

            try
            {
                sendStream = http.GetRequestStream();
                sendStream.Write(data, 0, data.Length);
            }
            catch
            {
                sendStream = null;
            }

            if (sendStream == null)
            {
                return false;
            }

            sendStream.Close();

            // SETUP THE TEMP DIRECTORIES
            string tpath = ConfirmFolderIsOnWindowsDrive(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + "\\ELVONIA\\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName + "\\temp\\";
            Directory.CreateDirectory(tpath);
            string tpathfile = tpath + "tempfile.bin";

            HttpWebResponse response = null;
            Stream responseStream = null;
            BinaryReader binReader = null;

            try
            {
                response = (HttpWebResponse)http.GetResponse();
                responseStream = response.GetResponseStream();
                binReader = new BinaryReader(responseStream);
            }
            catch
            {
                return false;
            }

            if (response == null || responseStream == null || binReader == null)
            {
                return false;
            }

            //A SPLIT BUFFER CONTAINS FILE INFO ON FILE SIZE AND FILENAME
            int filenum = binReader.ReadInt32();
            // A zero or negative count is treated as a failed download.
            if (filenum > 0)
            {
                string[] filenames = new string[filenum];
                int[] sizes = new int[filenum];
                for (int i = 0; i < filenum; i++)
                {
                    // The name field is always 60 characters; only the first nl characters are
                    // kept and the rest of the field is discarded.
                    byte nl = binReader.ReadByte();
                    char[] filename = new char[60];
                    filename = binReader.ReadChars(60);
                    StringBuilder fnstring = new StringBuilder();
                    fnstring.Insert(0, filename);
                    fnstring.Length = nl;
                    filenames[i] = fnstring.ToString();
                    sizes[i] = binReader.ReadInt32();
                    ByteLength += sizes[i];
                }

                //NOW WORK THROUGH EACH FILE
                if (filenames.Length > 0)
                {
                    int pos = 0;
                    for (int i = 0; i < filenames.Length; i++)
                    {
                        // The name must equal one of the upgradeRecords keys, such as
                        // "a.dll.lzma".
                        ugRec rec = (ugRec)upgradeRecords[filenames[i]];

                        pos += sizes[i];
                        // The digest precedes each file's data, so it is read before the copy
                        // loop.
                        md5Remote = binReader.ReadBytes(Utils.NgUtils.MD5_DIGEST_LENGTH);

                        if (File.Exists(tpathfile))
                        {
                            try { File.Delete(tpathfile); }
                            catch { }
                        }

                        FileStream tempfile = new FileStream(tpathfile, FileMode.Create);
                        byte[] buffer = new byte[blockSize];
                        int size = sizes[i];
                        // Copies exactly the announced size in blocks of at most blockSize. A
                        // stream that ends early leaves a short file, which then fails the MD5
                        // check.
                        while (size > 0)
                        {
                            int requestSize = Math.Min(size, blockSize);
                            int bytesFromStream = responseStream.Read(buffer, 0, requestSize);
                            if (bytesFromStream <= 0) break;
                            tempfile.Write(buffer, 0, bytesFromStream);
                            size -= bytesFromStream;
                        }
                        tempfile.Close();

                        md5Local = Utils.NgUtils.CalcMd5Digest(tpathfile);

                        if (Utils.NgUtils.Md5Compare(md5Remote, md5Local))
                        {
                            // Decompressed files land in temp\download first and are moved into
                            // place only after the checks below.
                            string locPath = ConfirmFolderIsOnWindowsDrive(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + "\\ELVONIA\\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName + "\\temp\\download\\";
                            Directory.CreateDirectory(rec.localFolder);
                            Directory.CreateDirectory(locPath);
                            string locFile = rec.localFolder + rec.fn;

                            string backupFile = tpath + rec.fn;
                            string downloadFile = locPath + rec.fn;

                            // Old backup and download copies are cleared first so the moves below
                            // cannot collide; a file that cannot be deleted aborts the whole
                            // batch.
                            if (File.Exists(backupFile))
                            {
                                try { File.Delete(backupFile); }
                                catch
                                {
                                    G.Cfg.AddLogLine(string.Format("Error: Could not delete old backup file {0}", rec.fn));
                                    G.Cfg.IncErrorCount(20000, "Upgrade could not delete backup program", ConfigELVONIA.ELVONIAErrorType.Critical);
                                    upgradeFailed = true;
                                    break;
                                }
                            }
                            if (File.Exists(downloadFile))
                            {
                                try { File.Delete(downloadFile); }
                                catch
                                {
                                    G.Cfg.AddLogLine(string.Format("Error: Could not delete old download file {0}", rec.fn));
                                    G.Cfg.IncErrorCount(20000, "Upgrade could not delete old download", ConfigELVONIA.ELVONIAErrorType.Critical);
                                    upgradeFailed = true;
                                    break;
                                }
                            }
                            // The installed file becomes the backup in tpath, which the rollback
                            // restores.
                            if (File.Exists(locFile))
                            {
                                try { File.Move(locFile, backupFile); }
                                catch
                                {
                                    G.Cfg.AddLogLine(string.Format("Error: Could not move BIN to backup {0}", rec.fn));
                                    G.Cfg.IncErrorCount(20000, "Upgrade could not move backup program", ConfigELVONIA.ELVONIAErrorType.Critical);
                                    upgradeFailed = true;
                                    break;
                                }
                            }

                            // Recorded before decoding so that any later failure for this file
                            // also rolls it back. A file that had no earlier version has no
                            // backup, so its rollback logs missing files and raises the rollback
                            // error.
                            deletelist.Add(locFile);

                            FileStream t1 = new FileStream(tpathfile, FileMode.Open, FileAccess.Read);
                            FileStream t2 = new FileStream(downloadFile, FileMode.Create, FileAccess.Write);

                            Alvolix.Utils.NgUtils.LzmaDecode(t1, t2, null);

                            t1.Close();

                            // Type 3 versions are collected now but written to the registry only
                            // if the whole batch succeeds.
                            if (rec.ugType == 3)
                            {
                                verLog.Add(new Pairs(rec.fn, rec.verNr));
                            }
                            t2.Close();

                            addLine(1, rec.fn + " upgraded", 1000);
                            ElvoniaGlobals.UpgradeCount++;

                            // Now an extraction evaluation!
                            if (rec.ugType != 3) // Type 3 doesn't have fileVersion info
                            {
                                if (!Utils.Volid.VerStrLong(downloadFile).Equals(rec.verNr))
                                {
                                    try { File.Delete(downloadFile); }
                                    catch { }

                                    G.Cfg.AddLogLine(string.Format("Error: Incorrect version number downloaded {0}", rec.fn ));
                                    G.Cfg.IncErrorCount(20000, "Bad upgrade file version", ConfigELVONIA.ELVONIAErrorType.Critical);
                                    upgradeFailed = true;
                                    break;
                                }
                            }

                            try { File.Move(downloadFile, locFile); }
                            catch
                            {
                                G.Cfg.AddLogLine(string.Format("Error: Unable to move new downloaded file to BIN folder {0}", rec.fn));
                                G.Cfg.IncErrorCount(20000, "Unable to move new program version", ConfigELVONIA.ELVONIAErrorType.Critical);
                                upgradeFailed = true;
                                break;
                            }

                            // Each installed type 1 module raises the restart count.
                            if (rec.ugType == 1)
                            {
                                ElvoniaGlobals.RequireRestart += 1;
                            }
                        }
                        else
                        {
                            G.Cfg.AddLogLine(string.Format("Error: MD5 error for downloaded file {0}", rec.fn));
                            G.Cfg.IncErrorCount(20000, "MD5 upgrade file version", ConfigELVONIA.ELVONIAErrorType.Critical);
                            upgradeFailed = true;
                            break;
                        }
                    }

                    // Zeroes the counters, then deletes the new copy of every file touched in this
                    // call and moves its backup back. Any step that fails sends a log report and
                    // asks for a restart.
                    if (upgradeFailed)
                    {
                        // --> restore the temp folders files <-- UPGRADE FAIL WITH A ROLLBACK!! :(
                        ElvoniaGlobals.RequireRestart = 0;
                        ElvoniaGlobals.UpgradeCount = 0;

                        foreach (string fn in deletelist)
                        {
                            string fileOnly = Path.GetFileName(fn);
                            string temppath = tpath + fileOnly;
                            bool err = false;
                            if (File.Exists(fn))
                            {
                                try { File.Delete(fn); }
                                catch
                                {
                                    // Probably a read-only file!
                                    G.Cfg.AddLogLine("Critical error, unable to delete bad files during a rollback");
                                    err = true;
                                }
                            }
                            if (File.Exists(temppath))
                            {
                                try
                                {
                                    File.Move(temppath, fn);
                                }
                                catch
                                {
                                    // Probably a read-only file!
                                    G.Cfg.AddLogLine("Critical error, unable to move backup files during a rollback");
                                    err = true;
                                }
                            }
                            else
                            {
                                G.Cfg.AddLogLine("Critical error, missing files to rollback from");
                                err = true;
                            }
                            if (err)
                            {
                                G.Cfg.IncErrorCount(50000, "Bad Upgrade! Unable to rollback", ConfigELVONIA.ELVONIAErrorType.Critical);
                                new Distribution.SendLog("ELVONIA: " + G.Cfg.UserName + "; Upgrade failure, critical! Unable to rollback");
                                ElvoniaGlobals.RequireRestart += 1;
                            }
                        }
                    }
                    else
                    {
                        // On success, type 3 versions go to the registry, where versionIsSmaller
                        // reads them next time, and the installed paths are saved as a
                        // comma-separated list.
                        foreach (Alvolix.Pairs pa in verLog)
                        {
                            ElvoniaRegFuncs.WriteElvoniaTradApps("type3versions", pa.Filename, pa.VerNum);
                        }
                        string strlist = "";
                        string comma = "";
                        foreach (string fn in deletelist)
                        {
                            strlist = strlist + comma + fn;
                            comma = ",";
                        }
                        ElvoniaRegFuncs.WriteElvoniaTradApps("LastUpgradedFiles", strlist);
                    }
                }
            }
            else
            {
                // An empty file list counts as a failure.
                upgradeFailed = true;
            }

            if (response != null)
            {
                response.Close();
            }

            return !upgradeFailed;
        }

        /// <summary>
        /// Returns targetPath when its drive root matches basePath's, ignoring case; otherwise it
        /// returns basePath plus "bin". Example: application data on D:\ with basePath C:\Prog\
        /// gives C:\Prog\bin. basePath must already have been set by upgrade.
        /// </summary>
        private string ConfirmFolderIsOnWindowsDrive(string targetPath)
        {
            if (Path.GetPathRoot(targetPath).ToUpper() != Path.GetPathRoot(basePath).ToUpper())
            {
                return basePath + @"bin";
            }
            return targetPath;
        }

        private bool fileNeedsUpgrade(string fn, string verNr, string localFolder, int ugType, string remotePath)
        {
            if (verNr.Equals("0.0.0.0")) return false;        // DON'T UPGRADE WHEN IT'S 0.0.0.0

            string localFile = localFolder + fn;

            if (File.Exists(localFile))
            {
                return (versionIsSmaller(fn, localFile, verNr, ugType));
            }
            else
            {
                return true;
            }
        }

        private bool versionIsSmaller(string fn, string localFile, string versionNum, int type)
        {
            Version localVer;
            if (type == 3)
            {
                string ver = null;
                RegistryKey rkMHLevels = Registry.CurrentUser.OpenSubKey(@"Software\ELVONIA\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName + @"\type3versions");
                if (rkMHLevels != null)
                {
                    ver = (string)rkMHLevels.GetValue(fn);
                    rkMHLevels.Close();
                }
                if (ver == null)
                {
                    ver = "0.0.0.0";
                }

                localVer = new Version(ver);
            }
            else
            {
                FileVersionInfo localFvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(localFile);
                if (localFvi.FileVersion != null)
                {
                    string v = localFvi.FileVersion;
                    v = v.Replace(" ", "");
                    v = v.Replace(",", ".");
                    localVer = new Version(v);
                }
                else
                {
                    localVer = new Version("0.0.0.0");
                }
            }
            Version serverVer = new Version(versionNum);

            if (localVer < serverVer)
            {
                return true;
            }
            return false;
        }

        //------------------------------------------------------------------------
        public void RunupgradeCheck()
        {
            // We have successfully authenticated - we have been able to read
            // data from the server.  Read the program versions, but mediate the 
            // processing based on configuration settings.
            checkForDbUpgrade();

            // -1 marks that no upgrade count has been produced yet; upgrade resets it to 0 and
            // getUpgradeFiles counts installed files.
            ElvoniaGlobals.UpgradeCount = -1;

            // Is the Internet access - we can say SUCCESS CONNECT for info tips on the traymenu
            try
            {
                callback(CallbackFlag.SuccessConnect, 1, 0, "", false);

                // A missing or unreadable delay value leaves MinValue, which never blocks
                // upgrading.
                DateTime upgradeSetTo = DateTime.MinValue;
                try
                {
                    upgradeSetTo = ElvoniaRegFuncs.ReadElvoniaTradApps("DelayUpgradeTo", upgradeSetTo);
                }
                catch
                {
                }

                if (G.Cfg.AllowUpgrade && (DateTime.Now > upgradeSetTo))
                {
                    addLine(1, "Checking Application modules");
                    int result = upgrade();
                    addLine(1, "Application upgrade check complete. "+result+" files found to upgrade");
                    // A failed check pushes the next attempt three hours out through
                    // DelayUpgradeTo.
                    if (result < 0)
                    {
                        G.Cfg.IncErrorCount(10000, "Failed Upgrade", ConfigELVONIA.ELVONIAErrorType.Normal);
                        ElvoniaRegFuncs.WriteElvoniaTradApps("DelayUpgradeTo", DateTime.Now.AddHours(3));
                        callback(CallbackFlag.FailUpgrade, 1, 0, "Failed to upgrade this computer!", true);
                    }
                    else if (result == 0)
                    {
                        callback(CallbackFlag.SuccessConnectUpgradeNONE, 1, 0, "", false);
                    }
                    else
                    {
                        callback(CallbackFlag.SuccessConnectUpgradeFOUNDOK, 1, 0, "", false);
                    }
                }
                else
                {
                    G.Cfg.AddLogLine("Upgrading has been temporarly disabled");
                        callback(CallbackFlag.SuccessConnectUpgradeNONE, 1, 0, "", false);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                // Any other exception from the checks above is reported as a connection failure.
                G.Cfg.IncErrorCount(1000, "Connection Exception", ConfigELVONIA.ELVONIAErrorType.Normal);
                callback(CallbackFlag.FailConnectEXCEPTION, 0, 0, "Exception: " + e.ToString(), true);
            }
        }

        //------------------------------------------------------------------------
        private void checkForDbUpgrade()
        {
            // For every subscribed database named price_... (case-insensitive) that exists locally
            // with a DbOrder above the order the subscription allows, the local copy is closed and
            // deleted so it is downloaded again. Deletion is retried for as long as the user
            // clicks OK in the error box; Cancel leaves the file in place. Any exception is logged
            // and the remaining databases are skipped.
            try
            {
                Distribution.NgdbList localDbs = new Distribution.NgdbList();
                
                Alvolix.Subscriptions.SubscriptionClass subclass = G.Cfg.PS.Subscription;

            foreach (Alvolix.Subscriptions.PackageClass packageClass in subclass.Packages)
            {
                foreach (Alvolix.Subscriptions.DbClass dbClass in packageClass.DBList)
                {
                    if ((dbClass.Name.StartsWith("price_", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        if (localDbs.ContainsKey(dbClass.Name))
                        {
                            Pelsalia.Tools.NGDB localDb = localDbs[dbClass.Name];

                            // Example: a local DbOrder of 3 against an entitled order of 2
                            // triggers deletion; equal orders keep the file.
                            if (localDb.DbOrder > dbClass.Order)
                            {
                                string log = "DB Upgrade: {0}, generated on {1} with start date of {2} , has dborder of {3} and user is entitled to dborder of {4} ...Attempting upgrade";
                                string logline = string.Format(log, dbClass.Name, localDb.GenerationDate.ToUniversalTime().ToShortDateString(), localDb.DbStartDate.ToUniversalTime().ToShortDateString(), localDb.DbOrder, dbClass.Order);

                                G.Cfg.AddLogLine(logline);

                                //close the db and delete it
                                localDb.Close();

                                bool again = true;

                                while (again)
                                {
                                    try
                                    {
                                        File.Delete(localDb.DatabaseFullName);
                                        again = false;
                                    }
                                    catch (Exception e)
                                    {
                                        logline = string.Format("DB Upgrade Failure: Could not delete {0} due to {1}", dbClass.Name, e.Message);
                                        G.Cfg.AddLogLine(logline);

                                        string txt = "A database needs to be upgraded but the database is currently in use...\n\nPlease shut down any open charting/analysis programs then click 'Retry' or if you wish to try the upgrade later, please click 'Cancel'";
                                        if (Utils.PELSALIAInsistantMsgBox.Show(txt, "Database Upgrade",
                                            Utils.PelsaliaInsistantMsgBoxButtons.OKCancel,
                                            Utils.PelsaliaInsistantMsgBoxStyle.Error, 20) != DialogResult.OK)
                                        {
                                            again = false;
                                        }
                                    }
                                }

                                // Success is logged only when the file is really gone, so a
                                // cancelled retry logs nothing further.
                                if (!File.Exists(localDb.DatabaseFullName))
                                {
                                    logline = string.Format("DB Upgrade: Sucess - Deleted {0} to force redownload",dbClass.Name);
                                    G.Cfg.AddLogLine(logline);
                                }
                            }
                        }
                    }
                }
            }
            }
            catch(Exception e)
            {
                G.Cfg.AddLogLine("Exception in checkForDbUpgrade");
                G.Cfg.AddLogLine(e.Message);
            }
        }

        /// <summary>
        /// Both overloads send a WriteToLog callback; the shorter one passes 0 as the extra
        /// parameter.
        /// </summary>
        private void addLine(int formID, string msg, int param2)
        {
            callback(CallbackFlag.WriteToLog, formID, param2, msg, true);
        }
        private void addLine(int formID, string msg)
        {
            addLine(formID, msg, 0);
        }
    }
}
