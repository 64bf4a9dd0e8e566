/*
 * Carries out the whole download-and-apply pass of an update inside the constructor of
 * taipanNgzDistrib04. First it upgrades the core and per-database schemas. It then posts the last
 * applied editions and the NGZ files already on disk to the server, downloads the returned files
 * with retries, and rebuilds the working list from the files actually on disk. DistributeNgzData
 * then runs pending actions, uses countQueries to extract each NGZ into an .ngdbu SQLite file and
 * total its queries, and applies each file's queries to its target database inside one
 * transaction. Post-update queries from core run last. The open databases in ngdbs, the file list
 * in ngzFiles, DistribResult and the query counters are shared by all steps, so the steps must run
 * in this order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Specialized;

using Microsoft.Win32;

using Pelsalia.Tools;
using Pelsalia.Data;

using Alvolix;
using Alvolix.Utils;
using Alvolix.Subscriptions;


namespace Alvolix.Distribution
{
	/// <summary>
	/// All of the work, including the server callbacks, happens in the constructor; Close must be
	/// called afterwards to release the databases held in ngdbs.
	/// </summary>
	internal class taipanNgzDistrib04
	{
		public bool			AllRex;
		/// <summary>
		/// Set whenever a ThreadAbortException is caught, whether in the constructor, in a file's
		/// distribution or in an action.
		/// </summary>
		public bool			UserAbort;
		/// <summary>
		/// Deleted at the end of each run that gets past the download step.
		/// </summary>
		public string 		TempDbSqlPath = (Alvolix.G.Cfg.SqlDbPth + "sqlite.ngdbtemp");
		/// <summary>
		/// The open databases, indexed by short name; "core" is indexed directly by several steps,
		/// so it must be present.
		/// </summary>
		private NgdbList	ngdbs;
		private StringCollection fieldNames = new StringCollection();
		private StringCollection fields = new StringCollection();
		/// <summary>
		/// Holds the name of the core pduaction action file once one is distributed; replaceDB only
		/// checks whether it is non-empty.
		/// </summary>
		private string coreDotNgdbNgzEdition = "";
		private int currentYear = DateTime.Now.Year;
		private int totNgzFiles;
		/// <summary>
		/// Total number of query rows across all extracted .ngdbu files; queriesProcessed counts
		/// against it to give the progress percentage.
		/// </summary>
		private int totQueryCount;
		private int queriesProcessed;
		/// <summary>
		/// Set by processActions when at least one action ran; that result makes the caller discard
		/// the NGZ files and return restart.
		/// </summary>
		private bool actionsFound;
		private DateTime grpStartTime = DateTime.Now;
		private int step;
		private int progtick;
		private DirectoryInfo dbDirInfo;
		private NgzFiles ngzFiles;
		/// <summary>
		/// An enum field starts at its first member, full, so the failed check in the constructor's
		/// finally block only fires after a step has set failed.
		/// </summary>
		internal DistributionResult DistribResult;


		public taipanNgzDistrib04()
		{
			ngdbs = new NgdbList();
			try
			{
				// The distribution log from the previous run is removed each time.
				if (File.Exists(Alvolix.G.Cfg.TempPth + "pdDist.log"))
					File.Delete(Alvolix.G.Cfg.TempPth + "pdDist.log");

				NgUtils.ChkDir(Alvolix.G.Cfg.NgzPth);

				Application.DoEvents();

				// The core tables are prepared first, because processActions and the post-update
				// step both read pduaction and pdupostupdate from core.
				processCoreSchemaChanges();
				processSchemaChanges();

				dbDirInfo = new DirectoryInfo(Alvolix.G.Cfg.SqlDbPth);
				Alvolix.G.Cfg.UpdatePB(1, -1);
				Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SetProgressBarLabel, 0, 0, "Downloading data...", false);
				Application.DoEvents();
				// Also fills ngzFiles from the NGZ folder, which every later step relies on.
				GetNGZState ngzDownloadstate = getNgzFiles();
				Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SetProgressBarLabel, 0, 0, "", false);
				Application.DoEvents();
				// A found or partial download goes on to distribution; NoNewFiles is reported as a
				// failed download; NoSubscription reports nothing here, because
				// getNgzListForDownloadScript has already sent FailNoSubscription.
				if (ngzDownloadstate == GetNGZState.FilesFound || ngzDownloadstate == GetNGZState.FailExists || ngzDownloadstate == GetNGZState.PartialDownload)
				{
					// ngzFiles reflects what is on disk, so files left over from earlier runs
					// count as well as those just downloaded.
					if (ngzFiles.ngzList.Count > 0)
					{
						totNgzFiles = ngzFiles.ngzList.Count;
						Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SuccessDownload, 0, 0, "", false);
						Alvolix.G.Cfg.AddMbLine(LocalizedText.FilesRetrieved, true, false, true);

						Alvolix.G.Cfg.AddMbLine(LocalizedText.PerformingDistribution, true);
						Application.DoEvents();
						Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SetProgressBarLabel, 0, 0, "Distributing data updates...", false);

						Alvolix.G.Cfg.UpdatePB(0, 0);
						Application.DoEvents();
						this.DistributeNgzData();
						// A restart result (after actions) matches none of these branches, so it
						// raises no final callback and does not record LastUpdate.
						if (DistribResult == DistributionResult.full || DistribResult == DistributionResult.partial)
						{
							// The NGZ folder is emptied only after something was distributed;
							// otherwise the files stay and are sent as excludefiles on the next
							// run.
							NgUtils.EraseFiles(Alvolix.G.Cfg.NgzPth, "*.*");
							Alvolix.ElvoniaRegFuncs.WriteElvoniaTradApps("LastUpdate", DateTime.Now);

							if (ngzDownloadstate == GetNGZState.PartialDownload || DistribResult == DistributionResult.partial)
							{
								Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SuccessPartialDistribution, 0, 1, "Successful partial distribution", true);
							}
							else
								Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SuccessDistribution, 0, 1, "Update attempt finished", true);

							Application.DoEvents();

							string appToRun = "";
							// CreateSubKey opens the key, or creates it when it is absent.
							RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\ELVONIA");
							if (regKey == null)
							{
								appToRun = "";
							}
							else
							{
								appToRun = (string)regKey.GetValue("RunAfterUpd", "");
							}
							regKey.Close();

							// Runs the program named in RunAfterUpd, but only when that path
							// exists.
							if ((appToRun != "") && File.Exists(appToRun))
							{
								Process.Start(appToRun);
							}
						}
						else if (DistribResult == DistributionResult.nothingdistributed)
						{
							Alvolix.ElvoniaRegFuncs.WriteElvoniaTradApps("LastUpdate", DateTime.Now);
							Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.FailDownloadNoNewFiles, 0, 1, "No new data found to distribute", true);
						}
					}
					else
					{
						Alvolix.G.Cfg.AddMbLine(LocalizedText.NoNewUpdatesToProcess, true, false, true);
						Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SuccessDistributionNoUpdates, 0, 1, "No new updates to process", true);
						Application.DoEvents();
					}
				}
				else if (ngzDownloadstate != GetNGZState.NoSubscription)
				{
					Alvolix.G.Cfg.AddMbLine(LocalizedText.ErrorFetchingUpdateFiles, true, false, true);
					Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.FailDownload, 0, 0, "Failed to download NGZ files", true);
				}
				File.Delete(TempDbSqlPath);

				// Post-updates run on every path that did not throw, including a failed download.
				PerformELVONIAPostUpdate();
			}
			catch (System.Threading.ThreadAbortException)
			{
				UserAbort = true;
			}
			catch (Exception ex)
			{
				Alvolix.G.Cfg.IncErrorCount(1000, "Distribution Exception", ConfigELVONIA.ELVONIAErrorType.Normal);
				Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.FailDistributionEXCEPTION, 0, 0, "An error occured when trying to distribute data" + ex.Message + ex.StackTrace.ToString(), true);
			}
			finally
			{
				// Runs after the catch blocks as well, so a failed result is reported even when an
				// exception was also reported.
				if (DistribResult == DistributionResult.failed)
				{
					Alvolix.G.Cfg.IncErrorCount(1000, "Distribution Failed", ConfigELVONIA.ELVONIAErrorType.Normal);
					Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.FailDistributionEXCEPTION, 0, 0, "An error occured when trying to distribute data", true);
				}
			}
		}

		// ELVONIA Post Updates are executed here.


		private void PerformELVONIAPostUpdate()
		{
		  // Kept outside the try block so that the exception message can name the row that failed.
		  int postupdateid = 0;
			try
			{
			  Alvolix.G.Cfg.AddLogLine("Processing postupdates");

			String sql = "SELECT postupdateid,packageids,truequery,falsequery,clientdb,`table` FROM pdupostupdate WHERE recordstatus=1";

			  // Each active pdupostupdate row runs truequery when the user's subscription holds
			  // any one of the row's comma-separated package ids, and falsequery otherwise,
			  // against the row's clientdb.
			  Pelsalia.Tools.NGDB coreDB = ngdbs["core"];

			  NGTable postupd_tbl = coreDB.GetTable(sql);
			  while (!postupd_tbl.EOF)
			  {
				 bool validSub = false;

				 postupdateid = postupd_tbl.FieldAsInteger(0);
				 string[] pkgids = postupd_tbl.FieldAsString(1).Split(',');
				 foreach (string pk in pkgids)
				 {
					foreach (PackageClass p in Alvolix.G.Cfg.PS.Subscription.Packages)
					{
					   // A package id that is not numeric throws, which ends the loop and leaves
					   // the remaining rows unprocessed.
					   if (p.packageid == Convert.ToInt32(pk)) validSub = true;
					}
				 }

				 bool abort = false;
				 bool isCore = false;
				 // haltOnError 0 makes processAction log SQL errors and carry on; the isCore and
				 // abort results are not used here.
				 if (validSub ) processAction(postupd_tbl.FieldAsString(4),  postupd_tbl.FieldAsString(2), 0, ref isCore, ref abort);  
				 else processAction(postupd_tbl.FieldAsString(4), postupd_tbl.FieldAsString(3), 0, ref isCore, ref abort);				 
		 
				 postupd_tbl.Next();
			  }

			}
			catch (Exception ex)
			{
				Alvolix.G.Cfg.IncErrorCount(1000, "Post Update Exception", ConfigELVONIA.ELVONIAErrorType.Normal);
				Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.FailDistributionEXCEPTION, 0, 0, "An error occured when trying to distribute data in postupdateid " + postupdateid + " " + ex.Message + ex.StackTrace.ToString(), true);

			}
		}


		private GetNGZState getNgzFiles()
		{
			Int64 totRateCalc = 0;
			DateTime started = DateTime.Now;

			Alvolix.G.Cfg.UpdatePB(0, 0);
			Alvolix.G.Cfg.UpdatePB(0, 101);
			List<string> ServerUrls = new List<string>();
			GetNGZState retVal = GetNGZState.FilesFound;
			// An empty string means no database is allowed for download; that case has already
			// been reported as FailNoSubscription.
			string ngzList = getNgzListForDownloadScript();
			if (ngzList == "") return GetNGZState.NoSubscription;

			Alvolix.G.Cfg.AddMbLine(LocalizedText.DownloadingUpdateData, false);

			Console.WriteLine("-> Started getting NGZ files");
			int retryCount = 1;

			string state = "init";

			bool success = false;

			// retryCount starts at 1, so the list request is tried at most four times (1 to 4);
			// the error line shows the already incremented count, for example 2 after the first
			// failure.
			while (!success && (retryCount < 5))
			{
				// ngzList goes in as the encrypted request and, on success, comes back as the XML
				// file list.
				success = Alvolix.G.Http.PostDataUsingCascading("getngzfilelist.php", Alvolix.G.Http.ServerUrls, ref ngzList);
				Console.WriteLine("Attempted " + retryCount.ToString() + " to get NGZ Files : " + success.ToString());
				retryCount++;
				if (!success)
				{
					string errMsg = string.Format("{0}{1}", LocalizedText.ErrorDownloadingUpdateData, retryCount);
					Alvolix.G.Cfg.AddMbLine(errMsg, false);
				}
			}
			if (success)
			{
				bool marketLabAction = false;
				NgzList ngzs = new NgzList();

				XmlDocument doc = new XmlDocument();
				doc.LoadXml(ngzList);

				string prefixes = doc.SelectSingleNode("/ngzfilelist/cloudserverurlprefixes").InnerText;
				string[] prefixUrls = prefixes.Split(' ');
				foreach (string s in prefixUrls)
				{
					// Prefixes are space-separated; pieces of 9 characters or fewer are dropped.
					if (s.Length > 9) ServerUrls.Add(s.Trim());
				}

				XmlNodeList filelist = doc.SelectSingleNode("/ngzfilelist/files").ChildNodes;

				foreach (XmlNode fl in filelist)
				{
					ngzItem ngz = new ngzItem();

					// Names are lowercased before they are checked, split and classified.
					ngz.ngzName = fl.SelectSingleNode("filename").InnerText.ToLower().Trim();
					// Rejects names that contain path separators or other invalid characters, so
					// appending the name to NgzPth always gives a file directly inside that
					// folder.
					if (!isPlainFileName(ngz.ngzName))
					{
						Alvolix.G.Cfg.AddLogLine("Skipped " + ngz.ngzName + " (invalid file name)");
						continue;
					}
					string md5 = fl.SelectSingleNode("md5").InnerText;
					ngz.Md5 = NgUtils.HexToByteArray(md5);
					ngz.FileSize = Convert.ToInt32(fl.SelectSingleNode("filesize").InnerText);

					ngz.ngzFullName = G.Cfg.NgzPth + ngz.ngzName;

					// Names follow db.table.yymmdd.edition[.editionid].ngz; for example
					// "price_x.pricecurrent.yymmdd.12.3001.ngz" splits into six parts and gives
					// EditionID 3001, while a five-part name keeps 999999. A name with fewer than
					// four parts throws.
					string[] fnParts = ngz.ngzName.Split('.');

					ngz.dbName = fnParts[0];
					ngz.tableName = fnParts[1];
					ngz.ngzDate = fnParts[2];
					ngz.ngzEdition = Convert.ToUInt16(fnParts[3]);
					ngz.EditionID = 999999;
					if (fnParts.Length > 5) ngz.EditionID = Convert.ToInt32(fnParts[4]);


					ngz.ngdbuName = Path.ChangeExtension(ngz.ngzFullName, "ngdbu");

					// Checked in this order: action files first, then core_ names, then underscore
					// names that do not start with "user", treated as price files (newPrice when
					// EditionID is above 2830, which includes 999999, oldPrice otherwise), and
					// everything else as core.
					if (ngz.ngzName.Contains("action."))
					{
						ngz.ngzType = EngzType.action;
						marketLabAction = true;
					}
					else if (ngz.ngzName.StartsWith("core_"))
					{
						ngz.ngzType = EngzType.subcore;
					}
					else if (ngz.ngzName.Contains("_") && !ngz.ngzName.StartsWith("user"))
					{
						if ((ngz.EditionID > 2830) && (ngz.EditionID <= 999999)) ngz.ngzType = EngzType.newPrice;
						else ngz.ngzType = EngzType.oldPrice;
					}
					else
						ngz.ngzType = EngzType.core;


					bool hasPrice = true;
					// A pricecurrent file with EditionID 0 is left out of the download list.
					if (ngz.ngzName.ToLower().Contains("pricecurrent"))
						if (ngz.EditionID == 0) hasPrice = false;

					if (hasPrice) ngzs.Add(ngz);
				}

				// When the list contains any action file, only action files are downloaded this
				// run; the data files come on a later run.
				if (marketLabAction)
				{
					//remove all except marketlabaction
					for (int t = ngzs.Count - 1; t > -1; t--)
						if (!ngzs[t].ngzName.ToLower().Contains("action"))
							ngzs.RemoveAt(t);
				}

				double progressStep = 100.0 / ngzs.Count;
				double progressThisDownload = 0.0;
				// Downloads run in name order.
				ngzs.Sort(delegate(ngzItem x, ngzItem y)
					{
						return x.ngzName.CompareTo(y.ngzName);
					});

				foreach (ngzItem ng in ngzs)
				{
					if (!validEdition(ng))
					{
						Alvolix.G.Cfg.AddLogLine("Skipped " + ng.ngzName + " (invalid edition)");
						progressThisDownload += progressStep;
						Alvolix.G.Cfg.UpdatePB(0, (int)progressThisDownload);
						Application.DoEvents();
					}
					else
					{
						retryCount = 0;
						// Each file is tried up to four times, until the cloud fetch returns "ok".
						do
						{
							retryCount++;
							state = Alvolix.G.Http.GetCloudFileUsingCascading(ng.dbName, ng.ngzName, ng.ngzFullName, ng.Md5, ServerUrls, ref Alvolix.G.Cfg);
							if (state.Equals("ok"))
							{
								totRateCalc += ng.FileSize;
								Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.SuccessDownload, 0, 0, "Downloaded: " + ng.ngzName, false);
								progressThisDownload += progressStep;
								Alvolix.G.Cfg.UpdatePB(0, (int)progressThisDownload);
								Application.DoEvents();
							}
						} while (!state.Equals("ok") && retryCount < 4);

						if (!state.Equals("ok"))
						{
							// The partial file is removed so that the rebuild from disk below does
							// not pick it up.
							File.Delete(ng.ngzFullName);
							Alvolix.G.Cfg.AddLogLine("Failed to download the file: " + ng.ngzFullName);

							Alvolix.G.Cfg.IncErrorCount(1000, "Complete File Download Fail", ConfigELVONIA.ELVONIAErrorType.Critical);
							retVal = GetNGZState.PartialDownload;
						}
					}
				}
				Alvolix.G.Cfg.AddMbLine("", false);
				Console.WriteLine("<- Finished getting NGZ files");
			}

			if (totRateCalc > 0)
			{
				// Bytes become KB; for example 2,048,000 bytes in 4 seconds gives 2000 KB and a
				// rate of 500 KB/sec.
				totRateCalc = totRateCalc / 1024;
				TimeSpan elapsed = DateTime.Now - started;
				int dRate = (int)(totRateCalc / (elapsed.TotalMilliseconds / 1000.0));

				Alvolix.G.Cfg.AddLogLine("Total downloaded "
					+ totRateCalc + "KB in " + string.Format("{0:0.0}", (elapsed.TotalMilliseconds / 1000.0))
					+ " secs.  Rate " + dRate + " KB/sec");
			}

			// Distribution works from the files on disk, not from the server's list, so leftovers
			// from earlier runs are included and files skipped above never are.
			ngzFiles = new NgzFiles(G.Cfg.NgzPth);
			ngzFiles.SortNgzs();

			// Only a list that could not be fetched counts as a failed download; a fetched list with
			// nothing new goes on to "No new updates to process".
			if (!success && ngzFiles.ngzList.Count == 0)
			{
				retVal = GetNGZState.NoNewFiles;
			}

			return retVal;
		}

		private static bool isPlainFileName(string name)
		{
			// Accepts only a bare, non-empty file name other than "." or "..".
			return name.Length > 0 && name != "." && name != ".."
				&& name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
		}

		private string getNgzListForDownloadScript()
		{
			FileInfo[] excludeFiles = null;
			// Reads the logon reply that LogonClass stored; this depends on a successful logon
			// earlier in the same run.
			string dbList = NgXml.ReadItem(DistributeDataClass.authData, "/auth/info/validupdatedbs", "");
			// Leading and trailing spaces and commas are stripped, so " core,price_x, " becomes
			// "core,price_x".
			dbList = dbList.Trim(" ,".ToCharArray());
			if (dbList.Length <= 0)
			{
				Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.FailNoSubscription, 0, 1, "", true);
				return "";
			}

			Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.ValidUpdates, 0, 1, dbList, true);
			string[] dbParts = dbList.Split(',');
			string dbCast = "username={0}&machid={1}&Volid={2}&agendid={3}&machname={4}";

			StringBuilder lastEditions = new StringBuilder(string.Format(dbCast, new object[]{ Alvolix.G.Cfg.UserName,
                                                                                               Alvolix.G.Cfg.MachID,
                                                                                               Alvolix.Utils.Volid.GetVolID,
                                                                                               Alvolix.G.Cfg.AgentID,
                                                                                               Alvolix.Utils.Volid.ComputerName}));
			foreach (string db in dbParts)
			{
				// Only databases that AllowNgzDownload accepts add their last editions to the
				// request.
				if (G.Cfg.AllowNgzDownload(db))
				{
					lastEditions.Append(readLastEditions(db));
				}
			}

			DirectoryInfo d = new DirectoryInfo(Alvolix.G.Cfg.NgzPth);
			excludeFiles = d.GetFiles("*.ngz");
			if (excludeFiles.Length > 0)
			{
				// Files already in the NGZ folder are sent as a quoted list such as
				// "a.ngz","b.ngz"; the last line drops the trailing comma.
				lastEditions.Append("&excludefiles=");
				for (int t = 0; t < excludeFiles.Length; t++)
					lastEditions.AppendFormat("\"{0}\",", excludeFiles[t].Name);
				lastEditions.Length -= 1;
			}

			//Encryption
			Crypto c = new Crypto("CRYPTO_KEY_PLACEHOLDER");
			// The whole request is encrypted as one value and URL-encoded as the filedetails
			// field.
			return "filedetails=" + NgUtils.UrlEncode(c.Encrypt(lastEditions.ToString()));
		}

		private string readLastEditions(string dbn)
		{
			// A database that is not open contributes nothing.
			if (!ngdbs.ContainsKey(dbn)) return "";
			NGDB db = ngdbs[dbn];

			string retVal = "";
			string sql = string.Format("SELECT item,edition FROM lastupdate");

			try
			{
				NGTable tab = db.GetTable(sql);
				while (!tab.EOF)
				{
					string item = tab.FieldAsString(0);
					double edition = tab.FieldAsDouble(1);
					// Each row adds a pair such as "&core.quotes=00000012.5000" for edition 12.5
					// when the short name is core; the invariant format always uses '.' as the
					// decimal point.
					retVal += string.Format(CultureInfo.InvariantCulture.NumberFormat, "&{0}.{1}={2:00000000.0000}", db.DatabaseShortName, item, edition);
					tab.Next();
				}
				if (tab != null) tab.Close();
			}
			catch
			{
				// Any read error drops every edition of this database from the request, not just
				// the failing row.
				retVal = "";
			}
			return retVal;
		}

		private bool extractNgdbu(ref ngzItem ngz, string pnOut)
		{
			FileStream inFile = null;
			FileStream outFile = null;
			BinaryReader reader = null;

			try
			{
				// FileShare.None holds the NGZ file exclusively while it is decoded.
				inFile = new FileStream(ngz.ngzFullName, FileMode.Open, FileAccess.Read, FileShare.None);
				outFile = new FileStream(pnOut, FileMode.Create, FileAccess.Write, FileShare.None);

				reader = new BinaryReader(inFile);
				// An NGZ starts with a 4-byte record count; reading it leaves the stream just past
				// those bytes, where the LZMA data begins.
				ngz.ngzRecCount = reader.ReadInt32();
				NgUtils.LzmaDecode(inFile, outFile, null);

				// Closing the BinaryReader also closes inFile.
				reader.Close();
				outFile.Close();
			}
			catch (Exception ex)
			{

				if (reader != null) reader.Close();
				if (outFile != null) outFile.Close();
				if (inFile != null) inFile.Close();

				Alvolix.G.Cfg.IncErrorCount(50, "Extraction Exception", ConfigELVONIA.ELVONIAErrorType.Low);
				Alvolix.G.Cfg.AddMbLine(ngz.ngzName + " extraction failed.", true, false, true);
				Alvolix.G.Cfg.AddLogLine(ex.ToString());
				// Both the NGZ and the partial .ngdbu are deleted, and the run is marked partial.
				File.Delete(ngz.ngzFullName);
				File.Delete(pnOut);
				DistribResult = DistributionResult.partial;
				return false;
			}
			return true;
		}

		private void DistributeNgzData()
		{
			DistribResult = DistributionResult.full;
			queriesProcessed = 0;
			NGDB coreDB = ngdbs["core"];
			// When action files are present, only they are applied, and the result is restart, so
			// the constructor neither clears the folder for data nor reports a distribution.
			if (ngzFiles.containsActions)
			{
				distributeActionFileNgzs();
				processActions();
				if (actionsFound) NgUtils.EraseFiles(Alvolix.G.Cfg.NgzPth, "*.*");
				DistribResult = DistributionResult.restart;
				return;
			}

			actionsFound = false;
			// Pending actions from earlier runs are run before any data; if any of them ran, the
			// NGZ files are discarded and the run restarts.
			processActions();
			if (actionsFound)
			{
				NgUtils.EraseFiles(Alvolix.G.Cfg.NgzPth, "*.*");
				DistribResult = DistributionResult.restart;
				return;
			}

			// Must run before the loop: it extracts every .ngdbu, decides DoNotDistribute and sets
			// totQueryCount for the progress bar.
			countQueries(ngzFiles.ngzList);

			int bpsCount = 0;
			for (int t = 0; t < ngzFiles.ngzList.Count; t++)
			{
				ngzItem ngz = null;
				try
				{
					ngz = ngzFiles.ngzList[t];
					// The edition record is looked up so that its UpdateAttempts counter can be
					// reset after a success or increased after a failure.
					EditionClass ebc = G.Cfg.PS.Editions.Find(delegate(EditionClass e) { return e.EditionID == ngz.EditionID; });

					if (ngz.DoNotDistribute)
					{
						Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.DistributeIgnore, 1, 0, ngz.ngzName, false);
						continue;
					}

					if (distributeQueries(ngz))
					{
						Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.DistributeFileName, 1, 0, ngz.ngzName, false);
						bpsCount++;
						if (ebc != null)
							ebc.UpdateAttempts = 0;
					}
					else
					{
						Alvolix.G.Cfg.AddMbLine("Error: " + ngz.ngzName + " not distributed successfully");
						// The list is in name order, so a failure blocks every later file for the
						// same database in this run and keeps them from being applied out of
						// sequence.
						for (int n = t; n < ngzFiles.ngzList.Count; n++)
							if (ngzFiles.ngzList[n].dbName == ngz.dbName)
								ngzFiles.ngzList[n].DoNotDistribute = true;
						if (ebc != null)
							ebc.UpdateAttempts++;
					}
				}
				catch (System.Threading.ThreadAbortException)
				{
					UserAbort = true;
				}
				catch (Exception e)
				{
					if (ngz != null)
					{
						Alvolix.G.Cfg.AddMbLine("Error distributing " + ngz.ngzName + " to " + ngz.dbName + ". Ignoring remaining files", true);
						// don't attempt to distribute remaining ngz files to this database
						for (int n = t; n < ngzFiles.ngzList.Count; n++)
						{
							ngzItem ngx = ngzFiles.ngzList[n];
							if (ngx.dbName == ngz.dbName) ngx.DoNotDistribute = true;
						}
					}
					else
					{
						Alvolix.G.Cfg.AddMbLine("Unknown error during distribution", true);
					}
					Alvolix.G.Cfg.AddLogLine(e.ToString());
					Alvolix.G.Cfg.IncErrorCount(1000, "Unknown Distribution Error", ConfigELVONIA.ELVONIAErrorType.Normal);
					DistribResult = DistributionResult.partial;

				}

			}
			foreach (EditionClass ex in G.Cfg.PS.Editions)
			{
				// Every edition's next update date is recalculated after the pass, whatever the
				// outcome.
				ex.CalcNextDate();
			}

			// When no file was applied, the result becomes failed if any error marked the run
			// partial, and nothingdistributed otherwise.
			if (bpsCount == 0 && ngzFiles.ngzList.Count > 0)
			{
				if (DistribResult == DistributionResult.partial)
				{
					DistribResult = DistributionResult.failed;
					return;
				}
				if (ngzFiles.ngzList.Count > 0)
				{
					DistribResult = DistributionResult.nothingdistributed;
					return;
				}
			}
		}

		private bool validEdition(ngzItem ngz)
		{
			// Files whose names lack the database's last-updated field name, and files with
			// EditionID 0 or 999999, are accepted; any other file needs an edition that came from
			// the logon reply.
			String fieldName = ElvoniaGlobals.GetLastUpdatedFieldName(ngz.dbName);
			//only check fields named field_price.yymmdd.nnnn.ngz
			if (!ngz.ngzName.Contains(fieldName)) return true;
			if (ngz.EditionID == 0) return true;
			if (ngz.EditionID == 999999) return true;
			EditionClass ebc = G.Cfg.PS.Editions.Find(delegate(EditionClass ec) { return ec.EditionID == ngz.EditionID; });
			return !(ebc == null);
		}

		private void countQueries(NgzList ngzs)
		{
			for (int t = 0; t < ngzs.Count; t++)
			{
				ngzItem ngz = ngzs[t];
				if (!ngz.DoNotDistribute)
				{
					// Every file still enabled is first marked excluded; pricecurrent files stay
					// excluded unless they are newPrice with a valid edition, and every other file
					// is enabled again.
					ngz.DoNotDistribute = true;
					if (ngz.ngzName.ToLower().Contains(".pricecurrent."))
					{
						if (ngz.ngzType == EngzType.newPrice)
						{
							ngz.DoNotDistribute = !validEdition(ngz);
						}
					}
					else
					{
						ngz.DoNotDistribute = false;
					}
					if (!ngz.DoNotDistribute)
					{
						string ngdbuName = Path.ChangeExtension(ngz.ngzFullName, "ngdbu");
						// Extraction writes the .ngdbu that distributeQueries later attaches; the
						// COUNT query only adds to the progress total, and its errors are ignored.
						if (extractNgdbu(ref ngz, ngdbuName))
						{
							NGDB db = null;
							NGTable ngt	= null;

							try
							{
								db = new Pelsalia.Tools.NGDB(ngdbuName);
								ngt = new Pelsalia.Tools.NGTable(db.dbCon, "SELECT COUNT(queryid) FROM queries;");
								if (!ngt.EOF)
								{
									totQueryCount += ngt.FieldAsInteger(0);
								}
							}
							catch
							{
							}
							finally
							{
								if (ngt!=null) ngt.Close();
								if (db!=null) db.Close();
							}
						}
						else
						{
							// An extraction failure excludes this file and every later file for
							// the same database.
							for (int n = t; n < ngzFiles.ngzList.Count; n++)
								if (ngzFiles.ngzList[n].dbName == ngz.dbName)
									ngzFiles.ngzList[n].DoNotDistribute = true;
						}
					}
				}
			}
		}

		private bool isUpdateableDB(PelsaliaDBConnection dbCon)
		{
			// True only when the database has a lastupdate table; any error counts as false.
			bool retVal = false;
			string sql = "SELECT * FROM sqlite_master WHERE name = 'lastupdate'";
			NGTable tab = null;
			try
			{
				tab = new Pelsalia.Tools.NGTable(dbCon, sql);
				retVal = !tab.EOF;
			}
			catch
			{
			}
			finally
			{
				if (tab != null) tab.Close();
			}
			return retVal;
		}


		private bool distributeQueries(ngzItem ngz)
		{
			bool rc = true;
			string sql = "";
			List<QueryActions> queries = new List<QueryActions>();
			String ngdbuFullname = Path.ChangeExtension(ngz.ngzFullName, "ngdbu");
			NGDB db = ngdbs[ngz.dbName];

			if (!isUpdateableDB(db.dbCon)) return false;

			// The extracted file is attached under the schema name ngdbu so that its queries can
			// read its tables; it is detached at the end whether the transaction commits or rolls
			// back.
			db.ExecSQL(string.Format("ATTACH \"{0}\" AS ngdbu", ngdbuFullname));
			PelsaliaDBTransaction trans = null;
			try
			{
				// The transaction is tried a second time after a 1-second wait before the file is
				// given up.
				trans = db.dbCon.BeginTransaction(false);
			}
			catch (Exception ex)
			{
				Alvolix.G.Cfg.AddLogLine(ex.ToString());
				// first try wait 1 sec and try again
				try
				{
					WaitSeconds(1);
					trans = db.dbCon.BeginTransaction(false);
				}
				catch (Exception ex2)
				{
					Alvolix.G.Cfg.AddMbLine("Error opening database " + ngz.dbName, true);
					Alvolix.G.Cfg.AddLogLine(ex2.ToString());
					Alvolix.G.Cfg.IncErrorCount(1000, "Error Opening DB", ConfigELVONIA.ELVONIAErrorType.Normal);
					return false;
				}
			}

			//get all queries from the queries table in this ngdbu
			NGTable tab = new NGTable(db.dbCon, "SELECT * FROM queries ORDER BY queryid;");
			SortedList<string, int> filterCol = new SortedList<string, int>();
			try
			{
				filterCol = tab.GetColumnNames;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
			}
			queries.Clear();
			while (!tab.EOF)
			{
				bool ignoreError = false;
				if (filterCol.ContainsKey("ignoreerror"))
				{
					int? ie = tab.FieldNAsInteger(filterCol["ignoreerror"]);
					if (ie.HasValue)
					{
						if ((ie.Value > 0) && (ie.HasValue)) ignoreError = true;
					}
				}
				int updateRows = 0;
				if (filterCol.ContainsKey("updaterows"))
				{
					int? urr = tab.FieldNAsInteger(filterCol["updaterows"]);
					if (urr.HasValue) updateRows = urr.Value;
				}

				queries.Add(new QueryActions(tab.FieldAsString(filterCol["query"]), tab.FieldNAsString(filterCol["additionaldbs"]), ignoreError, updateRows));
				tab.Next();
			}
			tab.Close();

			// A file with no queries is treated as corrupt: the run is marked failed, both files
			// are deleted, and the transaction is rolled back below.
			if (queries.Count <= 0)
			{
				rc = false;
				Alvolix.G.Cfg.IncErrorCount(1000, "Corrupt Download", ConfigELVONIA.ELVONIAErrorType.Normal);
				Alvolix.G.Cfg.NgCallbackProc(CallbackFlag.FailDistributionEXCEPTION, 0, 0, "Corrupt download file. No queries found!", true);
				DistribResult = DistributionResult.failed;
				try
				{
					db.ExecSQL("DETACH ngdbu");
				}
				catch
				{
				}
				try
				{
					if (File.Exists(ngz.ngzFullName)) File.Delete(ngz.ngzFullName);
					if (File.Exists(ngdbuFullname)) File.Delete(ngdbuFullname);
				}
				catch
				{
				}
			}
			else
			{
				TimeSpan queryTypeTimes = TimeSpan.FromSeconds(0);
				try
				{
					foreach (QueryActions query in queries)
					{
						// A query whose text is "0" is skipped but still counted for progress; no
						// query runs once the NGZ file has disappeared.
						if (query.Query != "0" && File.Exists(ngz.ngzFullName))
						{
							DateTime start = DateTime.Now;
							DateTime maxDate = DateTime.MaxValue;
							// {{LASTDISTRIBUTDATEPARAM}} always becomes the OLE Automation number
							// of DateTime.MaxValue's date (2958465), and {{LASTUPDATEDPARAM}}
							// always becomes "1".
							string maxDateStr = Convert.ToString(maxDate.Date.ToOADate(), CultureInfo.InvariantCulture);

							string disparam = "1";

							sql = query.Query.Replace("{{LASTDISTRIBUTDATEPARAM}}", maxDateStr).Replace("{{LASTUPDATEDPARAM}}", disparam);
							// Rows flagged ignoreerror swallow their own failures; any other
							// failure aborts the whole file through the outer catch.
							if (query.IgnoreError)
							{
								try
								{
									db.ExecSQL(sql);
								}
								catch
								{
								}
							}
							else
							{
								db.ExecSQL(sql);
							}
							queryTypeTimes = queryTypeTimes.Add(DateTime.Now.Subtract(start));
						}
						queriesProcessed++;
						// Percentage over all files; for example, 150 processed of 600 gives 25.
						Alvolix.G.Cfg.UpdatePB(0, (queriesProcessed * 100) / totQueryCount);
						Application.DoEvents();
					}

					// The file's EditionID is recorded in lastupdate within the same transaction,
					// so it is committed only together with the data.
					if (ngz.ngdbuName.ToLower().Contains("pricecurrent"))
					{
						sql = string.Format("UPDATE lastupdate SET editionid = {0} WHERE item = 'pricecurrent';", ngz.EditionID);
						db.ExecSQL(sql);
					}
					else if (ngz.ngdbuName.ToLower().Contains("oracledata"))
					{
						sql = string.Format("UPDATE lastupdate SET editionid = {0} WHERE item = 'oracledata';", ngz.EditionID);
						db.ExecSQL(sql);
					}
				}
				catch (System.Threading.ThreadAbortException)
				{
					rc = false;
					UserAbort = true;
				}
				catch (Exception ex)
				{
					Alvolix.G.Cfg.IncErrorCount(1000, "Exception Processing", ConfigELVONIA.ELVONIAErrorType.Normal);
					string errmsg = string.Format("An error occured when trying to process {0}\n{1}\n{2}", ngz.ngzName, ex.ToString(), sql);
					Alvolix.G.Cfg.AddLogLine(errmsg);
					rc = false;
					DistribResult = DistributionResult.partial;
				}
			}
			if (rc)
			{
				// Commits only when every query that is not allowed to fail succeeded; otherwise
				// every change from this file is undone.
				trans.Commit();
			}
			else
			{
				trans.Rollback();
			}
			db.ExecSQL("DETACH ngdbu");
			return rc;
		}

		/// <summary>
		/// Holds one row of an .ngdbu's queries table.
		/// </summary>
		private class QueryActions
		{
			public string Query;
			public string AdditionalDB;
			public bool IgnoreError;
			public int  UpdateRows;
			public QueryActions(string query, string additionalDB, bool ignoreError, int updateRows)
			{
				Query = query;
				AdditionalDB = additionalDB;
				IgnoreError = ignoreError;
				UpdateRows = updateRows;
			}

		};


		public enum DistributionResult { full, partial, failed, restart, nothingdistributed }

		/// <summary>
		/// Sleeps in 10 ms slices until secs × 1000 ms have passed, so 1 second means 100 sleeps.
		/// </summary>
		private void WaitSeconds(int secs)
		{
			int cumSecs = 0;
			secs = secs * 1000;
			int sleepSecs = 10;
			while (cumSecs < secs)
			{
				Thread.Sleep(sleepSecs);
				cumSecs += sleepSecs;
			}
		}

		private void processAction(string dbName, string sql, int haltOnError, ref bool isCore, ref bool aborted)
		{
			// dbName is a comma list: the first name is the target, and the others are attached as
			// d1, d2 and so on by position. For example, "core_x.ngdb,price_x.ngdb" opens
			// core_x.ngdb and attaches price_x.ngdb as d1.
			string[] dbNames = dbName.ToLower().Split(',');
			string dbPath = Alvolix.G.Cfg.SqlDbPth + dbNames[0];
			if (!dbPath.EndsWith(".ngdb")) dbPath += ".ngdb";

			string dbn = dbNames[0];
			if (dbn.EndsWith(".ngdb")) dbn = dbn.Replace(".ngdb", "");

			bool validHistoryDB = !(G.Cfg.PS.ValidHistoryDBs.Find(delegate(ValidDBClass dbc) { return dbc.DBName.Equals(dbn); }) == null);

			// Nothing runs unless the target file exists and the database is either listed in
			// ValidHistoryDBs or has "user_" or "oraclefunda_" in its name.
			if (!File.Exists(dbPath)) return;
			if (!(validHistoryDB || dbn.Contains("user_") || dbn.Contains("oraclefunda_"))) return;

			// SQL starting with {replacedb} swaps the database for a fresh download instead of
			// running statements.
			if (sql.ToLower().StartsWith("{replacedb}"))
			{
				// isCore tells processActions to stop after this action, because core itself has
				// been replaced.
				if (dbName.ToLower() == "core" || dbName.ToLower().StartsWith("core.")) isCore = true;
				replaceDB(dbName);
				return;
			}

			NGDB db = null;
			try
			{
				db = new Pelsalia.Tools.NGDB(dbPath);
				bool[] attached = new bool[dbNames.Length];
				for (int t = 1; t < dbNames.Length; t++)
				{
					if (dbNames[t].Length > 0)
					{
						string attachDb = Alvolix.G.Cfg.SqlDbPth + dbNames[t].Replace(".ngdb", "");
						if (File.Exists(attachDb + ".ngdb"))
						{
							db.ExecSQL(string.Format("ATTACH \"{0}.ngdb\" AS d{1}", attachDb, t));
							attached[t] = true;
						}
					}
				}

				// With haltOnError 0, SQL errors are logged and skipped; otherwise they propagate
				// to the caller once the finally block has closed the database.
				if (haltOnError == 0)
				{
					try
					{
						db.ExecSQL(sql);
					}
					catch (System.Threading.ThreadAbortException)
					{
						aborted = true;
					}
					catch (Exception ex)
					{
						Alvolix.G.Cfg.AddLogLine("Exception processing actions: ");
						Alvolix.G.Cfg.AddLogLine(ex.Message);
					}
				}
				else
				{
					try
					{
						db.ExecSQL(sql);
					}
					catch (System.Threading.ThreadAbortException)
					{
						aborted = true;
						try
						{
							db.RollBack();
						}
						catch
						{
						}
					}
				}

				for (int t = 1; t < dbNames.Length; t++)
				{
					if (attached[t])
						db.ExecSQL(string.Format("DETACH d{0}", t));
				}
			}
			finally
			{
				if (db != null) db.Close();
			}
		}

		private void processActions()
		{
			bool aborted = false;
			bool isCore = false;
			actionsFound = false;
			NGDB coreDB = ngdbs["core"];
			if (!coreDB.ExistsTable("pduaction")) return;

			// Pending rows are those with done 0 or above 1.
			string sql = "SELECT actionid,database,action,haltonerror,done,usernamefilter FROM pduaction WHERE done=0 OR done>1 ORDER BY actionid";
			NGTable tab = coreDB.GetTable(sql);
			try
			{
				while (!tab.EOF)
				{
					bool doAction = true;
					int actionId = tab.FieldAsInteger(0);
					string userFilter = tab.FieldNAsString(5);
					string database = tab.FieldAsString(1);
					string action = tab.FieldAsString(2);
					int haltOnError = tab.FieldAsInteger(3);
					int done = tab.FieldAsInteger(4);
					// The result set is closed after each row and queried again at the end of the
					// loop; since every handled row is then set to done=1, the next query starts
					// at the next pending row and the loop always ends.
					tab.Close();

					// A null filter means every user; otherwise the current user name must appear
					// in the list, compared case-insensitively.
					if (userFilter != null)
					{
						doAction = false;
						string[] users = userFilter.Split(',');
						foreach (string user in users)
						{
							if (user.Equals(Alvolix.G.Cfg.UserName, StringComparison.InvariantCultureIgnoreCase)) doAction = true;
						}
					}

					// done=2 runs only for TesterCat above 1, done=3 only above 2; every other
					// pending value is skipped.
					if (!(done == 0 || (done == 2 && Alvolix.G.Cfg.PS.TesterCat > 1) || (done == 3 && Alvolix.G.Cfg.PS.TesterCat > 2)))
						doAction = false;

					if (!doAction)
					{
						// Skipped rows are marked -1 here and then set to 1 below like every
						// handled row.
						coreDB.ExecSQL(string.Format("UPDATE pduaction SET done = -1 WHERE actionid = {0};", actionId));
					}

					if (doAction)
					{
						actionsFound = true;
						Alvolix.G.Cfg.AddMbLine(string.Format("Processing action Nr: {0} on database {1}", actionId, database), true);
						Application.DoEvents();
						// A row whose database is "message" shows its action text to the user
						// instead of running it as SQL.
						if (database.ToLower().CompareTo("message") == 0)
						{
							Alvolix.G.Cfg.AddMbLine(action, true, true, true);
							Application.DoEvents();
						}
						else if (database.Equals("{allcore}", StringComparison.InvariantCultureIgnoreCase))
						{
							DirectoryInfo di = new DirectoryInfo(Alvolix.G.Cfg.SqlDbPth);
							FileInfo[] files = di.GetFiles("core_*.ngdb");
							foreach (FileInfo fi in files)
							{
								Alvolix.G.Cfg.AddMbLine(string.Format("Processing action Nr: {0} on database {1}", actionId, fi.Name), true);
								processAction(fi.Name, action, haltOnError, ref isCore, ref aborted);
							}
						}
						else if (database.Equals("{allprice}", StringComparison.InvariantCultureIgnoreCase))
						{
							DirectoryInfo di = new DirectoryInfo(Alvolix.G.Cfg.SqlDbPth);
							FileInfo[] files = di.GetFiles("price_*.ngdb");
							foreach (FileInfo fi in files)
							{
								Alvolix.G.Cfg.AddMbLine(string.Format("Processing action Nr: {0} on database {1}", actionId, fi.Name), true);
								processAction(fi.Name, action, haltOnError, ref isCore, ref aborted);
							}
						}
						else if (database.Equals("{allcoreprice}", StringComparison.InvariantCultureIgnoreCase))
						{
							DirectoryInfo di = new DirectoryInfo(Alvolix.G.Cfg.SqlDbPth);
							FileInfo[] files = di.GetFiles("core_*.ngdb");
							foreach (FileInfo fi in files)
							{
								// Pairs each core file with its price file by name, so
								// "core_abc.ngdb" gives "price_abc.ngdb"; the mapping below goes
								// the other way.
								string priceDb = "price_" + fi.Name.Substring(5, fi.Name.Length - 5);
								Alvolix.G.Cfg.AddMbLine(string.Format("Processing action Nr: {0} on core + price database {1} {2}", actionId, fi.Name, priceDb), true);
								processAction(fi.Name + "," + priceDb, action, haltOnError, ref isCore, ref aborted);
							}
						}
						else if (database.Equals("{allpricecore}", StringComparison.InvariantCultureIgnoreCase))
						{
							DirectoryInfo di = new DirectoryInfo(Alvolix.G.Cfg.SqlDbPth);
							FileInfo[] files = di.GetFiles("price_*.ngdb");
							foreach (FileInfo fi in files)
							{
								string coreDb = "core_" + fi.Name.Substring(6, fi.Name.Length - 6);
								Alvolix.G.Cfg.AddMbLine(string.Format("Processing action Nr: {0} on price + core database {1} {2}", actionId, fi.Name, coreDb), true);
								processAction(fi.Name + "," + coreDb, action, haltOnError, ref isCore, ref aborted);
							}
						}
						else
						{
							processAction(database, action, haltOnError, ref isCore, ref aborted);
						}
					}

					coreDB.ExecSQL(string.Format("UPDATE pduaction SET done = 1 WHERE actionid = {0};", actionId));
					if (aborted)
					{
						UserAbort = true;
						break;
					}
					// After a core replacement the remaining actions wait for a later run.
					if (isCore) break;
					tab = coreDB.GetTable(sql);
				}
			}
			finally
			{
				tab.Close();
				// Any action that ran invalidates the downloaded NGZ files, so they are erased.
				if (actionsFound) NgUtils.EraseFiles(Alvolix.G.Cfg.NgzPth, "*.*");
			}
		}

		private void distributeActionFileNgzs()
		{
			NgzList actionNgzs = ngzFiles.GetSubList(EngzType.action);
			// Extracts the action files and adds their queries to the progress total before they
			// are applied.
			countQueries(actionNgzs);
			foreach (ngzItem ngz in actionNgzs)
			{
				if (ngz.tableName.Equals("pduaction", StringComparison.InvariantCultureIgnoreCase))
				{
					if (ngz.dbName.ToLower() == "core" || ngz.dbName.ToLower().StartsWith("core."))
						coreDotNgdbNgzEdition = ngz.ngzName;
				}
				if (!ngz.DoNotDistribute) distributeQueries(ngz);
				// Each action NGZ is deleted whether or not it was applied.
				File.Delete(ngz.ngzFullName);
			}
		}

		public void replaceDB(string dbName)
		{
			dbName = dbName.Replace(".ngdb", "");
			NGDB db = ngdbs[dbName];
			string dbFullName = db.DatabaseFullName;
			// The current file is renamed to .bak, replacing any older backup, before a fresh copy
			// is downloaded.
			string bakName = dbFullName + ".bak";
			db.dbCon.Close();
			File.Delete(bakName);
			File.Move(dbFullName, bakName);

			// The missing-file list is replaced so that the downloader fetches only this database,
			// without distributing afterwards.
			Alvolix.G.Cfg.MissingFiles = new List<HistoryToDownload>();
			Alvolix.G.Cfg.MissingFiles.Add(new HistoryToDownload(dbName, true));

			DownloadNewDBProcs downloader = new DownloadNewDBProcs();
			downloader.EventCallback = Alvolix.G.Cfg.NgCallbackProc;
			downloader.distrbuteAfterDownload = false;
			downloader.Start();

			// The connection is reopened on the same path once the download has been started.
			db.dbCon.Open();
			if (coreDotNgdbNgzEdition != "")
			{
				int edition = 0;
				// When a core pduaction file was applied in this run, pduaction's edition in the
				// reopened database is set to 0.
				db.ExecSQL(string.Format("UPDATE lastupdate SET edition = {0} WHERE item = 'pduaction';", edition));
			}
		}

		private void processSchemaChanges()
		{
			DirectoryInfo di = new DirectoryInfo(Alvolix.G.Cfg.SqlDbPth);
			FileInfo[] files = di.GetFiles("*.ngdb");
			foreach (FileInfo fi in files)
			{
				NGDB db = null;
				int pos = 0;
				try
				{
					// Empty files are skipped; only core* and price_* databases are checked.
					if (fi.Length == 0) continue;
					string baseName = Path.GetFileNameWithoutExtension(fi.FullName);
					if (baseName.StartsWith("core") || baseName.StartsWith("price_"))
					{
						db = new Pelsalia.Tools.NGDB(fi.FullName);
						pos = 1;
						if (db.ExistsTable("lastupdate"))
						{
							if (!db.ExistsColumn("lastupdate", "editionid"))
							{
								Alvolix.G.Cfg.AddLogLine("Upgrading " + fi.Name + " to include a editionid field");
								// A lastupdateold table left over from an interrupted earlier
								// upgrade is dropped first so that the rename cannot fail.
								string sql = "DROP TABLE IF EXISTS lastupdateold;";
								db.ExecSQL(sql);
								pos = 2;
								sql = "ALTER TABLE lastupdate RENAME TO lastupdateold";
								db.ExecSQL(sql);
								pos = 3;
								sql = "CREATE TABLE 'lastupdate'(item TEXT PRIMARY KEY,edition REAL,editionid INTEGER,friendlyedition TEXT,firstdate INTEGER,lastdate INTEGER,timestamp INTEGER);";
								db.ExecSQL(sql);
								pos = 4;
								// Existing rows are copied with editionid 0; pos records the last
								// completed step for the log line.
								sql = "INSERT INTO lastupdate SELECT item,edition,0,friendlyedition,firstdate,lastdate,timestamp FROM lastupdateold;";
								db.ExecSQL(sql);
								pos = 5;
								sql = "DROP TABLE IF EXISTS lastupdateold;";
								db.ExecSQL(sql);
							}
						}
						else
						{
							Alvolix.G.Cfg.AddLogLine(string.Format("Found a database {0} without a LastUpdate table ", fi.Name));
						}
					}
				}
				catch (Exception ex)
				{
					Alvolix.G.Cfg.AddLogLine(string.Format("Exception in checkForEditionidCol at pos {0} db={1}\r\n{2}", pos, fi.Name, ex.Message));
					Alvolix.G.Cfg.IncErrorCount(1000, "Fixing missing editions field failed", ConfigELVONIA.ELVONIAErrorType.Normal);
				}
				finally
				{
					if (db != null) db.Close();
				}
			}
		}

		private void processCoreSchemaChanges()
		{
			NGDB coreDB = ngdbs["core"];
			try
			{
				string sql;
				if (!coreDB.ExistsTable("pduaction"))
				{
					// Creates the action table and its lastupdate entry, and removes the pc3action
					// table and its entry.
					sql = "CREATE TABLE pduaction (actionid INTEGER PRIMARY KEY,database TEXT,action TEXT,usernamefilter TEXT,done INTEGER,haltonerror INTEGER,recordstatus INTEGER,lastupdated INTEGER); CREATE INDEX pduactiondone ON pduaction (done);";
					coreDB.ExecSQL(sql);
					sql = "INSERT INTO lastupdate (item) VALUES('pduaction');";
					coreDB.ExecSQL(sql);
					sql = "DELETE FROM lastupdate WHERE item='pc3action';";
					coreDB.ExecSQL(sql);
					sql = "DROP TABLE IF EXISTS pc3action";
					coreDB.ExecSQL(sql);
				}
				// Gives a NULL pduaction edition the value 0.0 so that it has a number when
				// lastupdate is sent to the server; the same is done for pdupostupdate below.
				string updSql = "UPDATE lastupdate SET edition=0.0,editionid=0 WHERE item='pduaction' AND edition IS NULL";
				coreDB.ExecSQL(updSql);
			}
			catch (Exception ex)
			{
				Alvolix.G.Cfg.AddLogLine(ex.Message);
				Alvolix.G.Cfg.IncErrorCount(100, "Fixing the Action Table error", ConfigELVONIA.ELVONIAErrorType.Normal);
			}

			try
			{
				string sql;
				if (!coreDB.ExistsTable("pdupostupdate"))
				{
					sql = "CREATE TABLE pdupostupdate (postupdateid INTEGER PRIMARY KEY,clientdb TEXT,`table` TEXT,packageids TEXT,truequery TEXT,falsequery TEXT,recordstatus INTEGER,lastupdated INTEGER); CREATE INDEX pdupostupdateclientdb ON pdupostupdate (clientdb);";
					coreDB.ExecSQL(sql);
					sql = "INSERT INTO lastupdate (item) VALUES('pdupostupdate');";
					coreDB.ExecSQL(sql);
				}
				string updSql = "UPDATE lastupdate SET edition=0.0,editionid=0 WHERE item='pdupostupdate' AND edition IS NULL";
				coreDB.ExecSQL(updSql);
			}
			catch (Exception ex)
			{
				Alvolix.G.Cfg.AddLogLine(ex.Message);
				Alvolix.G.Cfg.IncErrorCount(100, "Fixing the Action Table error", ConfigELVONIA.ELVONIAErrorType.Normal);
			}
		}

		private void Progress_SqliteProgressHandlerCount(object sender, UpdateEventArgs e)
		{
			step++;
			// Moves the progress bar one tick every 9 events and wraps to 0 after 100.
			if (step == 9)
			{
				step = 0;
				progtick++;
				if (progtick > 100) progtick = 0;
				Alvolix.G.Cfg.UpdatePB(0, progtick);
			}
		}

		internal void Close()
		{
			ngdbs.Close();
		}

		private class ngzItem
		{
			public string dbName;
			public string tableName;
			public int EditionID;
			public EngzType ngzType;
			public string ngzFullName;
			public string ngzName;
			public string ngzDate;
			public UInt16 ngzEdition;
			public string ngdbuName;
			public int ngzRecCount;
			public bool DoNotDistribute;
			public Int32 FileSize;
			public Byte[] Md5;
		};

		private class NgzList : List<ngzItem> { }

		private class NgzFiles
		{
			public NgzList ngzList = new NgzList();
			public bool containsActions = false;

			/// <summary>
			/// Parses an on-disk name with the same db.table.date.edition[.editionid] scheme as
			/// getNgzFiles, but only names starting with "price_" count as price files here.
			/// </summary>
			public NgzFiles() { }       //manual
			public NgzFiles(string path) //read list from disk
			{
				DirectoryInfo di = new DirectoryInfo(path);
				FileInfo[] fi = di.GetFiles("*.ngz");
				foreach (FileInfo fl in fi) this.Add(fl);
			}
			public NgzList GetSubList(EngzType nt)
			{
				NgzList subList = new NgzList();
				foreach (ngzItem ngz in ngzList)
				{
					if (ngz.ngzType == nt)
						subList.Add(ngz);
				}
				return subList;
			}

			public NgzList GetSubList(string name)
			{
				NgzList subList = new NgzList();
				foreach (ngzItem ngz in ngzList)
				{
					if (ngz.ngzName.Contains(name))
						subList.Add(ngz);
				}
				return subList;
			}
			public void Add(FileInfo fi)
			{
				ngzItem nz = new ngzItem();

				string fileName = fi.Name.ToLower();
				string[] parts = fileName.Split('.');

				nz.ngzFullName = fi.FullName;
				nz.ngzName = fileName;
				nz.dbName = parts[0];
				nz.tableName = parts[1];
				nz.ngzDate = parts[2];
				nz.ngzEdition = Convert.ToUInt16(parts[3]);
				nz.EditionID = 999999;
				if (parts.Length > 5) nz.EditionID = Convert.ToInt32(parts[4]);

				nz.ngdbuName = Path.ChangeExtension(fi.FullName, "ngdbu");

				if (fileName.Contains("action."))
				{
					nz.ngzType = EngzType.action;
					// Set when any action file is on disk; DistributeNgzData then applies only
					// action files.
					containsActions = true;
				}
				else if (fileName.StartsWith("core_"))
				{
					nz.ngzType = EngzType.subcore;
				}
				else if (fileName.StartsWith("price_"))
				{
					if ((nz.EditionID > 2830) && (nz.EditionID <= 999999)) nz.ngzType = EngzType.newPrice;
					else nz.ngzType = EngzType.oldPrice;
				}
				else
					nz.ngzType = EngzType.core;

				ngzList.Add(nz);

			}

			public void SortNgzs()
			{
				ngzList.Sort(delegate(ngzItem x, ngzItem y)
					{
						return x.ngzName.CompareTo(y.ngzName);
					});
			}
		}

		private enum EngzType { action, core, subcore, oldPrice, newPrice }
	}
}
