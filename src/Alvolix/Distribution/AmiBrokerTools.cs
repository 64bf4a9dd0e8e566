/*
 * Finds folders that hold broker.exe and keeps the plugin DLLs in their plugins folders up to date
 * from the configured bin folder. UpdatePluginInstallations gathers candidate folders from guessed
 * install paths, registry values, an optional directory scan and folders remembered in
 * user_amibroker.ngdb. It passes each candidate to TryInstallIntoFolder, which remembers the
 * folder, checks the executable's version and PE architecture, and hands over to the 32- or 64-bit
 * install path. Per-folder outcomes collect in the shared static Status list through AddToStatus.
 * The same user database holds workspace, mapping and watchlist tables: CreateABTables creates and
 * migrates them, ResetABMappings rewinds them, and ReportWorkspaces turns the workspace rows into
 * a status table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.IO;

using Microsoft.Win32;

using Pelsalia.Tools;
using System.Windows.Forms;
using Alvolix.Utils;
using Alvolix;

namespace Alvolix.Distribution
{
    /// <summary>
    /// Every member is static, so Status and AmiBrokerExeVersion are shared by all callers and all
    /// calls in the process.
    /// </summary>
    public static class AmiBrokerTools
    {

        // **************************************************************************
        // **************************************************************************
        // *
        // * Add new statuses, or update them
        // *
        // **************************************************************************
        // **************************************************************************

        public static List<PluginStatus> Status;
        /// <summary>
        /// Merges one folder's outcome into Status, creating the list on first use so it also works
        /// when UpdatePluginInstallations has not run.
        /// </summary>
        public static void AddToStatus(PluginStatus newStatus)
        {
            if (Status == null)
            {
                Status = new List<PluginStatus>();
            }

            PluginStatus existingStatus = null;

            // Folders are matched case-insensitively through ToLower, so "C:\X\" and "c:\x\" share
            // one entry. "C:\X" and "C:\X\" do not match, because the trailing delimiter is part
            // of the string.
            existingStatus = Status.Find(delegate(PluginStatus listItem) { return listItem.Folder.ToLower() == newStatus.Folder.ToLower(); });
            if (existingStatus != null)
            {
                // Only Installed, Message and Version are overwritten on a match; every other
                // field keeps the value from the entry that was added first.
                existingStatus.Installed = newStatus.Installed;
                existingStatus.Message = newStatus.Message;
                existingStatus.Version = newStatus.Version;
            }
            else
            {
                // An unseen folder is appended as given, so the list order follows the order in
                // which folders were first checked.
                Status.Add(newStatus);
            }
        }

        // **************************************************************************
        // **************************************************************************
        // *
        // *  Common function to try to install from a given registry key
        // *
        // **************************************************************************
        // **************************************************************************

        public static Boolean TryInstallFromRegKey(RegistryKey root, string RegPath, string Leaf, bool striplastpath, bool check64)
        {
            // Reads one registry value and tries it as an install folder, first through the 32-bit
            // registry view and then, when check64 is set, through the 64-bit view. Each view can
            // add a success on its own, and the method returns true if either one installed.
            Boolean result = false;

            try
            {
                RegistryKey RK;

                // Open32BitSubKey is passed false for its last argument; the key is only read
                // here, never written.
                RK = NgRegUtils.Open32BitSubKey(root, RegPath, false);
                if (RK != null)
                {
                    string TempPath_tm;

                    // An empty Leaf reads the key's default value, as with the CLSID LocalServer32
                    // lookup. A value that is not a string makes the cast throw, and the catch
                    // below swallows it.
                    TempPath_tm = (string)RK.GetValue(Leaf);

                    if (striplastpath)
                    {
                        // With striplastpath set, a value that points at a file becomes its
                        // folder. For example, "C:\Apps\B\broker.exe" becomes "C:\Apps\B". A root
                        // path or a null value gives null, which the check below skips.
                        TempPath_tm = Path.GetDirectoryName(TempPath_tm);
                    }

                    if ((TempPath_tm != null) && TempPath_tm.Length > 0)
                    {
                        // The result is OR'ed in, so a later failure can never clear an earlier
                        // success.
                        result |= TryInstallIntoFolder(TempPath_tm) ? true : false;
                    }
                }
            }
            catch
            {
                // we do not generate log lines for this, because the search is not all that important
            }

            // The 64-bit lookup has its own try block, so an error in the 32-bit lookup does not
            // stop it.
            try
            {
                if (check64)
                {
                    RegistryKey RK;

                    // Same steps as the 32-bit branch above, but through the 64-bit registry view.
                    RK = NgRegUtils.Open64BitSubKey(root, RegPath, false);
                    if (RK != null)
                    {
                        string TempPath_tm;

                        TempPath_tm = (string)RK.GetValue(Leaf);

                        if (striplastpath)
                        {
                            TempPath_tm = Path.GetDirectoryName(TempPath_tm);
                        }

                        if ((TempPath_tm != null) && TempPath_tm.Length > 0)
                        {
                            result |= TryInstallIntoFolder(TempPath_tm) ? true : false;
                        }
                    }
                }
            }
            catch
            {
                // we do not generate log lines for this, because the search is not all that important
            }
            return result;
        }

        /// <summary>
        /// Only Scan is tested in this class; the other values take the same path as Simple.
        /// </summary>
        public enum SearchType { Simple, Scan, Startup, Intermittant };
        /// <summary>
        /// Holds the version of the most recent broker.exe examined. TryInstallIntoFolder resets it
        /// to "Unknown" on every call, and InstallABPlugin copies it into each PluginStatus it
        /// records.
        /// </summary>
        public static String AmiBrokerExeVersion = "Unknown";
        /// <summary>
        /// Checks every candidate folder in turn and returns true if any folder installed or
        /// already held current plugins. Callers read the per-folder detail from Status afterwards.
        /// </summary>
        public static bool UpdatePluginInstallations(SearchType level)
        {
            // Creates the tables first so that StoreABExePath, called from TryInstallIntoFolder,
            // finds the abexepaths table on a fresh database.
            CreateABTables();

            // Both source DLLs are looked up in this folder. The AFL DLLs are checked later,
            // inside InstallABPlugin.
            string BinFolder = NgUtils.IncludeTrailingPathDelimiter(G.Cfg.BinPth);

            // Initialise the returned values
            Status = new List<PluginStatus>();

            // First check the source files exist
            if ((!File.Exists(BinFolder + "PremiumData-AmiBroker64.dll"))
                || (!File.Exists(BinFolder + "PremiumData-AmiBroker.dll")))
            {
                // Returns early with Status empty, so a caller cannot tell this case apart from a
                // run that found no folder at all.
                G.Cfg.AddLogLine("AmiBroker: Could not find PremiumData-AmiBroker64.dll or PremiumData-AmiBroker.dll inside " + BinFolder + " - aborting upgrade check for AB plugin");
                return false;
            }

            Boolean result = false;

            // Quick guesses come first, then registry values, then the optional scan, then
            // remembered folders.
            G.Cfg.AddLogLine("AmiBroker: checking to see if plugin needs to be upgraded from bin folder");

            // *** FIRST BOTTOM OUT WITH A GUESS (SO WE GET SOMETHING QUICK) (THEN WE CAN RUN IT AGAIN LATER WITH SEARCH)
            result |= TryInstallIntoFolder(NgUtils.IncludeTrailingPathDelimiter(Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles)) + "AmiBroker") ? true : result;
            // Check 64 bit machine
            result |= TryInstallIntoFolder(NgUtils.IncludeTrailingPathDelimiter(Environment.GetEnvironmentVariable("PROGRAMFILES(X86)")) + "AmiBroker") ? true : result;
            // Check 32-bit machine
            result |= TryInstallIntoFolder(NgUtils.IncludeTrailingPathDelimiter(Environment.GetEnvironmentVariable("PROGRAMFILES")) + "AmiBroker") ? true : result;
            // Check 64 bit with 32-bit Application
            result |= TryInstallIntoFolder(NgUtils.IncludeTrailingPathDelimiter(Environment.GetEnvironmentVariable("ProgramW6432")) + "AmiBroker") ? true : result;
            // Check hard-coded defaults
            result |= TryInstallIntoFolder(@"C:\Program Files\AmiBroker") ? true : result;
            // The hard-coded paths often repeat the environment-based ones, so the same folder may
            // be tried more than once. This costs little: InstallABPlugin only copies when the
            // source is newer, and AddToStatus merges repeat entries.
            result |= TryInstallIntoFolder(@"C:\Program Files (x86)\AmiBroker") ? true : result;

            // Last used path in Windows registry (ignoring registry virtualization)
            result |= TryInstallFromRegKey(Registry.CurrentUser, @"Software\TJP\Broker\Defaults", "LastGoodPath", false, true); //true as this MAY (but rarely) return a data source path
            // DataDir points at a data folder inside the install, so its last path part is
            // stripped to reach the folder that holds broker.exe.
            result |= TryInstallFromRegKey(Registry.CurrentUser, @"Software\TJP\Broker\Defaults", "DataDir", true, true); // Must be true as this returns a data source path

            // Installed COM Server path in Windows registry (ignoring registry virtualization)
            result |= TryInstallFromRegKey(Registry.LocalMachine, @"SOFTWARE\Classes\CLSID\{2DCDD562-9CC9-11D3-BF72-00C0DFE30718}\LocalServer32", "", true, true); // 64bit

            // Inno uninstall keys
            result |= TryInstallFromRegKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AmiBroker64_is1", "DisplayIcon", true, true); // 64bit = true
            // "Inno Setup: App Path" is used as it is, without stripping, because it already names
            // a folder.
            result |= TryInstallFromRegKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AmiBroker64_is1", "Inno Setup: App Path", false, true); // 64bit = true
            // InstallLocation is also a folder value, so it is not stripped.
            result |= TryInstallFromRegKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AmiBroker64_is1", "InstallLocation", false, true); // 64bit = true

            // DisplayIcon names the executable, so it is stripped. For the non-64 uninstall entry
            // only the 32-bit registry view is searched.
            result |= TryInstallFromRegKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AmiBroker_is1", "DisplayIcon", true, false); // 64bit = false

            // Same lookup as above against the 32-bit-only uninstall entry.
            result |= TryInstallFromRegKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AmiBroker_is1", "Inno Setup: App Path", false, false); // 64bit = false

            // Same lookup as above against the 32-bit-only uninstall entry.
            result |= TryInstallFromRegKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AmiBroker_is1", "InstallLocation", false, false); // 64bit = false

            // *** NEXT TRY SEARCH
            if (level == SearchType.Scan)
            {
                // If a search is required we tell the GUI about it
                if (G.Cfg.NgCallbackProc != null)
                {
                    // Tells the GUI that a scan has started; the callback is optional, so a null
                    // check comes first.
                    G.Cfg.NgCallbackProc(CallbackFlag.UpdateInformationMessage, 0, 0, "Scanning for AmiBroker plugins", false);
                }

                // The progress bar moves in steps of ten, one step per search root, and reaches
                // 100 after the last root.
                G.Cfg.UpdatePB(0, 0);
                // DoEvents lets the form repaint before the first directory listing, which can be
                // slow.
                G.Cfg.UpdatePB(1, 10); Application.DoEvents();
                // Only top-level folders whose names start with "A" are tried; subfolders are not
                // searched. A drive or folder that is missing makes TryInstallIntoSearchPath
                // return false instead of throwing.
                result |= TryInstallIntoSearchPath(@"C:\Program Files\", "A*") ? true : result;
                G.Cfg.UpdatePB(1, 20);
                result |= TryInstallIntoSearchPath(@"D:\Program Files\", "A*") ? true : result;
                G.Cfg.UpdatePB(1, 30);
                result |= TryInstallIntoSearchPath(@"E:\Program Files\", "A*") ? true : result;
                G.Cfg.UpdatePB(1, 40);
                result |= TryInstallIntoSearchPath(@"C:\Program Files (x86)\", "A*") ? true : result;
                G.Cfg.UpdatePB(1, 50);
                result |= TryInstallIntoSearchPath(@"D:\Program Files (x86)\", "A*") ? true : result;
                G.Cfg.UpdatePB(1, 60);
                result |= TryInstallIntoSearchPath(@"E:\Program Files (x86)\", "A*") ? true : result;
                G.Cfg.UpdatePB(1, 70);
                // Drive roots come last, after the program folders. The same "A*" filter applies,
                // and the search is again one level deep.
                result |= TryInstallIntoSearchPath(@"C:\", "A*") ? true : result;
                G.Cfg.UpdatePB(1, 80);
                result |= TryInstallIntoSearchPath(@"D:\", "A*") ? true : result;
                G.Cfg.UpdatePB(1, 90);
                result |= TryInstallIntoSearchPath(@"E:\", "A*") ? true : result;

                G.Cfg.UpdatePB(1, 100);
            }

            // *** FINAL STEP - CHECK IF A PREVIOUSLY SEEN FOLDER CONTAINS A VALID AMIBROKER

            NGDB userdb = null;
            // Folders that were seen in earlier runs are tried again, so a broker.exe that has
            // dropped out of the registry is still found.
            NGTable tb = null;
            // Any failure in this block is ignored, and the result gathered so far is kept.
            try
            {
                // Locate the user's user_amibroker.ngdb
                string dbpath = G.Cfg.DataPth + @"bin\user_amibroker.ngdb";
                // The database file is a fixed path under the configured data path.
                userdb = new NGDB(dbpath);
                if (userdb != null)
                {
                    // fetch the stored AmiBroker folders
                    string checkfolder;
                    // Folders are gathered into a list first so that the table and database can be
                    // closed before any install starts. TryInstallIntoFolder opens this same
                    // database itself, through StoreABExePath and CreateABTables.
                    List<String> checkfolders = new List<string>();

                    // The stored paths have no trailing delimiter, because StoreABExePath trims
                    // it; TryInstallIntoFolder adds it back.
                    tb = new NGTable(userdb.dbCon, "SELECT abexepath from abexepaths");
                    while (!tb.EOF)
                    {
                        checkfolder = tb.FieldAsString(0);
                        // Folders that no longer exist are dropped here, so they are not tried
                        // again.
                        if (System.IO.Directory.Exists(checkfolder))
                        {
                            checkfolders.Add(checkfolder);
                        }

                        tb.Next();
                    }
                    // The table and the database are closed before the loop below, because each
                    // install reopens the database.
                    tb.Close();

                    userdb.Close();

                    foreach (string searchDBPath in checkfolders)
                    {
                        // Each remembered folder goes through the full check again, including the
                        // version and architecture tests.
                        result |= TryInstallIntoFolder(searchDBPath) ? true : result;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The finally block only clears the local references.
                tb = null;
                userdb = null;
            }

            // After a success the table setup runs once more; every statement in CreateABTables is
            // written so that a repeat run does no harm.
            if (result)
            {
                // Ensure AB tables have been created
                CreateABTables();
            }

            return result;
        }


        /// <summary>
        /// Builds a report with one row per known workspace folder. Each row shows the folder, its
        /// status, the price sync state and the time since the last sync. Errors are logged, and
        /// the text built so far is returned.
        /// </summary>
        public static string ReportWorkspaces(bool inHTML)
        {
            NGTable tbl = null;
            NGDB userdb = null;
            string Str = "";

            // With inHTML false these stay empty, so line breaks and red or green colour spans are
            // left out. The table markup written below does not depend on the flag.
            string cr = "";
            string obr = "";
            string obgr = "";
            string cbgr = "";
            if (inHTML)
            {
                cr = "<br>";
                // The HTML report starts with two line breaks; the "None found." case below
                // replaces them.
                Str = cr + cr;
                obr = "<span style=\"color:red\">";
                obgr = "<span style=\"color:green\">";
                cbgr = "</span>";
            }

            try
            {
                // Locate the user's user_amibroker.ngdb
                string dbpath = G.Cfg.DataPth + @"bin\user_amibroker.ngdb";
                userdb = new NGDB(dbpath);
                if (userdb != null)
                {
                    // Fetch check all known workspace entries from the database
                    tbl = new NGTable(userdb.dbCon, "SELECT workspaceid,path,disabled,lastsync FROM workspace");

                    // EOF right after the query means the workspace table has no rows.
                    if (tbl.EOF)
                    {
                        Str = cr + "None found." + cr;
                    }
                    else
                    {
                        {
                            // Counts the rows shown in a state other than Enabled, so that the
                            // footnote below only appears when at least one such row exists.
                            int DisabledCount = 0;

                            Str += "<table border=1 cellspacing=1 cellpadding=2 style=\"border-collapse: collapse\">"
                                + "<tr bgcolor=#CCCCCC><td>Database Folder</td><td>Database Status</td><td>Price<br>Synchronization Status</td><td>Symbol/metadata<br>Synchronization Status</td></tr>";
                            while (!tbl.EOF)
                            {
                                int enabled = 0;

                                int id = tbl.FieldAsInteger(0);
                                string path = tbl.FieldAsString(1);
                                // disabled and lastsync are read as nullable, because the columns
                                // can hold NULL. lastsync can also be NULL in rows that existed
                                // before the ALTER TABLE in CreateABTables added the column.
                                int? disabled = tbl.FieldNAsInteger(2);
                                DateTime? lastsync = tbl.FieldNAsDateTime(3);

                                // A folder that is missing and was never synchronized is skipped
                                // entirely.
                                if ((Directory.Exists(path) == false) && (lastsync.HasValue == false)) // we arrive empty
                                {
                                    tbl.Next();
                                    continue;
                                }
                                else if (Directory.Exists(path) == false) // we've synchronized before - but are now missing
                                {
                                    // Days holds whole days only. A missing folder last synced 15
                                    // days ago is hidden, while one synced 14.9 days ago has Days
                                    // equal to 14 and is still listed.
                                    if (((DateTime.Now - lastsync.Value).Days) > 14)
                                    {
                                        // we synchronized a while ago (2 weeks) so we don't report this one
                                        tbl.Next();
                                        continue;
                                    }
                                }

                                Str += "<tr><td>" + path + "</td><td> ";

                                // Once the folder is gone, the status column shows only that fact
                                // and the data source is not checked.
                                if (Directory.Exists(path) == false) // Folder was removed - so we don't need to report the other tests
                                {
                                    Str += obr + "Folder is no longer present" + cbgr;
                                    DisabledCount++;
                                }
                                else
                                {
                                    // Check to see if the workspace id is disabled by folder management
                                    if (disabled == 1)
                                    {
                                        // A stored disabled value of 1 wins over the data-source
                                        // check. Any other value, or NULL, moves on to the check
                                        // below.
                                        Str += obr + "Disabled" + cbgr;
                                        DisabledCount++;
                                    }
                                    // Check to see if the data source is still Premium Data
                                    else if (CheckABDataSourceIsPremiumData(path))
                                    {
                                        Str += obgr + "Enabled" + cbgr;
                                        enabled = 1;
                                    }
                                    else
                                    {
                                        // A folder that exists but fails the data-source check
                                        // counts as disabled for the footnote.
                                        Str += obr + "Data source is not PremiumData data plug-in<br>Start AmiBroker and click File -> Database Settings to fix" + cbgr;
                                        DisabledCount++;
                                    }
                                }

                                Str += "<td>"; // Column is problem with price synchronization
                                // The price column shows "In Sync" only for rows marked Enabled
                                // above; every other row shows N/A.
                                if (enabled == 1)
                                {
                                    Str += obgr + "In Sync" + cbgr;
                                }
                                else
                                {
                                    Str += obr + "N/A" + cbgr;
                                }
                                Str += "</td>";


                                Str += "<td>";
                                // A row with no lastsync shows "Never". Only folders that still
                                // exist reach this point with a NULL lastsync.
                                if (!lastsync.HasValue)
                                {
                                    Str += obr + "Never";
                                }
                                else
                                {
                                    // TotalHours keeps the fraction of an hour, unlike Days above,
                                    // so 30.4 hours is kept as 30.4.
                                    float hrs = (float)(DateTime.Now - lastsync.Value).TotalHours;
                                    // More than 8760 hours, which is 24 × 365, is reported as over
                                    // a year, with no colour span.
                                    if (hrs > (24 * 365))
                                    {
                                        Str += "&gt; 1 year out-of-sync";
                                    }
                                    else
                                    {
                                        // Past 48 hours the age is shown in red as whole days. For
                                        // example, 72 hours gives "3 days since last sync", while
                                        // 30.4 hours stays below the limit and gives "30 hours
                                        // since last sync".
                                        if (hrs > 48)
                                        {
                                            Str += obr + ((float)(hrs / 24.0)).ToString("F0") + " days since last sync" + cbgr;
                                        }
                                        else
                                        {
                                            Str += hrs.ToString("F0") + " hours since last sync";
                                        }
                                    }
                                }
                                Str += "</td></tr>";

                                tbl.Next();
                            }
                            Str += "</table>";

                            // Only Enabled rows are updated, and the footnote says so whenever at
                            // least one other row was listed.
                            if (DisabledCount > 0)
                            {
                                Str += cr + "Note: Only " + obgr + "Enabled" + cbgr + " databases will be updated/synchronized.  Other databases will be ignored." + cr + cr;
                            }
                        }
                    }

                    tbl.Close();
                    tbl = null;

                    userdb = null;
                }
            }
            catch (Exception x)
            {
                // On an error the database is closed and the failure is logged and counted.
                if (userdb != null)
                {
                    userdb.Close();
                }
                userdb = null;

                G.Cfg.AddLogLine("Problem performing ReportWorkspaces");
                G.Cfg.AddLogLine(x.ToString());
                G.Cfg.IncErrorCount(5, "AB: ReportWorkspaces", ConfigELVONIA.ELVONIAErrorType.Normal);
            }

            // After an error this returns the partial text built so far, not an empty string.
            return Str;
        }

        /// <summary>
        /// Rewinds the sync state kept in user_amibroker.ngdb. The tables are created first, so the
        /// statements below have something to run against.
        /// </summary>
        public static bool ResetABMappings()
        {
            NGDB userdb = null;

            try
            {
                CreateABTables();

                // Locate the user's user_amibroker.ngdb
                string dbpath = G.Cfg.DataPth + @"bin\user_amibroker.ngdb";
                try
                {
                    userdb = new NGDB(dbpath);
                    if (userdb != null)
                    {
                        // Sets every asset and issuer timestamp to 1, and every workspace client
                        // database's lastchecked and maxlastupdated to 1.
                        userdb.ExecSQL("UPDATE assetmapping SET assetlastupdated=1,issuerlastupdated=1");
                        userdb.ExecSQL("UPDATE workspaceclientdb SET lastchecked=1,maxlastupdated=1"); 
                        // All watchlist rows are deleted. The commit below stores all three
                        // changes together.
                        userdb.ExecSQL("DELETE FROM watchlist");
                        userdb.Commit();
                    }
                }
                catch
                {
                }
                finally
                {
                    if (userdb != null)
                    {
                        userdb.Close();
                    }
                    userdb = null;
                }

                return true;
            }
            catch (Exception x)
            {
                userdb = null;

                G.Cfg.AddLogLine("Problem performing reset inside user_amibroker.ngdb");
                G.Cfg.AddLogLine(x.ToString());
                G.Cfg.IncErrorCount(5, "AB: Reset mappings error Error", ConfigELVONIA.ELVONIAErrorType.Normal);
            }

            return false;
        }

        // **************************************************************************
        // **************************************************************************
        // *
        // * Search for AmiBroker under a specific search path
        // *
        // **************************************************************************
        // **************************************************************************

        private static Boolean TryInstallIntoSearchPath(string path, string wildcard)
        {
            // Tries each direct subfolder of path that matches wildcard, using the file-system
            // wildcard syntax, such as "A*".
            Boolean result = false;
            try
            {
                string[] folders;
                int i = 0;

                // GetDirectories throws for a missing drive or folder or when access is denied,
                // and the catch below handles it.
                folders = System.IO.Directory.GetDirectories(path, wildcard);

                for (i = 0; i < folders.Length; i++)
                {
                    result |= TryInstallIntoFolder(folders[i]) ? true : result;
                }
            }
            catch 
            {
                // Any exception, even one after some folders have installed, makes the method
                // return false for the whole search path.
                result = false;
            }
            return result;
        }

        // **************************************************************************
        // **************************************************************************
        // *
        // *  Common function to try to install into a folder (if it contains an AmiBroker.exe)
        // *
        // **************************************************************************
        // **************************************************************************

        private static Boolean TryInstallIntoFolder(string targetFolder)
        {
            // The trailing delimiter is added so that the file names below can be joined by plain
            // concatenation.
            string checkFolder = NgUtils.IncludeTrailingPathDelimiter(targetFolder);
            string ABExe = checkFolder + "broker.exe";

            Boolean result = false;

            // Reset on every call, so a folder without broker.exe leaves the shared version at
            // "Unknown".
            AmiBrokerExeVersion = "Unknown";

            // Only folders that actually contain broker.exe are stored, checked and installed
            // into; any other folder returns false at once.
            if (System.IO.File.Exists(ABExe))
            {
                // We store a list of where the AmiBroker has been installed on this system
                // So when we suddenly get returned a mapping it can be associated with 
                // an AmiBroker that is no longer in the registry ...
                // This is helpful when people ask do I need to re-install ...
                StoreABExePath(checkFolder);

                int ABArchitecture = 0;

                // Only an x64 machine type counts as 64-bit. I386, Itanium and any unnamed value
                // are all handled as 32-bit.
                if (GetMachineType(ABExe) == MachineType.x64)
                {
                    ABArchitecture = 64;
                }
                else
                {
                    ABArchitecture = 32;
                }

                FileVersionInfo ABVersionInfo = FileVersionInfo.GetVersionInfo(checkFolder + "broker.exe");
                // Uses the product version parts, not the file version, giving a string such as
                // "5.30.4.5108".
                AmiBrokerExeVersion = ABVersionInfo.ProductMajorPart + "." + ABVersionInfo.ProductMinorPart + "." + ABVersionInfo.ProductBuildPart + "." + ABVersionInfo.ProductPrivatePart;

                int m, n, o, p;

                m = ABVersionInfo.ProductMajorPart;
                n = ABVersionInfo.ProductMinorPart;
                o = ABVersionInfo.ProductBuildPart;
                p = ABVersionInfo.ProductPrivatePart;

                if ((m < 5) || ((m == 5) && (n < 30)) || ((m == 5) && (n == 30) && (o < 4)) || ((m == 5) && (n == 30) && (o == 4) && (p < 5108)))
                {
                    // AmiBroker version is any version < v5.30.4.5108
                    AddToStatus(new PluginStatus(false,checkFolder, "AmiBroker must be 5.30.4.5108 or above", "", "", AmiBrokerExeVersion, ABArchitecture));
                    // A folder below the minimum version is recorded as not installed, with the
                    // required version in its message.
                    result = false;
                }
                else if (ABArchitecture == 64)
                {
                    // The PE architecture picks the plugin: 64-bit executables get the 64-bit DLLs
                    // under the plain plugin names.
                    result = Install64BitPlugin(checkFolder);
                }
                else
                {
                    result = Install32BitPlugin(checkFolder);
                }

                // Ensure AB tables have been created
                CreateABTables();
            }

            // The result is true only when the plugin step for this folder succeeded.
            return result;
        }

        /// <summary>
        /// Remembers one install folder in the abexepaths table so that later runs of
        /// UpdatePluginInstallations try it again.
        /// </summary>
        public static void StoreABExePath(string path)
        {
            NGDB userdb = null;

            try
            {
                // Locate the user's user_amibroker.ngdb
                string dbpath = G.Cfg.DataPth + @"bin\user_amibroker.ngdb";

                userdb = new NGDB(dbpath);
                if (userdb != null)
                {
                    // Trailing slashes are trimmed, so "C:\X\" and "C:\X" land in the same row.
                    // Single quotes are doubled to keep the SQL literal intact. The primary key
                    // together with INSERT OR IGNORE turns a repeat insert into a no-op.
                    string SqlLine = "INSERT OR IGNORE INTO abexepaths (abexepath) VALUES('" + path.TrimEnd(new char[] { '\\', '/' }).Replace("'", "''") + "');";
                    userdb.ExecSQL(SqlLine);

                    userdb.Close();
                }
            }
            catch (Exception x)
            {
                // Failures are logged but not counted as errors, and the caller carries on.
                G.Cfg.AddLogLine("Problem storing AB exe path");
                G.Cfg.AddLogLine(x.ToString());
            } 
            finally
            {
                userdb = null;
            }
        }


        /// <summary>
        /// Brings user_amibroker.ngdb up to the table layout this class relies on. Every statement
        /// can be run again without harm, so callers run it freely before and after installs.
        /// </summary>
        public static Boolean CreateABTables()
        {
            NGDB userdb = null;

            try
            {
                // Locate the user's user_amibroker.ngdb
                string dbpath = G.Cfg.DataPth + @"bin\user_amibroker.ngdb";
                try
                {
                    userdb = new NGDB(dbpath);
                    if (userdb != null)
                    {
                        // IF NOT EXISTS leaves existing tables and their rows untouched.
                        userdb.ExecSQL("CREATE TABLE IF NOT EXISTS workspace(workspaceid INTEGER PRIMARY KEY,path TEXT,amiPadIndex INTEGER,dilutionIndex INTEGER,disabled INTEGER,lastsync REAL)");
                        userdb.ExecSQL("CREATE TABLE IF NOT EXISTS workspaceclientdb(workspaceid INTEGER,clientdb TEXT,clientdborder INTEGER,lastchecked REAL,maxlastupdated REAL,PRIMARY KEY (workspaceid,clientdb))");
                        userdb.ExecSQL("CREATE TABLE IF NOT EXISTS assetmapping(workspaceid INTEGER,code TEXT,clientdb TEXT,assetid INTEGER,assetlastupdated INTEGER,issuerlastupdated INTEGER,assetequitydetaillastupdated INTEGER,assetoptiondetaillastupdated INTEGER,assetwarrantdetaillastupdated INTEGER,assetfuturedetaillastupdated INTEGER,assetinterestbearingdetaillastupdated INTEGER,PRIMARY KEY (workspaceid,code))");
                        userdb.ExecSQL("CREATE TABLE IF NOT EXISTS watchlist (workspaceid INTEGER,navid INTEGER,clientdb TEXT,abwatchlistfilename TEXT,processed INTEGER,PRIMARY KEY(workspaceid,navid))");
                        userdb.ExecSQL("CREATE TABLE IF NOT EXISTS abmaintnotification (mainttypeid INTEGER,PRIMARY KEY(mainttypeid))");
                        // abexepath is the primary key, which is what makes the INSERT OR IGNORE
                        // in StoreABExePath skip repeats.
                        userdb.ExecSQL("CREATE TABLE IF NOT EXISTS abexepaths (abexepath TEXT PRIMARY KEY)");
                        // An older workspace table may lack lastsync - try to add the column and ignore the error if it already exists
                        try
                        {
                            // In a workspace table that already has lastsync, this statement
                            // throws, and the empty catch below turns that into a no-op.
                            userdb.ExecSQL("ALTER TABLE workspace ADD COLUMN lastsync REAL");
                        }
                        catch 
                        { 
                        }

                        // Any lastchecked value that contains a comma is reset to '0.0'.
                        userdb.ExecSQL("UPDATE workspaceclientdb SET lastchecked='0.0' WHERE lastchecked LIKE '%,%'");
                        // The rows for these two clientdb values are deleted whenever the tables
                        // are set up.
                        userdb.ExecSQL("DELETE FROM workspaceclientdb WHERE clientdb='asxdelisted'");
                        userdb.ExecSQL("DELETE FROM workspaceclientdb WHERE clientdb='usdelisted'");

                        // The schema changes and clean-up statements are committed together.
                        userdb.Commit();
                    }
                }
                catch
                {
                }
                finally
                {
                    if (userdb != null)
                    {
                        userdb.Close();
                    }
                    userdb = null;
                }

                return true;
            }
            catch (Exception x)
            {
                userdb = null;

                G.Cfg.AddLogLine("Amibroker unable to create user_amibroker.ngdb");
                G.Cfg.AddLogLine(x.ToString());
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);
            }

            return false;
        }

        /// <summary>
        /// Returns true when broker.workspace in path holds the four characters "ADRP" at any one
        /// of three fixed offsets; a missing file gives false.
        /// </summary>
        public static Boolean CheckABDataSourceIsPremiumData(string path)
        {
            Boolean result = false;

            string DataSourceInfo = "";

            try
            {
                // path is joined with a backslash, so callers pass the folder without a trailing
                // delimiter. ReportWorkspaces passes the stored workspace path as it is.
                if (File.Exists(path + "\\broker.workspace"))
                {
                    BinaryReader bnr;
                    // Open broker.workspace as a binary file and get file size 
                    bnr = new BinaryReader(File.Open(path + "\\broker.workspace", FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

                    long filesize = bnr.BaseStream.Length;

                    // ELVONIA check - premium data plug ins we know the file index address for this data source
                    try
                    {
                        // Each offset has its own try block, so a failed read at one offset does
                        // not stop the others. Near the end of the file ReadChars returns fewer
                        // than four characters, and those never match.
                        bnr.BaseStream.Seek(123932, SeekOrigin.Begin);
                        DataSourceInfo = new String(bnr.ReadChars(4));

                        if (DataSourceInfo == "ADRP")
                        {
                            result = true;
                        }
                    }
                    catch { }

                    try
                    {
                        // This is the second of the three fixed offsets, checked the same way as
                        // the first.
                        bnr.BaseStream.Seek(141564, SeekOrigin.Begin);
                        DataSourceInfo = new String(bnr.ReadChars(4));

                        if (DataSourceInfo == "ADRP")
                        {
                            result = true;
                        }
                    }
                    catch { }

                    try
                    {
                        // This is the last of the three fixed offsets; a match at any one of them
                        // is enough.
                        bnr.BaseStream.Seek(152988, SeekOrigin.Begin);
                        DataSourceInfo = new String(bnr.ReadChars(4));

                        if (DataSourceInfo == "ADRP")
                        {
                            result = true;
                        }
                    }
                    catch { }

                    // The reader is closed only after all three checks have run.
                    bnr.Close();
                }

            }
            catch (Exception x)
            {
                G.Cfg.AddLogLine("Problem in checking AB data source");
                G.Cfg.AddLogLine(x.ToString());
            }

            return result;
        }


        // **************************************************************************
        // **************************************************************************
        // *
        // *  Install plugins into AmiBroker folder and move away other versions
        // *
        // **************************************************************************
        // **************************************************************************

        private static bool InstallABPlugin(string abfolder, string pluginFileName, string pluginDestFileName, string AFLpluginFileName, string AFLpluginDestFileName, int AmiArch)
        {
            // Checks that the source data and AFL DLLs exist and have readable versions, and reads
            // the versions of any DLLs already in the plugins folder. Each DLL is copied only when
            // it is missing or older than the source. Every failure path records a PluginStatus
            // and returns false; on success a single Installed status is recorded.
            Version pluginOldVersion = null;
            Version pluginNewVersion = null;

            Version AFLpluginOldVersion = null;
            Version AFLpluginNewVersion = null;

            FileVersionInfo pluginInfo = null;
            // Hard-coded folders
            abfolder = NgUtils.IncludeTrailingPathDelimiter(abfolder);
            // The plugins and temp subfolders are fixed names under the install folder. The temp
            // folder holds the replaced DLLs.
            string pluginFolder = abfolder + @"plugins\";
            string tempFolder = abfolder + @"temp\";

            // pluginFileName names the source in the bin folder; pluginDestFileName names the file
            // in the plugins folder. The 64-bit path uses different names for the two.
            string fileToInstall = NgUtils.IncludeTrailingPathDelimiter(G.Cfg.BinPth) + pluginFileName;
            string AFLfileToInstall = NgUtils.IncludeTrailingPathDelimiter(G.Cfg.BinPth) + AFLpluginFileName;

            if (!File.Exists(fileToInstall))
            {
                G.Cfg.AddLogLine("Amibroker file plugin to install: " + fileToInstall + " was not found");
                G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                // The missing-source cases record their status under the folder name "None", so
                // AddToStatus merges them into one entry across all folders.
                AddToStatus(new PluginStatus(false, "None", "No Data plug-in found to install", "", "", AmiBrokerExeVersion, AmiArch));

                return false;
            }

            if (!File.Exists(AFLfileToInstall))
            {
                G.Cfg.AddLogLine("Amibroker file plugin to install: " + AFLfileToInstall + " was not found");
                G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                AddToStatus(new PluginStatus(false, "None", "No AFL plug-in found to install", "", "", AmiBrokerExeVersion, AmiArch));
                
                return false;
            }

            // Read the version info from ths file to install
            // Version should be greater than 0,0,0,0
            try
            {
                pluginInfo = FileVersionInfo.GetVersionInfo(fileToInstall);

                // The version is built from the four file-version parts, not the product version
                // used for broker.exe.
                pluginNewVersion = new Version(pluginInfo.FileMajorPart, pluginInfo.FileMinorPart, pluginInfo.FileBuildPart, pluginInfo.FilePrivatePart);

                if (pluginNewVersion == null)
                {
                    G.Cfg.AddLogLine("Could not obtain version of plugin to install: " + fileToInstall);
                    G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);
                    return false;
                }
            }
            catch (Exception x)
            {
                G.Cfg.AddLogLine("Amibroker unable to check version of file : " + fileToInstall);
                G.Cfg.AddLogLine(x.ToString());
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                // A failure to read the source version is reported with the same message as a
                // failure to read an existing plug-in.
                AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                return false;
            }

            try
            {
                pluginInfo = FileVersionInfo.GetVersionInfo(AFLfileToInstall);

                AFLpluginNewVersion = new Version(pluginInfo.FileMajorPart, pluginInfo.FileMinorPart, pluginInfo.FileBuildPart, pluginInfo.FilePrivatePart);

                if (AFLpluginNewVersion == null)
                {
                    G.Cfg.AddLogLine("Could not obtain version of plugin to install: " + AFLfileToInstall);
                    G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                    AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in to check version", AFLpluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }
            catch (Exception x)
            {
                G.Cfg.AddLogLine("Amibroker unable to check version of file : " + AFLfileToInstall);
                G.Cfg.AddLogLine(x.ToString());
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                return false;
            }

            // Without an existing plugins folder nothing is installed; the folder is never created
            // here.
            if (!Directory.Exists(pluginFolder))
            {
                G.Cfg.AddLogLine("Amibroker folder " + pluginFolder + " does not contain a plugin folder");
                G.Cfg.IncErrorCount(50, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                AddToStatus(new PluginStatus(false, abfolder, "AmiBroker does not contain a plug-in folder", "", "", AmiBrokerExeVersion, AmiArch));
                return false;
            }

            // If found get version of existing plugin
            // Version should be greater than 0,0,0,0

            if (File.Exists(pluginFolder + pluginDestFileName))
            {

                try
                {
                    pluginInfo = FileVersionInfo.GetVersionInfo(pluginFolder + pluginDestFileName);
                    // An existing DLL whose version cannot be read stops the install for this
                    // folder, so the file is never overwritten.
                    pluginOldVersion = new Version(pluginInfo.FileMajorPart, pluginInfo.FileMinorPart, pluginInfo.FileBuildPart, pluginInfo.FilePrivatePart);
                }
                catch (Exception x)
                {
                    G.Cfg.AddLogLine("Amibroker unable to check version of file : " + pluginFolder + pluginDestFileName);
                    G.Cfg.AddLogLine(x.ToString());
                    G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                    AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in", pluginFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }

                if (pluginOldVersion == null)
                {
                    AddToStatus(new PluginStatus(false, abfolder, "Could determine exsting data plug-in version", pluginFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }

            // The AFL DLL is handled the same way as the data DLL above.
            if (File.Exists(pluginFolder + AFLpluginDestFileName))
            {

                try
                {
                    pluginInfo = FileVersionInfo.GetVersionInfo(pluginFolder + AFLpluginDestFileName);
                    AFLpluginOldVersion = new Version(pluginInfo.FileMajorPart, pluginInfo.FileMinorPart, pluginInfo.FileBuildPart, pluginInfo.FilePrivatePart);
                }
                catch (Exception x)
                {
                    G.Cfg.AddLogLine("Amibroker unable to check version of file : " + pluginFolder + AFLpluginDestFileName);
                    G.Cfg.AddLogLine(x.ToString());
                    G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                    AddToStatus(new PluginStatus(false, abfolder, "Could not read existing plug-in", AFLpluginFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }

                if (AFLpluginOldVersion == null)
                {
                    AddToStatus(new PluginStatus(false, abfolder, "Could determine exsting AFL plug-in version", AFLpluginFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }

            Boolean result = true;

            // install if old version does not exist or the new version is greater than old
            result = true;
            if (result)
            {
                if ((pluginOldVersion == null) || (pluginOldVersion < pluginNewVersion))
                {
                    G.Cfg.AddLogLine("Installing version " + pluginNewVersion.ToString() + " to " + pluginFolder + " " + pluginDestFileName);
                    result = InstallABDLL(abfolder, pluginDestFileName, AmiArch, pluginFolder, tempFolder, fileToInstall);
                }
            }

            // The AFL DLL is installed only if the data DLL step succeeded or was not needed.
            if (result)
            {
                if ((AFLpluginOldVersion == null) || (AFLpluginOldVersion < AFLpluginNewVersion))
                {
                    G.Cfg.AddLogLine("Installing version " + AFLpluginNewVersion.ToString() + " to " + pluginFolder + " " + AFLpluginDestFileName);
                    result = InstallABDLL(abfolder, AFLpluginDestFileName, AmiArch, pluginFolder, tempFolder, AFLfileToInstall);
                }
            }

            if (result)
            {
                // Installed is recorded with the source versions even when both DLLs were already
                // current and nothing was copied.
                AddToStatus(new PluginStatus(true, abfolder, "Installed", pluginNewVersion.ToString(), AFLpluginNewVersion.ToString(), AmiBrokerExeVersion, AmiArch));
            }
            else
            {
                return false;
            }

            // Rewrites entries in the NonCertPlugins registry value, swapping labels built from
            // the old versions for labels built from the new ones. Any exception in this block is
            // swallowed and does not change the result.
            try // try plug-in data source certification
            {
                string pluginCertificationNameOld = "PremiumData data Plug-in, v" + pluginOldVersion.Major + "." + pluginOldVersion.MajorRevision + "." + pluginOldVersion.Build;
                string pluginCertificationNameNew = "PremiumData data Plug-in, v" + pluginNewVersion.Major + "." + pluginNewVersion.MajorRevision + "." + pluginNewVersion.Build;

                string AFLpluginCertificationNameOld = "PremiumData AFL Plug-in, v" + pluginOldVersion.Major + "." + pluginOldVersion.MajorRevision + "." + pluginOldVersion.Build;
                string AFLpluginCertificationNameNew = "PremiumData AFL Plug-in, v" + pluginNewVersion.Major + "." + pluginNewVersion.MajorRevision + "." + pluginNewVersion.Build;

                if (NgRegUtils.existsRegValue(Registry.CurrentUser, @"Software\TJP\Broker\Recent", "NonCertPlugins"))
                {
                    string regPlugins = (string)NgRegUtils.readRegValue(Registry.CurrentUser, @"Software\TJP\Broker\Recent", "NonCertPlugins", "");

                    // An empty value is left as it is; only a non-empty string is rewritten.
                    if (regPlugins.Length > 0)
                    {
                        regPlugins = regPlugins.Replace(pluginCertificationNameOld, pluginCertificationNameNew);
                        regPlugins = regPlugins.Replace(AFLpluginCertificationNameOld, AFLpluginCertificationNameNew);

                        // The value is written back even when neither replacement changed it.
                        NgRegUtils.writeRegValue(Registry.CurrentUser, @"Software\TJP\Broker\Recent", "NonCertPlugins", regPlugins);
                    }
                }
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Replaces one DLL in four steps: make sure the temp folder exists, delete any earlier
        /// backup, move the current DLL into temp, then copy the new one into place. If the copy
        /// fails after the move, the previous DLL is left only in the temp folder.
        /// </summary>
        private static bool InstallABDLL(string abfolder, string pluginDestFileName, int AmiArch, string pluginFolder, string tempFolder, string fileToInstall)
        {
            try		
            {
                // Ensure Temp folder exists
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }
            }
            catch
            {
                G.Cfg.AddLogLine("Unable to install AmiBroker plugin: unable to create temp folder");
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                AddToStatus(new PluginStatus(false, abfolder, "Write permission denied to folder", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                return false;
            }

            // The earlier backup has to go first, because File.Move throws when its destination
            // already exists.
            if (File.Exists(tempFolder + pluginDestFileName))
            {
                try
                {
                    // Delete old temp file
                    File.Delete(tempFolder + pluginDestFileName);
                }
                catch (Exception x)
                {
                    G.Cfg.AddLogLine("Amibroker unable to delete temp file: " + tempFolder + pluginDestFileName);
                    G.Cfg.AddLogLine(x.ToString());
                    G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                    AddToStatus(new PluginStatus(false, abfolder, "Write permission denied", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }

            // Moving the DLL aside clears the destination name, so the copy below does not need to
            // overwrite anything.
            if (File.Exists(pluginFolder + pluginDestFileName))
            {

                try
                {
                    // Move existing plugin to temp folder
                    File.Move(pluginFolder + pluginDestFileName, tempFolder + pluginDestFileName);
                }
                catch (Exception x)
                {
                    G.Cfg.AddLogLine("Amibroker unable to move existing plugin: " + pluginFolder + pluginDestFileName);
                    G.Cfg.AddLogLine(x.ToString());
                    G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                    AddToStatus(new PluginStatus(false, abfolder, "Write permission denied", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                    return false;
                }
            }

            // File.Copy is called without overwrite and would throw if the destination existed;
            // the move above has already removed it.
            try
            {
                // Copy new plugin to plugin folder as dest file name
                File.Copy(fileToInstall, pluginFolder + pluginDestFileName);
            }
            catch (Exception x)
            {
                G.Cfg.AddLogLine("Amibroker unable to copy plugin to: " + pluginFolder + pluginDestFileName);
                G.Cfg.AddLogLine(x.ToString());
                G.Cfg.IncErrorCount(5, "AB: Plugin install Error", ConfigELVONIA.ELVONIAErrorType.Normal);

                AddToStatus(new PluginStatus(false, abfolder, "Write permission denied", pluginDestFileName, "", AmiBrokerExeVersion, AmiArch));
                return false;
            }

            G.Cfg.AddLogLine("Amibroker installed plugin: " + pluginFolder + pluginDestFileName);
            return true;
        }

        private static bool Install32BitPlugin(string checkFolder)
        {
            // The 32-bit DLLs keep the same names in the bin folder and in the plugins folder.
            return InstallABPlugin(checkFolder, "PremiumData-AmiBroker.dll", "PremiumData-AmiBroker.dll", "PremiumData-AmiBrokerAFL.dll", "PremiumData-AmiBrokerAFL.dll", 32);
        }

        // **************************************************************************
        // **************************************************************************
        // *
        // *  Install 64-bit platform plugin into AmiBroker folder and move away other versions
        // *  Use 64-bit DLLs
        // *
        // **************************************************************************
        // **************************************************************************

        private static bool Install64BitPlugin(string checkFolder)
        {
            // Removes any 64-suffixed copies from the plugins folder, because the install below
            // places the 64-bit DLLs under the plain names. A failed delete is ignored.
            try
            {
                File.Delete(checkFolder + @"plugins\PremiumData-AmiBroker64.dll");
            }
            catch
            {
                // we don't save the temp dll file just in cas it is locked somewhere else - we only keep one
            }

            try
            {
                File.Delete(checkFolder + @"plugins\PremiumData-AmiBrokerAFL64.dll");
            }
            catch
            {
                // we don't save the temp dll file just in cas it is locked somewhere else - we only keep one
            }

            // The 64-bit sources are installed under the same destination names as the 32-bit
            // ones.
            return InstallABPlugin(checkFolder, "PremiumData-AmiBroker64.dll", "PremiumData-AmiBroker.dll", "PremiumData-AmiBrokerAFL64.dll", "PremiumData-AmiBrokerAFL.dll", 64);
        }

        // Taken from winnt.h
        public enum MachineType
        {
            /// <summary>
            /// The values are the machine codes found in a PE file header.
            /// </summary>
            Native = 0,
            I386 = 0x014c,
            Itanium = 0x0200,
            /// <summary>
            /// 0x8664 is the only value that TryInstallIntoFolder treats as 64-bit.
            /// </summary>
            x64 = 0x8664
        }

        /// <summary>
        /// Reads the first 4096 bytes of a PE file and returns the 16-bit Machine field of its
        /// header.
        /// </summary>
        public static MachineType GetMachineType(string fileName)
        {
            // Offset 60 (0x3C) in the DOS header holds the 32-bit file offset of the PE signature.
            const int PE_POINTER_OFFSET = 60;
            // The 4-byte "PE\0\0" signature comes before the Machine field, hence the extra 4.
            const int MACHINE_OFFSET = 4;
            byte[] data = new byte[4096];
            using (Stream s = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // A single Read may fill less than the whole buffer. The rest of the buffer stays
                // zero.
                s.Read(data, 0, 4096);
            }
            // dos header is 64 bytes, last element, long (4 bytes) is the address of the PE header
            int PE_HEADER_ADDR = BitConverter.ToInt32(data, PE_POINTER_OFFSET);
            // For example, a header at 0x80 puts Machine at 0x84, and 0x8664 there gives x64. A
            // header that starts beyond the bytes in the buffer makes BitConverter throw, and that
            // exception reaches the caller.
            int machineUint = BitConverter.ToUInt16(data, PE_HEADER_ADDR + MACHINE_OFFSET);
            // A machine code that is not defined in the enum still casts without an error, as an
            // unnamed MachineType value.
            return (MachineType)machineUint;
        }


    }
}
