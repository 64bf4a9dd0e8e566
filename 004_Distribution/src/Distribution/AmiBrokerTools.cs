using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Pelsalia.Tools;
using Alvolix;
using Alvolix.Utils;

using Microsoft.Win32;


namespace Distribution
{
    public static class AmiBrokerTools
    {
        #region Enumerations

        // Various known types - including those not currently supported
        public enum MachineType : int
        {
            Native = 0x0000,
            I386 = 0x014c,
            Itanium = 0x0200,
            x64 = 0x8664
        }

        public enum SearchType : int
        {
            Simple = 0,
            Scan =1
        };
#endregion

#region Variable Definitions

        public static String AmiBrokerExeVersion = "Unknown";
        public static ConfigELVONIA Cfg;
        public static List<PluginStatus> Status;
        #endregion

#region Properties

        #endregion

        /// <summary>
        /// Keeps one status entry per folder, compared case-insensitively; a repeat folder
        /// overwrites the installed flag, message and version of the first entry, while its other
        /// fields stay as first recorded.
        /// </summary>
        public static void AddToStatus(PluginStatus newStatus)
        {
            if (Status == null)
            {
                Status = new List<PluginStatus>();
            }

            // Assumes every entry and the new status have a non-null Folder, otherwise ToLower
            // throws.
            PluginStatus foundStatus = Status.Find(delegate(PluginStatus listItem)
            {
                if (listItem.Folder.ToLower() == newStatus.Folder.ToLower())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });

            if (foundStatus != null)
            {
                foundStatus.Installed = newStatus.Installed;
                foundStatus.Message = newStatus.Message;
                foundStatus.Version = newStatus.Version;
            }
            else
            {
                Status.Add(newStatus);
            }

        }

        /// <summary>
        /// Installs into a folder indicated by an entry somewhere in the registry
        /// </summary>
        /// <param name="root">Relevant part of the Registry</param>
        /// <param name="RegPath">Suspected path inside the registry</param>
        /// <param name="Leaf">Value which contains the path</param>
        /// <param name="striplastpath">True if you want to strip the last folder off the path (say it points to an exe, and you want the folder that contains it)</param>
        /// <param name="check64">If not 64bit, then checks to see if there is a Wow64432Node, and checks that</param>
        /// <returns>True or false</returns>
        public static Boolean TryInstallFromRegKey(RegistryKey root, String RegPath, String Leaf, Boolean striplastpath, Boolean check64)
        {
            Boolean retVal = false;
            try
            {
                RegistryKey regKey;
                string temp;

                // The 32-bit registry view is always read; the 64-bit view is read only when
                // check64 is set, and a folder found in both views is tried twice.
                regKey = NgRegUtils.Open32BitSubKey(root, RegPath, false);
                if (regKey != null)
                {
                    // A non-string registry value makes this cast throw, and the catch then skips
                    // only this view.
                    temp = (String)regKey.GetValue(Leaf);
                    if (striplastpath)
                    {
                        // With striplastpath the value is treated as a file path, e.g.
                        // "C:\AB\broker.exe" gives "C:\AB".
                        temp = (System.IO.Path.GetDirectoryName(temp));
                    }
                    if (temp != null && temp.Length > 0)
                    {
                        retVal |= TryInstallIntoFolder(temp);
                    }
                }
            }
            catch
            {
                ; // ignore
            }


            // Separate try block so a failure in the 32-bit view does not prevent the 64-bit
            // lookup.
            try
            {
                if (check64)
                {
                    RegistryKey regKey64;
                    string temp64;
                    regKey64 = NgRegUtils.Open64BitSubKey(root, RegPath, false);
                    if (regKey64 != null)
                    {
                        temp64 = (String)regKey64.GetValue(Leaf);
                        if (striplastpath)
                        {
                            temp64 = (System.IO.Path.GetDirectoryName(temp64));
                        }
                        if (temp64 != null && temp64.Length > 0)
                        {
                            retVal |= TryInstallIntoFolder(temp64);
                        }
                    }
                }
            }
            catch
            {
                // ignore
            }
            return retVal;
        }

        /// <summary>
        /// Checks if AmiBroker is present and if so checks if PremiumData files are installed.
        /// if not, it installs the files.
        /// </summary>
        public static Boolean UpdatePluginInstallations(SearchType level)
        {
            // make sure our AB plugin folders and tables in the AB DB exist
            CreateABTables();

            // Initialise global stuff
            Status = new List<PluginStatus>();
            // Get the bin folder of our AB sync installation
            String checkFolder = NgUtils.IncludeTrailingPathDelimiter(G.Cfg.BinPth);

            // sanity check - ensures files we need are in the bin folder
            if (!File.Exists(checkFolder + "PremiumData-AmiBroker64.dll") ||
                !File.Exists(checkFolder + "PremiumData-AmiBroker.dll"))
            {
                // Our plugin dll was not found in the bin folder
                G.Cfg.AddLogLine("AmiBroker: Could not find PremiumData-AmiBroker64.dll or PremiumData-AmiBroker.dll inside " + checkFolder + " - aborting upgrade check for AB plugin");
                return false;
            }


            Boolean retVal = false;

            // Have we any stored locations, and/or can we find the exe in the standard program files area
            G.Cfg.AddLogLine("AmiBroker: checking to see if plugin needs to be upgraded from bin folder");

            // The same folder may be reached by several of these calls; each call reinstalls only
            // when the existing plug-in is older, and AddToStatus keeps one entry per folder.
            retVal |= TryInstallIntoFolder(NgUtils.IncludeTrailingPathDelimiter(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)) + "AmiBroker");

            // Also check for a stray 32 bit application on a 64 bit platform
            retVal |= TryInstallIntoFolder(NgUtils.IncludeTrailingPathDelimiter(Environment.GetEnvironmentVariable("PROGRAMFILES(X86)")) + "AmiBroker"); 

            // Also check for a 32 bit application on 32 bit platform
            retVal |= TryInstallIntoFolder(NgUtils.IncludeTrailingPathDelimiter(Environment.GetEnvironmentVariable("PROGRAMFILES")) + "AmiBroker");

