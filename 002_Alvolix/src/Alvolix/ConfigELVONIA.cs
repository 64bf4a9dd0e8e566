/*
 * Gathers the program's runtime configuration into one object built at startup. The constructor
 * sets the folder paths from registry values and then loads the XML settings file from the bin
 * folder. It then reads the account fields from the registry and unpacks app.cfg from the zip
 * archive app.cf7 to fill the agent list and the registry URLs. Only after that does it pick the
 * current agent. Close writes the settings back to the file and the registry. Log helpers append
 * to a daily log and a user log with up to ten open attempts, error methods keep a running count
 * and reason, and lists of valid databases decide which downloads are allowed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Text;
using System.Security;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using Alvolix.UnixTzi;
using Pelsalia.Tools;
using Alvolix.Database;
using Alvolix;
using Alvolix.Utils;
using System.Windows.Forms;
using Alvolix.Subscriptions;

namespace Alvolix {
    /// <summary>
    /// Receives the messages passed on by AddMbLine, which always sends CallbackFlag.WriteToLog
    /// with -1 for both integer arguments.
    /// </summary>
    public delegate void NgCallbackHandler(CallbackFlag flag, int i, int j, string s, bool log);
    /// <summary>
    /// Receives the progress updates forwarded by UpdatePB. Calls are skipped while no handler is
    /// assigned.
    /// </summary>
    public delegate void NgProgressHandler(int pnNr, int pos);

    /// <summary>
    /// The error and settings code in this class reaches the shared instance through G.Cfg rather
    /// than this.
    /// </summary>
    public class ConfigELVONIA {
        public NgCallbackHandler NgCallbackProc = null;
        public NgProgressHandler NgProgressProc = null;

        /// <summary>
        /// The version strings are read from the running executable's file each time an instance is
        /// made. Close stores the long form as the last version run.
        /// </summary>
        public string verStrLong = Volid.VerStrLong(System.Windows.Forms.Application.ExecutablePath);
        public string verStrShort = Volid.VerStrShort(System.Windows.Forms.Application.ExecutablePath);

        /// <summary>
        /// Set at the end of the constructor from the list that readAppCfg builds. Its product name
        /// and contacts feed the support page query.
        /// </summary>
        public AgentDetail Agent;

        /// <summary>
        /// The account fields are loaded from the registry in the constructor and written back by
        /// SavePersistentSettings.
        /// </summary>
        public string UserName = null;
        public string Password = null;
        public string Email = null;
        public string PhoneNr = null;

        /// <summary>
        /// setPaths fills every folder path with a trailing backslash, so file names are appended
        /// directly.
        /// </summary>
        public string BasePth = null;
        public string BinPth = null;
        public string DataPth = null;
        public string TempPth = null;
        public string LogPth = null;
        public string NgzPth = null;
        public string NgdblPth = null;
        public string SqlDbPth = null;
        public string Temp3rdPartyFn = null;

        /// <summary>
        /// A new log file starts each day, named by the adjusted Sydney date, for example
        /// ElvoniaLog.20240105.txt.
        /// </summary>
        public string LogFn { get { return string.Format("{0}ElvoniaLog.{1:yyyyMMdd}.txt", LogPth, Tzi.AdjustedSydneyTimeNow); } }
        /// <summary>
        /// Unlike LogFn, the user log is a single file that keeps growing.
        /// </summary>
        public string UserLogFn { get { return string.Format("{0}ElvoniaUser.txt", LogPth); } }

        public string LogEmail = null;
        public int ErrorLevel = 0;
        public bool AllowUpgrade = false;
        public bool RandomCascadeOrder = false;

        public int UserSelectedServerNr = 0;

        public bool ShowCharts = true;

        public bool Updating = false;
        public bool FirstRun = false;
        public bool ValidUser = false;
        public bool ShowDebugInfo = false;

        /// <summary>
        /// Starts at 1, which is also the agent that GetAgentDetails falls back to. The constructor
        /// replaces it with the registry SequenceId value.
        /// </summary>
        public int AgentID = 1;

        public bool HasUpgradedAmibroker = false;

        public List<string> ImportantEvents = new List<string>();

        /// <summary>
        /// Running error tally changed by IncErrorCount. lastErrorReason holds the text that goes
        /// with it.
        /// </summary>
        public int errors = 0;
        public string lastErrorReason = "";
        public int ErrorID = 0;
        public int MachID = 0;

        public string HqLogin = "";
        public int productNr = -1;
		public DateTime ProcessABWhen = DateTime.MaxValue;
        public List<HistoryToDownload> MissingFiles = null;

		 public bool CompactingDB = false;

		 /// <summary>
		 /// Starts as defaults and is replaced when elvonia.bin deserializes. It is reset to a new
		 /// instance if loading throws after that point.
		 /// </summary>
		 public PersistentSettings PS = new PersistentSettings();
		 public UnixTimeZoneInfo Tzi = new UnixTimeZoneInfo();

		 /// <summary>
		 /// In-memory form of PS.DbFriendlyNames, a string such as "a,Alpha;b,Beta;". It is split
		 /// into keys and values on load and rebuilt from this list on save.
		 /// </summary>
		 public SortedList<string, string> DbFriendlyNames = new SortedList<string, string>();
		 public SortedList<string, int> NgTzBias = new SortedList<string, int>();

		 /// <summary>
		 /// If the handler is null, NgCallbackProc stays null and AddMbLine drops messages until a
		 /// handler is assigned.
		 /// </summary>
		 public ConfigELVONIA(NgCallbackHandler cbh) {
			if (cbh != null) NgCallbackProc = cbh;

			MachID = getMachID;

			// Paths must be set before the settings load, because elvonia.bin is read from BinPth.
			// setPaths also makes BinPth the current directory.
			setPaths();
			loadPersistentSettings();

			// The registry SequenceId selects the agent, with the current AgentID of 1 passed as
			// the fallback.
			AgentID = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("SequenceId", AgentID);

			UserName = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("Username", "");
			Password = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("Password", "");
			Email = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("Email", "");
			PhoneNr = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("PhNr", "");
			
			// readAppCfg must run before GetAgentDetails, because it builds the agents list that
			// the lookup searches.
			readAppCfg();
			Agent = GetAgentDetails(AgentID);

			// Builds file URLs for customfolders.html and support.html in the bin folder. Each URL
			// carries the base and data paths, the product name and two contact fields as encoded
			// query values.
			UriBuilder BadSupUrl = new UriBuilder();
			string BadSupQuery = string.Format("base={0}&data={1}&progname={2}&supportphone={3}&supportemail={4}", NgUtils.UrlEncode(BasePth), NgUtils.UrlEncode(DataPth), NgUtils.UrlEncode(Agent.elvoniaProductName), NgUtils.UrlEncode(Agent.SupportContact), NgUtils.UrlEncode(Agent.SalesContact));
			// An empty host with the file scheme gives a local file URL. The builder is reused
			// with only the path changed, so both URLs share the same query.
			BadSupUrl.Host = "";
			BadSupUrl.Query = BadSupQuery;
			BadSupUrl.Scheme = "file";
			BadSupUrl.Path = BinPth + "customfolders.html";
			string customFoldersUrl = BadSupUrl.ToString();

			BadSupUrl.Path = BinPth + "support.html";
			string invalidSubUrl = BadSupUrl.ToString();

			// Registers PC3.exe under App Paths in HKLM, pointing to the bin folder. Any exception
			// from the writes is swallowed so the constructor still finishes.
			string AppPathSubKey = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\";
			try {
				NgRegUtils.writeRegValue(Registry.LocalMachine, AppPathSubKey + "PC3.exe", "", BinPth + "PC3.exe");
				NgRegUtils.writeRegValue(Registry.LocalMachine, AppPathSubKey + "PC3.exe", "Path", BinPth);
			} catch { }
		}

		~ConfigELVONIA() {
        }

        /// <summary>
        /// Call once on shutdown. It stamps the running version into the settings and saves them;
        /// nothing else in this class sets LastVersionRun.
        /// </summary>
        public void Close() {
			PS.LastVersionRun = verStrLong;
            SavePersistentSettings();
        }

		/// <summary>
		/// 7z.dll is looked for beside this assembly, not in the current directory.
		/// </summary>
		private static string SevenZipDllPath {
			get {
				return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "7z.dll");
			}
		}

		/// <summary>
		/// Updates the first entry with a matching topic, or appends a new one. As long as only
		/// this method adds entries, each topic ID appears once.
		/// </summary>
		public void SetAutoHelpState(int topicID, bool state) {
			bool found = false;
			foreach (AutoHelpStateObject aho in PS.AutoHelpTopicsState) {
				if (aho.TopicID == topicID) {
					found = true;
					aho.State = state;
					break;
				}
			}

			if (!found) {
				AutoHelpStateObject aho = new AutoHelpStateObject();
				aho.TopicID = topicID;
				aho.State = state;
				PS.AutoHelpTopicsState.Add(aho);
			}
		}

		/// <summary>
		/// A topic that was never stored counts as on, because true is returned when no entry
		/// matches.
		/// </summary>
		public bool GetAutoHelpState(int topicID) {
			bool state = true;
			foreach (AutoHelpStateObject aho in PS.AutoHelpTopicsState) {
				if (aho.TopicID == topicID) {
					state = aho.State;
					break;
				}
			}
			return state;
		}

		/// <summary>
		/// Reads elvonia.bin from BinPth, so setPaths must have run first. A missing or empty file
		/// keeps the default PS. Unreadable XML shows a message box and also keeps the defaults. An
		/// error after that, such as a friendly-name pair with no comma, resets PS and adds 1000 to
		/// the error count as a low error.
		/// </summary>
		private void loadPersistentSettings() {
			try {
				string psFn = BinPth + "elvonia.bin";
				if (File.Exists(psFn)) {
					FileInfo fi = new FileInfo(psFn);
					if (fi.Length > 0) {
						try {
							XmlSerializer serializer = new XmlSerializer(typeof(PersistentSettings));
							XmlReaderSettings readerSettings = new XmlReaderSettings();
							// DTDs are refused and no resolver is set, so the settings XML cannot
							// pull in external entities or documents.
							readerSettings.DtdProcessing = DtdProcessing.Prohibit;
							readerSettings.XmlResolver = null;
							readerSettings.CloseInput = true;
							XmlReader reader = XmlReader.Create(new StreamReader(psFn), readerSettings);
							PS = (PersistentSettings)serializer.Deserialize(reader);
							reader.Close();
						} catch (Exception ex) {
							Console.WriteLine(ex.ToString());
							System.Windows.Forms.MessageBox.Show("Fatal persistdata crash. Please contact support:\n\n" + ex.ToString());
						}
					}
				}

				// Pairs are split on ';' and then on ','. For example, "x,Y;z,W;" gives x->Y and
				// z->W, and the trailing empty piece is skipped. A repeated key throws, as does a
				// piece without a comma, and either lands in the outer catch.
				if (PS.DbFriendlyNames.Length > 0) {
					DbFriendlyNames.Clear();
					string[] pairs = PS.DbFriendlyNames.Split(';');
					foreach (string pair in pairs) {
						if (pair.Length > 0) {
							string[] parts = pair.Split(',');
							DbFriendlyNames.Add(parts[0], parts[1]);
						}
					}
				}
			} catch (Exception ex) {
				PS = new PersistentSettings();
				G.Cfg.AddLogLine("Exception loading persistent settings:");
				G.Cfg.AddLogLine(ex.ToString());
				G.Cfg.IncErrorCount(1000, "Exception loading Persistent Settings", ConfigELVONIA.ELVONIAErrorType.Low);
			}
		}

		/// <summary>
		/// InSaveProcess blocks re-entry while a save is running. It is cleared in finally, even
		/// when the save fails.
		/// </summary>
		public void SavePersistentSettings() {
			if (PS.InSaveProcess) return;

			try {
				PS.InSaveProcess = true;
				Crypto crypto = new Crypto(SubVac.FamilyVac);

				// Rebuilds the friendly-name string from the sorted list, ending each pair with
				// ';' so that loadPersistentSettings can split it back.
				PS.DbFriendlyNames = "";
				foreach (string key in DbFriendlyNames.Keys) PS.DbFriendlyNames += string.Format("{0},{1};", key, DbFriendlyNames[key]);

				XmlSerializer serializer = new XmlSerializer(typeof(PersistentSettings));
				// Writes the whole settings object, subscription included, as XML to elvonia.bin,
				// replacing the file.
				TextWriter writer = new StreamWriter(BinPth + "elvonia.bin");
				serializer.Serialize(writer, PS);
				writer.Close();

				XmlSerializer subSerializer = new XmlSerializer(typeof(SubscriptionClass));
				StringBuilder subXml = new StringBuilder();
				StringWriter subWriter = new StringWriter(subXml);
				subSerializer.Serialize(subWriter, PS.Subscription);
				subWriter.Close();

				// The subscription is stored again, encrypted, in the registry alongside the plain
				// copy inside elvonia.bin.
				ElvoniaRegFuncs.WriteElvoniaTradApps("Barray", crypto.Encrypt(subXml.ToString()));
			} catch (Exception ex) {
				// Failures are only printed to the console. The account values below are written
				// outside the try, so they are saved even when the file write fails.
				Console.WriteLine(ex.Message);
			} finally {
				PS.InSaveProcess = false;
			}

			ElvoniaRegFuncs.WriteElvoniaTradApps("SequenceID", AgentID);
			ElvoniaRegFuncs.WriteElvoniaTradApps("UserName", UserName);
			ElvoniaRegFuncs.WriteElvoniaTradApps("Password", Password);
			ElvoniaRegFuncs.WriteElvoniaTradApps("Email", Email);
			ElvoniaRegFuncs.WriteElvoniaTradApps("PhNr", PhoneNr);
		}

		/// <summary>
		/// Looks up an agent by ID and falls back to agent 1 when the ID is absent. It returns null
		/// when agent 1 is also missing or the list is empty.
		/// </summary>
		public AgentDetail GetAgentDetails(int agentID) {
			AgentDetail ad = agents.Find(delegate(AgentDetail ad1) { return ad1.AgentID == agentID; });

			if (ad == null && agents.Count > 0) {
				ad = agents.Find(delegate(AgentDetail ad1) { return ad1.AgentID == 1; });
			}

			return ad;
		}

		/// <summary>
		/// Built by readAppCfg from the commonAgentDetail table, ordered by agent ID.
		/// </summary>
		private List<AgentDetail> agents;

		/// <summary>
		/// Extracts app.cfg from the zip archive app.cf7 into the temp folder. It reads URL
		/// settings, agents, product overrides and channels from it as a database, then deletes the
		/// extracted copy. If the archive object cannot be made or the zip will not open, the
		/// method returns at once and app.cfg is not read.
		/// </summary>
		private void readAppCfg() {
			// Index 0 is unused; slots 1 to 4 correspond to url.01 to url.04.
			string[] URLs = new string[5];
			string appcf7Fn = BinPth + "app.cf7";
			string appcfgFn = TempPth + "app.cfg";

			using (AlvolixSevenZip.SevenZipFormat format = new AlvolixSevenZip.SevenZipFormat(SevenZipDllPath)) {
				AlvolixSevenZip.IInArchive archive = format.CreateInArchive(AlvolixSevenZip.SevenZipFormat.GetClassIdFromKnownFormat(AlvolixSevenZip.KnownSevenZipFormat.Zip));
				if (archive == null) {
					return;
				}

				try {
					using (AlvolixSevenZip.InStreamWrapper inStream = new AlvolixSevenZip.InStreamWrapper(File.OpenRead(appcf7Fn))) {
						AlvolixSevenZip.IArchiveOpenCallback openCallback = new ArchiveOpenCallback();

						// 1 << 17 is 131072 bytes. It is passed by reference to Open as the limit
						// on how far to search for the archive start.
						ulong checkPos = 1 << 17;
						int openRes = archive.Open(inStream, ref checkPos, openCallback);

						// A non-zero result from Open ends the method without reading app.cfg.
						if (openRes != 0 /*S_OK*/) {
							return;
						}

						uint itemCount = archive.GetNumberOfItems();
						// Only the first item whose path is exactly app.cfg is extracted, and the
						// name comparison is case-sensitive.
						for (uint i = 0; i < itemCount; i++) {
							Microsoft.COM.PropVariant itemName = new Microsoft.COM.PropVariant();
							archive.GetProperty(i, AlvolixSevenZip.ItemPropId.Path, ref itemName);

							string fileName = (string)itemName.GetObject();
							if (fileName == "app.cfg") {
								archive.Extract(new uint[] { i }, 1, 0 /* test mode = false*/, new ArchiveExtractCallback(i, appcfgFn));
								break;
							}
						}
					}
				} catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show("Fatal appdata crash. Please contact support:\n\n" + ex.ToString());
				} finally {
					// The COM archive object is released whether extraction worked or not.
					if (archive != null) Marshal.ReleaseComObject(archive);
				}
			}

			// app.cfg is opened as an NGDB database, not parsed as text.
			if (File.Exists(appcfgFn)) {
				NGDB localDb = new NGDB(appcfgFn);

				try {
					if (localDb != null) {
						string sql = "select item,value from pdgeneric;";
						NGTable table = localDb.GetTable(sql);

						while (!table.EOF) {
							string item = table.FieldAsString(0);
							string value = table.FieldAsString(1);

							// Item names are lowered, so URL.01 and url.01 both match. Other items
							// are ignored.
							item = item.ToLower();
							switch (item) {
								case ("url.01"): {
										URLs[1] = table.FieldAsString(1);
										break;
									}
								case ("url.02"): {
										URLs[2] = table.FieldAsString(1);
										break;
									}
								case ("url.03"): {
										URLs[3] = table.FieldAsString(1);
										break;
									}
								case ("url.04"): {
										URLs[4] = table.FieldAsString(1);
										break;
									}
							}

							table.Next();
						}
						table.Close();

						// A slot with no matching row is still passed as null.
						ElvoniaRegFuncs.WriteElvoniaTradApps("url.01", URLs[1]);
						ElvoniaRegFuncs.WriteElvoniaTradApps("url.02", URLs[2]);
						ElvoniaRegFuncs.WriteElvoniaTradApps("url.03", URLs[3]);
						ElvoniaRegFuncs.WriteElvoniaTradApps("url.04", URLs[4]);
					}
				} catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show("Fatal crash. Please contact support:\n\n  " + ex.ToString());
				}

				if (localDb != null) {
					string sql = "SELECT agentid,companyname,agentname,salescontact,supportcontact,homepage FROM commonAgentDetail ORDER BY agentid;";

					NGTable table = localDb.GetTable(sql);

					// The list is replaced on each call, so agents reflects only the latest
					// app.cfg.
					agents = new List<AgentDetail>();

					while (!table.EOF) {
						AgentDetail ad = new AgentDetail();

						ad.AgentID = table.FieldAsInteger(0);
						ad.CompanyName = table.FieldNAsString(1);
						ad.AgentName = table.FieldNAsString(2);
						ad.SalesContact = table.FieldNAsString(3);
						ad.SupportContact = table.FieldNAsString(4);
						ad.Homepage = table.FieldNAsString(5);

						table.Next();
						agents.Add(ad);
					}
					table.Close();
				}

				// A product row overrides an agent's product name, icon number or support page
				// only where that column is not null. An unknown agent ID falls back to agent 1
				// through GetAgentDetails.
				if (localDb != null) {
					// if user agent overides, make the change
					string sql = "select agentid,pduproductname,pduicon,supportwebpage from elvoniaProductDetail;";

					NGTable table = localDb.GetTable(sql);

					while (!table.EOF) {
						int agentID = table.FieldAsInteger(0);
						string elvoniaProductName = table.FieldNAsString(1);
						int? elvoniaIconNr = table.FieldNAsInteger(2);
						string supportWebpage = table.FieldNAsString(3);

						AgentDetail ad = GetAgentDetails(agentID);

						if (elvoniaProductName != null) ad.elvoniaProductName = elvoniaProductName;
						if (elvoniaIconNr != null) ad.elvoniaIconNr = elvoniaIconNr.Value;
						if (supportWebpage != null) ad.supportWebPage = supportWebpage;

						table.Next();
					}
				}

				// history download urls
				if (localDb != null) {
					// Each channel row is added to its agent, and the Channels object is created
					// on first use. Unknown agent IDs again go to agent 1.
					string sql = "select agentid,urltype,url from pdchannels;";
					NGTable table = localDb.GetTable(sql);

					while (!table.EOF) {
						int agentID = table.FieldAsInteger(0);
						string urlType = table.FieldAsString(1);
						string url = table.FieldAsString(2);

						AgentDetail ad = GetAgentDetails(agentID);

						if (ad.ChannelList == null) ad.ChannelList = new Channels();
						ad.ChannelList.AddChannel(urlType, url);

						table.Next();
					}
				}

				// The extracted copy is removed after reading, so only the archive stays on disk.
				localDb.Close();

				File.Delete(appcfgFn);
			}
		}

		/// <summary>
		/// The base and data folders come from the registry BasePath and DataPath values, with
		/// built-in defaults as fallback, and always end in a backslash. The temp, ngz, ngdbl and
		/// log folders sit under the user's application data folder, inside a folder named after
		/// the flavor. BinPth becomes the current directory, so relative file names used later
		/// resolve there.
		/// </summary>
		private void setPaths() {
			BasePth = @"c:\Trading Applicationsx";
			BasePth = (String)ElvoniaRegFuncs.ReadElvoniaTradApps("BasePath", BasePth);
			BasePth = NgUtils.AppendTrailingChar(BasePth, '\\');

			BinPth = BasePth + "bin\\";
			NgUtils.ChkDir(BinPth);

            Directory.SetCurrentDirectory(BinPth);

			// Temp and log folders are kept per user under AppData and separated by the ELVONIA flavor
			// name, so different flavors do not share files.
			TempPth = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\ELVONIA\" + GlobalProcs.ElvoniaFlavorName + @"\temp\";
			NgUtils.ChkDir(TempPth);

			NgzPth = TempPth + @"ngz\";
			NgUtils.ChkDir(NgzPth);

			NgdblPth = TempPth + @"ngdbl\";
			NgUtils.ChkDir(NgdblPth);

			LogPth =Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\ELVONIA\" + GlobalProcs.ElvoniaFlavorName + @"\";
			NgUtils.ChkDir(LogPth);

			DataPth = @"c:\Trading Data\";
			DataPth = (String)ElvoniaRegFuncs.ReadElvoniaTradApps("DataPath", DataPth);
			DataPth = NgUtils.AppendTrailingChar(DataPth, '\\');
			// Database files live in a bin folder under the data path, for example c:\Trading
			// Data\bin\ with the default.
			SqlDbPth = DataPth + "bin\\";

			Temp3rdPartyFn = SqlDbPth + "3rdparty.ngdbtemp";
		}

		/// <summary>
		/// Opens the daily log for appending, creating it if absent. An IOException, such as a
		/// locked file, returns false; any other exception propagates to the caller.
		/// </summary>
		private bool openLogger(ref StreamWriter logger) {
			bool ret = true;
			try {
				if (File.Exists(LogFn)) logger = File.AppendText(LogFn);
				else logger = File.CreateText(LogFn);
			} catch (IOException) {
				ret = false;
			}
			return ret;
		}

		private bool openUserLogger(ref StreamWriter logger) {
			bool ret = true;
			try {
				if (File.Exists(UserLogFn)) logger = File.AppendText(UserLogFn);
				else logger = File.CreateText(UserLogFn);
			} catch (IOException) {
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Tries to open the file up to ten times with no delay between attempts, and gives up
		/// silently if every attempt fails.
		/// </summary>
		public void AddUserLogLineRaw(string s) {
            StreamWriter logger = null;
            int tries = 0;
            bool r = false;

            do {
                if (openUserLogger(ref logger)) {
                    logger.WriteLine(s);
                    logger.Close();
                    r = true;
                }
                tries++;
            }
            while (r == false && tries < 10);
        }

		/// <summary>
		/// The time is written as an OLE Automation date number, with ' [,] ' between fields. For
		/// example, noon on 1 Jan 2000 appears as 36526.5.
		/// </summary>
		public void AddUserLogLine(DateTime eventtime, string state, string s) {
			StreamWriter logger = null;
            int tries = 0;
            bool r = false;

			do {
				if (openUserLogger(ref logger)) {
					logger.WriteLine(eventtime.ToOADate() + " [,] " + state + " [,] " + s);
					logger.Close();
					r = true;
				}
				tries++;
			}
			while (r == false && tries < 10);
		}

		public void AddLogLine(string s)
		{
			// Every message has the word SQLite replaced before it is written.
			s = s.Replace("SQLite", "PelsaliaDB");
			StreamWriter logger = null;
            int tries = 0;
            bool r = false;

			do {
				if (openLogger(ref logger)) {
					// Each line is prefixed with the adjusted Sydney time as HH:mm:ss, the same
					// clock that dates the file in LogFn.
					logger.WriteLine("{0} - {1}", Tzi.AdjustedSydneyTimeNow.ToString("HH:mm:ss"), s);
					logger.Close();
					r = true;
				}
				tries++;
			}
			while (r == false && tries < 10);
		}

        /// <summary>
        /// Removes only the flavor-specific Run value; any error is ignored.
        /// </summary>
        public void RemoveELVONIAFromStartup() {
            try {
                NgRegUtils.deleteRegValue(Microsoft.Win32.Registry.CurrentUser, "Software\\Microsoft\\Windows\\CurrentVersion\\Run", "ElvoniaStartup" + GlobalProcs.ElvoniaFlavorName);
            }
            catch { }
        }

        /// <summary>
        /// Sets fullFileName to start for the current user at sign-in, under a value name that
        /// includes the flavor. Registry errors are ignored.
        /// </summary>
        public void ForceELVONIAIntoStartup(string fullFileName)
        {
			try {
				// An older "Elvonia" Run entry is removed only if it points to the same file, and the
				// flavor-specific entry is then written in its place.
				string elvonia = (string)NgRegUtils.readRegValue(Microsoft.Win32.Registry.CurrentUser, "Software\\Microsoft\\Windows\\CurrentVersion\\Run", "Elvonia", "");
				if (elvonia == fullFileName) NgRegUtils.deleteRegValue(Microsoft.Win32.Registry.CurrentUser, "Software\\Microsoft\\Windows\\CurrentVersion\\Run", "Elvonia");

				NgRegUtils.writeRegValue(Microsoft.Win32.Registry.CurrentUser, "Software\\Microsoft\\Windows\\CurrentVersion\\Run", "ElvoniaStartup" + GlobalProcs.ElvoniaFlavorName, fullFileName);
			} catch { }
		}
		/// <summary>
		/// Chooses how IncErrorCount treats the count and the reason text.
		/// </summary>
		public enum ELVONIAErrorType
		{
			Low,
			Normal,
			Critical
		}

		private enum tips
		{
			tipOff,
			tipOnceADay,
			tipAlways
		}

		public int Errors {
			get { return errors; }
			set { errors = value; }
		}

        public string LastErrorReason {
            get { return lastErrorReason; }
            set { lastErrorReason = value; }
        }

        /// <summary>
        /// Low adds to the count and keeps the first reason. Normal adds to the count and replaces
        /// the reason. Critical replaces both. Starting from errors 5 with reason "a", calling with
        /// 10 and "b" gives 15 and "a" for Low, 15 and "b" for Normal, and 10 and "b" for Critical.
        /// </summary>
        public void IncErrorCount(int err, string lastErr, ELVONIAErrorType et)
        {
            if (et == ELVONIAErrorType.Low)
            {
                errors += err;
                if (lastErrorReason == "") lastErrorReason = lastErr;
            }
            else if (et == ELVONIAErrorType.Normal)
            {
                errors += err;
                lastErrorReason = lastErr;
            }
            else
            {
                errors = err;
                lastErrorReason = lastErr;
            }
        }

		/// <summary>
		/// Increments errors = err
		/// and sets lastErrorReason if it isn't already set
		/// </summary>
		/// <param name="err"></param>
		/// <param name="lastErr"></param>
        public void IncLowError(int err, string lastErr) { IncErrorCount(err, lastErr, ELVONIAErrorType.Low); }

		/// <summary>
		/// Increments errors = err
		/// and sets lastErr to lastErrorReason
		/// </summary>
		/// <param name="err"></param>
		/// <param name="lastErr"></param>
        public void IncNormalError(int err, string lastErr) { IncErrorCount(err, lastErr, ELVONIAErrorType.Normal); }

		/// <summary>
		/// Sets errors = err
		/// and sets lastErr to lastErrorReason
		/// </summary>
		/// <param name="err"></param>
		/// <param name="lastErr"></param>
        public void IncCriticalError(int err, string lastErr) { IncErrorCount(err, lastErr, ELVONIAErrorType.Critical); }

        /// <summary>
        /// Reads the registry binList as a string array of file names and builds "name=version; "
        /// pairs. Files whose version comes back null or empty are skipped. If the version read
        /// throws, the entry shows "Missing".
        /// </summary>
        private string getBinVersions
        {
            get
            {
				object valueObject = ElvoniaRegFuncs.ReadElvoniaTradApps("binList", null);

				if (valueObject == null) return "";

				String s = "";
				String[] names = (String[])valueObject;

				foreach (String name in names) {
					string crapVersion = "Missing";
					try {
						crapVersion = Volid.VerStrLong(name);
					} catch { }

					if (crapVersion == null || crapVersion == "") continue;

					String line = name + "=" + crapVersion + "; ";
					s += line;
				}
				return s;
            }
        }

		/// <summary>
		/// Writes a block of diagnostics to the daily log between blank lines, using addToLog so
		/// names and values line up. The password is masked and the machine ID is shown in
		/// hexadecimal. G.Http must already be set up, because its fields are read here.
		/// </summary>
		public void AddConfigDataToLog() {
			AddLogLine("");
			addToLog("ProgVers", getBinVersions);
			addToLog("UserName", UserName);
			addToLog("Password", string.IsNullOrEmpty(Password) ? "" : "********");
			addToLog("ID", string.Format("{0:X}", MachID));

			addToLog("Url.01", G.Http.ServerUrls[1]);
			addToLog("Url.02", G.Http.ServerUrls[2]);
			addToLog("Url.03", G.Http.ServerUrls[3]);
			addToLog("Url.04", G.Http.ServerUrls[4]);

			try {
				addToLog("CpuInfo", string.Format("{0} :  {1}", ElvoniaGlobals.CpuInfo, ElvoniaGlobals.CpuID));
			} catch { }

			addToLog("ScreenRes", Volid.ScreenInfo);

			string timeZoneName = null;
			TimeZone loc = TimeZone.CurrentTimeZone;	//zone info for computer we are running on
			DateTime now = DateTime.Now;				//use this instead of UTC since the IsDaylightSavingTime method will consider us
			if (loc.IsDaylightSavingTime(now))			//to be in DST when we truely are not. ie. Brisbane out time check
			{											//only uses UTC to determine IsDaylightSavingTime()
				timeZoneName = loc.DaylightName;
			}
			else
			{
				timeZoneName = loc.StandardName;
			}
 
			TimeSpan currentPcTimeOffset = loc.GetUtcOffset(now);

			addToLog("TimeZone", string.Format("{0} ({1})", timeZoneName, currentPcTimeOffset));

			addToLog("Time Error", Tzi.TimeError.ToString());
			addToLog("Local Computer Time", DateTime.Now.ToString("HH:mm:ss"));

			string sync = "Manual";

			try {
				// A SyncSetting of 0 or out of range reports Manual. A value of 1 reports the
				// user's time, with 20:00 today as the fallback. A value of 2 reports automatic
				// schedules.
				int syncSetting = Convert.ToInt32(ElvoniaRegFuncs.ReadElvoniaTradApps("SyncSetting", 0));
				if (syncSetting < 0 || syncSetting > 2) syncSetting = 0;
				if (syncSetting == 1) {
					DateTime defTime = new System.DateTime(G.Cfg.Tzi.AdjustedLocalTimeNow.Year, G.Cfg.Tzi.AdjustedLocalTimeNow.Month, G.Cfg.Tzi.AdjustedLocalTimeNow.Day, 20, 0, 0);
					DateTime userDefdTime = defTime;

					try {
						userDefdTime = ElvoniaRegFuncs.ReadElvoniaTradApps("UserDefinedSyncTime", defTime);
						sync = "User Selected time: " + userDefdTime.TimeOfDay;
					} catch {
						userDefdTime = defTime;
						sync = "User Selected time : " + userDefdTime.TimeOfDay + " (Corrupted, set to default)";
					}
				} else if (syncSetting >= 2) sync = "Automatic Edition Schedules";
			} catch (Exception ex) {
				sync = "Exception!  (" + ex.Message + ")";
			}

			addToLog("Update Mode", sync);

			try {
				// Each drive query has its own try, so one failing drive still lets the rest be
				// logged.
				addToLog("WinDrv", Volid.DiskDetails(Volid.WinSysFolder));
			} catch (Exception ex) { addToLog("WinDrv", "Error (" + ex.Message + ")"); }

			try {
				addToLog("BaseDrv", Volid.DiskDetails(BasePth));
			} catch (Exception ex) { addToLog("BaseDrv", "Error (" + ex.Message + ")"); }

			try {
				addToLog("DataDrv", Volid.DiskDetails(DataPth));
			} catch (Exception ex) { addToLog("DataDrv", "Error (" + ex.Message + ")"); }

			addToLog("BaseFolder", BasePth);
			addToLog("DataFolder", DataPth);
			addToLog("WinSys", Volid.WinSysFolder);
			addToLog("WinTemp", Volid.WinTempFolder);
			addToLog("AgentID", AgentID.ToString());
			addToLog("Server", G.Http.CurrentSvrNr.ToString());
			addToLog("AccessType", G.Http.AccessType.ToString());
			addToLog("UseAsynch", G.Http.UseAynch.ToString());
			addToLog("Timeout", G.Http.Timeout.ToString());
			addToLog("Support", Agent.SupportContact);
			addToLog("OS", getOSVersion());

			AddLogLine("");

		}

		/// <summary>
		/// Checks run in order, so major 6 is Vista and anything above 6 is "Unknown post Vista".
		/// For example, 5.1 gives WinXP and 4.10 gives Win98. The name is followed by the platform,
		/// major.minor.revision.build and the service pack.
		/// </summary>
		private string getOSVersion() {
			OperatingSystem osInfo = Environment.OSVersion;
			System.Version osVer = osInfo.Version;
			String winVer = "Unknown";
			if (osVer.Major < 4) winVer = "WinNT";
			else if (osVer.Major == 6) winVer = "Vista";
			else if (osVer.Major > 6) winVer = "Unknown post Vista";
			else if (osVer.Major == 5 && osVer.Minor > 0) winVer = "WinXP";
			else if (osVer.Major == 5 && osVer.Minor == 0) winVer = "Win2k";
			else if (osVer.Major >= 4 && osVer.Minor == 0) winVer = "Win95";
			else if (osVer.Major >= 4 && osVer.Minor >= 90) winVer = "WinMe";
			else if (osVer.Major >= 4 && (osVer.Minor > 0 && osVer.Minor < 90)) winVer = "Win98";

			return winVer + " (" + osInfo.Platform.ToString() + ") " + osVer.Major + "." + osVer.Minor + "." + osVer.Revision + "." + osVer.Build + " service pack " + osInfo.ServicePack;
		}

		/// <summary>
		/// Reads SystemLoaderNumber from HKLM and then from HKCU, passing the HKLM result as the
		/// fallback, so a present HKCU value wins. If the result is 0, a random number is drawn
		/// after skipping a random count of draws. It is saved to HKLM, or to HKCU if that write
		/// throws. The number is returned XORed with a fixed constant.
		/// </summary>
		private int getMachID {
			get {
				int id;

				id = (int)NgRegUtils.readRegValue(Microsoft.Win32.Registry.LocalMachine, "System\\Setup", "SystemLoaderNumber", 0);
				id = (int)NgRegUtils.readRegValue(Microsoft.Win32.Registry.CurrentUser, "System\\Setup", "SystemLoaderNumber", id);

				if (id == 0) {
					Random r = new Random();
					int fc = r.Next(999);
					for (int i = 1; i < fc; i++) id = r.Next();
					try {
						NgRegUtils.writeRegValue(Microsoft.Win32.Registry.LocalMachine, "System\\Setup", "SystemLoaderNumber", id);
					} catch {
						NgRegUtils.writeRegValue(Microsoft.Win32.Registry.CurrentUser, "System\\Setup", "SystemLoaderNumber", id);
					}
				}

				return id ^ 286331153;
			}
		}

		/// <summary>
		/// Pads the name with spaces and cuts it to 24 characters so the values line up. Longer
		/// names are truncated, and "UserName" gains 16 trailing spaces before "= value".
		/// </summary>
		private void addToLog(string item, string value) {
			if (item == null) item = "";
			StringBuilder textVal = new StringBuilder(item + "                                            ");
			textVal.Length = 24;
			AddLogLine(String.Format("{0}= {1}", textVal.ToString(), value));
		}

		public void RefreshShortcuts(string appName) {
		}

		public void DeleteShortcuts() {
		}

		/// <summary>
		/// Returns true only when the exact name is listed and marked active. An unlisted name
		/// gives false.
		/// </summary>
		public bool IsDBInHistoryDBs(string db) {
			ValidDBClass vdb = PS.ValidHistoryDBs.Find(delegate(ValidDBClass vdb1) { return vdb1.DBName == db; });
			if (vdb == null) return false;
			return vdb.Active;
		}

		/// <summary>
		/// Checks only that the name is listed, ignoring the Active flag.
		/// </summary>
		public bool ValidDBInHistoryDBs(string db) {
			ValidDBClass vdb = PS.ValidHistoryDBs.Find(delegate(ValidDBClass vdb1) { return vdb1.DBName == db; });
			if (vdb == null) return false;
			return true;
		}

		/// <summary>
		/// Lowers the name and strips price_ and core_, then matches entries named type + "_" +
		/// rest in both lists. For example, "Price_Foo" becomes "foo" and sets price_foo, core_foo
		/// and custom_foo wherever they exist.
		/// </summary>
		public void SetHistoryDBActivity(string dbname, bool active) {
			string lowerName = dbname.ToLower().Replace("price_", "").Replace("core_", "");
			foreach (ValidDBClass vdb in PS.ValidHistoryDBs) {
				if (vdb.DBName == vdb.TypeOfDB.ToString() + "_" + lowerName) vdb.Active = active;
			}

			foreach (ValidDBClass vdb in PS.ValidNgzDBs) {
				if (vdb.DBName == vdb.TypeOfDB.ToString() + "_" + lowerName) vdb.Active = active;
			}
		}

		public bool AllowHistoryDBDownload(string fulldbname) {
			ValidDBClass vdb = PS.ValidHistoryDBs.Find(delegate(ValidDBClass vdbl) { return vdbl.DBName == fulldbname; });
			if (vdb == null) return false;
			return vdb.Active;
		}

		public bool AllowNgzDownload(string fulldbname) {
			ValidDBClass vdb = PS.ValidNgzDBs.Find(delegate(ValidDBClass vdbl) { return vdbl.DBName == fulldbname; });
			if (vdb == null) return false;
			return vdb.Active;
		}

		/// <summary>
		/// Brings validDBs into line with a comma-separated list. A name already present keeps its
		/// Active flag, but its TypeOfDB is corrected from the name prefix: price, core, otherwise
		/// custom. Each correction is logged and counted as a low error of 10. New names are added
		/// as active, and entries missing from the list are removed. For example, "price_a,core_b"
		/// against [price_a, old_c] keeps price_a, adds core_b and drops old_c.
		/// </summary>
		public void FillWithXMLDBString(string dbarray, ref List<ValidDBClass> validDBs) {
			string[] dbs = dbarray.Split(',');
			foreach (string db in dbs) {
				if (db == "") continue;

				bool newdb = false;
				foreach (ValidDBClass vdb in validDBs) {
					if (vdb.DBName == db) {
						newdb = true;

						if (db.StartsWith("price", StringComparison.InvariantCultureIgnoreCase)) {
							if (vdb.TypeOfDB != DBType.price) {
								G.Cfg.AddLogLine(db + " incorrectly associated to " + vdb.TypeOfDB.ToString() + ". Changed to DBType.price");
								G.Cfg.IncErrorCount(10, "DB type incorrectly set", ConfigELVONIA.ELVONIAErrorType.Low);
								vdb.TypeOfDB = DBType.price;
							}
						} else if (db.StartsWith("core", StringComparison.InvariantCultureIgnoreCase)) {
							if (vdb.TypeOfDB != DBType.core) {
								G.Cfg.AddLogLine(db + " incorrectly associated to " + vdb.TypeOfDB.ToString() + ". Changed to DBType.core");
								G.Cfg.IncErrorCount(10, "DB type incorrectly set", ConfigELVONIA.ELVONIAErrorType.Low);
								vdb.TypeOfDB = DBType.core;
							}
						} else {
							if (vdb.TypeOfDB != DBType.custom) {
								G.Cfg.AddLogLine(db + " incorrectly associated to " + vdb.TypeOfDB.ToString() + ". Changed to DBType.custom");
								G.Cfg.IncErrorCount(10, "DB type incorrectly set", ConfigELVONIA.ELVONIAErrorType.Low);
								vdb.TypeOfDB = DBType.custom;
							}
						}
						break;
					}
				}
				if (!newdb) validDBs.Add(new ValidDBClass(db, true));
			}

			List<string> alist = new List<string>(dbs);

			// Walks backwards so that RemoveAt does not shift entries not yet checked. Names are
			// compared case-sensitively.
			for (int i = validDBs.Count - 1; i >= 0; i--) {
				string dbName = validDBs[i].DBName;
				if (!alist.Exists(delegate(string s) { return s.Equals(dbName); })) validDBs.RemoveAt(i);
			}
		}


		public void AddMbLine(string msg) { AddMbLine(msg, true, false, false, 0); }

		public void AddMbLine(string msg, bool log) { AddMbLine(msg, true, false, log, 0); }

		public void AddMbLine(string msg, Byte testercat) { AddMbLine(msg, true, false, false, testercat); }
		
		public void AddMbLine(string msg, bool addLF, bool replaceLine, bool log) { AddMbLine(msg, addLF, replaceLine, log, 0); }
		
		/// <summary>
		/// A message is passed on only when the settings' TesterCat is at least testercat. A
		/// non-zero category is appended to the text, so testercat 2 gives "msg (tc2)".
		/// </summary>
		public void AddMbLine(string msg, bool addLF, bool replaceLine, bool log, byte testercat) {
			if (PS.TesterCat >= testercat) {
				if (testercat > 0) msg += string.Format(" (tc{0})", testercat);
				if (NgCallbackProc != null) NgCallbackProc(CallbackFlag.WriteToLog, -1, -1, msg, log);
			}
		}

		public void UpdatePB(int pbNr, int pos) {
			if (NgProgressProc != null) NgProgressProc(pbNr, pos);
		}

		#region IconLibrary

		/// <summary>
		/// Large is 0, matching the branch in IconFromFile that fills the large-icon array.
		/// </summary>
		public enum IconSize : uint {
			Large = 0,
			Small
		}
		/// <remarks>
		/// Retrieves an Icon from an executable or other file.
		/// Adapted from Microsoft Knowledge Base:
		/// http://support.microsoft.com/default.aspx?scid=kb;en-us;Q319350
		/// </remarks>
		/// <param name="Filename">The full path of the file from which to retrieve
		/// an icon.</param>
		/// <param name="Size">The size of icon to retrieve. This paramater
		/// identifies if the icon should be a large icon or a small icon.</param>
		/// <param name="Index">The Index of the icon to retrieve.</param>
		/// <returns>An Icon constructed from the specified <paramref name="Filename"/>.</returns>
		public static Icon IconFromFile(string Filename, IconSize Size, int Index) {
			// Passing -1 with null arrays makes ExtractIconEx return the number of icons in the
			// file. The method returns null only when Index exceeds that count.
			int IconCount = ExtractIconEx(Filename, -1, null, null, 0);
			if (IconCount < Index) return null;
			IntPtr[] phIcon = new IntPtr[1];
			if (Size == IconSize.Small)
				ConfigELVONIA.ExtractIconEx(Filename, Index, null, phIcon, 1);
			else
				ConfigELVONIA.ExtractIconEx(Filename, Index, phIcon, null, 1);
			return Icon.FromHandle(phIcon[0]);
		}
		/// <summary>
		/// CharSet.Auto lets the marshaller choose the Unicode or ANSI entry point of the shell
		/// function to match the platform.
		/// </summary>
		[DllImport("Shell32", CharSet = CharSet.Auto)]
		internal static extern int ExtractIconEx(
			[MarshalAs(UnmanagedType.LPTStr)] string lpszFile,
			int nIconIndex,
			IntPtr[] phIconLarge,
			IntPtr[] phIconSmall,
			int nIcons);
		#endregion
	}
}
