/*
 * Holds the program's runtime configuration and shared services: folder paths, user and agent
 * details, persisted settings, logging and error counting. The constructor reads the registry, the
 * serialized settings file elvonia.bin and a 7-Zip archive whose app.cfg database supplies server
 * URLs, agents, product details and channels, then picks the current Agent. Close stores the
 * running version and writes everything back through SavePersistentSettings. Messages reach the
 * host through the NgCallbackProc and NgProgressProc delegates. Log lines go to a dated log file
 * and a separate user log, and each write reopens the file with up to ten attempts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.COM;


using Pelsalia.Tools;
using IO = System.IO;

using Alvolix.Utils;
using Alvolix.Subscriptions;
using Alvolix.Serializer;
using Alvolix.UnixTzi;

using AlvolixSevenZip;

namespace Alvolix
{
    public class ConfigELVONIA
    {
        /// <summary>
        /// Shell API used by IconFromFile. Called with index -1 and null arrays it returns the
        /// number of icons in the file instead of extracting any.
        /// </summary>
        [DllImport("Shell32", CharSet = CharSet.Auto)]
        internal static extern int ExtractIconEx( [MarshalAs(UnmanagedType.LPTStr)] string lpszFile, int nIconIndex, IntPtr[] phIconLarge, IntPtr[] phIconSmall, int nIcons);

        /// <summary>
        /// Chooses which of ExtractIconEx's two output arrays IconFromFile fills.
        /// </summary>
        public enum IconSize : uint
        {
            Large = 0,
            Small = 1
        }
        
        /// <summary>
        /// Receives every message that passes the tester-category filter in AddMbLine. The
        /// constructor adds its handler with +=, so further handlers can be attached.
        /// </summary>
        public NgCallbackHandler NgCallbackProc;
        /// <summary>
        /// Invoked by UpdatePB only when at least one handler is attached.
        /// </summary>
        public NgProgressHandler NgProgressProc;
        /// <summary>
        /// Read from the executable's version resource at construction. Close copies it into
        /// PS.LastVersionRun.
        /// </summary>
        public string verStrLong = Utils.Volid.VerStrLong(Application.ExecutablePath);
        public string verStrShort = Utils.Volid.VerStrShort(Application.ExecutablePath);
        public string UserName;
        public string Password;
        public string Email;
        public string PhoneNr;
        public string BasePth;
        public string BinPth;
        public string DataPth;
        public string TempPth;
        public string LogPth;
        public string NgzPth;
        public string NgdblPth;
        
        public string SqlDbPth;
        public string Temp3rdPartyFn;
        public string LogEmail;
        public int ErrorLevel;
        public bool AllowUpgrade;
        public bool RandomCascadeOrder;
        public int UserSelectedServerNr;
        
        public DateTime ProcessABWhen = DateTime.MaxValue;
        public bool ShowCharts = true;
        
        public bool Updating;
        public int AgentID = 1;
        public bool FirstRun;
        public bool ValidUser;
        public bool ShowDebugInfo;
        
        /// <summary>
        /// Neither read nor written inside this class.
        /// </summary>
        public List<string> ImportantEvents = new List<string>();
        public bool HasUpgradedAmibroker;
        public int errors;
        public int ErrorID;
        public int MachID;
        public AgentDetail Agent;
        /// <summary>
        /// Filled only by readAppCfg from the commonAgentDetail table. It stays null if app.cfg
        /// could not be extracted, and GetAgentDetails then fails.
        /// </summary>
        private List<AgentDetail> agents;
        public string lastErrorReason = "";
        public string HqLogin = "";
        
        public List<HistoryToDownload> MissingFiles;
        public bool CompactingDB;

        public int productNr = -1;
        /// <summary>
        /// Starts as a default instance. loadPersistentSettings replaces it with the deserialized
        /// elvonia.bin contents, or with a fresh instance if loading throws.
        /// </summary>
        public PersistentSettings PS = new PersistentSettings();
        internal UnixTimeZoneInfo Utzi = new UnixTimeZoneInfo();
        /// <summary>
        /// In-memory form of PS.DbFriendlyNames, which is a "name,friendly;" string. It is parsed
        /// on load and rebuilt from these sorted keys on save.
        /// </summary>
        public SortedList<string, string> DbFriendlyNames = new SortedList<string, string>();
        public SortedList<string, int> NgTzBias = new SortedList<string, int>();

        /// <summary>
        /// Order matters: paths must exist before settings load (elvonia.bin lives in BinPth) and
        /// readAppCfg must run before GetAgentDetails, because agents is only filled there.
        /// </summary>
        public ConfigELVONIA(NgCallbackHandler cbh)
        {
            // A null callback is skipped, leaving NgCallbackProc null so AddMbLine sends nothing.
            if (cbh != null)
                NgCallbackProc += cbh;

            // getMachID may create and store a new random identifier in the registry on first use.
            MachID = getMachID;

            setPaths();

            loadPersistentSettings();

            // Registry fields fall back to the given defaults when absent, so AgentID stays 1 on a
            // fresh install.
            AgentID = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("SequenceId", AgentID);
            UserName = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("Username", "");
            Password = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("Password", "");
            Email = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("Email", "");
            PhoneNr = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("PhNr", "");

            readAppCfg();
            // Picks this installation's agent, or agent 1 if AgentID is unknown. Agent is used
            // below, so a null result would throw here.
            Agent = GetAgentDetails(AgentID);

            // Builds file: URIs for two local HTML pages. The query string carries the base and
            // data folders, product name and contact details, each URL-encoded.
            UriBuilder sbFile = new UriBuilder();
            string sb = string.Format( "base={0}&data={1}&progname={2}&supportphone={3}&supportemail={4}", NgUtils.UrlEncode(BasePth), NgUtils.UrlEncode(DataPth), NgUtils.UrlEncode(Agent.elvoniaProductName), NgUtils.UrlEncode(Agent.SupportContact), NgUtils.UrlEncode(Agent.SalesContact));

            sbFile.Host = "";
            sbFile.Query = sb;
            sbFile.Scheme = "file";

            sbFile.Path = BinPth + "customfolders.html";
            string s = sbFile.ToString();

            sbFile.Path = BinPth + "support.html";
            s = sbFile.ToString();

            // The Windows App Paths key lets the shell find PC3.exe by name. The default value
            // holds the full exe path and "Path" holds its folder.
            string pdulpath = @"Software\Microsoft\Windows\CurrentVersion\App Paths\";
            try
            {
                // Writing under HKEY_LOCAL_MACHINE usually needs elevation. Any failure is
                // swallowed so construction continues.
                NgRegUtils.writeRegValue(Registry.LocalMachine, pdulpath + @"PC3.exe", "", BinPth + @"PC3.exe");
                NgRegUtils.writeRegValue(Registry.LocalMachine, pdulpath + @"PC3.exe", "Path", BinPth);
            }
            catch { }

        }
        /// <summary>
        /// Does nothing, so settings are persisted only when Close is called.
        /// </summary>
        ~ConfigELVONIA ()
        {
        }
        public void Close()
        {
            // Recorded before saving so the next run can compare it with its own version.
            PS.LastVersionRun = verStrLong;
            SavePersistentSettings();

        }
        public AgentDetail GetAgentDetails(int agentID)
        {
            // Exact match first. If nothing matches and the list is non-empty, agent 1 is used
            // instead. For agents {1,3}, id 3 returns agent 3, id 7 returns agent 1, and with no
            // agent 1 present id 7 returns null.
            AgentDetail ad = agents.Find(
                delegate(AgentDetail passedAd)
                {
                    return passedAd.AgentID == agentID;
                }
            );
            if (ad == null && agents.Count > 0)
            {
                ad = agents.Find(
                    delegate(AgentDetail passedAd)
                    {
                        return passedAd.AgentID == 1;
                    }
                );
            }
            return ad;
        }

        /// <summary>
        /// The 7-Zip library is expected beside this assembly, not in the current directory.
        /// </summary>
        private static string SevenZipDllPath
        {
            get
            {
                return Path.Combine(
                    Path.GetDirectoryName(
                        Assembly.GetExecutingAssembly().Location),
                    "7z.dll"
                );
            }
        }

        /// <summary>
        /// Updates the first entry for the topic, or appends a new one. The list therefore never
        /// gains a duplicate for a topic through this method.
        /// </summary>
        public void SetAutoHelpState(int topicID, bool state)
        {
            bool found = false;
            foreach (AutoHelpStateObject ahs in PS.AutoHelpTopicsState)
            {
                if (ahs.TopicID == topicID)
                {
                    found = true;
                    ahs.State = state;
                    break;
                }
            }
            if (!found)
            {
                AutoHelpStateObject newAhs = new AutoHelpStateObject();
                newAhs.TopicID = topicID;
                newAhs.State = state;
                PS.AutoHelpTopicsState.Add(newAhs);
            }
        }
        /// <summary>
        /// Topics never stored default to true. GetAutoHelpState(5) is true until
        /// SetAutoHelpState(5, false) is called.
        /// </summary>
        public bool GetAutoHelpState(int topicID)
        {
            bool state = true;
            foreach (AutoHelpStateObject ahs in PS.AutoHelpTopicsState)
            {
                if (ahs.TopicID == topicID)
                {
                    state = ahs.State;
                    break;
                }
            }
            return state;
        }

        /// <summary>
        /// One log file per day, dated by the adjusted Sydney clock, not local time; e.g.
        /// ElvoniaLog.20240305.txt under LogPth. Its date can differ from the local date near midnight.
        /// </summary>
        public string LogFn
        {
            get
            {
                return string.Format("{0}ElvoniaLog.{1:yyyyMMdd}.txt", LogPth, Utzi.AdjustedSydneyTimeNow);
            }
        }
        /// <summary>
        /// A single undated file, unlike LogFn, so it grows across days.
        /// </summary>
        public string UserLogFn
        {
            get
            {
                return string.Format("{0}ElvoniaUser.txt", LogPth);
            }
        }

        /// <summary>
        /// Wraps the public errors field, so both routes change the same count.
        /// </summary>
        public int Errors
        {
            get
            {
                return errors;
            }
            set
            {
                errors = value;
            }
        }
        public string LastErrorReason
        {
            get
            {
                return lastErrorReason;
            }
            set
            {
                lastErrorReason = value;
            }
        }

        public enum ELVONIAErrorType : int { Low = 0, Normal = 1, Critical = 2 };
        /// <summary>
        /// Low adds to the count but keeps the first reason given. Normal adds and replaces the
        /// reason. Critical replaces both. From 5 and "": Low(10,"a") gives 15,"a"; Low(10,"b")
        /// gives 25,"a"; Normal(1,"c") gives 26,"c"; Critical(100,"d") gives 100,"d".
        /// </summary>
        public void IncErrorCount(int err, string lastErr, ELVONIAErrorType et = ELVONIAErrorType.Normal)
        {
            switch (et)
            {
                case ELVONIAErrorType.Low:
                    errors += err;
                    if (lastErrorReason == "")
                        lastErrorReason = lastErr;
                    break;
                case ELVONIAErrorType.Normal:
                    errors += err;
                    lastErrorReason = lastErr;
                    break;
                case ELVONIAErrorType.Critical:
                    errors = err;   // ie set, not inc
                    lastErrorReason = lastErr;
                    break;
            }
        }
        public void IncLowError(int err, string lastErr)
        {
            IncErrorCount(err, lastErr, ELVONIAErrorType.Low);
        }
        public void IncNormalError(int err, string lastErr)
        {
            IncErrorCount(err, lastErr, ELVONIAErrorType.Normal);
        }
        public void IncCriticalError(int err, string lastErr)
        {
            IncErrorCount(err, lastErr, ELVONIAErrorType.Critical);
        }

        public void AddLogLine(string s)
        {
            // The replacement applies to all log text, including exception messages passed in.
            s = s.Replace("SQLite", "PelsaliaDB");
            StreamWriter logger = null;
            // Retries only when opening fails with an IOException, for example while another
            // process holds the file. There is no delay between attempts, and after ten failures
            // the line is dropped silently.
            int trys = 0;
            bool success = false;

            do
            {
                if (openLogger(ref logger))
                {
                    // Timestamp comes from the same adjusted Sydney clock that names the file, not
                    // local time.
                    DateTime elvoniaEdgeTime = Utzi.AdjustedSydneyTimeNow;
                    logger.WriteLine("{0} - {1}", elvoniaEdgeTime.ToString("HH:mm:ss"), s);
                    // Closing after every line releases the file so other writers and the next
                    // call can open it.
                    logger.Close();
                    success = true;
                }
                trys++;
            } while (!success && trys < 10);
        }
        /// <summary>
        /// Writes s unchanged, with no timestamp and no text replacement.
        /// </summary>
        public void AddUserLogLineRaw(string s)
        {
            StreamWriter logger = null;
            int trys = 0;
            bool success = false;

            do
            {
                if (openUserLogger(ref logger))
                {
                    logger.WriteLine(s);
                    logger.Close();
                    success = true;
                }
                trys++;
            } while (!success && trys < 10);
        }
        public void AddUserLogLine(DateTime eventtime, string state, string s)
        {
            StreamWriter logger = null;
            int trys = 0;
            bool success = false;

            do
            {
                if (openUserLogger(ref logger))
                {
                    // Format is OLE Automation date, " [,] ", state, " [,] ", text. Noon on 31
                    // December 1899 gives "1.5 [,] state [,] text", with the decimal part in
                    // current-culture formatting.
                    logger.WriteLine(eventtime.ToOADate() + " [,] " + state + " [,] " + s);
                    logger.Close();
                    success = true;
                }
                trys++;
            } while (!success && trys < 10);
        }

        /// <summary>
        /// Synchronises validDBs with a comma-separated name list. Existing entries have TypeOfDB
        /// corrected from the name prefix, missing names are added active, and entries not in the
        /// list are removed. With validDBs {price_a, core_b} and "price_a,custom_x", price_a is
        /// kept, custom_x is added and core_b is removed.
        /// </summary>
        public void FillWithXMLDBString(string dbarray, ref List<ValidDBClass> validDBs)
        {
            string[] dbs = dbarray.Split(new char[] { ',' });
            
            foreach (string p in dbs)
            {
                // Empty items from doubled or trailing commas are ignored. A name repeated in the
                // list is added only once because the second pass finds it.
                if (p != "")
                {
                    bool found = false;

                    foreach (ValidDBClass vdb in validDBs)
                    {
                        if (vdb.DBName == p)
                        {
                            found = true;
                            // Prefix checks ignore case. Each correction is logged and adds 10 as
                            // a Low error, so the first reason recorded is kept.
                            if (p.StartsWith("price", StringComparison.InvariantCultureIgnoreCase) && vdb.TypeOfDB != DBType.price)
                            {
                                G.Cfg.AddLogLine(p + " incorrectly associated to " + vdb.TypeOfDB + ". Changed to DBType.price");
                                G.Cfg.IncErrorCount(10, "DB type incorrectly set", ConfigELVONIA.ELVONIAErrorType.Low);
                                vdb.TypeOfDB = DBType.price;
                            }
                            else if (p.StartsWith("core", StringComparison.InvariantCultureIgnoreCase) && vdb.TypeOfDB != DBType.core)
                            {
                                G.Cfg.AddLogLine(p + " incorrectly associated to " + vdb.TypeOfDB + ". Changed to DBType.core");
                                G.Cfg.IncErrorCount(10, "DB type incorrectly set", ConfigELVONIA.ELVONIAErrorType.Low);
                                vdb.TypeOfDB = DBType.core;
                            }
                            else if (!p.StartsWith("core", StringComparison.InvariantCultureIgnoreCase) && !p.StartsWith("price", StringComparison.InvariantCultureIgnoreCase) && vdb.TypeOfDB != DBType.custom)
                            {
                                G.Cfg.AddLogLine(p + " incorrectly associated to " + vdb.TypeOfDB + ". Changed to DBType.custom");
                                G.Cfg.IncErrorCount(10, "DB type incorrectly set", ConfigELVONIA.ELVONIAErrorType.Low);
                                vdb.TypeOfDB = DBType.custom;
                            }
                            break;
                        }
                    }
                    if (!found)
                    {
                        validDBs.Add(new ValidDBClass(p, true));
                    }
                }
            }

            // Removal compares exact, case-sensitive names. Iterating from the end keeps indices
            // valid after RemoveAt.
            List<string> dbList = new List<string>(dbs);
            for (int i = validDBs.Count - 1; i >= 0; i--)
            {
                string dbName = validDBs[i].DBName;
                if (!dbList.Exists(delegate(string s) { return s.Equals(dbName); } ))
                    validDBs.RemoveAt(i);
            }
        }

        public void SetHistoryDBActivity(string dbname, bool active)
        {
            // Reduces the name to its base by lower-casing and stripping every "price_" and
            // "core_". "Price_ASX" becomes "asx", which then matches an entry named "price_asx" of
            // type price or "core_asx" of type core. Matching is case-sensitive against the stored
            // names.
            string basedb = dbname.ToLower().Replace("price_", "").Replace("core_", "");

            foreach (ValidDBClass vdb in PS.ValidHistoryDBs)
                if (vdb.DBName == vdb.TypeOfDB.ToString() + "_" + basedb)
                    vdb.Active = active;

            foreach (ValidDBClass vdb in PS.ValidNgzDBs)
                if (vdb.DBName == vdb.TypeOfDB.ToString() + "_" + basedb)
                    vdb.Active = active;
        }
        /// <summary>
        /// An unknown name returns false. Otherwise the entry's Active flag decides.
        /// </summary>
        public bool AllowHistoryDBDownload(string fulldbname)
        {
            ValidDBClass vdb = PS.ValidHistoryDBs.Find(
                delegate(ValidDBClass passedVdb)
                {
                    return passedVdb.DBName == fulldbname;
                }
            );
            if (vdb == null)
                return false;

            return vdb.Active;
        }

        public bool AllowNgzDownload(string fulldbname)
        {
            ValidDBClass vdb = PS.ValidNgzDBs.Find(
                delegate(ValidDBClass passedVdb)
                {
                    return passedVdb.DBName == fulldbname;
                }
            );
            if (vdb == null)
                return false;

            return vdb.Active;
        }
        /// <summary>
        /// Same result as AllowHistoryDBDownload. An entry that exists but is inactive counts as
        /// not present.
        /// </summary>
        public bool IsDBInHistoryDBs(string db)
        {
            ValidDBClass vdb = PS.ValidHistoryDBs.Find(
                delegate(ValidDBClass passedVdb)
                {
                    return passedVdb.DBName == db;
                }
            );
            if (vdb == null)
                return false;

            return vdb.Active;
        }
        /// <summary>
        /// Unlike IsDBInHistoryDBs, this ignores Active and only reports whether the name is
        /// listed.
        /// </summary>
        public bool ValidDBInHistoryDBs(string db)
        {
            ValidDBClass vdb = PS.ValidHistoryDBs.Find(
                delegate(ValidDBClass passedVdb)
                {
                    return passedVdb.DBName == db;
                }
            );
            if (vdb == null)
                return false;

            return true;
        }

        /// <summary>
        /// Short overloads default to addLF true, replaceLine false, log false and tester category
        /// 0.
        /// </summary>
        public void AddMbLine(string msg)
        {
            AddMbLine(msg, true, false, false, 0);
        }
        public void AddMbLine(string msg, bool log)
        {
            AddMbLine(msg, true, false, log, 0);
        }
        public void AddMbLine(string msg, byte testercat)
        {
            AddMbLine(msg, true, false, false, testercat);
        }

        public void AddMbLine(string msg, bool addLF, bool replaceLine, bool log)
        {
            AddMbLine(msg, addLF, replaceLine, log, 0);
        }

        public void AddMbLine(string msg, bool addLF, bool replaceLine, bool log, byte testercat)
        {
            // 255 = Always shown
            // 1   = Typically shown when ELVONIA is installed
            // 2   = User shown only after they've used it a while (eg trying to trade it)
            // 3   = Dev, but probably not make much sense to user

            if (PS.TesterCat >= testercat)
            {
                // Only messages with a non-zero category get a suffix. With PS.TesterCat 2, a
                // category-3 message is dropped and a category-2 message is sent as "msg (tc2)".
                if (testercat > 0)
                    msg += string.Format(" (tc{0})", testercat);
                // The two -1 arguments go to the callback unchanged alongside the WriteToLog flag.
                if (NgCallbackProc != null)
                    NgCallbackProc(CallbackFlag.WriteToLog, -1, -1, msg, log);
            }

        }

        public void UpdatePB(int pbNr, int pos)
        {
            if (NgProgressProc != null)
                NgProgressProc(pbNr, pos);
        }

        public void RemoveELVONIAFromStartup()

        {
            try
            {
                // The value name includes the flavor name, so different flavors keep separate Run
                // entries. Registry errors are ignored.
                NgRegUtils.deleteRegValue(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Run", "ElvoniaStartup" + Utils.GlobalProcs.ElvoniaFlavorName);
            }
            catch
            {
            }
        }
        public void ForceELVONIAIntoStartup(string fullFileName)
        {
            try
            {
                // Removes the older "Elvonia" entry only when it points at this same file, so an entry
                // for a different file is left alone.
                bool verifyStart = (string)NgRegUtils.readRegValue(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Run", "Elvonia", "") == fullFileName;
                if (verifyStart)
                    NgRegUtils.deleteRegValue(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Run", "Elvonia");

                // now do it for the new version.
                NgRegUtils.writeRegValue(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Run", "ElvoniaStartup" + Utils.GlobalProcs.ElvoniaFlavorName, fullFileName);
            }
            catch
            {
            }
        }

        private enum tips : int { tipOff, tipOnceADay, tipAlways };

        /// <summary>
        /// Returns null when the file reports fewer icons than Index. Otherwise it extracts one
        /// icon of the requested size and wraps its handle.
        /// </summary>
        public static Icon IconFromFile(string Filename, IconSize Size, int Index)
        {
            int iTotal = ExtractIconEx(Filename, -1, null, null, 0);
            if (iTotal < Index) return null;

            IntPtr[] ptrs = new IntPtr[1];
            if (Size == IconSize.Small)
                ExtractIconEx(Filename, Index, null, ptrs, 1);
            else
                ExtractIconEx(Filename, Index, ptrs, null, 1);

            return Icon.FromHandle(ptrs[0]);
        }

        private void readAppCfg()
        {
            // Sized 5 so url.NN can be stored at index NN; index 0 is not filled.
            string[] urls = new string[5];
            // The encoded configuration ships in the bin folder. It is extracted into the temp
            // folder and deleted after loading.
            string appcf7 = BinPth + "app.cf7";
            string appcfg = TempPth + "app.cfg";

            using (SevenZipFormat sz7 = new SevenZipFormat(SevenZipDllPath))
            {
                IInArchive archive = sz7.CreateInArchive(SevenZipFormat.GetClassIdFromKnownFormat(KnownSevenZipFormat.SevenZip));

                if (archive == null)
                    return;

                try
                {
                    using (InStreamWrapper iArchiveStream = new InStreamWrapper(File.OpenRead(appcf7)))
                    {
                        IArchiveOpenCallback openCallBack = new ArchiveOpenCallback();

                        // Passed to 7-Zip's Open as the maximum start position to search for an
                        // archive signature: 131072 bytes.
                        ulong check = (ulong)1 << 17;

                        // A non-zero result is a failed HRESULT. Returning here still runs the
                        // finally and the using disposals, but leaves agents unset.
                        if (archive.Open(iArchiveStream, ref check, openCallBack) != 0)
                        {
                            return;
                        }
                        uint itemsNumber = archive.GetNumberOfItems();
                        for (uint i = 0; i < itemsNumber; i++)
                        {
                            PropVariant item = new PropVariant();
                            archive.GetProperty(i, ItemPropId.Name, ref item);
                            string fileName = (string)item.GetObject();
                            if (fileName == "app.cfg")
                            {
                                // Extracts only the first entry named exactly "app.cfg" and stops
                                // searching.
                                archive.Extract(new uint[] { i }, 1, 0, new ArchiveExtractCallback(i, appcfg));
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors such as a missing app.cf7 are reported and execution continues. The
                    // File.Exists check below then decides whether anything loads.
                    MessageBox.Show("Fatal appdata crash. Please contact support:\n\n" + ex.ToString());
                }
                finally
                {
                    // Releases the COM archive object explicitly rather than waiting for garbage
                    // collection, before the library is disposed.
                    if (archive != null && Marshal.IsComObject(archive))
                        Marshal.ReleaseComObject(archive);
                }
            }

            if (File.Exists(appcfg))
            {
                NGDB myDB = new NGDB(appcfg);

                try
                {
                    if (myDB != null)
                    {
                        string sql2 = "select item,value from pdgeneric;";
                        NGTable myTbl = myDB.GetTable(sql2);
                        while (!myTbl.EOF)
                        {
                            string item = myTbl.FieldAsString(0);
                            myTbl.FieldAsString(1);
                            // Item names are compared lower-case, so "URL.01" and "url.01" both
                            // match. Other items are ignored.
                            item = item.ToLower();
                            switch (item)
                            {
                                case "url.01":
                                    urls[ 1 ] = myTbl.FieldAsString(1);
                                    break;
                                case "url.02":
                                    urls[ 2 ] = myTbl.FieldAsString(1);
                                    break;
                                case "url.03":
                                    urls[ 3 ] = myTbl.FieldAsString(1);
                                    break;
                                case "url.04":
                                    urls[ 4 ] = myTbl.FieldAsString(1);
                                    break;
                            }
                            myTbl.Next();
                        }
                        myTbl.Close();
                        // All four values are written even when a row was absent, in which case
                        // the array slot is still null.
                        ElvoniaRegFuncs.WriteElvoniaTradApps("url.01", (object)urls[1]);
                        ElvoniaRegFuncs.WriteElvoniaTradApps("url.02", (object)urls[2]);
                        ElvoniaRegFuncs.WriteElvoniaTradApps("url.03", (object)urls[3]);
                        ElvoniaRegFuncs.WriteElvoniaTradApps("url.04", (object)urls[4]);
                        
                     }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fatal crash. Please contact support:\n\n  " + ex.ToString());
                }
 
                if (myDB != null)
                {
                    // Ordered by agentid. A new list is created each time, so reloading replaces
                    // rather than appends.
                    string sql = "SELECT agentid,companyname,agentname,salescontact,supportcontact,homepage FROM commonAgentDetail ORDER BY agentid;";
                    NGTable tbl = myDB.GetTable(sql);
                    agents = new List<AgentDetail>();
                    while (!tbl.EOF)
                    {
                        AgentDetail ad = new AgentDetail();
                        ad.AgentID = tbl.FieldAsInteger(0);
                        ad.CompanyName = tbl.FieldNAsString(1);
                        ad.AgentName = tbl.FieldNAsString(2);
                        ad.SalesContact = tbl.FieldNAsString(3);
                        ad.SupportContact = tbl.FieldNAsString(4);
                        ad.Homepage = tbl.FieldNAsString(5);
                        tbl.Next();
                        agents.Add(ad);
                    }
                    tbl.Close();
                }
 
                if (myDB != null)
                {
                    string sql = "select agentid,pduproductname,pduicon,supportwebpage from elvoniaProductDetail;";
                    NGTable tbl = myDB.GetTable(sql);
                    while (!tbl.EOF)
                    {
                        int agentid = tbl.FieldAsInteger(0);
                        string productname = tbl.FieldNAsString(1);
                        int? pnicon = tbl.FieldNAsInteger(2);
                        string supportwebpage = tbl.FieldNAsString(3);
                        // GetAgentDetails falls back to agent 1, so a product row for an unknown
                        // agentid updates agent 1's record.
                        AgentDetail ad = GetAgentDetails(agentid);
                        // Only non-null columns overwrite, leaving any earlier value in place.
                        if (productname != null)
                            ad.elvoniaProductName = productname;
                        if (pnicon != null)
                            ad.elvoniaIconNr = (int)pnicon;
                        if (supportwebpage != null)
                            ad.supportWebPage = supportwebpage;

                        tbl.Next();
                    }
                }

                if (myDB != null)
                {
                    string sql = "select agentid,urltype,url from pdchannels;";
                    NGTable tbl = myDB.GetTable(sql);
                    while (!tbl.EOF)
                    {
                        int agentid = tbl.FieldAsInteger(0);
                        AgentDetail ad = GetAgentDetails(agentid);
                        string urltype = tbl.FieldAsString(1);
                        string url = tbl.FieldAsString(2);
                        // The channel list is created lazily on the agent's first pdchannels row.
                        if (ad.ChannelList == null)
                            ad.ChannelList = new Channels();
                        ad.ChannelList.AddChannel(urltype, url);
                        tbl.Next();
                    }
                }

                myDB.Close();
                // Removes the extracted database so it is not left in the temp folder.
                File.Delete(appcfg);
            }
        }

        private void loadPersistentSettings()
        {
            try
            {
                string shortFilename = BinPth + "elvonia.bin";
                // A missing file leaves PS at its defaults.
                if (File.Exists(shortFilename))
                {
                    FileInfo fi = new FileInfo(shortFilename);
                    // An empty elvonia.bin is skipped and the defaults stay.
                    if (fi.Length > 0)
                    {
                        try
                        {
                            PersistentSettingsSerializer mySerializer = new PersistentSettingsSerializer();
                            TextReader textReader = new StreamReader(shortFilename);
                            PS = (PersistentSettings)mySerializer.Deserialize(textReader);
                            textReader.Close();
                        }
                        catch (Exception ex)
                        {
                            // A deserialize failure is shown to the user and the previous PS
                            // instance stays in use. The reader is not closed on this path.
                            MessageBox.Show("Fatal persistdata crash. Please contact support:\n\n" + ex.ToString());
                        }
                    }
                }

                if (PS.DbFriendlyNames.Length > 0)
                {
                    DbFriendlyNames.Clear();
                    // Expects "name,friendly;" pairs, for example "price_asx,ASX
                    // Prices;core_asx,ASX Core;". The trailing empty item is skipped, and only the
                    // text up to the next comma is kept as the friendly name.
                    string[] arrayFriendlyNames = PS.DbFriendlyNames.Split(new char[] { ';' });
                    foreach (string arrayItem in arrayFriendlyNames)
                    {
                        if (arrayItem.Length > 0)
                        {
                            string[] arrayItemSplit = arrayItem.Split(new char[] { ',' });
                            // An item without a comma or a duplicate name throws here. The outer
                            // catch then resets PS and logs a Low error of 1000.
                            DbFriendlyNames.Add(arrayItemSplit[0], arrayItemSplit[1]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure after deserialization discards the loaded settings entirely, not
                // just the friendly names.
                PS = new PersistentSettings();
                G.Cfg.AddLogLine("Exception loading persistent settings:");
                G.Cfg.AddLogLine(ex.ToString());
                G.Cfg.IncErrorCount(1000, "Exception loading Persistent Settings", ELVONIAErrorType.Low);
            }
        }
        
        public void SavePersistentSettings()
        {
            // Guards against re-entry. A nested call returns at once, and also skips the registry
            // writes at the end.
            if (PS.InSaveProcess) return;
            
            try
            {
                PS.InSaveProcess = true;

                Crypto crypt = new Crypto(SubVac.FamilyVac);
                
                // Rebuilt in sorted key order in the same format that loadPersistentSettings
                // parses.
                PS.DbFriendlyNames = "";
                foreach (string p in DbFriendlyNames.Keys)
                {
                    PS.DbFriendlyNames += string.Format("{0},{1};", p, DbFriendlyNames[p]);
                }

                PersistentSettingsSerializer mySerializer = new PersistentSettingsSerializer();
                // Overwrites elvonia.bin in BinPth, the same path that loadPersistentSettings
                // reads.
                TextWriter textWriter = new StreamWriter(BinPth + "elvonia.bin");
                mySerializer.Serialize(textWriter, PS);
                textWriter.Close();

                SubscriptionClassSerializer mySerializer2 = new SubscriptionClassSerializer();
                StringBuilder stringBuilder = new System.Text.StringBuilder();
                StringWriter stringWriter = new StringWriter(stringBuilder);
                mySerializer2.Serialize(stringWriter, PS.Subscription);
                stringWriter.Close();
                // The subscription is stored separately in the registry, encrypted, rather than in
                // elvonia.bin.
                ElvoniaRegFuncs.WriteElvoniaTradApps("Barray", crypt.Encrypt(stringBuilder.ToString()));
            }
            catch (Exception ex)
            {
                // Failures are only written to the console. The finally still clears the flag so
                // later saves can run.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                PS.InSaveProcess = false;
            }

            // These run even when the file save above failed.
            ElvoniaRegFuncs.WriteElvoniaTradApps("SequenceID", AgentID);
            ElvoniaRegFuncs.WriteElvoniaTradApps("UserName", UserName);
            ElvoniaRegFuncs.WriteElvoniaTradApps("Password", Password);
            ElvoniaRegFuncs.WriteElvoniaTradApps("Email", Email);
            ElvoniaRegFuncs.WriteElvoniaTradApps("PhNr", PhoneNr);
        }

        private void setPaths()
        {

            BasePth = "c:\\Trading Applicationsx";

            // The registry "BasePath" value overrides the built-in default.
            BasePth = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("BasePath", BasePth);
            // The concatenations below assume BasePth ends with a backslash. "D:\Apps" becomes
            // "D:\Apps\" and BinPth becomes "D:\Apps\bin\".
            BasePth = NgUtils.AppendTrailingChar(BasePth, '\\');

            BinPth = BasePth + "bin\\";
            NgUtils.ChkDir(BinPth);

            // Makes relative paths used elsewhere resolve inside the bin folder.
            Directory.SetCurrentDirectory(BinPth);

            // Temp and log folders sit under the user's roaming AppData and are separated by
            // flavor name. The log folder is the parent of temp.
            TempPth = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ELVONIA\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName + @"\temp\";
            NgUtils.ChkDir(TempPth);

            NgzPth = TempPth + @"ngz\";
            NgUtils.ChkDir(NgzPth);

            NgdblPth = TempPth + @"ngdbl\";
            NgUtils.ChkDir(NgdblPth);

            LogPth = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ELVONIA\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName + @"\";
            NgUtils.ChkDir(LogPth);

            DataPth = @"c:\Trading Data\";
            DataPth = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("DataPath", DataPth);
            DataPth = NgUtils.AppendTrailingChar(DataPth, '\\');

            // SqlDbPth and Temp3rdPartyFn are derived only; no directory is created for them here.
            SqlDbPth = DataPth + @"bin\";

            Temp3rdPartyFn = SqlDbPth + "3rdparty.ngdbtemp";
        }
        
        private bool openLogger(ref StreamWriter logger)
        {
            bool success = true;
            try
            {
                // The new file is created lazily on the first write of a day, because LogFn
                // changes with the date.
                if (File.Exists(LogFn))
                {
                    logger = File.AppendText(LogFn);
                }
                else
                {
                    logger = File.CreateText(LogFn);
                }
            }
            catch (IOException)
            {
                success = false;
            }

            return success;
        }
        private bool openUserLogger(ref StreamWriter logger)
        {
            bool success = true;
            try
            {
                if (File.Exists(UserLogFn))
                {
                    logger = File.AppendText(UserLogFn);
                }
                else
                {
                    logger = File.CreateText(UserLogFn);
                }
            }
            catch (IOException)
            {
                success = false;
            }

            return success;
        }

        private string getBinVersions
        {
            get
            {
                // Expects a string array of file paths.
                object binList = ElvoniaRegFuncs.ReadElvoniaTradApps("binList", null);
                if (binList == null)
                    return "";

                string versions = "";
                foreach (string binFile in (string[])binList)
                {
                    string vers = "Missing";
                    try
                    {
                        vers = Utils.Volid.VerStrLong(binFile);
                    }
                    catch
                    {
                    }
                    if (vers != null && vers != "")
                        versions += binFile + "=" + vers + "; ";
                }
                return versions;
            }
        }

        public void AddConfigDataToLog()
        {
            // Blank lines bracket the block so it stands apart in the daily log.
            AddLogLine("");
            addToLog("ProgVers", getBinVersions);

            addToLog("UserName", UserName);
            // Only shows whether a password is set, never its value.
            addToLog("Password", string.IsNullOrEmpty(Password) ? "" : "********");
            // Logged in hexadecimal. This is the value after getMachID's transformation.
            addToLog("ID", string.Format("{0:X}", MachID));

            addToLog("Url.01", G.Http.ServerUrls[1]);
            addToLog("Url.02", G.Http.ServerUrls[2]);
            addToLog("Url.03", G.Http.ServerUrls[3]);
            addToLog("Url.04", G.Http.ServerUrls[4]);

            try { addToLog("CpuInfo", string.Format("{0} :  {1}", Alvolix.ElvoniaGlobals.CpuInfo, Alvolix.ElvoniaGlobals.CpuID)); }
            catch { }
            addToLog("ScreenRes", Utils.Volid.ScreenInfo);

            string zone = null;
            TimeZone local = TimeZone.CurrentTimeZone;
            DateTime now = DateTime.Now;
            // The zone name shown follows whether daylight saving applies right now.
            if (local.IsDaylightSavingTime(now))
                zone = local.DaylightName;
            else
                zone = local.StandardName;
            TimeSpan utcOffset = local.GetUtcOffset(now);

            addToLog("TimeZone", string.Format("{0} ({1})", zone, utcOffset));
            addToLog("Time Error", Utzi.TimeError.ToString());
            addToLog("Local Computer Time", DateTime.Now.ToString("HH:mm:ss"));

            string updatemode = "Manual";
            try
            {
                int syncSetting = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("SyncSetting", 0));
                // Out-of-range values are treated as 0, which leaves the mode "Manual".
                if (syncSetting < 0 || syncSetting > 2)
                    syncSetting = 0;
                if (syncSetting == 1)
                {
                    // Defaults to 8pm today on the adjusted local clock when no user time is
                    // stored.
                    DateTime defaultSyncTime = new DateTime(G.Cfg.Utzi.AdjustedLocalTimeNow.Year, G.Cfg.Utzi.AdjustedLocalTimeNow.Month, G.Cfg.Utzi.AdjustedLocalTimeNow.Day, 20, 0, 0);	// default 8pm

                    DateTime userSyncTime = defaultSyncTime;

                    try
                    {
                        userSyncTime = ElvoniaRegFuncs.ReadElvoniaTradApps("UserDefinedSyncTime", defaultSyncTime);
                        updatemode = "User Selected time: " + userSyncTime.TimeOfDay;
                    }
                    catch
                    {
                        userSyncTime = defaultSyncTime;
                        updatemode = "User Selected time : " + userSyncTime.TimeOfDay + " (Corrupted, set to default)";
                    }
                }
                else if (syncSetting >= 2)
                {
                    updatemode = "Automatic Edition Schedules";
                }
            }
            catch (Exception e)
            {
                updatemode = "Exception!  (" + e.Message + ")";
            }

            addToLog("Update Mode", updatemode);

            // Each drive query is guarded separately so one failure does not stop the rest of the
            // dump.
            try{ addToLog("WinDrv", Utils.Volid.DiskDetails(Utils.Volid.WinSysFolder)); }
            catch(Exception e) { addToLog("WinDrv", "Error (" + e.Message + ")"); }
            
            try{ addToLog("BaseDrv", Utils.Volid.DiskDetails(BasePth)); }
            catch(Exception e) { addToLog("BaseDrv", "Error (" + e.Message + ")"); }
            
            try{ addToLog("DataDrv", Utils.Volid.DiskDetails(DataPth)); }
            catch(Exception e) {addToLog("DataDrv", "Error (" + e.Message + ")");}
            
            addToLog("BaseFolder", BasePth);
            addToLog("DataFolder", DataPth);
            addToLog("WinSys", Utils.Volid.WinSysFolder);
            addToLog("WinTemp", Utils.Volid.WinTempFolder);
            addToLog("AgentID", AgentID.ToString());
            addToLog("Server", G.Http.CurrentSvrNr.ToString());
            addToLog("AccessType", G.Http.AccessType.ToString());
            addToLog("UseAsynch", G.Http.UseAynch.ToString());
            addToLog("Timeout", G.Http.Timeout.ToString());
            addToLog("Support", Agent.SupportContact);
            addToLog("OS", getOSVersion());
            AddLogLine("");
            
        }

        private string getOSVersion()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            Version version = osInfo.Version;
            string vers = "Unknown";
            // see http://msdn2.microsoft.com/en-us/library/system.environment.osversion.aspx
            if (version.Major < 4)
                vers = "WinNT";

            else if (version.Major == 6)
                vers = "Vista";
            else if (version.Major > 6)
                vers = "Unknown post Vista";

            else if (version.Major == 5 && version.Minor > 0)
                vers = "WinXP";
            else if (version.Major == 5 && version.Minor == 0)
                vers = "Win2k";

            else if (version.Major >= 4 && version.Minor == 0)
                vers = "Win95";
            else if (version.Major >= 4 && version.Minor >= 90)
                vers = "WinMe";
            else if (version.Major >= 4 && version.Minor > 0 && version.Minor < 90)
                vers = "Win98";

            // Numbers print as Major.Minor.Revision.Build. For example, 5.1 build 2600 revision 0
            // gives "WinXP (Win32NT) 5.1.0.2600 service pack " followed by the service pack
            // string.
            return vers + " (" + osInfo.Platform.ToString() + ") " + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Revision.ToString() + "." + version.Build.ToString() + " service pack " + osInfo.ServicePack;
        }

        private int getMachID
        {
            get 
            {
                // A current-user value overrides the local-machine value. Zero means none is
                // stored yet.
                int ival = (int)NgRegUtils.readRegValue(Registry.LocalMachine, @"System\Setup", "SystemLoaderNumber", 0);
                ival = (int)NgRegUtils.readRegValue(Registry.CurrentUser, @"System\Setup", "SystemLoaderNumber", ival);
                if (ival == 0)
                {
                    Random rand = new Random();
                    // Keeps the last value of trys-1 calls to rand.Next().
                    int trys = rand.Next(999);
                    for (int j = 1; j < trys; j++)
                        ival = rand.Next();
                    
                    try 
                    {
                        // Tries HKEY_LOCAL_MACHINE first and falls back to the current user when
                        // that write throws. The current-user read above will find it on later
                        // runs.
                        NgRegUtils.writeRegValue(Registry.LocalMachine, @"System\Setup", "SystemLoaderNumber", ival);
                    }
                    catch 
                    {
                        NgRegUtils.writeRegValue(Registry.CurrentUser, @"System\Setup", "SystemLoaderNumber", ival);
                    }
                }

                // The stored value is not returned as-is. 0x12345678 is returned as 0x03254769.
                return ival ^ 0x11111111;
            }
        }

        private void addToLog(string item, string value)
        {
            if (item == null) item = "";
            // Padding with 44 spaces and cutting to 24 characters aligns every value. "ProgVers"
            // becomes "ProgVers" plus 16 spaces, then "= value". Labels longer than 24 characters
            // are cut.
            StringBuilder str = new StringBuilder(item + "                                            ");
            str.Length = 24;
            AddLogLine(string.Format("{0}= {1}",str.ToString(), value));
        }

        public void RefreshShortcuts(string appName)
        {
        }
        public void DeleteShortcuts()
        {
        }
    }
}