            // Also check for a 64 bit application on 64 bit platform
            retVal |= TryInstallIntoFolder(NgUtils.IncludeTrailingPathDelimiter(Environment.GetEnvironmentVariable("ProgramW6432")) + "AmiBroker");

            // And check for both as virtualased apps
            retVal |= TryInstallIntoFolder("C:\\Program Files\\AmiBroker"); 
            retVal |= TryInstallIntoFolder("C:\\Program Files (x86)\\AmiBroker");

            // Misc registry stuff - various things in various versions of AmiBroker and AmiBroker - may or may not exist on any particular platform)
            retVal |= TryInstallFromRegKey(Registry.CurrentUser,  "Software\\CALRAVIO\\Broker\\Defaults", "LastGoodPath", false, true);
            retVal |= TryInstallFromRegKey(Registry.CurrentUser, @"Software\CALRAVIO\Broker\Defaults", "DataDir", true, true);
            retVal |= TryInstallFromRegKey(Registry.LocalMachine, @"SOFTWARE\Classes\CLSID\{2DCDD562-9CC9-11D3-BF72-00C0DFE30718}\LocalServer32", "", true, true);
            retVal |= TryInstallFromRegKey(Registry.LocalMachine, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\AmiBroker64_is1", "DisplayIcon", true, true);
            retVal |= TryInstallFromRegKey(Registry.LocalMachine, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\AmiBroker64_is1", "Inno Setup: App Path", false, true);
            retVal |= TryInstallFromRegKey(Registry.LocalMachine, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\AmiBroker64_is1", "InstallLocation", false, true);
            // The 32-bit uninstall keys do not check the 64-bit view.
            retVal |= TryInstallFromRegKey(Registry.LocalMachine, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\AmiBroker_is1", "DisplayIcon", true, false);
            retVal |= TryInstallFromRegKey(Registry.LocalMachine, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\AmiBroker_is1", "Inno Setup: App Path", false, false);
            retVal |= TryInstallFromRegKey(Registry.LocalMachine, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\AmiBroker_is1", "InstallLocation", false, false);



            // The deep scan only looks at top-level folders starting with "A" on fixed drive
            // letters; a missing drive just throws inside TryInstallIntoSearchPath and counts as
            // not found.
            if (level == SearchType.Scan)
	        {
		        // Let the user know on the log display that we are going to do the extensive AB search
                if (G.Cfg.NgCallbackProc != null)
                {
                    G.Cfg.NgCallbackProc(Alvolix.CallbackFlag.GO_STATUS, 0, 0, "Scanning for AmiBroker plugins", false);
                }

		        // zero the progressbars
                G.Cfg.UpdatePB(0, 0);
                G.Cfg.UpdatePB(1, 10);
                Application.DoEvents();


		        retVal |= TryInstallIntoSearchPath("C:\\Program Files\\", "A*");
                G.Cfg.UpdatePB(1, 20);
		        retVal |= TryInstallIntoSearchPath("D:\\Program Files\\", "A*");
                G.Cfg.UpdatePB(1, 30);
		        retVal |= TryInstallIntoSearchPath("E:\\Program Files\\", "A*");
                G.Cfg.UpdatePB(1, 40);
		        retVal |= TryInstallIntoSearchPath("F:\\Program Files\\", "A*");
                G.Cfg.UpdatePB(1, 40);
		        retVal |= TryInstallIntoSearchPath("C:\\Program Files (x86)\\", "A*");
                G.Cfg.UpdatePB(1, 50);
		        retVal |= TryInstallIntoSearchPath("D:\\Program Files (x86)\\", "A*");
                G.Cfg.UpdatePB(1, 60);
		        retVal |= TryInstallIntoSearchPath("E:\\Program Files (x86)\\", "A*");
                G.Cfg.UpdatePB(1, 70);
		        retVal |= TryInstallIntoSearchPath("F:\\Program Files (x86)\\", "A*");
                G.Cfg.UpdatePB(1, 70);
		        retVal |= TryInstallIntoSearchPath("C:\\", "A*");
                G.Cfg.UpdatePB(1, 80);
		        retVal |= TryInstallIntoSearchPath("D:\\", "A*");
                G.Cfg.UpdatePB(1, 90);
		        retVal |= TryInstallIntoSearchPath("E:\\", "A*");
                G.Cfg.UpdatePB(1, 100);
	        }

            // Have we any further exe paths stored in our DB
            // Always check these, regardless of the search level
            NGDB abdb = null;
            NGTable abtable = null;
            try
            {
                String abpath = G.Cfg.DataPth + "bin\\user_amibroker.ngdb";
                abdb = new Pelsalia.Tools.NGDB(abpath);
                if (abdb != null)
                {
                    string folder;
                    List<String> abexedirs = new List<String>();

                    abtable = new Pelsalia.Tools.NGTable(abdb.dbCon, "SELECT abexepath from abexepaths");
                    // Stored folders that no longer exist are skipped but stay in the table.
                    while (!abtable.EOF)
                    {
                        folder = abtable.FieldAsString(0);
                        if (Directory.Exists(folder))
                        {
                            abexedirs.Add(folder);
                        }
                        abtable.Next();
                    }
                    // The reader is closed before the installs because TryInstallIntoFolder
                    // reopens the same database to store paths.
                    abtable.Close();
                    abdb.Close();

                    foreach (String folderstr in abexedirs)
                    {
                        retVal |= TryInstallIntoFolder(folderstr);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                abtable = null;
                abdb = null;
            }

            // CreateABTables already runs after every found broker.exe, so this only repeats the
            // table setup.
            if (retVal)
            {
                // create tables and store exe path somwhere so we know where to install to in the future
                CreateABTables();
            }
            // True if at least one folder has a current plug-in after this run, whether newly
            // copied or already up to date.
            return retVal;
        }

        /// <summary>
        /// get synchronization status of workspaces - used inside PremiumData's Diagnostics Snapshot
        /// </summary>
        /// <param name="inHTML">True, to display text with HTML markup</param>
        /// <returns>String, containing version of AmiBroker and how long since AB User files were last sychronized</returns>
        public static String ReportWorkspaces(bool inHTML)
        {
            NGDB abdb = null;
            String result = "";
            string nl = "";
            string nlerr = "";
            string nlok = "";
            string err = "";
            // With inHTML false the markers are empty, but the table markup is still emitted.
            if (inHTML)
            {
                nl = "<br>";
                result = nl + nl;
                nlerr = "<span style=\"color:red\">";
                nlok = "<span style=\"color:green\">";
                err = "</span>";
            }

            try 
            {
                String abpath = G.Cfg.DataPth + "bin\\user_amibroker.ngdb";
                abdb = new Pelsalia.Tools.NGDB(abpath);
                if (abdb != null)
                {
                    int isExeOk = 0;
                    int isDisabledOrNoSource = 0;

                    NGTable abtable = null;
                    abtable = new Pelsalia.Tools.NGTable(abdb.dbCon, "SELECT workspaceid,path,disabled,lastsync FROM workspace");
                    // An empty workspace table replaces the leading line breaks with just "None
                    // found."
                    if (abtable.EOF)
                    {
                        result = nl + "None found." + nl;
                    }
                    else
                    {
                        result += "<table border=1 cellspacing=1 cellpadding=2 style=\"border-collapse: collapse\"><tr bgcolor=#CCCCCC><td>Database Folder</td><td>Database Status</td><td>Price<br>Synchronization Status</td><td>Symbol/metadata<br>Synchronization Status</td></tr>";
                        while (!abtable.EOF)
                        {
                            isExeOk = 0;
                            int workspaceid = abtable.FieldAsInteger(0);
                            string workspacepath = abtable.FieldAsString(1);
                            int? disabled = abtable.FieldNAsInteger(2);
                            DateTime? lastWorkspaceSyncToClientDB = abtable.FieldNAsDateTime(3);
                            // Databases whose folder is gone and that were never synchronized are
                            // left out of the report completely.
                            if (!System.IO.Directory.Exists(workspacepath) && !lastWorkspaceSyncToClientDB.HasValue)
                            {
                                abtable.Next();
                                continue;
                            }
                            else
                            {
                                if (!System.IO.Directory.Exists(workspacepath) && lastWorkspaceSyncToClientDB.HasValue)
                                {
                                    // A missing folder is still listed for 14 days after its last
                                    // sync so the user sees it disappeared; after that it is
                                    // dropped from the report.
                                    if ((DateTime.Now - lastWorkspaceSyncToClientDB.GetValueOrDefault()).Days > 14)
                                    {
                                        abtable.Next();
                                        continue;
                                    }
                                }

                                result = result + "<tr><td>" + workspacepath + "</td><td> ";
                                if (!System.IO.Directory.Exists(workspacepath))
                                {
                                    result = result + nlerr + "Folder is no longer present" + err;
                                    isDisabledOrNoSource += 1;
                                }
                                else
                                {
                                    // Only a stored value of exactly 1 counts as disabled; NULL or
                                    // any other number falls through to the data source check.
                                    if (disabled.GetValueOrDefault() == 1 && disabled.HasValue)
                                    {
                                        result = result + nlerr + "Disabled" + err;
                                        isDisabledOrNoSource += 1;
                                    }
                                    else if (CheckABDataSourceIsPremiumData(workspacepath))
                                    {
                                        result = result + nlok + "Enabled" + err;
                                        isExeOk = 1;
                                    }
                                    else
                                    {
                                        result = result + nlerr + "Data source is not PremiumData data plug-in<br>Start AmiBroker and click File -> Database Settings to fix" + err;
                                        isDisabledOrNoSource += 1;
                                    }
                                }

                                result = result + "<td>";
                                // Price sync is shown as in sync only for enabled databases whose
                                // data source check passed; it is reset to 0 for every row.
                                if (isExeOk == 1)
                                {
                                    result = result + nlok + "In Sync" + err;
                                }
                                else
                                {
                                    result = result + nlerr + "N/A" + err;
                                }
                                result = result + "</td>";

                                result = result + "<td>";
                                if (!lastWorkspaceSyncToClientDB.HasValue)
                                {
                                    result = result + nlerr + "Never";
                                }
                                else
                                {
                                    float hoursSinceLastSync = (float)(DateTime.Now - lastWorkspaceSyncToClientDB.GetValueOrDefault()).TotalHours;
                                    // Over 8760 hours reads as more than a year, over 48 hours is
                                    // shown in days (e.g. 73 hours shows "3 days"), otherwise in
                                    // whole hours.
                                    if (hoursSinceLastSync > 24 * 365)
                                    {
                                        // This branch and the "Never" branch leave no closing
                                        // span, unlike the days branch.
                                        result = result + "&gt; 1 year out-of-sync";
                                    }
                                    else if (hoursSinceLastSync > 48)
                                    {
                                        result = result + nlerr + ((hoursSinceLastSync / 24).ToString("F0"))+ " days since last sync" + err;
                                    }
                                    else
                                    {
                                        result = result + hoursSinceLastSync.ToString("F0") + " hours since last sync";
                                    }
                                }
                                result = result + "</td></tr>";

                                abtable.Next();
                            }
                        }

                        result = result + "</table>";
                        // The note appears once if at least one listed database was missing,
                        // disabled or had another data source.
                        if (isDisabledOrNoSource > 0)
                        {
                            result = result + nl + "Note: Only " + nlok + "Enabled" + err + " databases will be updated/synchronized.  Other databases will be ignored." + nl + nl;
                        }
                    }
                    abtable.Close();
                    abtable = null;
                    abdb = null;

                }
            }
            catch (Exception ex)
            {
                // On failure the partial result built so far is still returned below.
                if (abdb != null)
                {
                    abdb.Close();
                }
                abdb = null;

                G.Cfg.AddLogLine("Problem performing ReportWorkspaces");
                G.Cfg.AddLogLine(ex.ToString());
                G.Cfg.IncErrorCount(5, "AB: ReportWorkspaces", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
            }

            return result;
        }

        /// <summary>
        /// resets AB Workspace to PremiumData mappings
        /// Installer + ASX users can call this via installer.exe , command line "UNINSTALL=True", to perform a reset
        /// </summary>
        /// <returns>True, if successful.</returns>
        public static Boolean ResetABMappings()
        {
            NGDB abdb = null;
            try
            {

                CreateABTables();

                String abpath = G.Cfg.DataPth + "bin\\user_amibroker.ngdb";
                try
                {
                    abdb = new Pelsalia.Tools.NGDB(abpath);

                    if (abdb != null)
                    {
                        // since new AB Plugin version always deletes & re-adds NaviDB SQL statement to watchlist table a given workspace, we don't need to clear anything here.
                        abdb.ExecSQL("UPDATE workspaceclientdbtableupdates SET maxlastupdated=1");

                        // set back timestamp for all workspaceclientdb table to 12am 1st Jan 1900
                        abdb.ExecSQL("UPDATE workspaceclientdb SET lastchecked=1,maxlastupdated=1");

                        // remove user's AB watchlist mapping
                        abdb.ExecSQL("DELETE FROM watchlist");
                        
                        abdb.Commit();
                    }
                }
                catch { /* ignore */ }
                finally
                {
                    if (abdb != null)
                    {
                        abdb.Close();
                    }
                    abdb = null;
                }

                // Returns true even when the inner block failed, because that catch swallows
                // database errors.
                return true;
            }
            catch (Exception ex)
            {
                abdb = null;
                G.Cfg.AddLogLine("Problem performing reset inside user_amibroker.ngdb");
                G.Cfg.AddLogLine(ex.ToString());
                G.Cfg.IncErrorCount(5, "AB: Reset mappings error Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                return false;
            }
        }

        // Ugly way to do this - we already have a much more elegant method to enumerate all
        // sub folders recursively - need to take advantage of this at some stage.
        private static Boolean TryInstallIntoSearchPath(String path, String wildcard)
        {
            Boolean retVal = false;
            try
            {
                // A missing or unreadable root makes GetDirectories throw, which is reported as
                // false.
                string[] dirs = Directory.GetDirectories(path, wildcard);
                foreach (String childpath in dirs)
                {
                    retVal |= TryInstallIntoFolder(childpath);
                }
            }
            catch
            {
                // Any exception also discards successes from folders processed before it.
                retVal = false;
            }
            return retVal;
        }

        private static Boolean TryInstallIntoFolder(String targetFolder)
        {
            Boolean retVal = false;

            // ensure we have a valid InstallFolder
            String checkFolder = NgUtils.IncludeTrailingPathDelimiter(targetFolder); 
            String checkFile = checkFolder + "broker.exe";
            // Reset before the existence check so a folder without broker.exe does not inherit the
            // previous folder's version in later status entries.
            AmiBrokerExeVersion = "Unknown";

            // We need to see whether to install the 64bit or 32 bit version of the plugin
            if (File.Exists(checkFile))
            {
                // The path is recorded before any version or install check, so even installations
                // that are too old or fail to install are remembered and retried on the next run.
                StoreABExePath(checkFolder);
                MachineType exemachine = GetMachineType(checkFile);
                int amiArch;
                if (exemachine == MachineType.x64)
                {
                    amiArch = 64;
                }
                else
                {
                    amiArch = 32;
                }


                // read the AmiBroker version now
                FileVersionInfo amiFVI = FileVersionInfo.GetVersionInfo(checkFolder + "broker.exe");
                // This static is overwritten for every folder tried, so after a scan it only
                // reflects the last broker.exe seen, and status entries pick up whatever value was
                // current when they were created.
                AmiBrokerExeVersion = amiFVI.ProductMajorPart + "." + amiFVI.ProductMinorPart + "." + amiFVI.ProductBuildPart + "." + amiFVI.ProductPrivatePart;
                int amiMajorExeVersion = amiFVI.ProductMajorPart;
                int amiMinorExeVersion = amiFVI.ProductMinorPart;
                int amiBuildExeVersion = amiFVI.ProductBuildPart;
                int amiPrivateExeVersion = amiFVI.ProductPrivatePart;
                if (amiMajorExeVersion < 5 || (amiMajorExeVersion == 5 && amiMinorExeVersion < 30) || (amiMajorExeVersion == 5 && amiMinorExeVersion == 30 && amiBuildExeVersion < 4) || (amiMajorExeVersion == 5 && amiMinorExeVersion == 30 && amiBuildExeVersion == 4 && amiPrivateExeVersion < 5108))
                {
                    AddToStatus(new PluginStatus(false, checkFolder, "AmiBroker must be 5.30.4.5108 or above", "", "", AmiBrokerExeVersion, amiArch));
                    retVal = false;

                }
                else
                {
                    // Install the correct plugin
                    if (amiArch == 64)
                    {
                        retVal = Install64BitPlugin (checkFolder);
                    }
                    else
                    {
                        retVal = Install32BitPlugin(checkFolder);
                    }
                }

                // Called after every found broker.exe so the tables exist before later steps read
                // user_amibroker.ngdb.
                CreateABTables();
            }

            return retVal;


        }

        public static void StoreABExePath(string path)
        {
            NGDB abdb = null;
            try 
            {
                String abpath = G.Cfg.DataPth + "bin\\user_amibroker.ngdb";
                abdb = new Pelsalia.Tools.NGDB(abpath);
                if (abdb != null)
                {
                    string abfolder;
                    abfolder = path.TrimEnd(new char[] { '\\', '/' });
                    // Single quotes are doubled for the SQL literal; INSERT OR IGNORE plus the
                    // primary key keeps one row per path, and trailing separators are trimmed so
                    // "C:\AB\" and "C:\AB" store the same row.
                    String modSql = "INSERT OR IGNORE INTO abexepaths (abexepath) VALUES('" + abfolder.Replace("'", "''") + "');";
                    abdb.ExecSQL(modSql);
                    abdb.Close();
                }
            }
            catch (Exception ex)
            {
                G.Cfg.AddLogLine("Problem storing AB exe path");
                G.Cfg.AddLogLine(ex.ToString());
            }
            finally
            {
                abdb = null;
            }
        }

        public static Boolean CreateABTables()
        {
            NGDB abdb = null;
            try 
            {
                String abpath = G.Cfg.DataPth + "bin\\user_amibroker.ngdb";
                try
                {
                    abdb = new Pelsalia.Tools.NGDB(abpath);
                    if (abdb != null)
                    {
                        // IF NOT EXISTS makes this safe to run on every call; the later statements
                        // migrate older layouts in place.
                        abdb.ExecSQL("CREATE TABLE IF NOT EXISTS workspace(workspaceid INTEGER PRIMARY KEY,path TEXT,amiPadIndex INTEGER,dilutionIndex INTEGER,disabled INTEGER,lastsync REAL)");
                        abdb.ExecSQL("CREATE TABLE IF NOT EXISTS workspaceclientdb(workspaceid INTEGER,clientdb TEXT,clientdborder INTEGER,lastchecked REAL,maxlastupdated REAL,PRIMARY KEY (workspaceid,clientdb))");
                        abdb.ExecSQL("CREATE TABLE IF NOT EXISTS assetmapping(workspaceid INTEGER,code TEXT,clientdb TEXT,assetid INTEGER,PRIMARY KEY (workspaceid,code))");
                        abdb.ExecSQL("CREATE TABLE IF NOT EXISTS watchlist (workspaceid INTEGER,navid INTEGER,clientdb TEXT,abwatchlistfilename TEXT,processed INTEGER,PRIMARY KEY(workspaceid,navid))");
                        abdb.ExecSQL("CREATE TABLE IF NOT EXISTS abmaintnotification (mainttypeid INTEGER,PRIMARY KEY(mainttypeid))");
                        abdb.ExecSQL("CREATE TABLE IF NOT EXISTS abexepaths (abexepath TEXT PRIMARY KEY)");
                        abdb.ExecSQL("CREATE TABLE IF NOT EXISTS workspaceclientdbtableupdates(workspaceid INTEGER,clientdb TEXT,tablename TEXT,maxlastupdated REAL,PRIMARY KEY (workspaceid,clientdb,tablename))");
                   
                        // migrate an older assetmapping table that still has the assetlastupdated column
                        if (abdb.ExistsColumn("assetmapping", "assetlastupdated"))
                        {
                            // SQLite cannot drop a column here, so the table is copied without
                            // assetlastupdated, the old one dropped, and the copy renamed. REPLACE
                            // avoids a failure if assetmapping2 survived from an interrupted
                            // earlier run.
                            abdb.ExecSQL("CREATE TABLE IF NOT EXISTS assetmapping2(workspaceid INTEGER,code TEXT,clientdb TEXT,assetid INTEGER,PRIMARY KEY (workspaceid,code))");
                            abdb.ExecSQL("REPLACE INTO assetmapping2 SELECT workspaceid,code,clientdb,assetid FROM assetmapping");
                            abdb.ExecSQL("DROP TABLE assetmapping");
                            abdb.ExecSQL("ALTER TABLE assetmapping2 RENAME TO assetmapping");
                            abdb.ExecSQL("VACUUM");
                            abdb.Commit();
                        }

                        // Older databases created before lastsync existed get the column added,
                        // since ReportWorkspaces selects it.
                        if (!abdb.ExistsColumn("workspace", "lastsync"))
                        {
                            abdb.ExecSQL("ALTER TABLE workspace ADD COLUMN lastsync REAL");
                        }

                        // With Data Source v3.0, watchlist mapping 'Tasty ' are deleted permanently (asx delisted) or temporarily (us delisted)
                        abdb.ExecSQL("UPDATE workspaceclientdb SET lastchecked='0.0' WHERE lastchecked LIKE '%,%'");
                        abdb.ExecSQL("DELETE FROM workspaceclientdb WHERE clientdb='asxdelisted'");
                        abdb.ExecSQL("DELETE FROM workspaceclientdb WHERE clientdb='usdelisted'");

                        abdb.Commit();
                    }
                }
                catch { /* ignore */ }
                finally
                {
                    if (abdb != null)
                    {
                        abdb.Close();
                    }
                    abdb = null;
                }
                // True is returned even if the database work failed, since the inner catch
                // swallows it.
                return true;
            }
            catch (Exception ex)
            {
                abdb = null;
                G.Cfg.AddLogLine("Amibroker unable to create user_amibroker.ngdb");
                G.Cfg.AddLogLine(ex.ToString());
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                return false;
            }
        }

        public static Boolean CheckABDataSourceIsPremiumData(string path)
        {
            Boolean retVal = false;
            string isPremiumDataPlugin = "";
            try
            {
                // The path has no trailing separator here, so one is added before the file name.
                if (System.IO.File.Exists(path + "\\broker.workspace"))
                {
                    // Opened with FileShare.ReadWrite so the workspace file can be read while the
                    // charting application holds it open.
                    System.IO.BinaryReader BR = new System.IO.BinaryReader(System.IO.File.Open(path + "\\broker.workspace", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite));
                    long fileLength = BR.BaseStream.Length;

                    try
                    {
                        // try 32 + 64 bit offsets (if not, we want it to use the generic catch)
                        BR.BaseStream.Seek(123932, System.IO.SeekOrigin.Begin);
                        isPremiumDataPlugin = new string(BR.ReadChars(4));
                        if (isPremiumDataPlugin == "ADRP")
                        {
                            retVal = true;
                        }
                    }
                    catch { }

                    try
                    {
                        BR.BaseStream.Seek(141564, System.IO.SeekOrigin.Begin);
                        isPremiumDataPlugin = new string(BR.ReadChars(4));
                        if (isPremiumDataPlugin == "ADRP")
                        {
                            retVal = true;
                        }
                    }
                    catch { }

                    try
                    {
                        BR.BaseStream.Seek(152988, System.IO.SeekOrigin.Begin);
                        isPremiumDataPlugin = new string(BR.ReadChars(4));
                        if (isPremiumDataPlugin == "ADRP")
                        {
                            retVal = true;
                        }
                    }
                    catch { }

                    // If an exception is thrown after opening and before this line, the reader is
                    // not closed here.
                    BR.Close();
                }
            }
            catch (Exception ex)
            {
                G.Cfg.AddLogLine("Problem in checking AB data source");
                G.Cfg.AddLogLine(ex.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// The multiple user scenario this is assuming that 
        /// * the pluginDestFileName is always the same, and exists inside the plugins sub folder 
        /// * works by copying the existing file to the temp directory
        /// * copying the new file to the plugins directory
        /// * also works if the pluginDestFileName doesn't exist at all
        /// </summary>
        /// <param name="abfolder">AB folder</param>
        /// <param name="pluginFileName">32 bit plug-in file name inside /plugins</param>
        /// <param name="pluginDestFileName">dest bit plugin file name inside /plugins</param>
        /// <param name="AFLpluginFileName">32 bit AFL plug-in file name</param>
        /// <param name="AFLpluginDestFileName">dest bit AFL plug-in file name inside /plugins</param>
        /// <param name="AmiArch">AmiBroker's architecture</param>
        /// <returns>True, if we have health plug-in installed i.e. newly plug-in version has been installed or was unnecessary</returns>
        private static Boolean InstallABPlugin(String abfolder, String pluginFileName, String pluginDestFileName, String AFLpluginFileName, String AFLpluginDestFileName, int AmiArch)
        {
            Version latestVersionNumFound = null;
            Version newPluginVersion = null;
            Version latestVersionNumFoundAFL = null;
            Version newPluginVersionAFL = null;
            FileVersionInfo fileVersionInfo = null;
            

            // zero trail the abfolder path
            abfolder = NgUtils.IncludeTrailingPathDelimiter(abfolder);
            string pluginFolder = abfolder + "plugins" + "\\";
            string tempFolder = abfolder + "temp" + "\\";
            string pluginFileNameToInstall = NgUtils.IncludeTrailingPathDelimiter(G.Cfg.BinPth) + pluginFileName;
            string AFLpluginFileNameToInstall = NgUtils.IncludeTrailingPathDelimiter(G.Cfg.BinPth) + AFLpluginFileName;

            // Check that the file we are going to install exists
            if (!File.Exists(pluginFileNameToInstall))
            {
                G.Cfg.AddLogLine("Amibroker file plugin to install: " + pluginFileNameToInstall + " was not found");
                G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                AddToStatus(new PluginStatus(false, "None", "No Data plug-in found to install", "", "", AmiBrokerExeVersion, AmiArch));
                return false;
            }
            if (!File.Exists(AFLpluginFileNameToInstall))
            {
                G.Cfg.AddLogLine("Amibroker file plugin to install: " + AFLpluginFileNameToInstall + " was not found");
                G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                AddToStatus(new PluginStatus(false, "None", "No AFL plug-in found to install", "", "", AmiBrokerExeVersion, AmiArch));
                return false;
            }


            // See if we can open the file, and read it's version
            try
            {
                fileVersionInfo = FileVersionInfo.GetVersionInfo(pluginFileNameToInstall);
                newPluginVersion = new Version(fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart, fileVersionInfo.FileBuildPart, fileVersionInfo.FilePrivatePart);
                if (newPluginVersion == null)
                {
                    G.Cfg.AddLogLine("Could not obtain version of plugin to install: " + pluginFileNameToInstall);
                    G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                    return false;
                }
            }
            catch (Exception ex)
            {
                G.Cfg.AddLogLine("Amibroker unable to check version of file : " + pluginFileNameToInstall);
                G.Cfg.AddLogLine(ex.ToString());
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                return false;
            }

            // See if we can open the file, and read it's version
            try
            {
                fileVersionInfo = FileVersionInfo.GetVersionInfo(AFLpluginFileNameToInstall);
                newPluginVersionAFL = new Version(fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart, fileVersionInfo.FileBuildPart, fileVersionInfo.FilePrivatePart);
                if (newPluginVersionAFL == null)
                {
                    G.Cfg.AddLogLine("Could not obtain version of plugin to install: " + AFLpluginFileNameToInstall);
                    G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                    AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in to check version", AFLpluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }
            catch (Exception ex)
            {
                G.Cfg.AddLogLine("Amibroker unable to check version of file : " + AFLpluginFileNameToInstall);
                G.Cfg.AddLogLine(ex.ToString());
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                return false;
            }



            // see if the plugin folder exists - if not see if we can write to the amibroker folder to it
            if (!Directory.Exists(pluginFolder))
            {
                G.Cfg.AddLogLine("Amibroker folder " + pluginFolder + " does not contain a plugin folder");
                G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                AddToStatus(new PluginStatus(false, abfolder, "AmiBroker does not contain a plug-in folder", "", "", AmiBrokerExeVersion, AmiArch));
                return false;
            }

            // see if the dest plugin file exists - if not, skip to the install
            if (File.Exists(pluginFolder + pluginDestFileName))
            {
                // It does exist, so we need to see if we have to install, or if not whether the existing version is outdated
                try
                {
                    fileVersionInfo = FileVersionInfo.GetVersionInfo(pluginFolder + pluginDestFileName);
                    latestVersionNumFound = new Version(fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart, fileVersionInfo.FileBuildPart, fileVersionInfo.FilePrivatePart);
                }
                catch (Exception ex)
                {
                    G.Cfg.AddLogLine("Amibroker unable to check version of file : " + pluginFolder + pluginDestFileName);
                    G.Cfg.AddLogLine(ex.ToString());
                    G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                    AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in", pluginFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }

                if (latestVersionNumFound == null)
                {
                    AddToStatus(new PluginStatus(false, abfolder, "Could determine exsting data plug-in version", pluginFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }

            if (File.Exists(pluginFolder + AFLpluginDestFileName))
            {
                // It does exist, so we need to see if we have to install, or if not whether the existing version is outdated
                try
                {
                    fileVersionInfo = FileVersionInfo.GetVersionInfo(pluginFolder + AFLpluginDestFileName);
                    latestVersionNumFoundAFL = new Version(fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart, fileVersionInfo.FileBuildPart, fileVersionInfo.FilePrivatePart);
                }
                catch (Exception ex)
                {
                    G.Cfg.AddLogLine("Amibroker unable to check version of file : " + pluginFolder + AFLpluginDestFileName);
                    G.Cfg.AddLogLine(ex.ToString());
                    G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                    AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in", AFLpluginFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }

                if (latestVersionNumFoundAFL == null)
                {
                    AddToStatus(new PluginStatus(false, abfolder, "Could determine exsting AFL plug-in version", AFLpluginFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }

            // everything is now set, so we really commence work!
            bool action = true;

            // we only get installed this far if we have a valid set of paths which should work, if not then we
            //  have had a break somewhere before this point
            if (action)
            {
                // first check for the data plug-in
                if (latestVersionNumFound == null || latestVersionNumFound < newPluginVersion)
                {
                    G.Cfg.AddLogLine("Installing version " + newPluginVersion.ToString() + " to " + pluginFolder + " " + pluginDestFileName);

                    // we need to do the install
                    action = InstallABDLL(abfolder, pluginDestFileName, AmiArch, pluginFolder, tempFolder, pluginFileNameToInstall);
                }
            }

            // The AFL plug-in is only attempted when the data plug-in step succeeded or was not
            // needed.
            if (action)
            {
                // now check for AFL plug-in
                if (latestVersionNumFoundAFL == null || latestVersionNumFoundAFL < newPluginVersionAFL)
                {
                    G.Cfg.AddLogLine("Installing version " + newPluginVersionAFL.ToString() + " to " + pluginFolder + " " + pluginDestFileName);

                    // we need to do the install
                    action = InstallABDLL(abfolder, AFLpluginDestFileName, AmiArch, pluginFolder, tempFolder, AFLpluginFileNameToInstall);

                }
            }


            if (action)
            {
                // Reported as installed with the bundled versions, even when both copies were
                // skipped because the existing files were already current.
                AddToStatus(new PluginStatus(true, abfolder, "Installed", newPluginVersion.ToString(), newPluginVersionAFL.ToString(), AmiBrokerExeVersion, AmiArch));
            }
            else
            {
                return false;
            }

            // NonCertPlugins is a semi-public API that lets us install AB plug-in m/f HTTP without needing to require Certified plugin
            // but in 5.30.5, with VistaCertified set to 0 - AB continues to refuse to load our plug-in. 
            // http://software.teleborsa.it/distrib/amibroker/plugins_howto.htm

            try
            {
                // latestVersionNumFound is null when no data plug-in existed before, which makes
                // this line throw and the whole registry update is skipped by the empty catch
                // below.
                String currObjVerStr = "PremiumData data Plug-in, v" + latestVersionNumFound.Major + "." + latestVersionNumFound.MajorRevision + "." + latestVersionNumFound.Build;
                String newObjVerStr = "PremiumData data Plug-in, v" + newPluginVersion.Major + "." + newPluginVersion.MajorRevision + "." + newPluginVersion.Build;
                // The AFL strings are built from the data plug-in versions, not the AFL ones, so
                // the AFL entry is only rewritten when both plug-ins share a version.
                String currObjVerAFLStr = "PremiumData AFL Plug-in, v" + latestVersionNumFound.Major + "." + latestVersionNumFound.MajorRevision + "." + latestVersionNumFound.Build;
                String newObjVerAFLStr = "PremiumData AFL Plug-in, v" + newPluginVersion.Major + "." + newPluginVersion.MajorRevision + "." + newPluginVersion.Build;

                // Only an existing, non-empty value is edited; nothing is created when the value
                // is absent.
                if (Alvolix.Utils.NgRegUtils.existsRegValue(Registry.CurrentUser, "Software\\CALRAVIO\\Broker\\Recent", "NonCertPlugins"))
                {
                    String nonCertPlugins = (String)Alvolix.Utils.NgRegUtils.readRegValue(Registry.CurrentUser, "Software\\CALRAVIO\\Broker\\Recent", "NonCertPlugins", "");
                    if (nonCertPlugins.Length > 0)
                    {
                        // The entries are replaced as plain text; if the old version string is not
                        // present the registry value is written back unchanged.
                        nonCertPlugins = nonCertPlugins.Replace(currObjVerStr, newObjVerStr);
                        nonCertPlugins = nonCertPlugins.Replace(currObjVerAFLStr, newObjVerAFLStr);

                        Alvolix.Utils.NgRegUtils.writeRegValue(Registry.CurrentUser, "Software\\CALRAVIO\\Broker\\Recent", "NonCertPlugins", nonCertPlugins);
                    }
                }

                // NonCertPlugins64 is a semi-public API that lets us install AB plug-in m/f HTTP without needing to require Certified plugin
                // we need to support the NonCertPlugins64 registry value in 64-bit platform for AB 5.28+
                // http://software.teleborsa.it/distrib/amibroker/plugins_howto.htm

                if (Alvolix.Utils.NgRegUtils.existsRegValue(Registry.CurrentUser, "Software\\CALRAVIO\\Broker\\Recent", "NonCertPlugins64"))
                {
                    String nonCertPlugins64 = (String)Alvolix.Utils.NgRegUtils.readRegValue(Registry.CurrentUser, "Software\\CALRAVIO\\Broker\\Recent", "NonCertPlugins64", "");
                    if (nonCertPlugins64.Length > 0)
                    {
                        nonCertPlugins64 = nonCertPlugins64.Replace(currObjVerStr, newObjVerStr);
                        nonCertPlugins64 = nonCertPlugins64.Replace(currObjVerAFLStr, newObjVerAFLStr);

                        Alvolix.Utils.NgRegUtils.writeRegValue(Registry.CurrentUser, "Software\\CALRAVIO\\Broker\\Recent", "NonCertPlugins64", nonCertPlugins64);
                    }
                }
            }
            catch
            {
            }


            return action;
        }

        /// <summary>
        /// Replaces one plug-in file: the old file goes to the temp folder first, so a failed copy
        /// leaves it there instead of in plugins.
        /// </summary>
        private static Boolean InstallABDLL(String abfolder, String pluginDestFileName, int AmiArch, String pluginFolder, String tempFolder, String fileToInstall)
        {
            // create the temporary folder for the old plugin - if we need to
            try
            {
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }
            }
            catch
            {
              
                
                G.Cfg.AddLogLine("Unable to install AmiBroker plugin: unable to create temp folder");
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                AddToStatus(new PluginStatus(false, abfolder, "Write permission denied to folder", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                return false;
            }


            // delete the temp file if we have one
            if (File.Exists(tempFolder + pluginDestFileName))
            {
                try
                {
                    File.Delete(tempFolder + pluginDestFileName);
                }
                catch (Exception ex)
                {
                    G.Cfg.AddLogLine("Amibroker unable to delete temp file: " + tempFolder + pluginDestFileName);
                    G.Cfg.AddLogLine(ex.ToString());
                    G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                    AddToStatus(new PluginStatus(false, abfolder, "Write permission denied", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }


            // move the existing plugin if there is one
            if (File.Exists(pluginFolder + pluginDestFileName))
            {
                try
                {
                    // Moving rather than deleting keeps the previous plug-in recoverable from the
                    // temp folder if the copy below fails.
                    File.Move(pluginFolder + pluginDestFileName, tempFolder + pluginDestFileName);
                }
                catch (Exception ex)
                {

                    G.Cfg.AddLogLine("Amibroker unable to move existing plugin: " + pluginFolder + pluginDestFileName);
                    G.Cfg.AddLogLine(ex.ToString());
                    G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                    AddToStatus(new PluginStatus(false, abfolder, "Write permission denied", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }

            // It doesn't exist, so install the new version into the plugins folder
            try
            {
                // File.Copy without overwrite throws if the destination still exists, which is why
                // the move above must have succeeded first.
                File.Copy(fileToInstall, pluginFolder + pluginDestFileName);

            }
            catch (Exception ex)
            {
                G.Cfg.AddLogLine("Amibroker unable to copy plugin to: " + pluginFolder + pluginDestFileName);
                G.Cfg.AddLogLine(ex.ToString());
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.DivertToMainLog);
                AddToStatus(new PluginStatus(false, abfolder, "Write permission denied", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                return false;
            }

            // got this far? 
            G.Cfg.AddLogLine("Amibroker installed plugin: " + pluginFolder + pluginDestFileName);
            return true;
        }


        /// <summary>
        /// Source and destination names are identical for the 32-bit plug-ins.
        /// </summary>
        private static Boolean Install32BitPlugin(String checkFolder)
        {
            return InstallABPlugin(checkFolder, "PremiumData-AmiBroker.dll", "PremiumData-AmiBroker.dll"
                ,"PremiumData-AmiBrokerAFL.dll", "PremiumData-AmiBrokerAFL.dll"
                ,32);

        }

        private static Boolean Install64BitPlugin(String checkFolder)
        {
            // occasionally on 32/64 platform, AmiBroker doesn't seem to freeup these files, hence failed plugin installs
            // to prevent install processes from failing, we'll delete any existing 64 bit files in the AmiBroker /plugins folder, if necessary..
            try
            {
                // Failures are ignored on purpose; if the delete fails the later move-to-temp and
                // copy in InstallABDLL still decide the outcome.
                File.Delete(checkFolder + "plugins\\" + "PremiumData-AmiBroker64.dll");
            }
            catch {}

            try
            {
                File.Delete(checkFolder + "plugins\\" + "PremiumData-AmiBrokerAFL64.dll");
            }
            catch { }

            // The 64-bit source files are installed under the 32-bit destination names, so both
            // architectures use the same file names inside the plugins folder.
            return InstallABPlugin(checkFolder, "PremiumData-AmiBroker64.dll", "PremiumData-AmiBroker.dll"
            , "PremiumData-AmiBrokerAFL64.dll", "PremiumData-AmiBrokerAFL.dll"     
            , 64);
        }

        /// <summary>
        /// Read the executable file headers to determine which platform the executable is built for
        /// </summary>
        /// <param name="fileName">Name of file to check</param>
        /// <returns> The 'machine' value MachineType </returns>
        public static MachineType GetMachineType(string fileName)
        {
            // The DOS header stores the file offset of the PE header as a 4-byte little-endian
            // value at byte 60; the COFF machine field is a 2-byte value 4 bytes past the "PE\0\0"
            // signature, so for a PE header at 0x80 the machine word is read at 0x84.
            const int PE_POINTER_OFFSET = 60;
            const int MACHINE_OFFSET = 4;
            // Only the first 4096 bytes are read, so the PE header offset plus 6 must fall inside
            // this buffer or BitConverter throws; a short file leaves the unread tail as zeros.
            byte[] data = new byte[4096];

            using (Stream s = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                s.Read(data, 0, 4096);
            }

            // dos header is 64 bytes, last element, long (4 bytes) is the address of the PE header
            int PE_HEADER_ADDR = BitConverter.ToInt32(data, PE_POINTER_OFFSET);

            // The machine word maps onto MachineType, e.g. 0x8664 becomes x64 and 0x014c becomes
            // I386; any value not in the enum still casts and is treated as 32-bit by the caller.
            int machineUint = BitConverter.ToUInt16(data, PE_HEADER_ADDR + MACHINE_OFFSET);
            return (MachineType)machineUint;
        }
    }

}
