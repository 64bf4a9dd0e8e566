#region +++ Using directives.. +++

using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using System.Reflection;
using ICSharpCode.SharpZipLib;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using Microsoft.Win32;


using System.Runtime.InteropServices;
using Alvolix.Utils;
using Alvolix;
using Pelsalia.Tools;
using Pelsalia.Data;
using Pelsalia.General;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.Data;

using Label = System.Windows.Forms.Label;


#endregion

namespace Alvolix.Distribution
{
	public class AmiBroker
	{
		/// <summary>
		/// This public object is required for us to interface with the OLE automation library which exposes the programming interface to Broker.exe (AmiBroker)
		/// </summary>
		public Type brokerType;
		public object brokerApp;

		public enum GetABState
		{
			Processed,
			Failed,
			UserForcedDelay,
			NoUpdates
		}
		
		private string fullname;
		private string code;
		private string clientdb;
		private string issuername;
		private int assetid;


		/// <summary>
		/// Updates any AmiBroker workspaces that are not at current version
		/// </summary>
		/// <returns>The state of the update</returns>
		/// <remarks>
		/// </remarks>
		public GetABState Process()
		{
			NGDB userdb = null;
			int totalchanges = 0;
			short abVisible = 0;
			object[] LoadArraySingleParam = new object[1];
			int abpid = 0;
			string s = "";
			string prevabworkspaceopen = "";
			string currentworkspaceopen = "";
			string currentsymbol = "";

			DateTime t1 = DateTime.Now;

			AmiBroker.GetABState retval = GetABState.Processed;

			string abversion = "";

			string CFG = Alvolix.G.Cfg.DataPth + "bin\\user_amibroker.ngdb";

			// If this is the first time we've ever come here, we need to create the necessary table(s) in ngdb
			AmiBrokerTools.CreateABTables();

			int currentProg, totalProg;
			SetupABProgressBars(out currentProg, out totalProg);

			int cnt = 0;
			try
			{
				// Open the user db where we store prefs, last time checked, etc.
				userdb = new NGDB(CFG);

				if (userdb != null && userdb.ExistsTable("workspace"))
				{
					// Get all workspaceids and paths
					NGTable workspaces = null;
					workspaces = new NGTable(userdb.dbCon, "SELECT workspaceid,path FROM workspace");
					Dictionary<int, string> workspacesandpaths = new Dictionary<int, string>();
					while (!workspaces.EOF)
					{
						int workspaceid = workspaces.FieldAsInteger(0);
						string path = workspaces.FieldAsString(1);
						workspacesandpaths[workspaceid] = path;
						// Add in any new client dbs into our workspaceclientdb
						AddClientDBs(userdb, workspaceid);
						workspaces.Next();
					}

					workspaces.Close();
					workspaces = null;

					double inc;
					inc = 100.0;
					if (workspacesandpaths.Count > 0)
						inc = 100 / workspacesandpaths.Count;


					foreach (KeyValuePair<int, string> db in workspacesandpaths)
					{
						cnt++;
						int workspaceid = db.Key;
						string path = db.Value;

						Dictionary<string, int> abcodes = new Dictionary<string, int>(); // Key=code Value=0 used to determine what exists in AB workspace, and items that are in AB but not in our DB
						Dictionary<string, int> abcodeassetid = new Dictionary<string, int>(); // Key=code Value=assetid
						Dictionary<string, string> abcodeclientdb = new Dictionary<string, string>(); // Key=code Value=clientdb
						Dictionary<int, string> assetidabcode = new Dictionary<int, string>(); // Key=assetid Value=code

						List<string> assets = new List<string>();

						Dictionary<string, int> clientdbpresent = new Dictionary<string, int>();
						Dictionary<string, string> clientdbsuffix = new Dictionary<string, string>();
						Dictionary<int, Dictionary<string, int>> assetlastupdateds = new Dictionary<int, Dictionary<string, int>>(); // Key=assetid Value=a collection of last updated's for each table

						int numdeletes = 0;
						int numinserted = 0;
						int numchanges = 0;

						DateTime t2 = DateTime.Now;

						bool ok = true;


						if (!Directory.Exists(path))
						{
							Alvolix.G.Cfg.AddLogLine("AB: Found workspaceid " + workspaceid + " but path " + path + " not found... skipping");
						}
						else
						{
							if (!File.Exists(path + "\\broker.master"))
							{
								Alvolix.G.Cfg.AddLogLine("AB: Found workspaceid " + workspaceid + " with path " + path + " but broker.master was not found... perhaps the user has not saved the database...skipping");
							}
							else
							{
								if (!File.Exists(path + "\\broker.workspace"))
								{
									Alvolix.G.Cfg.AddLogLine("AB: Found workspaceid " + workspaceid + " with path " + path + " but broker.workspace was not found... perhaps the user has not saved the database...skipping");
								}
								else
								{
									if (AmiBrokerTools.CheckABDataSourceIsPremiumData(path))
									{
										if (!Directory.Exists(path + "\\WatchLists"))
											Directory.CreateDirectory(path + "\\WatchLists");

										if (ok == false)
											break;

										Alvolix.G.Cfg.AddMbLine("Processing AB workspaceid " + workspaceid + " at " + path, true, false, true);

										// Take note of each clientdb's last write time from our db lastchecked value.
										NGTable tclientdb = null;
										int tableswritten = 0;
										// On an error, ok is set to false and the loop is left
										// with break, so any later workspaces are skipped for this
										// run.
										tableswritten = CheckClientDBLastWriteTime(userdb, workspaceid, clientdbpresent, ref ok, ref tclientdb); ;
										if (ok == false)
											break;
										DetermineCodeSuffixes(clientdbpresent, clientdbsuffix);

										currentProg = 2;
										UpdateABProgressBar(ref currentProg, ref totalProg, cnt, inc);


										// AmiBroker is only opened when at least one client db's
										// core file was written after its lastchecked time.
										// Otherwise, only the lastsync stamp below is refreshed.
										if (tableswritten == 1)
										{

											DateTime stepStart = DateTime.Now;

											// Make sure AmiBroker is solid... if found already open will use that
											// Determines the version of AB also
											OpenAmiBrokerOLE(ref abVisible, ref prevabworkspaceopen, ref currentworkspaceopen, LoadArraySingleParam, path, ref currentsymbol, ref abpid, ref abversion);

											currentProg = 5;
											UpdateABProgressBar(ref currentProg, ref totalProg, cnt, inc);

											// abVisible is set to 1 whenever a Broker process was
											// already running, so the user is asked to close it
											// and the run is put off by a day.
											if (abVisible == 1)
											{
												Alvolix.Utils.PELSALIAInsistantMsgBox.Show("Premium Data Updater needs to perform maintenance on your database\nbut it has detected AmiBroker is still open.\n\nPlease ensure you have saved any formulas and any running backtests/optimizations are complete\nand close AmiBroker before retrying the sychronization.", "AmiBroker needs to be shut down");
												// The retry time is set a day ahead, and the run
												// returns before lastsync is written, so this
												// workspace will be retried.
												Alvolix.G.Cfg.ProcessABWhen = DateTime.UtcNow.AddDays(1); // come back tomorrow
												ok = false;
												currentProg = 100;
												totalProg = 100;
												UpdateABProgressBar(ref currentProg, ref totalProg, cnt, inc);
												return GetABState.UserForcedDelay;
											}
											else
											{
												Alvolix.G.Cfg.ProcessABWhen = DateTime.UtcNow;
											}

											// This switches AmiBroker to the workspace path. If it
											// fails, an exception is thrown, which makes the catch
											// block kill the started process and report Failed.
											ok = OpenAmiBrokerWorkspace(ref abVisible, currentworkspaceopen, path, LoadArraySingleParam);
											if (!ok)
												throw new ApplicationException();

											// Get the stock code list
											object stocks = GetAmiBrokerCodesAndStocksObjectFromWorkspace(abcodes, LoadArraySingleParam);

											currentProg = 10;
											UpdateABProgressBar(ref currentProg, ref totalProg, cnt, inc);

											TimeSpan ts = DateTime.Now - stepStart;
											stepStart = DateTime.Now;

											int cnt2 = 0;

											// The existing mapping must be loaded after the
											// AmiBroker codes are known, because only codes
											// present in AmiBroker are mapped back to asset ids.
											GrabExistingAssetMapping(userdb, workspaceid, abcodes, abcodeassetid, abcodeclientdb, assetidabcode, assetlastupdateds);

											ProcessAllClientDBs(ref s, ref currentProg, ref totalProg, ref CFG, cnt, userdb, inc, workspaceid, path, abcodes, abcodeassetid, abcodeclientdb, assetidabcode, clientdbpresent, clientdbsuffix, assetlastupdateds, ref numdeletes, ref numinserted, ref numchanges, ref tclientdb, LoadArraySingleParam, stocks, brokerApp, ref cnt2, ref abversion);

											currentProg = 40;
											UpdateABProgressBar(ref currentProg, ref totalProg, cnt, inc);

											// The process handle is taken before Quit, so the wait
											// below can still observe its exit.
											System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById(abpid);

											Alvolix.G.Cfg.AddLogLine("Sending Quit to AmiBroker");
											this.brokerType.InvokeMember("Quit", BindingFlags.InvokeMethod, null, this.brokerApp, null);

											Alvolix.G.Cfg.AddLogLine("Releasing AB Object");
											releaseComObject(this.brokerApp);

											currentProg = 45;
											UpdateABProgressBar(ref currentProg, ref totalProg, cnt, inc);

											// The mapping is saved after AmiBroker has been told
											// to quit, while it is shutting down. This commits the
											// new timestamps and lastchecked only after the import
											// and deletes have run.
											UpdateUserAmiBrokerDB(ref t1, ref s, userdb, workspaceid, abcodeassetid, abcodeclientdb, assetlastupdateds);

											currentProg = 50;
											UpdateABProgressBar(ref currentProg, ref totalProg, cnt, inc);

											// need to check if the AB process has terminated before continuing
											if (p != null)
											{
												int waits = 0;
												// The loop polls every 500 ms for up to 3000 polls
												// (25 minutes). The log line appears whenever
												// waits*2 is a multiple of 5, i.e. every 5 polls
												// (2.5 s).
												while (waits < 3000 && !p.HasExited)
												{
													Thread.Sleep(500);
													waits++;
													if (((waits * 2) % 5) == 0)
														Alvolix.G.Cfg.AddLogLine("Waited " + (waits * 0.5) + " seconds for AB to terminate...(pid " + abpid + ")");
												}
												if (!p.HasExited)
													Alvolix.G.Cfg.AddLogLine("****Waited " + (waits * 0.5) + " seconds for AB to terminate... it didn't");
												else
													Alvolix.G.Cfg.AddLogLine("Detected AB exited after " + (waits * 0.5) + " seconds");
											}
											else
											{
												Alvolix.G.Cfg.AddLogLine("Could not detect AB at process id " + abpid + " before sending quit... that is unexpected... sleeping for 30 seconds just in case");
												Thread.Sleep(30000);
											}


											Alvolix.G.Cfg.AddLogLine("Processing watchlists");

											// We need to clear out some unused default ones. Check the index.txt file, and for each "List X", see if the corresponding filename exists. If not, remove the reference to it
											WipeOutUnusedDefaultWatchlists(path);

											// Handle watchlists
											ProcessAllWatchLists(userdb, workspaceid, path, clientdbsuffix);

											// Prepare for next run
											currentProg = 100;
											UpdateABProgressBar(ref currentProg, ref totalProg, cnt, inc);
											// End preparations									

											ts = DateTime.Now - t2;
											s = "AB done: Inserts: " + numinserted + " Changes: " + numchanges + " Deletes: " + numdeletes + "  Total: " + abcodeassetid.Count + " Time: {0}";
											s = string.Format(s, Alvolix.Utils.NgUtils.TimerString(ts));

											Alvolix.G.Cfg.AddMbLine(s, true, false, true);

											totalchanges += numinserted;
											totalchanges += numchanges;
											totalchanges += numdeletes;
										}
										else
										{
											Alvolix.G.Cfg.AddMbLine("No security data modified since last update... AB workspace done.", true, false, true);
										}


										// Update AB done for this workspace
										Alvolix.G.Cfg.ProcessABWhen = DateTime.MaxValue;
										// The en-US culture keeps the OLE date's decimal separator
										// a '.', so the stored value parses the same on any
										// locale.
										var ci = CultureInfo.CreateSpecificCulture("en-us");
										string u = "UPDATE workspace SET lastsync='{0}' WHERE workspaceid='{1}'";
										string u2 = string.Format(ci, u, DateTime.Now.ToOADate(), workspaceid);
										userdb.ExecSQL(u2);
										userdb.Commit();

										currentProg = 100;
										UpdateABProgressBar(ref currentProg, ref totalProg, cnt, inc);
									}
								}
							}
						}
					}
					// abVisible can only be 1 here if the loop did not return early. In that case
					// AmiBroker is restarted on the database the user had open.
					if (abVisible == 1)
					{
						if (Alvolix.Utils.NgRegUtils.existsRegValue(Registry.CurrentUser, "Software\\TJP\\Broker\\Defaults", "LastGoodPath"))
						{
							if (Alvolix.G.Cfg.PS.TesterCat >= 1)
								Alvolix.G.Cfg.AddLogLine("AB: Restarting AB on original database " + prevabworkspaceopen);

							// The executable is found in the directory recorded in the AmiBroker
							// LastGoodPath registry value.
							System.Diagnostics.Process.Start((string)Alvolix.Utils.NgRegUtils.readRegValue(Registry.CurrentUser, "Software\\TJP\\Broker\\Defaults", "LastGoodPath", "") + "\\Broker.exe", "/database \"" + prevabworkspaceopen + "\"");
							
							Thread.Sleep(2000);

							// The 2 s sleep gives the new process time to register for automation
							// before the COM object is created.
							brokerApp = Activator.CreateInstance(brokerType);

							// Check that the database loaded is our expected one
							string checkab = (string)this.brokerType.InvokeMember("DatabasePath", BindingFlags.GetProperty, null, this.brokerApp, null);
							// The paths are compared without regard to case, because Windows paths
							// are not case sensitive.
							if (checkab.ToUpper() != prevabworkspaceopen.ToUpper())
							{
								if (Alvolix.G.Cfg.PS.TesterCat >= 1)
									Alvolix.G.Cfg.AddMbLine("AB: Restarted AB but found we were in " + checkab + " Opening " + prevabworkspaceopen, true, false, true);
								LoadArraySingleParam[0] = prevabworkspaceopen;
								this.brokerType.InvokeMember("LoadDatabase", BindingFlags.InvokeMethod, null, this.brokerApp, LoadArraySingleParam);

							}

							LoadArraySingleParam[0] = (short)1;
							this.brokerType.InvokeMember("Visible", BindingFlags.SetProperty, null, this.brokerApp, LoadArraySingleParam);

							// An empty currentsymbol means no chart was open, so none is restored.
							if (currentsymbol != "")
							{
								object window = this.brokerType.InvokeMember("ActiveWindow", BindingFlags.GetProperty, null, this.brokerApp, null);

								if (window == null)
								{
									object windows = this.brokerType.InvokeMember("Documents", BindingFlags.GetProperty, null, this.brokerApp, null);
									LoadArraySingleParam[0] = currentsymbol; // code
									this.brokerType.InvokeMember("Open", BindingFlags.InvokeMethod, null, windows, LoadArraySingleParam);
								}
								else
								{
									object document = this.brokerType.InvokeMember("Document", BindingFlags.GetProperty, null, window, null);
									if (document == null)
									{
										object windows = this.brokerType.InvokeMember("Documents", BindingFlags.GetProperty, null, this.brokerApp, null);
										LoadArraySingleParam[0] = currentsymbol; // code
										this.brokerType.InvokeMember("Open", BindingFlags.InvokeMethod, null, windows, LoadArraySingleParam);
									}
									else
									{
										string s2 = (string)this.brokerType.InvokeMember("Name", BindingFlags.GetProperty, null, document, null);
										if (s2 != currentsymbol)
										{
											if (Alvolix.G.Cfg.PS.TesterCat >= 1)
												Alvolix.G.Cfg.AddLogLine("AB: Changing symbol from " + s2 + " to " + currentsymbol);
											LoadArraySingleParam[0] = currentsymbol; // code
											this.brokerType.InvokeMember("Name", BindingFlags.SetProperty, null, document, LoadArraySingleParam);
										}
									}
								}

							}
							releaseComObject(this.brokerApp);
						}
						else
						{
							Alvolix.G.Cfg.AddMbLine("Unable to restart AB since we cannot find it in registry", true, false, true);
						}
					}
					this.brokerType = null;
					this.brokerApp = null;
				}
				// This commit also runs when the workspace table does not exist.
				userdb.Commit();

				Alvolix.G.Cfg.UpdatePB(0, 100);
				Alvolix.G.Cfg.UpdatePB(1, 100);
				System.Windows.Forms.Application.DoEvents();

			}
			catch (Exception ex)
			{
				Alvolix.G.Cfg.AddLogLine("Exception in amibroker");
				Alvolix.G.Cfg.IncErrorCount(100, "AB: AB Error", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
				Alvolix.G.Cfg.AddMbLine("Exception in AB: " + ex.Message + " " + ex.StackTrace, true, false, true);
				this.brokerType = null;
				// abpid is only set when exactly one Broker process was seen after start-up, so a
				// kill never targets an ambiguous process.
				if (abpid > 0)
				{
					try
					{
						System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById(abpid);
						if (p != null)
						{
							p.Kill();
						}
					}
					catch
					{
					}
				}
				retval = GetABState.Failed;
			}
			finally
			{
				if (brokerApp != null)
				{
					// If AmiBroker was started hidden by this run it is shut down. If the user's
					// instance was running, it is made visible again instead.
					if (abVisible == 0)
					{
						try
						{
							this.brokerType.InvokeMember("Quit", BindingFlags.InvokeMethod, null, this.brokerApp, null);

							// Added to ensure that the broker.exe process was terminated

							System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById(abpid);
							if (p != null)
							{
								int i;
								// This waits up to 50 × 500 ms = 25 s for the process to exit.
								for (i = 0; i < 50 && !p.HasExited; i++)
									Thread.Sleep(500);
								if (!p.HasExited)
									Alvolix.G.Cfg.AddLogLine("Waited " + (i * 0.5) + " seconds for AB to terminate... it didn't");
							}
						}
						catch
						{
						}
					}
					else
					{
						try
						{
							// Without this AB may not show as open
							LoadArraySingleParam[0] = (short)1;
							this.brokerType.InvokeMember("Visible", BindingFlags.SetProperty, null, this.brokerApp, LoadArraySingleParam);
						}
						catch
						{
						}
					}

					try
					{
						releaseComObject(this.brokerApp);
					}
					catch
					{
					}
				}

				if (userdb != null)
				{
					// Any work not committed by an explicit Commit above is discarded here.
					userdb.RollBack(); // if there's an exception during our sp we might have data in the transaction buffer
					userdb.Close();
				}
			}
			// A run with no inserts, changes or deletes reports NoUpdates even if workspaces were
			// processed. UserForcedDelay returns earlier and is never replaced.
			if (totalchanges == 0 && retval != GetABState.Failed)
				retval = GetABState.NoUpdates;

			return retval;
		}

        /// <summary>
        /// Helper method for adding  client dbs during the database update process.
        /// </summary>
        /// <param name="db">The database connection.</param>
        /// <param name="workspaceid">The workspace unqiue ID.</param>
        /// <returns>True if the clients where sucessfully added.</returns>
        /// <remarks>
        /// This method takes the client db files from the SQLDbPath and inserts
        /// the client name into the workspaceclientdb table adjacent to the
        /// workspaces so that the amibroker sync process can check when the
        /// client file was last touched.
        /// </remarks>
		private bool AddClientDBs(NGDB db, int workspaceid)
		{
			// Every core_*.ngdb in the SQL db path is registered, except the two delisted dbs and
			// any without a matching price_ db.
			string[] AllStarFiles = Directory.GetFiles(Alvolix.G.Cfg.SqlDbPth, "core_*.ngdb");

			foreach (string s in AllStarFiles)
			{
				int order = 1;
				string clientdb = s;
				// The file name is reduced to the part between "core_" and ".ngdb". For example,
				// "C:\x\core_asx.ngdb" gives "asx".
				// Mono's GetFiles joins with '/' even to a path written with '\'.
				clientdb = Regex.Replace(clientdb, @"^.*[\\/]core_", "");
				clientdb = Regex.Replace(clientdb, @"[.]ngdb$", "");
				if (clientdb == "worldindex")
					order = 0;
				if (clientdb != "asxdelisted" && clientdb != "usdelisted" && File.Exists(Alvolix.G.Cfg.SqlDbPth + "\\price_" + clientdb + ".ngdb"))
				{
					// INSERT OR IGNORE keeps an existing row's lastchecked, so registering again
					// never forces a resync.
					string sql = "INSERT OR IGNORE INTO workspaceclientdb (workspaceid,clientdb,clientdborder,lastchecked) VALUES (" + workspaceid + ",'" + SqlEscape(clientdb) + "'," + order + ",0)";
					db.ExecSQL(sql);
				}

			}
			db.Commit();

			return true;
		}


		/// <summary>
		/// Getter which can be used to determine if AmiBroker is presint on the client.
		/// </summary>
		public bool AmiBrokerPresent
		{
			get 
			{
				string cfg = Alvolix.G.Cfg.DataPth + "bin\\user_amibroker.ngdb";
				if (!File.Exists(cfg))
				{
					return false;
				}



				return true;
			}
		}

		/// <summary>
		/// This method cleans up our COM object.
		/// </summary>
		/// <param name="o">Our com object.</param>
		private void releaseComObject(object o)
		{
			try
			{
				Marshal.ReleaseComObject(o);
			}
			catch
			{
			}
			finally
			{
				o = null;
			}
		}

		/// <summary>
		/// Removes the default watchlists from AmiBroker, this is called after we sync an AmiBroker file.
		/// </summary>
		/// <param name="path">Path to the AmiBroker database.</param>
		private void WipeOutUnusedDefaultWatchlists(string path)
		{
			try
			{
				string s;
				string thisline = "";
				int foundone = 0;
				string filename = path + '\\' + "WatchLists" + '\\' + "index.txt";

				if (!File.Exists(filename))
					return;

				TextReader tr = new StreamReader(filename);

				while ((s = tr.ReadLine()) != null)
				{
					// Only "List ..." lines whose file is missing are dropped. All other lines are
					// copied through unchanged.
					if (s.StartsWith("List "))
					{
						if (!File.Exists(path + @"\WatchLists\" + s + ".tls"))
						{
							foundone = 1;
						}
						else
						{
							thisline = thisline + s + "\r\n";
						}
					}
					else
						thisline = thisline + s + "\r\n";
				}
				tr.Close();
				// The file is rewritten only when a line was actually removed.
				if (foundone == 1)
				{
					TextWriter tw = new StreamWriter(filename);
					tw.Write(thisline);
					tw.Close();
				}

			}
			catch
			{
			}
		}

		/// <summary>
		/// This method is used to update the stock's field for an Int.
		/// </summary>
		/// <param name="property">Stock's property (eg alias, fullname, etc)</param>
		/// <param name="newvalue">The new value to update.</param>
		/// <param name="stock">The stocks object.</param>
		/// <param name="newrecord">Determines wether this is a new record or not.</param>
		/// <returns>Returns 1 if successful and 0 if unsuccessful.</returns>
		private int UpdateABStockInt(string property, int? newvalue, object stock, int newrecord)
		{
			int abvalue = 0;
			object[] LoadArraySingleParam;
		
			try
			{
				// For a new record, the current value is not read, and the comparison is against
				// the default (0, false or "").
				if (newrecord == 0)
				{
					abvalue = (int)brokerType.InvokeMember(property, BindingFlags.GetProperty, null, stock, null);
				}

				if (newvalue == null)
					newvalue = 0;

				// Since newvalue was already set to 0 when null, it is never null here. A new
				// record whose value is 0 therefore does not get written.
				if (abvalue != newvalue || newvalue == null)
				{
					LoadArraySingleParam = new object[1];
					LoadArraySingleParam[0] = (int)newvalue;
					brokerType.InvokeMember(property, BindingFlags.SetProperty, null, stock, LoadArraySingleParam);
					return 1;
				}
				return 0;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// This method is used to update the stock's field for an Bool.
		/// </summary>
		/// <param name="property">Stock's property (eg alias, fullname, etc)</param>
		/// <param name="newvalue">The new value to update.</param>
		/// <param name="stock">The stocks object.</param>
		/// <param name="newrecord">Determines wether this is a new record or not.</param>
		/// <returns>Returns 1 if successful and 0 if unsuccessful.</returns>
		private int UpdateABStockBool(string property, bool newvalue, object stock, int newrecord)
		{
			bool abvalue = false;
			object[] LoadArraySingleParam;

			try
			{
				if (newrecord == 0)
				{
					abvalue = (bool)brokerType.InvokeMember(property, BindingFlags.GetProperty, null, stock, null);
				}

				if (abvalue != newvalue)
				{
					LoadArraySingleParam = new object[1];
					LoadArraySingleParam[0] = (bool)newvalue;
					brokerType.InvokeMember(property, BindingFlags.SetProperty, null, stock, LoadArraySingleParam);
					return 1;
				}
				return 0;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// This method is used to update the stock's field for an String.
		/// </summary>
		/// <param name="property">Stock's property (eg alias, fullname, etc)</param>
		/// <param name="newvalue">The new value to update.</param>
		/// <param name="stock">The stocks object.</param>
		/// <param name="newrecord">Determines wether this is a new record or not.</param>
		/// <returns>Returns 1 if successful and 0 if unsuccessful.</returns>
		private int UpdateABStockString(string property, string newvalue, object stock, int newrecord)
		{
			string abvalue = "";
			object[] LoadArraySingleParam;

			try
			{
				// A null value is compared and written as an empty string.
				if (newvalue == null)
				{
					newvalue = "";
				}
				if (newrecord == 0)
				{
					abvalue = (string)brokerType.InvokeMember(property, BindingFlags.GetProperty, null, stock, null);
				}

				if (abvalue != newvalue)
				{
					LoadArraySingleParam = new object[1];
					LoadArraySingleParam[0] =  newvalue;
					brokerType.InvokeMember(property, BindingFlags.SetProperty, null, stock, LoadArraySingleParam);
					return 1;
				}
				return 0;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// This method is used to update the stock's field for an Float.
		/// </summary>
		/// <param name="property">Stock's property (eg alias, fullname, etc)</param>
		/// <param name="newvalue">The new value to update.</param>
		/// <param name="stock">The stocks object.</param>
		/// <param name="newrecord">Determines wether this is a new record or not.</param>
		/// <returns>Returns 1 if successful and 0 if unsuccessful.</returns>
		private int UpdateABStockFloat(string property, float? newvalue, object stock, int newrecord)
		{
			float abvalue = 0;
			object[] LoadArraySingleParam;

			try
			{

				if (newvalue == null)
					newvalue = 0;

				if (newrecord == 0)
				{
					abvalue = (float)brokerType.InvokeMember(property, BindingFlags.GetProperty, null, stock, null);
				}

				if (abvalue != newvalue  || newvalue == null)
				{
					LoadArraySingleParam = new object[1];
					LoadArraySingleParam[0] = (float)newvalue;
					brokerType.InvokeMember(property, BindingFlags.SetProperty, null, stock, LoadArraySingleParam);
					return 1;
				}
				return 0;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Checks that both the price and the core database exist for a client db.
		/// </summary>
		/// <param name="commonDBName">The client db name.</param>
		/// <returns>True if both files exist.</returns>
		private bool DatabasesExist(string commonDBName)
		{
			string pricedb = Alvolix.G.Cfg.DataPth + "bin\\price_" + commonDBName + ".ngdb";
			string coredb = Alvolix.G.Cfg.DataPth + "bin\\core_" + commonDBName + ".ngdb";
			if (File.Exists(pricedb) && File.Exists(coredb))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Pauses the thread for seconds.
		/// </summary>
		/// <param name="secs">Number of seconds to sleep for.</param>
		private void WaitSeconds(int secs)
		{
			int i = 0;
			// The conversion to milliseconds overflows int for values above about 2.1 million
			// seconds.
			secs = secs * 1000;
			int inc = 10; // milliseconds to sleep for at a time
			while (i < secs)
			{
				System.Threading.Thread.Sleep(inc);
				i = i + inc;
			}
		}

		/// <summary>
		/// Handler for updating our progress bar labels.
		/// </summary>
		/// <param name="currentProg">Current progress bar.</param>
		/// <param name="totalProg">Total progress bar.</param>
		/// <param name="workspacecount">Number of workspaces.</param>
		/// <param name="inc">Percentage Increment.</param>
		/// <remarks>
		/// The calculation `workspacecount - 1` is done because our first area to update is 0.
		/// </remarks>
		private static void UpdateABProgressBar(ref int currentProg, ref int totalProg, int workspacecount, double inc)
		{
			// The overall bar is the completed workspaces' share plus the current one's fraction.
			// For example, with inc 50, on the second workspace at 40%: 50*1 + 40*50/100 = 70.
			totalProg = (int)Math.Floor(inc * (workspacecount - 1) + currentProg * inc / 100);
			Alvolix.G.Cfg.UpdatePB(0, currentProg);
			Alvolix.G.Cfg.UpdatePB(1, totalProg);
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Updates the AmiBroker workspace with Asset data.
		/// </summary>
		/// <param name="s">String.</param>
		/// <param name="currentProg">Integer.</param>
		/// <param name="totalProg">Integer.</param>
		/// <param name="databaseFilename">String.</param>
		/// <param name="workspacecount">Integer.</param>
		/// <param name="db">NGDB sqlite db.</param>
		/// <param name="inc">Integer.</param>
		/// <param name="workspaceid">Integer.</param>
		/// <param name="path">String.</param>
		/// <param name="abcodes">List of AmiBroker codes.</param>
		/// <param name="abcodeassetid">Integer list.</param>
		/// <param name="abcodeclientdb">String list.</param>
		/// <param name="assetidabcode">String list.</param>
		/// <param name="clientdbpresent">String list.</param>
		/// <param name="clientdbsuffix">String list.</param>
		/// <param name="assetlastupdateds">List of Integer Dictionary objects.</param>
		/// <param name="numdeletes">Integer.</param>
		/// <param name="numinserted">Integer.</param>
		/// <param name="numchanges">Integer.</param>
		/// <param name="tclientdb">NGTable.</param>
		/// <param name="LoadArraySingleParam">Object.</param>
		/// <param name="stocks">Object.</param>
		/// <param name="brokerApp">Object.</param>
		/// <param name="clientdbcounter">Integer.</param>
		/// <param name="abversion">The AmiBroker version.</param>
		/// <remarks>
		/// For each client db of the workspace it collects the asset records,
		/// imports added or amended ones into AmiBroker and deletes the stocks
		/// that are no longer present. Client dbs whose core db does not exist
		/// are skipped.
		/// </remarks>
		private void ProcessAllClientDBs(ref string s, ref int currentProg, ref int totalProg, ref string databaseFilename, int workspacecount, NGDB db, double inc, int workspaceid, string path, Dictionary<string, int> abcodes, Dictionary<string, int> abcodeassetid, Dictionary<string, string> abcodeclientdb, Dictionary<int, string> assetidabcode, Dictionary<string, int> clientdbpresent, Dictionary<string, string> clientdbsuffix, Dictionary<int, Dictionary<string, int>> assetlastupdateds, ref int numdeletes, ref int numinserted, ref int numchanges, ref NGTable tclientdb, object[] LoadArraySingleParam, object stocks, object brokerApp, ref int clientdbcounter, ref string abversion)
		{
			try
			{
				SortedDictionary<string, string> abitems = new SortedDictionary<string, string>();

				tclientdb = new NGTable(db.dbCon, "SELECT clientdb FROM workspaceclientdb WHERE workspaceid=" + workspaceid + " ORDER BY clientdborder,clientdb");

				while (!tclientdb.EOF)
				{					
					string clientdb = tclientdb.FieldAsString(0);
					databaseFilename = Alvolix.G.Cfg.DataPth + "bin\\core_" + clientdb + ".ngdb";

					if (!File.Exists(databaseFilename))
					{
						s = "AB: Tried to process clientdb " + clientdb + " but the core db didn't exist... skipping";
						Alvolix.G.Cfg.AddMbLine(s, true, false, true);
						tclientdb.Next();
						continue;
					}

					s = "AB: Starting processing of " + clientdb;
					if (Alvolix.G.Cfg.PS.TesterCat >= 2)
						Alvolix.G.Cfg.AddMbLine("[Tester] " + s, true, false, true);

					NGDB ngdb = null;
					try
					{
						ngdb = new NGDB(databaseFilename);

						// databaseFilename is reused for the shared core database attached as
						// "core". This is why the ref argument ends up holding that path after the
						// call.
						databaseFilename = Alvolix.G.Cfg.DataPth + "bin\\core.ngdb";
						ngdb.ExecSQL(@"ATTACH """ + databaseFilename + @""" AS core");

						ProcessAssets(ref s, abcodes, abcodeassetid, abcodeclientdb, assetidabcode, clientdbsuffix, assetlastupdateds, ref numinserted, ref numchanges, stocks, LoadArraySingleParam, clientdb, ngdb, abitems, ref abversion);

						s = "Completed " + clientdb + " Running totals: Inserts: " + numinserted + " Changes: " + numchanges + " Deletes: " + numdeletes + "  Total: " + abcodeassetid.Count;
						if (Alvolix.G.Cfg.PS.TesterCat >= 2)
							Alvolix.G.Cfg.AddMbLine("[Tester] " + s, true, false, true);
					}
					catch
					{
						Alvolix.G.Cfg.AddMbLine("AB: Error processing clientdb " + clientdb, true, false, true);
						throw;
					}
					finally
					{
						if (ngdb != null)
							ngdb.Close();
					}

					tclientdb.Next();
					clientdbcounter = clientdbcounter + 1;

					// This maps the loop onto the 10–60 band of the per-workspace bar using
					// integer arithmetic. For example, 2 of 4 client dbs gives 10 + 100/4 = 35.
					currentProg = (int)Math.Floor((double)(10 + 50 * clientdbcounter / clientdbpresent.Count));
					UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);
				}

				// Only write out if we've made data modifications as a small optimisation
				if (numinserted + numchanges > 0) // no deletes here, because AB can't do deletes and INSERT at the same time
				{
					StreamWriter sw = new StreamWriter(Alvolix.G.Cfg.DataPth + "bin\\absymbols.txt");
					// The header lines tell the AmiBroker import to overwrite existing symbols and
					// add missing ones, using tab as the separator.
					sw.WriteLine("$NOQUOTES 1");
					sw.WriteLine("$OVERWRITE 1");
					sw.WriteLine("$AUTOADD 1");
					sw.WriteLine("$SEPARATOR \\t");

                    // The version check is an ordinal string comparison. It must match the check
                    // in ProcessAssets, otherwise the column count in the lines will not match the
                    // header.
                    if (abversion.CompareTo("5.59") >= 0)
                        sw.WriteLine("$FORMAT Ticker,Fullname,Alias,Market,Group,Shares_out,gics,currency,roundlotsize,icb");
                    else
					    sw.WriteLine("$FORMAT Ticker,Fullname,Alias,Market,Group,Shares_out,gics,currency,roundlotsize"); // gics used to import the gics codes into ab

                    foreach (string item in abitems.Values)
					{
						sw.WriteLine(item);
					}
					sw.Close();
					Alvolix.G.Cfg.AddMbLine("Importing " + (numinserted + numchanges) + " added/amended records to AB", true, false, true);
					// The first Import argument is 0, and the second is the file just written.
					object[] paramss = new object[2];
					paramss[0] = 0;
					paramss[1] = Alvolix.G.Cfg.DataPth + "bin\\absymbols.txt";
					brokerType.InvokeMember("Import", BindingFlags.InvokeMethod, null, brokerApp, paramss);
					Alvolix.G.Cfg.AddMbLine("Import complete");
				}
			}
			finally
			{
				if (tclientdb != null)
					tclientdb.Close();

				tclientdb = null;
			}

			currentProg = 80;
			UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);
			// Entries still at 0 were never matched to an asset during this run. Codes starting
			// with '~' are never deleted.
			foreach (KeyValuePair<string, int> v in abcodes)
			{
				if (v.Value == 0 && !v.Key.StartsWith("~"))
				{
					string code = v.Key;
					LoadArraySingleParam[0] = v.Key;
					object stock = brokerType.InvokeMember("Item", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);

					// Don't delete stocks in the reserved group/market range or stocks with their own data source

					int n = (int)brokerType.InvokeMember("GroupID", BindingFlags.GetProperty, null, stock, null);
					// Stocks whose group or market id lies strictly between 200 and 255 are left
					// alone. Both bounds are exclusive, so 255, the default for unmapped assets,
					// is still deleted.
					if (n > 200 && n < 255)
						continue;
					n = (int)brokerType.InvokeMember("MarketID", BindingFlags.GetProperty, null, stock, null);
					if (n > 200 && n < 255)
						continue;

					// Stocks with DataSource 1 are kept.
					n = (int)brokerType.InvokeMember("DataSource", BindingFlags.GetProperty, null, stock, null);
					if (n == 1)
						continue;

					Alvolix.G.Cfg.AddMbLine("Deleting " + v.Key, true, false, true);
					LoadArraySingleParam[0] = v.Key;
					brokerType.InvokeMember("Remove", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
					numdeletes++;
				}
			}
		}

		/// <summary>
		/// This method handles the method for updating Watchlists in AmiBroker.
		/// </summary>
		/// <param name="db">Our current database.</param>
		/// <param name="workspaceid">The workspace unique ID.</param>
		/// <param name="path">The path ot the workspace.</param>
		/// <param name="clientdbsuffix">The client db suffix.</param>
		/// <remarks>
		/// For each client db of the workspace it opens the core db and
		/// writes the AmiBroker watchlists from it.
		/// </remarks>
		private void ProcessAllWatchLists(NGDB db, int workspaceid, string path, Dictionary<string, string> clientdbsuffix)
		{
			NGTable tclientdb = null;
			try
			{
				tclientdb = new NGTable(db.dbCon, "SELECT clientdb FROM workspaceclientdb WHERE workspaceid=" + workspaceid + " ORDER BY clientdborder,clientdb");
				while (!tclientdb.EOF)
				{
					string clientdb = tclientdb.FieldAsString(0);
					string databaseFileName = Alvolix.G.Cfg.DataPth + "bin\\core_" + clientdb + ".ngdb";

					NGDB ngdb = null;
					try
					{
						ngdb = new NGDB(databaseFileName);

						databaseFileName = Alvolix.G.Cfg.DataPth + "bin\\core.ngdb";
						ngdb.ExecSQL(@"ATTACH """ + databaseFileName + @""" AS core");

						CreateWatchLists(path, clientdbsuffix, clientdb, ngdb, db, workspaceid);
					}
					catch
					{
					}
					finally
					{
						if (ngdb != null)
							ngdb.Close();
					}

					tclientdb.Next();
				}
			}
			finally
			{
				if (tclientdb != null)
					tclientdb.Close();

				tclientdb = null;
			}
		}

		/// <summary>
		/// Gets the stocks object of the open workspace and fills in the codes it holds.
		/// </summary>
		/// <param name="abcodes">Filled with each AmiBroker code, with the value 0.</param>
		/// <param name="LoadArraySingleParam">Object array.</param>
		/// <returns>The AmiBroker stocks object.</returns>
		private object GetAmiBrokerCodesAndStocksObjectFromWorkspace(Dictionary<string, int> abcodes, object[] LoadArraySingleParam)
		{
			object stocks = brokerType.InvokeMember("Stocks", BindingFlags.GetProperty, null, brokerApp, null);
			LoadArraySingleParam[0] = 0;
			string tickerlist = (string)brokerType.InvokeMember("GetTickerList", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
			string[] tickers = tickerlist.Split(new char[] { ',' });
			foreach (string ticker in tickers)
			{
				if (ticker != "")
					abcodes[ticker] = 0;
			}
			return stocks;
		}

		/// <summary>
		/// Open the AmiBroker OLE connection instance which we need to manipulate the database.
		/// </summary>
		/// <param name="abVisible">Integer.</param>
		/// <param name="prevabworkspaceopen">String.</param>
		/// <param name="currentworkspaceopen">String.</param>
		/// <param name="LoadArraySingleParam">Object.</param>
		/// <param name="path">String.</param>
		/// <param name="currentsymbol">String.</param>
		/// <param name="abpid">Integer.</param>
		/// <param name="abversion">String.</param>
		private void OpenAmiBrokerOLE(ref short abVisible, ref string prevabworkspaceopen, ref string currentworkspaceopen, object[] LoadArraySingleParam, string path, ref string currentsymbol, ref int abpid, ref string abversion)
		{
			int foundopen = 0;
			string abfilepath = "";

			// AB may have been forcibly closed by user with Windows Task Mgr. We should find the path of the last AB file that user had open.
			abpid = 0;
			// A Broker process found running means the user's own AmiBroker is open. The method
			// returns before any COM object is created, and Process then asks the user to close
			// it.
			System.Diagnostics.Process[] abprocesses = System.Diagnostics.Process.GetProcessesByName("Broker");
			if (abprocesses.Length > 0)
			{
				foundopen = 1;
				abVisible = 1;
				// try to leave window where user left it
				int flags = 0;
				int showCmd = 0;
				int x1 = 0;
				int y1 = 0;
				int max_position_x = 0;
				IntPtr aphWnd = abprocesses[0].MainWindowHandle;
				WindowPlacement placement = new WindowPlacement();
				placement.Hwnd = aphWnd;				
				placement.GetPlacement(ref flags, ref showCmd, ref x1, ref y1, ref max_position_x);

				Alvolix.G.Cfg.AddLogLine("AB: Found " + abprocesses.Length + " AB process running...");
				return;
			}
			else
			{
				Alvolix.G.Cfg.AddLogLine("AB: No AB found running... starting it");
				foundopen = 0;
				// When AmiBroker is not running, the path of the last opened database is read from
				// broker.prefs in the LastGoodPath folder, from 150 chars at offset 370. This only
				// happens when the file is longer than 700 bytes.
				abfilepath = (string)Alvolix.Utils.NgRegUtils.readRegValue(Registry.CurrentUser, "Software\\TJP\\Broker\\Defaults", "LastGoodPath", "") + "\\broker.prefs";
				// the last location has to be read from offset 370
				
				if (File.Exists(abfilepath))
				{
					BinaryReader binReader = new BinaryReader(File.Open(abfilepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
					if (binReader.BaseStream.Length > 700)
					{
						binReader.BaseStream.Seek(370, SeekOrigin.Begin);
						abfilepath = new string(binReader.ReadChars(150));
						// The fixed field is cut at its first NUL. If the first char is NUL, all
						// NULs are removed instead.
						int i = abfilepath.IndexOf("\0");
						if (i > 0)
							abfilepath = abfilepath.Substring(0, i);
						else
							abfilepath = abfilepath.Replace("\0", "");
					}
					binReader.Close();
				}
			}

            // Mono has no COM (GetTypeFromProgID throws there): the AmiBroker stand-in (stubs/AmiBroker) takes its place.
            this.brokerType = Type.GetType("Mono.Runtime") != null ? Type.GetType("Broker.Application, AmiBroker.Stubs") : Type.GetTypeFromProgID("Broker.Application");
			this.brokerApp = Activator.CreateInstance(this.brokerType);


			// This waits 4 s for the started Broker process to appear before counting processes.
			Thread.Sleep(4000);


			// incorrect registry settings can cause a new amibroker to start, let's check for multiple processes
			System.Diagnostics.Process[] abprocesses2 = System.Diagnostics.Process.GetProcessesByName("Broker");
			// abpid stays 0 unless exactly one Broker process exists. Later waits and kills depend
			// on a nonzero value.
			if (abprocesses2.Length != 1)
				Alvolix.G.Cfg.AddLogLine("AB: Expected to find one AB running but found " + abprocesses2.Length + "... strange... continuing anyway");
			else
			{
				abpid = abprocesses2[0].Id;
				Alvolix.G.Cfg.AddLogLine("AB found with pid of " + abpid);
			}

			abversion = (string)this.brokerType.InvokeMember("Version", BindingFlags.GetProperty, null, this.brokerApp, null);
			if (abversion.CompareTo("5.30.4.5108") < 0 && abversion.CompareTo("5.30.10.0") < 0)
			{
				throw new AmiBrokerBelowMinVersion();
			}

			if (foundopen == 1)
			{
				abVisible = (short)this.brokerType.InvokeMember("Visible", BindingFlags.GetProperty, null, this.brokerApp, null);
				if (abVisible == 0)
					Alvolix.G.Cfg.AddLogLine("AB: Found AB as running process yet OLE reports Visible=0... strange");
			}

			// As we are going to kill ourselves when we're done, store the current workspace and current symbol for restarting AB later on
			currentworkspaceopen = (string)this.brokerType.InvokeMember("DatabasePath", BindingFlags.GetProperty, null, this.brokerApp, null);

			object window = null;
			object document = null;


			if (foundopen == 1)
			{
				prevabworkspaceopen = (string)this.brokerType.InvokeMember("DatabasePath", BindingFlags.GetProperty, null, this.brokerApp, null);
			}

			window = this.brokerType.InvokeMember("ActiveWindow", BindingFlags.GetProperty, null, this.brokerApp, null);


			if (window != null)
			{
				document = this.brokerType.InvokeMember("Document", BindingFlags.GetProperty, null, window, null);
			}
			if (window != null && document != null)
			{
				currentsymbol = (string)this.brokerType.InvokeMember("Name", BindingFlags.GetProperty, null, document, null);
			}
			else
			{
				currentsymbol = "";
			}

			if (foundopen == 1 && Alvolix.G.Cfg.PS.TesterCat > 1)
				Alvolix.G.Cfg.AddLogLine("AB: Found AB already open on symbol " + currentsymbol);

			if (Alvolix.G.Cfg.PS.TesterCat > 1)
				Alvolix.G.Cfg.AddLogLine("AB: Started AB OLE with abvisible " + abVisible + " current database " + currentworkspaceopen + " and current symbol " + currentsymbol);


		}

		/// <summary>
		/// Open the AmiBroker workspace/database that we intend to work with.
		/// </summary>
		/// <param name="abVisible">Integer.</param>
		/// <param name="abworkspaceopen">String.</param>
		/// <param name="path">String.</param>
		/// <param name="LoadArraySingleParam">Object.</param>
		private bool OpenAmiBrokerWorkspace(ref short abVisible, string abworkspaceopen, string path, object[] LoadArraySingleParam)
		{
			// AmiBroker is hidden before the database is switched.
			LoadArraySingleParam[0] = (short)0;
			this.brokerType.InvokeMember("Visible", BindingFlags.SetProperty, null, this.brokerApp, LoadArraySingleParam);
			if (path.ToUpper() != abworkspaceopen.ToUpper())
			{
				if (Alvolix.G.Cfg.PS.TesterCat > 1)
					Alvolix.G.Cfg.AddLogLine("AB: Was in the wrong database (" + abworkspaceopen + ")- saving current one");
				// The current database is saved before another one is loaded.
				this.brokerType.InvokeMember("SaveDatabase", BindingFlags.InvokeMethod, null, this.brokerApp, null);

				if (Alvolix.G.Cfg.PS.TesterCat > 1)
					Alvolix.G.Cfg.AddLogLine("AB: Loading " + path);

				//load database
				LoadArraySingleParam[0] = path;
				this.brokerType.InvokeMember("LoadDatabase", BindingFlags.InvokeMethod, null, this.brokerApp, LoadArraySingleParam);

				string x = (string)this.brokerType.InvokeMember("DatabasePath", BindingFlags.GetProperty, null, this.brokerApp, null);

				if (Alvolix.G.Cfg.PS.TesterCat > 1)
					Alvolix.G.Cfg.AddLogLine("AB: After Load we are now in " + x);

				// This comparison is case sensitive, unlike the check above. A path that differs
				// only in case fails the switch.
				if (x != path)
				{
					Alvolix.G.Cfg.AddLogLine("AB: ERROR: Expected to be in " + path + " but we are in " + x);
					return false;
				}
				return true;

			}
			this.brokerType.InvokeMember("SaveDatabase", BindingFlags.InvokeMethod, null, this.brokerApp, null);

			// Refreshing all here should fix any issues with AB complaining about "data have changed"
			this.brokerType.InvokeMember("RefreshAll", BindingFlags.InvokeMethod, null, this.brokerApp, null);

			return true;
		}

		/// <summary>
		/// Process the  Asset for our AmiBroker workspace.
		/// </summary>
		/// <param name="s">String.</param>
		/// <param name="abcodes">List of AmiBroker codes.</param>
		/// <param name="abcodeassetid">Integer list.</param>
		/// <param name="abcodeclientdb">String list.</param>
		/// <param name="assetidabcode">String list.</param>
		/// <param name="clientdbsuffix">String list.</param>
		/// <param name="assetlastupdateds">List of Integer Dictionary objects.</param>
		/// <param name="numinserted">Integer.</param>
		/// <param name="numchanges">Integer.</param>
		/// <param name="stocks">Object.</param>
		/// <param name="LoadArraySingleParam">Object array.</param>
		/// <param name="clientdb">String.</param>
		/// <param name="dbcore">NGDB sqlite db.</param>
		/// <param name="AbSymbols">The import lines, keyed by code.</param>
		/// <param name="abversion">The AmiBroker version.</param>
		/// <returns>Integer.</returns>
		private int ProcessAssets(ref string s, Dictionary<string, int> abcodes, Dictionary<string, int> abcodeassetid, Dictionary<string, string> abcodeclientdb, Dictionary<int, string> assetidabcode, Dictionary<string, string> clientdbsuffix, Dictionary<int, Dictionary<string, int>> assetlastupdateds, ref int numinserted, ref int numchanges, object stocks, object[] LoadArraySingleParam, string clientdb, NGDB dbcore, SortedDictionary<string, string> AbSymbols, ref string abversion)
		{
			if (!dbcore.ExistsTable("asset"))
				return 0;
			NGTable tasset = null;

			// Share count comes from the first non-null detail table: equity, then
			// interest-bearing, then option, else 0. Only rows with recordstatus 1 are read, in
			// code order.
			tasset = new NGTable(dbcore.dbCon, "SELECT a1.assetid,a1.code,i1.issuername,a1.description,a1.assettypeid,COALESCE(i1.gics,0),COALESCE(i1.icb,''),COALESCE(a2.issue,a3.issue,a4.issue,0) as issue,COALESCE(a1.currency,''),a1.exchid,COALESCE(a1.categoryid1,0),COALESCE(a1.categoryid2,0),COALESCE(a1.lastupdated,0),COALESCE(i1.lastupdated,0),COALESCE(a2.lastupdated,0),COALESCE(a3.lastupdated,0),COALESCE(a4.lastupdated,0),a1.assetbasetypeid,a1.assetsubtype1id,a1.assetsubtype2id,a1.assetsubtype3id,a1.statuscodeid FROM (asset a1,issuer i1) LEFT JOIN assetequitydetail a2 ON a2.assetid=a1.assetid LEFT JOIN assetinterestbearingdetail a3 ON a3.assetid=a1.assetid LEFT JOIN assetoptiondetail a4 ON a4.assetid=a1.assetid WHERE a1.issuerid=i1.issuerid AND a1.recordstatus=1 ORDER BY a1.code");
			object stock = null;

			while (!tasset.EOF)
			{
				// These fields (assetid, code, issuername) are instance fields, so their values
				// are still in place after the loop.
				assetid = tasset.FieldAsInteger(0);
				code = tasset.FieldAsString(1);
				issuername = tasset.FieldNAsString(2); // some assets have no issuer name! in asx delisted
				string description = tasset.FieldNAsString(3);
				int assettypeid = tasset.FieldAsInteger(4);
				int? gics = tasset.FieldNAsInteger(5);

				string icb = tasset.FieldNAsString(6);
				if (icb == null)
					icb = "";

				float issue = tasset.FieldAsSingle(7);
				string currency = tasset.FieldNAsString(8);
				if (currency == null)
					currency = "";

				int? exchid = tasset.FieldAsInteger(9);
				int? categoryid1 = tasset.FieldNAsInteger(10);
				int? categoryid2 = tasset.FieldNAsInteger(11);

				int assetlastupdated = tasset.FieldAsInteger(12);
				int issuerlastupdated = tasset.FieldAsInteger(13);
				int assetequitydetaillastupdated = tasset.FieldAsInteger(14);
				int assetinterestbearingdetaillastupdated = tasset.FieldAsInteger(15);
				int assetoptiondetaillastupdated = tasset.FieldAsInteger(16);

				int assetbasetypeid = tasset.FieldAsInteger(17);
				int? assetsubtype1 = tasset.FieldNAsInteger(18);
				int? assetsubtype2 = tasset.FieldNAsInteger(19);
				int? assetsubtype3 = tasset.FieldNAsInteger(20);

				int recordstatus = tasset.FieldAsInteger(21);

				// MARKETID
				int marketid = 255;
				// GROUPID
				int groupid = 255;

				// INDEX
				bool index = false;

				// ROUNDLOTSIZE
				// 1 rather than 0, futures were broken with 0 (no trades)
				int roundlotsize = 1;

				// HANDLE CLIENTDB
				if (clientdbsuffix.ContainsKey(clientdb))
					code = code + clientdbsuffix[clientdb];

				if (assetidabcode.ContainsKey(assetid))
				{
					// The asset is known but its code differs from the mapped one, so it is
					// treated as a rename.
					if (assetidabcode[assetid] != code) // code renamed in core_
					{
						// Cross this out in our existing list
						string oldabstock = assetidabcode[assetid];

						Alvolix.G.Cfg.AddMbLine("Renaming " + oldabstock + " to " + code, true, false, true);

						// If the new code already exists as a separate AmiBroker stock, it is
						// removed first so the rename to that ticker does not collide. Its queued
						// import line is dropped too.
						if (abcodes.ContainsKey(code)) // is that code in AB, due to accidental pair symbols in asx, eg ABL in asx and ABL in asx-we
						{
							LoadArraySingleParam[0] = code;
							brokerType.InvokeMember("Remove", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
							abcodeassetid.Remove(code);
							abcodes.Remove(code);

							if (AbSymbols.ContainsKey(code))
								AbSymbols.Remove(code);
						}

						// The old code is dropped from every map before the rename, so the delete
						// pass below never treats the renamed stock as orphaned.
						abcodes.Remove(oldabstock); // It might be better to update an existing item, but it might require too much testing?
						abcodeassetid.Remove(oldabstock);
						abcodeclientdb.Remove(oldabstock);

						LoadArraySingleParam[0] = oldabstock;
						stock = brokerType.InvokeMember("Item", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);

						// A failed rename is logged and processing continues. The code is still
						// remapped to the new name.
						if (stock != null)
						{
							try
							{
								LoadArraySingleParam[0] = code; // rename it to the new code
								brokerType.InvokeMember("Ticker", BindingFlags.SetProperty, null, stock, LoadArraySingleParam);
							}
							catch (Exception ex)
							{
								Alvolix.G.Cfg.AddMbLine("Had a problem doing an OLE rename..." + ex.Message + " Trace " + ex.StackTrace + " Data " + ex.Data + "...continuing anyway");
							}
						}

						// Any import line queued under the old code is discarded, because the line
						// written below is keyed by the new code.
						if (AbSymbols.ContainsKey(oldabstock))
							AbSymbols.Remove(oldabstock);

						// Notes are moved even if the OLE rename failed.
						RenameABNotesFolder(oldabstock, code);
					}

					// Existing stock, in our assetmapping (stockmapping here) => no need to add... except it may not have existed...
					abcodes[code] = 1;
					abcodeclientdb[code] = clientdb;
					abcodeassetid[code] = assetid;
					assetidabcode[assetid] = code;
				}
				else // No existing stock
				{
					numinserted++;

					// Adding now so we don't have to get the stock object if we're checking for changes for this one (ie if we've just inserted it, no need to do a check for changes
					abcodes[code] = 1;
					abcodeassetid[code] = assetid;
					abcodeclientdb[code] = clientdb;
					assetidabcode[assetid] = code;
					LoadArraySingleParam[0] = code;
					// For a new asset any stored timestamps are reset to zero, so the change test
					// below always writes its line.
					if (!assetlastupdateds.ContainsKey(assetid))
					{
						assetlastupdateds.Add(assetid, new Dictionary<string, int>());
					}
					assetlastupdateds[assetid]["asset"] = 0;
					assetlastupdateds[assetid]["issuer"] = 0;
					assetlastupdateds[assetid]["assetequitydetail"] = 0;
					assetlastupdateds[assetid]["assetoptiondetail"] = 0;
					assetlastupdateds[assetid]["assetinterestbearingdetail"] = 0;
					assetlastupdateds[assetid]["assetwarrantdetail"] = 0;
					assetlastupdateds[assetid]["assetfuturedetail"] = 0;
                }

				// MARKETID
				index = false;
				groupid = 255;
				marketid = 255;

				// EXCHANGE
				switch (exchid)
				{
					case 245:
						marketid = 0;
						break;
					case 229:
						marketid = 1;
						break;
					case 41:
						marketid = 2;
						break;
					case 367:
						marketid = 3;
						break;
					case 255:
						marketid = 4;
						break;
					case 23:
						marketid = 5;
						break;
					case 340:
						marketid = 6;
						break;
					case 42: // CME
						marketid = 10;
						break;
					case 163:
						marketid = 15;
						break;
					case 369:
						marketid = 16;
						break;
					case 192:
						marketid = 20;
						break;
					case 1:
						marketid = 21;
						break;
					case 285:
						marketid = 25;
						break;
					case 91:
						marketid = 35;
						break;
					case 92:
					case 94:
					case 102:
					case 244:
						marketid = 36;
						break;
					case 126:
					case 130:
					case 363:
						marketid = 37;
						break;
					case 185:
						marketid = 38;
						break;
					case 148:
						marketid = 39;
						break;
					case 334:
						marketid = 40;
						break;
					case 12:
					case 155:
						marketid = 41;
						break;
					case 243:
						marketid = 42;
						break;
					case 168:
						marketid = 43;
						break;
					case 177:
					case 365:
						marketid = 44;
						break;
					case 183:
					case 343:
						marketid = 45;
						break;
					case 190:
						marketid = 46;
						break;
					case 211:
						marketid = 47;
						break;
					case 221:
						marketid = 48;
						break;
					case 370:
						marketid = 49;
						break;
					case 287:
						marketid = 50;
						break;
					case 294:
						marketid = 51;
						break;
				}

				switch (assetbasetypeid)
				{
					case 2:
						groupid = 14;
						break;
					case 3:
						groupid = 10;
						break;
					case 5:
						groupid = 13;
						break;
					case 6:
						groupid = 7;
						break;
				}

				switch (assetsubtype1)
				{
					case 2:
						groupid = 8;
						break;
					case 4:
						groupid = 36;
						break;
				}

				switch (assetsubtype2)
				{
					case 1:
						groupid = 0;
						break;
					case 3:
						groupid = 34;
						break;
					case 4:
						groupid = 35;
						break;
					case 5:
					case 7:
						groupid = 25;
						break;
				}

				switch (assetsubtype3)
				{
					case 1:
						groupid = 1;
						break;
					case 2:
						groupid = 2;
						break;
					case 3:
						groupid = 3;
						break;
					case 4:
						groupid = 4;
						break;
					case 5:
						groupid = 5;
						break;
					case 6:
						groupid = 6;
						break;
				}

				// GROUP

				switch (assettypeid)
				{
					case 10:
						// Fully Paid Ordinary/Common Units
						groupid = 25;
						break;
					case 9:
						// Hybrid
						groupid = 25;
						break;
					case 46:
						// Preference Shares
						groupid = 30;
						break;
					case 47:
						// Preference Shares - Redeemable
						groupid = 31;
						break;
					case 48:
						// Capital Notes
						groupid = 30;
						break;
					case 49:
						// Capital Notes - Redeemable
						groupid = 31;
						break;
					case 55:
						// Subordinated Notes
						groupid = 30;
						break;
					case 56:
						// Subordinated Notes - Redeemable
						groupid = 31;
						break;
					case 54:
						// Reset Preference Shares
						groupid = 31;
						break;
					case 200:
						// Bond Options
						groupid = 30;
						break;
					case 90:
					case 92:
					case 94:
						// Preference Shares - Class A
						groupid = 20;
						break;
					case 91:
					case 93:
					case 96:
						// Preference Shares - Class B
						groupid = 21;
						break;
					case 95:
						// Instalment Receipts
						groupid = 22;
						break;
					case 989:
					case 990:
					case 991:
					case 993:
						marketid = 31;
						groupid = 10;
						break;
					case 994:
						// Legal PP
						marketid = 30;
						groupid = 19;
						break;
					case 995:
						// PP Stapled Electronic Fully Paid Ordinary Shares
						marketid = 30;
						groupid = 18;
						break;
					case 996:
						// 1 day index future
						groupid = 12;
						break;
					case 997:
					case 998:
						// Warrants
						groupid = 11;
						break;
					case 999:
						// Market Index
						groupid = 9;
						index = true;
						break;
				}

				switch (categoryid1)
				{
					case 4: // cfd
						groupid = 9;
						break;
					case 6: // warrant
						groupid = 12;
						break;
					case 16: // adr
						marketid = 75;
						break;
					case 17: // cdi
						marketid = 76;
						break;
					case 18: // hdr
						marketid = 77;
						break;
					case 19: // cvr
						marketid = 78;
						break;
					case 20: // ddr
						marketid = 79;
						break;
					case 21: // sdr
						marketid = 80;
						break;
					case 22: // sr
						marketid = 81;
						break;
					case 58: // otc
						marketid = 82;
						groupid = 13;
						break;
					case 23: // eft
						marketid = 120;
						break;
					case 24: // enl
						marketid = 121;
						break;
					case 25: // hff
						marketid = 141;
						break;
					case 30: // lpp
						marketid = 143;
						break;
					case 31: // nrs
						marketid = 135;
						break;
					case 32: // par
						marketid = 136;
						break;
					case 33: // ppt
						marketid = 137;
						break;
					case 34: // pro
						marketid = 138;
						break;
					case 35: // pse
						marketid = 139;
						break;
					case 36: // pst
						marketid = 140;
						break;
					case 37: // rei
						marketid = 142;
						break;
					case 39: // ueq
						marketid = 131;
						break;
					case 40: // uit
						marketid = 132;
						break;
					case 41: // utr
						marketid = 134;
						break;
					case 43: // a&p
						marketid = 125;
						break;
					case 44: // bio
						marketid = 126;
						break;
					case 45: // bkg
						marketid = 127;
						break;
					case 46: // bmp
						marketid = 128;
						break;
					case 47: // ban
						marketid = 124;
						break;
					case 50: // com
						marketid = 144;
						break;
					case 53: // mit
						marketid = 133;
						break;
					case 8: // eqt
						marketid = 130;
						break;
					case 10: // alw
						marketid = 123;
						break;
					case 11: // eqt
						marketid = 130;
						break;
					case 12: // cf
						marketid = 122;
						break;
					case 13: // eqt
						marketid = 130;
						break;
					case 14: // eqt
						marketid = 130;
						break;
					case 15: // eqt
						marketid = 130;
						break;
					case 59: // option
						marketid = 147;
						groupid = 13;
						break;
					case 54: // nav
						marketid = 146;
						break;
					case 9: // div
						marketid = 129;
						break;
					case 60: // afc
						marketid = 165;
						break;
				}

				// The client db settings override anything set by exchange or category. The
				// cashforward and the index/extras dbs only fill marketid when nothing earlier set
				// it.
				switch (clientdb)
				{
					case "asxeto":
						marketid = 12;
						break;
					case "asxwarrant":
						marketid = 13;
						break;
					case "future":
						groupid = 14;
						if (exchid == 42) // CME
							marketid = 50;
						if (exchid == 285)
							marketid = 51;
						break;
					case "lmefuture":
						groupid = 14;
						break;
					case "contfuture":
						groupid = 17;
						if (exchid == 42) // CME
							marketid = 50;
						if (exchid == 285)
							marketid = 51;
						break;
					case "usercontfuture":
						groupid = 16;
						if (exchid == 42) // CME
							marketid = 50;
						if (exchid == 285)
							marketid = 51;
						break;
					case "cashforward":
						if (marketid == 255)
							marketid = 31;
						break;
					case "asxindex":
					case "asxextras":
						if (marketid == 255)
							marketid = 82;
						break;
					case "usindex":
					case "usextras":
						if (marketid == 255)
							marketid = 145;
						break;
					case "jseindex":
						marketid = 85;
						break;
					case "lseindex":
						marketid = 95;
						break;
					case "sgxindex":
						marketid = 105;
						break;
					case "worldindex":
						marketid = 115;
						break;
				}

				// Records with recordstatus >= 100 get their own market (or group, for futures)
				// per client db. This overrides everything above.
				if (recordstatus >= 100)
				{
					switch (clientdb)
					{
						case "asx":
							marketid = 14;
							break;
						case "jse":
							marketid = 19;
							break;
						case "sgx":
							marketid = 29;
							break;
						case "us":
							marketid = 9;
							break;
						case "lse":
							marketid = 24;
							break;
						case "lmefuture":
						case "future":
							groupid = 15;
							break;
					}
				}

                // A zero "asset" timestamp marks a record that has never been synchronised.
                // Indexes are added directly here so the Index flag can be set, since the import
                // line has no column for it.
                if (assetlastupdateds[assetid]["asset"] == 0)
                {
                    if (index)
                    {
                        stock = null;
                        stock = brokerType.InvokeMember("Add", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
                        UpdateABStockBool("Index", index, stock, 1);
                    }
                }

				// Write an import line for the stock if any of its records changed since the last sync
				if (   assetlastupdated   > assetlastupdateds[assetid]["asset"]
					|| issuerlastupdated  > assetlastupdateds[assetid]["issuer"]
					|| assetequitydetaillastupdated > assetlastupdateds[assetid]["assetequitydetail"]
					|| assetoptiondetaillastupdated > assetlastupdateds[assetid]["assetoptiondetail"]
					|| assetinterestbearingdetaillastupdated > assetlastupdateds[assetid]["assetinterestbearingdetail"])
				{
					// A stored "asset" timestamp of zero means this is an insert, which was
					// already counted, so only records synchronised before count as changes.
					if (assetlastupdateds[assetid]["asset"] != 0)
						numchanges++;

					fullname = "\"" + issuername + " " + description + "\"";

					string alias = "";
					// In tester mode the alias holds the client db and asset id. Otherwise, an
					// empty quoted alias is written.
					if (Alvolix.G.Cfg.PS.TesterCat > 2)
						alias = "db " + clientdb + " assetid " + assetid.ToString();
					else
						alias = "\"\"";

					// Codes starting with '#' are quoted in the import line.
					if (code.StartsWith("#"))
						code = "\"" + code + "\"";

					string separator = "\t";
					// Tab-separated fields must match the $FORMAT header written in
					// ProcessAllClientDBs, in the same order. The icb column is appended only when
					// the header also has it, i.e. when the version string compares at or above
					// "5.59".
					string line = code + separator + fullname + separator + alias + separator + marketid + separator + groupid + separator + (double)issue + separator + gics + separator + currency + separator + roundlotsize;
					if (abversion.CompareTo("5.59") >= 0)
						line = line + separator + icb;
					// The line is keyed by the final code, so a later asset with the same code in
					// another client db replaces the earlier line rather than adding a duplicate.
					AbSymbols[code] = line;

					//Add change inforation
					assetlastupdateds[assetid]["asset"] = assetlastupdated;
					assetlastupdateds[assetid]["issuer"] = issuerlastupdated;
					assetlastupdateds[assetid]["assetequitydetail"] = assetequitydetaillastupdated;
					assetlastupdateds[assetid]["assetoptiondetail"] = assetoptiondetaillastupdated;
					assetlastupdateds[assetid]["assetinterestbearingdetail"] = assetinterestbearingdetaillastupdated;
				}

				stock = null;
				tasset.Next();
			}
			tasset.Close();
			tasset = null;

			// The value returned is the running total of changes held by the ref counter, not the
			// count for this call.
			return numchanges;
		}

		/// <summary>
		/// Process the  Asset for our AmiBroker workspace.
		/// </summary>
		/// <param name="s">String.</param>
		/// <param name="abcodes">List of AmiBroker codes.</param>
		/// <param name="abcodeassetid">Integer list.</param>
		/// <param name="abcodeclientdb">String list.</param>
		/// <param name="assetidabcode">String list.</param>
		/// <param name="clientdbsuffix">String list.</param>
		/// <param name="assetlastupdateds">List of Integer Dictionary objects.</param>
		/// <param name="numinserted">Integer.</param>
		/// <param name="numchanges">Integer.</param>
		/// <param name="stocks">Object.</param>
		/// <param name="LoadArraySingleParam">Object array.</param>
		/// <param name="clientdb">String.</param>
		/// <param name="dbcore">NGDB sqlite db.</param>
		private void ProcessAssetsOld(ref string s, Dictionary<string, int> abcodes, Dictionary<string, int> abcodeassetid, Dictionary<string, string> abcodeclientdb, Dictionary<int, string> assetidabcode, Dictionary<string, string> clientdbsuffix, Dictionary<int, Dictionary<string, int>> assetlastupdateds, ref int numinserted, ref int numchanges, object stocks, object[] LoadArraySingleParam, string clientdb, NGDB dbcore)
		{
			if (!dbcore.ExistsTable("asset"))
				return;
			NGTable tasset = null;
			
			tasset = new NGTable(dbcore.dbCon, "SELECT a1.assetid,a1.code,i1.issuername,a1.description,a1.assettypeid,COALESCE(i1.gics,0),COALESCE(i1.icb,''),COALESCE(a2.issue,a3.issue,a4.issue,0) as issue,COALESCE(a1.currency,''),a1.exchid,COALESCE(a1.categoryid1,0),COALESCE(a1.categoryid2,0),COALESCE(a1.lastupdated,0),COALESCE(i1.lastupdated,0),COALESCE(a2.lastupdated,0),COALESCE(a3.lastupdated,0),COALESCE(a4.lastupdated,0),a1.assetbasetypeid,a1.assetsubtype1id,a1.assetsubtype2id,a1.assetsubtype3id,a1.statuscodeid FROM (asset a1,issuer i1) LEFT JOIN assetequitydetail a2 ON a2.assetid=a1.assetid LEFT JOIN assetinterestbearingdetail a3 ON a3.assetid=a1.assetid LEFT JOIN assetoptiondetail a4 ON a4.assetid=a1.assetid WHERE a1.issuerid=i1.issuerid AND a1.recordstatus=1 ORDER BY a1.code");
			object stock = null;

			while (!tasset.EOF)
			{
				assetid = tasset.FieldAsInteger(0);
				code = tasset.FieldAsString(1);
				issuername = tasset.FieldNAsString(2); // some assets have no issuer name! in asx delisted
				string description = tasset.FieldNAsString(3);
				int assettypeid = tasset.FieldAsInteger(4);
				int? gics = tasset.FieldNAsInteger(5);
				string gicsstring;
				// A null gics is written to AmiBroker as "00000000".
				if (gics == null)
					gicsstring = "00000000";
				else
					gicsstring = gics.ToString();

				string icb = tasset.FieldNAsString(6);
				if (icb == null)
					icb = "";

				float issue = tasset.FieldAsSingle(7);
				string currency = tasset.FieldNAsString(8);
				if (currency == null)
					currency = "";

				int? exchid = tasset.FieldAsInteger(9);
				int? categoryid1 = tasset.FieldNAsInteger(10);
				int? categoryid2 = tasset.FieldNAsInteger(11);

				int assetlastupdated = tasset.FieldAsInteger(12);
				int issuerlastupdated = tasset.FieldAsInteger(13);
				int assetequitydetaillastupdated = tasset.FieldAsInteger(14);
				int assetinterestbearingdetaillastupdated = tasset.FieldAsInteger(15);
				int assetoptiondetaillastupdated = tasset.FieldAsInteger(16);

				int assetbasetypeid = tasset.FieldAsInteger(17);
				int? assetsubtype1 = tasset.FieldNAsInteger(18);
				int? assetsubtype2 = tasset.FieldNAsInteger(19);
				int? assetsubtype3 = tasset.FieldNAsInteger(20);

				int recordstatus = tasset.FieldAsInteger(21);

				// MARKETID
				int marketid = 255;
				// GROUPID
				int groupid = 255;
				int newrecord = 0;
				int cnt = 0;
				bool index = false;

				// ROUNDLOTSIZE
				// 1 rather than 0, futures were broken with 0 (no trades)
				int roundlotsize = 1;

				// HANDLE CLIENTDB
				if (clientdbsuffix.ContainsKey(clientdb))
					code = code + clientdbsuffix[clientdb];

				if (assetidabcode.ContainsKey(assetid))
				{
					if (assetidabcode[assetid] != code) // code renamed in core_
					{
						// Cross this out in our existing list
						string oldabstock = assetidabcode[assetid];

						if (abcodes.ContainsKey(code)) // is that code in AB, due to accidental pair symbols in asx, eg ABL in asx and ABL in asx-we
						{
							LoadArraySingleParam[0] = code;
							brokerType.InvokeMember("Remove", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
							abcodeassetid.Remove(code);
							abcodes.Remove(code);
						}

						abcodes.Remove(oldabstock);
						abcodeassetid.Remove(oldabstock);
						abcodeclientdb.Remove(oldabstock);


						LoadArraySingleParam[0] = oldabstock;
						stock = brokerType.InvokeMember("Item", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);

						LoadArraySingleParam[0] = code; // rename it to the new code
						brokerType.InvokeMember("Ticker", BindingFlags.SetProperty, null, stock, LoadArraySingleParam);

						RenameABNotesFolder(oldabstock, code);
					}

					// Existing stock, in our assetmapping (stockmapping here) => no need to add... except it may not have existed...
					abcodes[code] = 1;
					abcodeclientdb[code] = clientdb;
					abcodeassetid[code] = assetid;
					assetidabcode[assetid] = code;
				}
				else // No existing stock
				{
					newrecord = 1;

					// Adding now so we don't have to get the stock object if we're checking for changes for this one (ie if we've just inserted it, no need to do a check for changes
					abcodes[code] = 1;
					abcodeassetid[code] = assetid;
					abcodeclientdb[code] = clientdb;
					assetidabcode[assetid] = code;
					LoadArraySingleParam[0] = code;
					if (!assetlastupdateds.ContainsKey(assetid))
					{
						assetlastupdateds.Add(assetid, new Dictionary<string, int>());
					}
					assetlastupdateds[assetid]["asset"] = 0;
					assetlastupdateds[assetid]["issuer"] = 0;
					assetlastupdateds[assetid]["assetequitydetail"] = 0;
					assetlastupdateds[assetid]["assetoptiondetail"] = 0;
					assetlastupdateds[assetid]["assetinterestbearingdetail"] = 0;
					assetlastupdateds[assetid]["assetwarrantdetail"] = 0;
					assetlastupdateds[assetid]["assetfuturedetail"] = 0;

					// Here new stocks are added through OLE as soon as they are seen. The
					// properties are then set one by one below, instead of through an import file.
					stock = brokerType.InvokeMember("Add", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
				}

				// MARKETID
				index = false;
				groupid = 255;
				marketid = 255;

				// EXCHANGE
				switch (exchid)
				{
					case 245:
						marketid = 0;
						break;
					case 229:
						marketid = 1;
						break;
					case 41:
						marketid = 2;
						break;
					case 367:
						marketid = 3;
						break;
					case 255:
						marketid = 4;
						break;
					case 23:
						marketid = 5;
						break;
					case 340:
						marketid = 6;
						break;
					case 42: // CME
						marketid = 10;
						break;
					case 163:
						marketid = 15;
						break;
					case 369:
						marketid = 16;
						break;
					case 192:
						marketid = 20;
						break;
					case 1:
						marketid = 21;
						break;
					case 285:
						marketid = 25;
						break;
					case 91:
						marketid = 35;
						break;
					case 92:
					case 94:
					case 102:
					case 244:
						marketid = 36;
						break;
					case 126:
					case 130:
					case 363:
						marketid = 37;
						break;
					case 185:
						marketid = 38;
						break;
					case 148:
						marketid = 39;
						break;
					case 334:
						marketid = 40;
						break;
					case 12:
					case 155:
						marketid = 41;
						break;
					case 243:
						marketid = 42;
						break;
					case 168:
						marketid = 43;
						break;
					case 177:
					case 365:
						marketid = 44;
						break;
					case 183:
					case 343:
						marketid = 45;
						break;
					case 190:
						marketid = 46;
						break;
					case 211:
						marketid = 47;
						break;
					case 221:
						marketid = 48;
						break;
					case 370:
						marketid = 49;
						break;
					case 287:
						marketid = 50;
						break;
					case 294:
						marketid = 51;
						break;
				}

				switch (assetbasetypeid)
				{
					case 2:
						groupid = 14;
						break;
					case 3:
						groupid = 10;
						break;
					case 5:
						groupid = 13;
						break;
					case 6:
						groupid = 7;
						break;
				}

				switch (assetsubtype1)
				{
					case 2:
						groupid = 8;
						break;
					case 4:
						groupid = 36;
						break;
				}

				switch (assetsubtype2)
				{
					case 1:
						groupid = 0;
						break;
					case 3:
						groupid = 34;
						break;
					case 4:
						groupid = 35;
						break;
					case 5:
					case 7:
						groupid = 25;
						break;
				}

				switch (assetsubtype3)
				{
					case 1:
						groupid = 1;
						break;
					case 2:
						groupid = 2;
						break;
					case 3:
						groupid = 3;
						break;
					case 4:
						groupid = 4;
						break;
					case 5:
						groupid = 5;
						break;
					case 6:
						groupid = 6;
						break;
				}

				// GROUP

				switch (assettypeid)
				{
					case 10:
						// Fully Paid Ordinary/Common Units
						groupid = 25;
						break;
					case 9:
						// Hybrid
						groupid = 25;
						break;
					case 46:
						// Preference Shares
						groupid = 30;
						break;
					case 47:
						// Preference Shares - Redeemable
						groupid = 31;
						break;
					case 48:
						// Capital Notes
						groupid = 30;
						break;
					case 49:
						// Capital Notes - Redeemable
						groupid = 31;
						break;
					case 55:
						// Subordinated Notes
						groupid = 30;
						break;
					case 56:
						// Subordinated Notes - Redeemable
						groupid = 31;
						break;
					case 54:
						// Reset Preference Shares
						groupid = 31;
						break;
					case 200:
						// Bond Options
						groupid = 30;
						break;
					case 90:
					case 92:
					case 94:
						// Preference Shares - Class A
						groupid = 20;
						break;
					case 91:
					case 93:
					case 96:
						// Preference Shares - Class B
						groupid = 21;
						break;
					case 95:
						// Instalment Receipts
						groupid = 22;
						break;
					case 989:
					case 990:
					case 991:
					case 993:
						marketid = 31;
						// In this path those asset types get group 14, whereas ProcessAssets uses
						// group 10.
						groupid = 14;
						break;
					case 994:
						// Legal PP
						marketid = 30;
						groupid = 19;
						break;
					case 995:
						// PP Stapled Electronic Fully Paid Ordinary Shares
						marketid = 30;
						groupid = 18;
						break;
					case 996:
						// 1 day index future
						groupid = 12;
						break;
					case 997:
					case 998:
						// Warrants
						groupid = 11;
						break;
					case 999:
						// Market Index
						groupid = 9;
						index = true;
						break;
				}

				switch (categoryid1)
				{
					case 4: // cfd
						groupid = 9;
						break;
					case 6: // warrant
						groupid = 12;
						break;
					case 16: // adr
						marketid = 75;
						break;
					case 17: // cdi
						marketid = 76;
						break;
					case 18: // hdr
						marketid = 77;
						break;
					case 19: // cvr
						marketid = 78;
						break;
					case 20: // ddr
						marketid = 79;
						break;
					case 21: // sdr
						marketid = 80;
						break;
					case 22: // sr
						marketid = 81;
						break;
					case 58: // otc
						marketid = 82;
						groupid = 13;
						break;
					case 23: // eft
						marketid = 120;
						break;
					case 24: // enl
						marketid = 121;
						break;
					case 25: // hff
						marketid = 141;
						break;
					case 30: // lpp
						marketid = 143;
						break;
					case 31: // nrs
						marketid = 135;
						break;
					case 32: // par
						marketid = 136;
						break;
					case 33: // ppt
						marketid = 137;
						break;
					case 34: // pro
						marketid = 138;
						break;
					case 35: // pse
						marketid = 139;
						break;
					case 36: // pst
						marketid = 140;
						break;
					case 37: // rei
						marketid = 142;
						break;
					case 39: // ueq
						marketid = 131;
						break;
					case 40: // uit
						marketid = 132;
						break;
					case 41: // utr
						marketid = 134;
						break;
					case 43: // a&p
						marketid = 125;
						break;
					case 44: // bio
						marketid = 126;
						break;
					case 45: // bkg
						marketid = 127;
						break;
					case 46: // bmp
						marketid = 128;
						break;
					case 47: // ban
						marketid = 124;
						break;
					case 50: // com
						marketid = 144;
						break;
					case 53: // mit
						marketid = 133;
						break;
					case 8: // eqt
						marketid = 130;
						break;
					case 10: // alw
						marketid = 123;
						break;
					case 11: // eqt
						marketid = 130;
						break;
					case 12: // cf
						marketid = 122;
						break;
					case 13: // eqt
						marketid = 130;
						break;
					case 14: // eqt
						marketid = 130;
						break;
					case 15: // eqt
						marketid = 130;
						break;
					case 59: // option
						marketid = 147;
						groupid = 13;
						break;
					case 54: // nav
						marketid = 146;
						break;
					case 9: // div
						marketid = 129;
						break;
					case 60: // afc
						marketid = 165;
						break;
				}

				switch (clientdb)
				{
					case "asxeto":
						marketid = 12;
						break;
					case "asxwarrant":
						marketid = 13;
						break;
					case "future":
						groupid = 14;
						if (exchid == 42) // CME
							marketid = 50;
						if (exchid == 285)
							marketid = 51;
						break;
					case "lmefuture":
						groupid = 14;
						break;
					case "contfuture":
						groupid = 17;
						if (exchid == 42) // CME
							marketid = 50;
						if (exchid == 285)
							marketid = 51;
						break;
					case "usercontfuture":
						groupid = 16;
						if (exchid == 42) // CME
							marketid = 50;
						if (exchid == 285)
							marketid = 51;
						break;
					case "cashforward":
						if (marketid == 255)
							marketid = 31;
						break;
					case "asxindex":
					case "asxextras":
						if (marketid == 255)
							marketid = 82;
						break;
					case "usindex":
					case "usextras":
						if (marketid == 255)
							marketid = 145;
						break;
					case "jseindex":
						marketid = 85;
						break;
					case "lseindex":
						marketid = 95;
						break;
					case "sgxindex":
						marketid = 105;
						break;
					case "worldindex":
						marketid = 115;
						break;
				}

				if (recordstatus >= 100)
				{
					switch (clientdb)
					{
						case "asx":
							marketid = 14;
							break;
						case "jse":
							marketid = 19;
							break;
						case "sgx":
							marketid = 29;
							break;
						case "us":
							marketid = 9;
							break;
						case "lse":
							marketid = 24;
							break;
						case "lmefuture":
						case "future":
							groupid = 15;
							break;
					}
				}

				// Update the stock if any of its records changed since the last sync
				if (assetlastupdated > assetlastupdateds[assetid]["asset"]
					|| issuerlastupdated > assetlastupdateds[assetid]["issuer"]
					|| assetequitydetaillastupdated > assetlastupdateds[assetid]["assetequitydetail"]
					|| assetoptiondetaillastupdated > assetlastupdateds[assetid]["assetoptiondetail"]
					|| assetinterestbearingdetaillastupdated > assetlastupdateds[assetid]["assetinterestbearingdetail"])
				{
					// An existing stock's object is only fetched when something changed, so
					// unchanged stocks cost no OLE call.
					if (stock == null)
					{
						LoadArraySingleParam[0] = code;
						stock = brokerType.InvokeMember("Item", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
					}

					fullname = issuername + " " + description;

					cnt += UpdateABStockString("FullName", fullname, stock, newrecord);
					cnt += UpdateABStockFloat("SharesOut", (float)issue, stock, newrecord);
					cnt += UpdateABStockString("Currency", currency, stock, newrecord);
					cnt += UpdateABStockFloat("RoundLotSize", (float)roundlotsize, stock, newrecord);
					cnt += UpdateABStockInt("GroupID", groupid, stock, newrecord);
					cnt += UpdateABStockBool("Index", index, stock, newrecord);
					cnt += UpdateABStockInt("MarketID", marketid, stock, newrecord);
					cnt += UpdateABStockString("GICS", gicsstring, stock, newrecord);
					try
					{
						cnt += UpdateABStockString("ICB", icb, stock, newrecord);
					}
					catch
					{
						// ICB might require AB v5.59
					}
					if (Alvolix.G.Cfg.PS.TesterCat > 2)
						cnt += UpdateABStockString("Alias", "db " + clientdb + " assetid " + assetid.ToString(), stock, newrecord);

					//Add change inforation
					assetlastupdateds[assetid]["asset"] = assetlastupdated;
					assetlastupdateds[assetid]["issuer"] = issuerlastupdated;
					assetlastupdateds[assetid]["assetequitydetail"] = assetequitydetaillastupdated;
					assetlastupdateds[assetid]["assetoptiondetail"] = assetoptiondetaillastupdated;
					assetlastupdateds[assetid]["assetinterestbearingdetail"] = assetinterestbearingdetaillastupdated;
				}

				// A stock counts as changed only if at least one property write actually took
				// place.
				if (newrecord == 1)
				{
					if (Alvolix.G.Cfg.PS.TesterCat >= 2)
						Alvolix.G.Cfg.AddMbLine("[Tester] Inserted " + code + " clientdb " + clientdb, true, false, true);
					numinserted++;
				}
				else if (cnt > 0)
				{
					if (Alvolix.G.Cfg.PS.TesterCat >= 2)
						Alvolix.G.Cfg.AddMbLine("[Tester] Changed " + code + " clientdb " + clientdb, true, false, true);
					numchanges++;
				}

				stock = null;
				tasset.Next();
			}
			tasset.Close();
			tasset = null;
		}

		/// <summary>
		/// Create the watchlist per the user database request.
		/// </summary>
		/// <param name="path">String.</param>
		/// <param name="clientdbsuffix">String List.</param>
		/// <param name="clientdb">String.</param>
		/// <param name="dbcore">NGDB sqlite db.</param>
		/// <param name="db">NGDB sqlite db.</param>
		/// <param name="workspaceid">The unique workspace ID.</param>
		/// <remarks>
		/// Runs the queries of the navigation groups marked as AmiBroker
		/// watchlists and writes the resulting codes as watchlists in AmiBroker.
		/// </remarks>
		private void CreateWatchLists(string path, Dictionary<string, string> clientdbsuffix, string clientdb, NGDB dbcore, NGDB db, int workspaceid)
		{
			string sql;
			StreamWriter tw = null;

			if (!dbcore.ExistsTable("navigationgroup"))
				return;

			// invalidate existing watchlists for this db
			db.ExecSQL("UPDATE watchlist SET processed=0 WHERE workspaceid=" + workspaceid + " AND clientdb='" + SqlEscape(clientdb) + "'");
			db.Commit();

			// Only navigation groups flagged as AmiBroker watchlists and having a query are used.
			// Each query's second column is taken as the code.
			NGTable tnav = new NGTable(dbcore.dbCon, "SELECT description,corequery,navid FROM navigationgroup WHERE amibrokerwatchlist=1 AND corequery IS NOT NULL AND recordstatus=1");
			while (!tnav.EOF)
			{
				string desc = tnav.FieldAsString(0);
				// no \ or / in the file name

				desc = desc.Replace("\\", " ");
				desc = desc.Replace("/", " ");

				string corequery = tnav.FieldAsString(1);
				int navid = tnav.FieldAsInteger(2);
				NGTable qresult;

				try
				{
					qresult = new NGTable(dbcore.dbCon, corequery);

					// Open streamwriter here
					tw = System.IO.File.CreateText(path + @"\WatchLists\" + desc + ".tls");
					// Collect the codes, then write them sorted
					List<string> codes = new List<string>(); ;
					while (!qresult.EOF)
					{
						code = qresult.FieldAsString(1);
						// The same suffix as in ProcessAssets is applied, so the watchlist entries
						// match the tickers in AmiBroker.
						if (clientdbsuffix.ContainsKey(clientdb))
							code = code + clientdbsuffix[clientdb];

						codes.Add(code);
						qresult.Next();
					}
					qresult.Close();
					codes.Sort();
					foreach (string sline in codes)
					{
						tw.WriteLine(sline); 
					}
					tw.Close();

					// Remove any existing watchlist entry with this navid for this workspace and clientdb, whose name is different now
					sql = "SELECT abwatchlistfilename FROM watchlist WHERE workspaceid=" + workspaceid + " AND navid=" + navid;
					NGTable twatchlist = new NGTable(db.dbCon, sql);
					while (!twatchlist.EOF)
					{
						string abwatchlistfilename = twatchlist.FieldAsString(0);
						// If a navigation group was renamed, its old .tls file is deleted and its
						// index.txt entry is replaced in place. This keeps the list's position in
						// the index.
						if (abwatchlistfilename != desc)
						{
							File.Delete(path + @"\WatchLists\" + abwatchlistfilename + ".tls");
							ReplaceLineInFile(path + @"\WatchLists\" + "index.txt", abwatchlistfilename, desc);
						}
						twatchlist.Next();
					}

					// Add our watchlist entry to ngdb now
					sql = "REPLACE INTO watchlist (workspaceid,navid,clientdb,abwatchlistfilename,processed) VALUES (" + workspaceid + "," + navid + ",'" + SqlEscape(clientdb) + "','" + SqlEscape(desc) + "',1)";
					db.ExecSQL(sql);
					db.Commit();

				}
				catch
				{
					string s=("Problem with AB watchlist query/writing watchlist " + desc);
					Alvolix.G.Cfg.AddMbLine(s, true, false, true);
				}
				tnav.Next();
			}
			tnav.Close();


			// Remove unprocessed watchlists and their .tls files
			string sqlwatchlist = "SELECT abwatchlistfilename FROM watchlist WHERE workspaceid=" + workspaceid + " AND clientdb='" + SqlEscape(clientdb) + "' AND processed=0";
			NGTable twatch = new NGTable(db.dbCon, sqlwatchlist);
			while (!twatch.EOF)
			{
				string abwatchlistfilename = twatch.FieldAsString(0);
				File.Delete(path + @"\WatchLists\" + abwatchlistfilename + ".tls");
				twatch.Next();
				// An empty replacement removes the line from index.txt.
				ReplaceLineInFile(path + @"\WatchLists\" + "index.txt", abwatchlistfilename, "");
			}

			sql = "DELETE FROM watchlist WHERE workspaceid=" + workspaceid + " AND clientdb='" + SqlEscape(clientdb) + "' AND processed=0";
			db.ExecSQL(sql);
			db.Commit();
		}

		/// <summary>
		/// If AB notes existed for the old symbol, this method moves 
		/// the old notes to the new symbol.
		/// </summary>
		/// <param name="oldcode">String</param>
		/// <param name="code">String</param>
		private void RenameABNotesFolder(string oldcode, string code)
		{
			try
			{
                string notesfolder = (string)Alvolix.Utils.NgRegUtils.readRegValue(Registry.CurrentUser, "Software\\TJP\\Broker\\Defaults", "LastGoodPath", "") + "\\Notes";
				string oldnotesfile = notesfolder + "\\" + oldcode + ".txt";
				// Notes are looked up in the Notes folder under the AmiBroker install path. If
				// there is no notes file for the old code, nothing happens.
				if (Directory.Exists(notesfolder) && File.Exists(oldnotesfile))
				{
					string notesfile = notesfolder + "\\" + code + ".txt";

					StringBuilder sb = new StringBuilder();
					string[] lines = File.ReadAllLines(oldnotesfile);
					
					// The old notes are appended under a separator header, so any notes already
					// held for the new code are kept.
					File.AppendAllText(notesfile, "---------------------------------------------------------------\r\n");
					File.AppendAllText(notesfile, "Notes from previous symbol " + oldcode +  "\r\n");
					File.AppendAllText(notesfile, "---------------------------------------------------------------\r\n");

					foreach (string line in lines)
					{
						sb.Append(line + "\r\n");
					}
					File.AppendAllText(notesfile, sb.ToString());

					// The old file is deleted only after the append succeeded. Any error is
					// swallowed, and the rename goes ahead anyway.
					File.Delete(oldnotesfile);
					Alvolix.G.Cfg.AddLogLine("AB: Inserted notes from " + oldnotesfile + " into " + notesfile);
				}
			}
			catch
			{
			}
			
		}

		/// <summary>
		/// This method will replace an existing line in our AmiBroker file for symbol changes.
		/// </summary>
		/// <param name="filePath">String</param>
		/// <param name="searchText">String</param>
		/// <param name="replaceText">String</param>
		/// <remarks>
		/// This method is normally called when the watch lists are finalised.
		/// </remarks>
		public static void ReplaceLineInFile(string filePath, string searchText, string replaceText)
		{
			StringBuilder sb = new StringBuilder();
			string[] lines = File.ReadAllLines(filePath);

			foreach (var line in lines)
			{
				// Lines are matched exactly, case included. Every matching line is replaced, and
				// the file is always rewritten with CRLF endings.
				if (line == searchText)
				{
					if (replaceText != "")
						sb.Append(replaceText + "\r\n");
				}
				else
					sb.Append(line + "\r\n");
			}
			File.WriteAllText(filePath, sb.ToString());
		}

		/// <summary>
		/// Updates the user db sqlite asset record.
		/// </summary>
		/// <param name="t1">DateTime</param>
		/// <param name="s">String.</param>
		/// <param name="db">NGDB sqlite db.</param>
		/// <param name="workspaceid">Integer.</param>
		/// <param name="abcodeassetid">Integer list.</param>
		/// <param name="abcodeclientdb">String list.</param>
		/// <param name="assetlastupdateds">List of Integer Dictionary objects.</param>
		private static void UpdateUserAmiBrokerDB(ref DateTime t1, ref string s, NGDB db, int workspaceid, Dictionary<string, int> abcodeassetid, Dictionary<string, string> abcodeclientdb, Dictionary<int, Dictionary<string, int>> assetlastupdateds)
		{
			if (Alvolix.G.Cfg.PS.TesterCat > 1)
			{
				Alvolix.G.Cfg.AddLogLine("AB: Updating asset mapping for workspace " + workspaceid);
			}

			db.BeginTransaction();
			// Every mapping row is first zeroed. Rows whose codes still have an asset are filled
			// in again, and those left at 0 are deleted below. This runs as one transaction.
			db.ExecSQL("UPDATE assetmapping SET assetid=0 WHERE workspaceid=" + workspaceid);
			foreach (KeyValuePair<string, int> v in abcodeassetid)
			{
				// INSERT OR IGNORE creates the row only when needed. The UPDATE that follows then
				// sets all of its columns.
				db.ExecSQL("INSERT OR IGNORE INTO assetmapping (workspaceid,code) VALUES ('" + workspaceid + "','" + SqlEscape(v.Key) + "')");
				// Every assetid in abcodeassetid must have an assetlastupdateds entry. Those
				// entries come either from GrabExistingAssetMapping or from a new insert in
				// ProcessAssets.
				db.ExecSQL("UPDATE assetmapping SET clientdb='" + SqlEscape(abcodeclientdb[v.Key]) + "',assetid='" + v.Value
					+ "',assetlastupdated='" + assetlastupdateds[abcodeassetid[v.Key]]["asset"]
					+ "',issuerlastupdated='" + assetlastupdateds[abcodeassetid[v.Key]]["issuer"]
					+ "',assetequitydetaillastupdated='" + assetlastupdateds[abcodeassetid[v.Key]]["assetequitydetail"]
					+ "',assetoptiondetaillastupdated='" + assetlastupdateds[abcodeassetid[v.Key]]["assetoptiondetail"]
					+ "',assetwarrantdetaillastupdated='" + assetlastupdateds[abcodeassetid[v.Key]]["assetwarrantdetail"]
					+ "',assetfuturedetaillastupdated='" + assetlastupdateds[abcodeassetid[v.Key]]["assetfuturedetail"]
					+ "',assetinterestbearingdetaillastupdated='" + assetlastupdateds[abcodeassetid[v.Key]]["assetinterestbearingdetail"]
					+ "' WHERE workspaceid='" + workspaceid + "' AND code='" + SqlEscape(v.Key) + "'");
			}

			db.ExecSQL("DELETE FROM assetmapping WHERE workspaceid=" + workspaceid + " AND assetid=0");

			// lastchecked is set to the time Process started (t1), not to now. Core files written
			// during the run then still count as changed next time.
			s = string.Format(CultureInfo.CreateSpecificCulture("en-us"), "UPDATE workspaceclientdb SET lastchecked='{0}' WHERE workspaceid='{1}'", t1.ToOADate(), workspaceid.ToString());
			db.ExecSQL(s);

			db.Commit();

			if (Alvolix.G.Cfg.PS.TesterCat > 1)
			{
				Alvolix.G.Cfg.AddLogLine("AB: Finished asset mapping for workspace " + workspaceid);
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can be placed inside a quoted SQL literal.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The escaped value, empty for null.</returns>
		private static string SqlEscape(string value)
		{
			if (value == null)
				return "";
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Collect the existing asset mapping for AmiBroker.
		/// </summary>
		/// <param name="db">NGDB sqlite db.</param>
		/// <param name="workspaceid">Integer.</param>
		/// <param name="abcodes">List of AmiBroker codes.</param>
		/// <param name="abcodeassetid">Integer list.</param>
		/// <param name="abcodeclientdb">String list.</param>
		/// <param name="assetidabcode">String list.</param>
		/// <param name="assetlastupdateds">List of Integer Dictionary objects.</param>
		private void GrabExistingAssetMapping(NGDB db, int workspaceid, Dictionary<string, int> abcodes, Dictionary<string, int> abcodeassetid, Dictionary<string, string> abcodeclientdb, Dictionary<int, string> assetidabcode, Dictionary<int, Dictionary<string, int>> assetlastupdateds)
		{
			// Timestamps are loaded for every mapped asset. The code maps are filled in only for
			// codes AmiBroker still holds, so a mapping whose stock was deleted in AmiBroker is
			// re-imported as new.
			NGTable tstockmapping = new NGTable(db.dbCon, "SELECT code,clientdb,assetid,assetlastupdated,issuerlastupdated,assetequitydetaillastupdated,assetoptiondetaillastupdated,assetwarrantdetaillastupdated,assetfuturedetaillastupdated,assetinterestbearingdetaillastupdated FROM assetmapping WHERE workspaceid=" + workspaceid);
			while (!tstockmapping.EOF)
			{
				// Store existing records in memory for quick processing
				code = tstockmapping.FieldAsString(0);
				string clientdb = tstockmapping.FieldAsString(1);
				int assetid = tstockmapping.FieldAsInteger(2);
				if (!assetlastupdateds.ContainsKey(assetid))
				{
					assetlastupdateds.Add(assetid, new Dictionary<string, int>());
				}
				assetlastupdateds[assetid]["asset"] = tstockmapping.FieldAsInteger(3);
				assetlastupdateds[assetid]["issuer"] = tstockmapping.FieldAsInteger(4);
				assetlastupdateds[assetid]["assetequitydetail"] = tstockmapping.FieldAsInteger(5);
				assetlastupdateds[assetid]["assetoptiondetail"] = tstockmapping.FieldAsInteger(6);
				assetlastupdateds[assetid]["assetwarrantdetail"] = tstockmapping.FieldAsInteger(7);
				assetlastupdateds[assetid]["assetfuturedetail"] = tstockmapping.FieldAsInteger(8);
				assetlastupdateds[assetid]["assetinterestbearingdetail"] = tstockmapping.FieldAsInteger(9);

				if (abcodes.ContainsKey(code))
				{
					abcodeassetid[code] = assetid;
					abcodeclientdb[code] = clientdb;
					assetidabcode[assetid] = code;
				}

				tstockmapping.Next();
			}
			tstockmapping.Close();
			tstockmapping = null;
		}

		/// <summary>
		/// Decides on the code suffix if required.
		/// </summary>
		/// <param name="clientdbpresent">List of client DBs.</param>
		/// <param name="clientdbsuffix">List of strings for the clientDB suffixes.</param>
		private static void DetermineCodeSuffixes(Dictionary<string, int> clientdbpresent, Dictionary<string, string> clientdbsuffix)
		{
			// Determine code suffixes
			if (clientdbpresent.ContainsKey("us"))
			{
				clientdbsuffix["asx"] = ".asx";
				clientdbsuffix["asxeto"] = ".asx";
				clientdbsuffix["asxwarrant"] = ".asx";
				clientdbsuffix["asxindex"] = ".asx";
				clientdbsuffix["sgx"] = ".sgx";
				clientdbsuffix["sgxindex"] = ".sgx";
				clientdbsuffix["lse"] = ".lse";
				clientdbsuffix["lseindex"] = ".lse";
				clientdbsuffix["jse"] = ".jse";
				clientdbsuffix["jseindex"] = ".jse";
			}
			else if (clientdbpresent.ContainsKey("asx"))
			{
				clientdbsuffix["sgx"] = ".sgx";
				clientdbsuffix["sgxindex"] = ".sgx";
				clientdbsuffix["lse"] = ".lse";
				clientdbsuffix["lseindex"] = ".lse";
				clientdbsuffix["jse"] = ".jse";
				clientdbsuffix["jseindex"] = ".jse";
			}
			else if (clientdbpresent.ContainsKey("lse"))
			{
				clientdbsuffix["sgx"] = ".sgx";
				clientdbsuffix["sgxindex"] = ".sgx";
				clientdbsuffix["jse"] = ".jse";
				clientdbsuffix["jseindex"] = ".jse";
			}
			else if (clientdbpresent.ContainsKey("sgx"))
			{
				clientdbsuffix["jse"] = ".jse";
				clientdbsuffix["jseindex"] = ".jse";
			}
		}

		/// <summary>
		/// Check and compare the client db last write time.
		/// </summary>
		/// <param name="db">NGDB sqlite db.</param>
		/// <param name="workspaceid">Integer.</param>
		/// <param name="clientdbpresent">List of client DBs.</param>
		/// <param name="ok">Boolean.</param>
		/// <param name="tclientdb">NGtable.</param>
		/// <returns>1 if a client db was written since it was last checked, else 0.</returns>
		private int CheckClientDBLastWriteTime(NGDB db, int workspaceid, Dictionary<string, int> clientdbpresent, ref bool ok, ref NGTable tclientdb)
		{
			int tableswritten = 0;
			try
			{		
				db.BeginTransaction();
				tclientdb = new NGTable(db.dbCon, "SELECT clientdb,lastchecked FROM workspaceclientdb WHERE workspaceid=" + workspaceid + " ORDER BY clientdborder");
				if (tclientdb == null)
				{
					Alvolix.G.Cfg.AddLogLine("AB: No clientdbs for workspaceid " + workspaceid + "...skipping");
				}
				else
				{
					while (!tclientdb.EOF)
					{
						clientdb = tclientdb.FieldAsString(0);
						DateTime lastchecked = tclientdb.FieldAsDateTime(1);
						// A core file written after lastchecked flags the workspace for
						// processing. A missing core file gives the earliest file time and never
						// triggers processing.
						if (File.GetLastWriteTime(Alvolix.G.Cfg.DataPth + "bin\\core_" + clientdb + ".ngdb") > lastchecked)
						{
							tableswritten = 1;
						}
						// Every registered client db is recorded, whether it changed or not,
						// because DetermineCodeSuffixes needs the full set.
						clientdbpresent[clientdb] = 1;
						tclientdb.Next();
					}
				}
				tclientdb.Close();
				tclientdb = null;
				db.Commit();

			}
			catch
			{
				Alvolix.G.Cfg.AddLogLine("AB: Error trying to determine clientdbs to process for " + workspaceid);
				Alvolix.G.Cfg.IncErrorCount(1000, "AB: SQL error", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
				ok = false;
			}
			finally
			{
				if (tclientdb != null)
					tclientdb.Close();
			}

			return tableswritten;
		}

		/// <summary>
		/// Setup progress bars for AmiBroker.
		/// </summary>
		/// <param name="currentProg">Integer.</param>
		/// <param name="totalProg">Integer.</param>
		private static void SetupABProgressBars(out int currentProg, out int totalProg)
		{
			Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.UpdateInformationMessage, 1, 0, "Processing AmiBroker databases", true);
			Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SetProgressBarLabel, 0, 0, "Processing AmiBroker", false);
			Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SetProgressBarLabel, 1, 0, "Total", false);
			currentProg = 0;
			totalProg = 0;
			Alvolix.G.Cfg.UpdatePB(0, currentProg);
			// The maximum is set to 101.
			Alvolix.G.Cfg.UpdatePB(0, 101);
			System.Windows.Forms.Application.DoEvents();
			Alvolix.G.Cfg.UpdatePB(1, 0);
			Alvolix.G.Cfg.UpdatePB(1, 101);
			System.Windows.Forms.Application.DoEvents();
		}

	}



}
