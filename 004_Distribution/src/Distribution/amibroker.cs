/*
 * Synchronises the user's AB workspaces with the local core databases over COM automation. Process
 * reads each workspace registered in user_amibroker.ngdb, checks whether any of its client core
 * databases changed since the last check, and if so drives a hidden AB instance.
 * ProcessAllClientDBs calls ProcessAssets for each client database to build sorted symbol and
 * fundamental rows, imports them into AB as text files, and removes AB tickers that no active
 * asset backs any more. After AB has exited, UpdateUserAmiBrokerDB rewrites the code-to-asset
 * mapping and ProcessAllWatchLists regenerates the watchlist files. The brokerType and brokerApp
 * fields carry the COM handle between these calls, and the dictionaries created for each workspace
 * are passed by reference through every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;

using System.IO;

using Pelsalia.Data;
using Pelsalia.Tools;
using Alvolix;
using Alvolix.Utils;

namespace Distribution {

   /// <summary>
   /// Holds the COM type and instance of AB for one run. Process opens and closes that instance,
   /// and the other members are helpers it calls in a fixed sequence.
   /// </summary>
   public class AmiBroker {
      /// <summary>
      /// COM type resolved from the Broker.Application ProgID in OpenAmiBrokerOLE. Every
      /// InvokeMember call in this class goes through it, including calls on the stocks collection,
      /// windows and documents.
      /// </summary>
      public Type brokerType;
      /// <summary>
      /// Live automation object created with Activator.CreateInstance. It is released after each
      /// workspace and again in the finally block of Process if it is still set.
      /// </summary>
      public object brokerApp;
      /// <summary>
      /// Scratch values for the row currently being handled. ProcessAssets,
      /// GrabExistingAssetMapping, CreateWatchLists and CheckClientDBLastWriteTime assign them
      /// before each use, so they only hold the row in hand.
      /// </summary>
      private string fullname;
      private string code;
      private string clientdb;
      private string issuername;
      private int assetid;

      /// <summary>
      /// Result of Process: Failed after any caught exception, UserForcedDelay when AB was found
      /// already running and the job was pushed back a day, NoUpdates when no workspace produced an
      /// insert, change or delete, and Processed otherwise.
      /// </summary>
      public enum GetABState
      {
         Processed        = 0,
         Failed           = 1,
         UserForcedDelay  = 2,
         NoUpdates        = 3
      }

      /// <summary>
      /// Runs the whole sync. Client databases are registered for every workspace first. A
      /// workspace is then processed only if its folder, broker.master and broker.workspace exist
      /// and its data source check passes, and AB is driven only if some client core database
      /// changed. Bar 0 tracks the current workspace from 0 to 100 and bar 1 tracks the total.
      /// </summary>
      public GetABState Process() {
         NGDB dbU = null;
         int totalinserted = 0;
         AmiBrokerTools.CreateABTables();
         GetABState retval = GetABState.Processed;
         short abVisible = 0;
         // One-element argument array reused for every single-argument InvokeMember call. Its slot
         // is overwritten before each call, so any method that receives it must set the slot
         // itself before invoking.
         object[] LoadArraySingleParam = new object[1];
         // Process id of the AB instance started by OpenAmiBrokerOLE. It stays 0 when exactly one
         // Broker process could not be identified, and in that case the catch block does not try
         // to kill anything.
         int abpid = 0;
         int currentProg;
         int totalProg;
         string s = "";
         string databaseFilename;
         string abworkspaceopen = "";
         string currentworkspaceopen = "";
         string currentsymbol = "";

         try {
            // Start time handed to UpdateUserAmiBrokerDB as the new lastchecked value. A core
            // database written while this run was in progress therefore still has a later write
            // time and looks changed on the next run.
            DateTime tFuncStart = DateTime.Now;

            // the amibroker database
            databaseFilename = G.Cfg.DataPth + "bin\\user_amibroker.ngdb";

            SetupABProgressBars(out currentProg, out totalProg);

            int workspacecount = 0;

            dbU = new NGDB(databaseFilename);

            // Without a workspace table there is nothing to sync, and control falls through to the
            // final commit and the progress reset.
            if(dbU != null && dbU.ExistsTable("workspace")) {

               NGTable tw = null;
               // now we need to loop through all workspaces (if any)

               tw = new NGTable(dbU.dbCon, "SELECT workspaceid,path FROM workspace");

               Dictionary<int,string> paths;

               paths = new Dictionary<int,string>();

               // All workspace rows are read into paths and the reader is closed before any
               // workspace is processed. For each row, AddClientDBs also registers any client
               // databases installed since the last run.
               while(!tw.EOF) {
                  int workspaceid = tw.FieldAsInteger(0);
                  String path = tw.FieldAsString(1);
                  paths[workspaceid] = path;
                  
                  AddClientDBs(dbU,workspaceid);

                  tw.Next();
               }
               tw.Close();

               tw = null;

               // Share of the total bar given to each workspace. 100/paths.Count is integer
               // division: with 3 workspaces inc is 33, so the last workspace reaches floor(66 +
               // 33) = 99 on bar 1 before the final UpdatePB sets it to 100.
               double inc = 100.0;
               if(paths.Count > 0) {
                  inc=100/paths.Count;
               }

               foreach(KeyValuePair<int,string> kvp in paths) {

                  workspacecount++;

                  int workspaceid = kvp.Key;
                  string path = kvp.Value;


                  // these are all the tickers ab has, 0=not in ab yet - create, 1 already exists but don't need to not in NG database anymore delete...
                  Dictionary<string,int> abcodes                  = new Dictionary<string,int>();
                  // Lookups built fresh for each workspace and shared by reference through
                  // GrabExistingAssetMapping, ProcessAllClientDBs and UpdateUserAmiBrokerDB: AB
                  // code to asset id, AB code to client database, and asset id back to AB code.
                  Dictionary<string,int> abcodeassetid            = new Dictionary<string,int>();
                  Dictionary<string,string> abcodeclientdb        = new Dictionary<string,string>();
                  Dictionary<int,string> assetidabcode            = new Dictionary<int,string>();

                  // clientdbpresent is filled by CheckClientDBLastWriteTime with every client
                  // database registered for the workspace. clientdbsuffix receives the code
                  // suffixes that DetermineCodeSuffixes picks from it.
                  Dictionary<string,int> clientdbpresent          = new Dictionary<string,int>();
                  Dictionary<string,string> clientdbsuffix        = new Dictionary<string,string>();

                  Dictionary<int,Dictionary<string,int>> assetlastupdateds            = new Dictionary<int,Dictionary<string,int>>();

                  // per clientdb, the highest lastupdated value seen in each table
                  Dictionary<string, Dictionary<string, double>> tablemaxlastupdated = new Dictionary<string, Dictionary<string, double>>();

                  // Counters for the summary line. numinserted counts new codes in ProcessAssets
                  // and numdeletes counts removals in ProcessAllClientDBs. All three are added
                  // into totalinserted, which decides whether the result becomes NoUpdates.
                  int numdeletes=0;
                  int numinserted=0;
                  int numchanges=0;

                  DateTime tall = DateTime.Now;

                  bool ok = true;

                  string abversion = "0";

                  // Each of these checks skips only the current workspace and writes a log line;
                  // the following workspaces are still processed.
                  if(Directory.Exists(path) == false) {
                     G.Cfg.AddLogLine("AB: Found workspaceid " + workspaceid + " but path " + path + " not found... skipping");
                     continue;
                  }

                  if(File.Exists(path + "\\broker.master") == false) {
                     G.Cfg.AddLogLine("AB: Found workspaceid " + workspaceid + " with path " + path + " but broker.master was not found... perhaps the user has not saved the database...skipping" );
                     continue;
                  }

                  if(File.Exists(path + "\\broker.workspace") == false) {
                     G.Cfg.AddLogLine("AB: Found workspaceid " + workspaceid + " with path " + path + " but broker.workspace was not found... perhaps the user has not saved the database...skipping" );
                     continue;
                  }

                  
                  // Workspaces that fail the AmiBrokerTools data source check are skipped without
                  // a log line here.
                  if(AmiBrokerTools.CheckABDataSourceIsPremiumData(path) == false) {
                     continue;
                  }

                 // CreateWatchLists later writes .tls files into this folder, so the folder has to
                 // exist before the watchlist step.
                 if(!Directory.Exists(path + "\\WatchLists")) {
                     Directory.CreateDirectory(path + "\\WatchLists");
                 }
               

                  if(ok) {
                     G.Cfg.AddMbLine("Processing AB workspaceid " + workspaceid + " at " + path,true,false,true);
                     
                     NGTable tclientdbsup = null;

                     // Returns 1 when any registered core database file was written after its
                     // lastchecked time, else 0. ok becomes false only when the query fails, and
                     // that stops the whole workspace loop rather than skipping one workspace.
                     int clientdbcnt = CheckClientDBLastWriteTime(dbU, workspaceid, clientdbpresent, ref ok, ref tclientdbsup);

                     if(!ok) {
                        break;
                     }

                     // The suffixes must be known before ProcessAssets and CreateWatchLists build
                     // codes, because both of them append the suffixes.
                     DetermineCodeSuffixes(clientdbpresent, clientdbsuffix);

                     currentProg = 2;
                     UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);
                     
                     // A clientdbcnt of 0 means no core database changed, so AB is never opened
                     // and only lastsync is written for the workspace.
                     if(clientdbcnt == 1) {
                        DateTime atime = DateTime.Now;

                        // Either finds AB already running, which sets abVisible to 1 and creates
                        // no COM instance, or starts a hidden instance. In the second case it
                        // records the pid and version and remembers the open workspace and the
                        // active symbol.
                        OpenAmiBrokerOLE(ref abVisible, ref abworkspaceopen, ref currentworkspaceopen, LoadArraySingleParam, path, ref currentsymbol, ref abpid, ref abversion);
                        
                        currentProg = 5;
                        UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);

                        // An AB the user already has open is never taken over. The user is asked
                        // to close it, the job is rescheduled one day ahead in UTC, and the method
                        // returns before any database has been changed.
                        if(abVisible == 1) {
                           Alvolix.Utils.PELSALIAInsistantMsgBox.Show("Premium Data Updater needs to perform maintenance on your database\n" +
                                                                 "but it has detected AmiBroker is still open.\n\n"  + 
                                                                 "Please ensure you have saved any formulas and any running backtests/optimizations are complete\n" +
                                                                 "and close AmiBroker before retrying the sychronization.",
                                                                 "AmiBroker needs to be shut down",
                                                                 Alvolix.Utils.PelsaliaInsistantMsgBoxButtons.OK,
                                                                 Alvolix.Utils.PelsaliaInsistantMsgBoxStyle.Information);
                           // Delay the sync job for another day.
                           G.Cfg.ProcessABWhen = DateTime.Now.ToUniversalTime().AddDays(1);
                           ok = false;
                           currentProg = 100;
                           totalProg = 100;
                           UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);
                           return(GetABState.UserForcedDelay);
                        }

                        // If the run fails by exception after this point, ProcessABWhen keeps this
                        // time, because the MaxValue assignment below is never reached.
                        G.Cfg.ProcessABWhen = DateTime.Now.ToUniversalTime();


                        // A false result means AB did not end up in this workspace's database. The
                        // thrown exception lands in the catch block, which marks the run Failed
                        // and kills AB by pid.
                        ok = OpenAmiBrokerWorkspace(ref abVisible, currentworkspaceopen, path, LoadArraySingleParam);
                        if(!ok) {
                           throw new ApplicationException();
                        }

                        // abcodes now holds every ticker in the workspace with the value 0.
                        // ProcessAssets sets the codes it matches to 1, and the entries still at 0
                        // become the deletion candidates in ProcessAllClientDBs. The returned
                        // Stocks object is released below.
                        object stocks = GetAmiBrokerCodesAndStocksObjectFromWorkspace(abcodes, LoadArraySingleParam);

                        currentProg = 10;
                        UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);

                        TimeSpan tstime = DateTime.Now - atime;

                        atime = DateTime.Now;
                        // Loads the stored code-to-asset mapping for the codes still present in
                        // AB. ProcessAssets relies on it to detect renamed assets, by comparing
                        // assetidabcode with the current code.
                        GrabExistingAssetMapping(dbU, workspaceid, abcodes, abcodeassetid, abcodeclientdb, assetidabcode, assetlastupdateds);

                        int clientdbcounter=0;

                        // Updates AB from every client database, imports the symbol and
                        // fundamental files, stores the new table watermarks and removes unmatched
                        // tickers. The counters and the tclientdbsup reader come back through the
                        // ref parameters.
                        ProcessAllClientDBs(ref s, ref currentProg, ref totalProg, ref databaseFilename, workspacecount, dbU, inc, workspaceid, path, abcodes, abcodeassetid, abcodeclientdb,
                                            assetidabcode, clientdbpresent, clientdbsuffix, assetlastupdateds,
                                             ref numdeletes, ref numinserted, ref numchanges,
                                             ref tclientdbsup, LoadArraySingleParam, stocks,
                                             brokerApp, ref clientdbcounter, ref abversion, tablemaxlastupdated);

                        releaseComObject(stocks);
                        stocks = null;

                        G.Cfg.AddLogLine("Saving database");
                        brokerType.InvokeMember("SaveDatabase", BindingFlags.InvokeMethod, null, brokerApp, null);
                        
                        currentProg = 40;
                        UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);

                        // The process handle is taken before Quit, while the pid still belongs to
                        // a running process, so that the wait loop below can poll HasExited.
                        Process p = System.Diagnostics.Process.GetProcessById(abpid);

                        G.Cfg.AddLogLine("Sending Quit to AmiBroker");
                        brokerType.InvokeMember("Quit", BindingFlags.InvokeMethod, null, brokerApp, null);
                        G.Cfg.AddLogLine("Releasing AB Object");
                        releaseComObject(brokerApp);
                        currentProg = 45;
                        UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);

                        currentProg = 50;
                        UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);

                        // make sure ab terminates...
                        if (p != null)
                        {
                           // Polls every 500 ms for up to 3000 tries, which is 1500 seconds. A log
                           // line is written whenever sleepctr is a multiple of 5: at sleepctr 5,
                           // (5*2)%5 is 0 and the line reports 2.5 seconds.
                           int sleepctr = 0;
                           while (sleepctr<3000 && p.HasExited == false)
                           {
                              System.Threading.Thread.Sleep(500);
                              sleepctr++;

                              if((sleepctr*2)%5==0)
                              {
                                 G.Cfg.AddLogLine("Waited " + (sleepctr*0.5) + " seconds for AB to terminate...(pid " + abpid +")");
                              }
                           }

                           // If AB is still running, the sync is failed by exception, and the
                           // mapping and watchlist updates below are not run.
                           if (p.HasExited == false)
                           {
                              G.Cfg.AddLogLine("****Waited " + (sleepctr * 0.5) + " seconds for AB to terminate... it didn't - we are FAILING THIS SYNC");
                              throw new ArgumentException("AB Did not exit", "WaitForAB");
                           }
                           else
                           {
                              G.Cfg.AddLogLine("Detected AB exited after " + (sleepctr * 0.5) + " seconds");
                           }
                        }
                        else
                        {
                           // When there is no process to poll, a fixed 30-second sleep takes the
                           // place of the exit check.
                           G.Cfg.AddLogLine("Could not detect AB at process id " + abpid + " before sending quit... that is unexpected... sleeping for 30 seconds just in case");
                           System.Threading.Thread.Sleep(30 * 1000);
                        }

                        // Runs only after AB has exited. It rewrites assetmapping for this
                        // workspace from abcodeassetid and stamps lastchecked with tFuncStart on
                        // every client database of the workspace.
                        UpdateUserAmiBrokerDB(ref tFuncStart, ref s, dbU, workspaceid, abcodeassetid, abcodeclientdb, assetlastupdateds, tablemaxlastupdated);

                        G.Cfg.AddLogLine("Processing watchlists");

                        // remove default watch lists if they no longer exist
                        WipeOutUnusedDefaultWatchlists(path);

                        // Regenerates the .tls files from the navigation groups of each client
                        // database, and drops watchlists whose groups are gone.
                        ProcessAllWatchLists(dbU, workspaceid, path, clientdbsuffix);

                        currentProg = 100;
                        UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);

                        tstime = DateTime.Now-tall;

                        // Total is the number of AB codes mapped to an asset after this workspace
                        // has been processed.
                        s = String.Format("AB done: Inserts: " + numinserted + " Changes: " + numchanges + " Deletes: " + numdeletes + "  Total: " + abcodeassetid.Count + " Time: {0}", NgUtils.TimerString(tstime));
                        G.Cfg.AddMbLine(s,true,false,true);

                        // Changes and deletes count as well, so a run that only removed tickers is
                        // not reported as NoUpdates.
                        totalinserted += numinserted;
                        totalinserted += numchanges;
                        totalinserted += numdeletes;
                     } else {
                        G.Cfg.AddMbLine("No security data modified since last update... AB workspace done.",true,false,true);
                     }

                     // Cleared after each workspace that finishes, whether or not AB was opened
                     // for it.
                     G.Cfg.ProcessABWhen = DateTime.MaxValue;

                     // The en-us culture keeps the decimal separator of the OLE Automation date a
                     // period whatever the user's locale is. lastsync is stored as that date
                     // number.
                     string q = string.Format(CultureInfo.CreateSpecificCulture("en-us"), "UPDATE workspace SET lastsync='{0}' WHERE workspaceid='{1}'", DateTime.Now.ToOADate(), workspaceid);
                     dbU.ExecSQL(q);
                     dbU.Commit();

                     currentProg = 100;
                     UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);
                  }
               }

               // Reopens the user's AB on the workspace it had open. Broker.exe is started from
               // the LastGoodPath registry folder with /database, and after 2 seconds the code
               // attaches over COM, loads the earlier database if a different one opened, makes AB
               // visible and reselects the symbol that was active.
               if(abVisible == 1) {
                   if(Alvolix.Utils.NgRegUtils.existsRegValue(Registry.CurrentUser, "Software\\TJP\\Broker\\Defaults", "LastGoodPath")) {
                     if(G.Cfg.PS.TesterCat >= 1) {
                        G.Cfg.AddLogLine("AB: Restarting AB on original database " + abworkspaceopen);
                     }
                     System.Diagnostics.Process.Start((String)Alvolix.Utils.NgRegUtils.readRegValue(Registry.CurrentUser, "Software\\TJP\\Broker\\Defaults", "LastGoodPath", "") + "\\Broker.exe", "/database \"" + abworkspaceopen + "\"");

                     System.Threading.Thread.Sleep(2000);

                     brokerApp = Activator.CreateInstance(brokerType);

                     string taw = (string)brokerType.InvokeMember("DatabasePath", BindingFlags.GetProperty, null, brokerApp, null);

                     // Paths are compared case-insensitively here, so a difference in letter case
                     // alone does not trigger a reload.
                     if(taw.ToUpper() != abworkspaceopen.ToUpper()) {
                        if(G.Cfg.PS.TesterCat >= 1) {
                           G.Cfg.AddMbLine("AB: Restarted AB but found we were in " + taw + " Opening " + abworkspaceopen,true,false,true);
                        }

                        LoadArraySingleParam[0] = abworkspaceopen;
                        brokerType.InvokeMember("LoadDatabase", BindingFlags.InvokeMethod, null, brokerApp, LoadArraySingleParam);
                     }

                     LoadArraySingleParam[0] = (short)1;
                     brokerType.InvokeMember("Visible", BindingFlags.SetProperty, null, brokerApp, LoadArraySingleParam);

                     // With no active window, or no document in it, the symbol is opened as a new
                     // document. Otherwise the active document is switched to the symbol by
                     // setting its Name.
                     if(currentsymbol != "") {
                        object window = brokerType.InvokeMember("ActiveWindow", BindingFlags.GetProperty, null, brokerApp, null);
                        if(window == null) {
                           object documents = brokerType.InvokeMember("Documents", BindingFlags.GetProperty, null, brokerApp, null);

                           LoadArraySingleParam[0] = currentsymbol;
                           brokerType.InvokeMember("Open", BindingFlags.InvokeMethod, null, documents, LoadArraySingleParam);

                        } else {
                           object document = brokerType.InvokeMember("Document", BindingFlags.GetProperty, null, window, null);
                           if(document == null) {
                              object documents = brokerType.InvokeMember("Documents", BindingFlags.GetProperty, null, brokerApp, null);

                              LoadArraySingleParam[0] = currentsymbol;
                              brokerType.InvokeMember("Open", BindingFlags.InvokeMethod, null, documents, LoadArraySingleParam);
                           } else {
                              string ts = (string)brokerType.InvokeMember("Name", BindingFlags.GetProperty, null, document, null);

                              if(ts != currentsymbol) {
                                 if(G.Cfg.PS.TesterCat >= 1) {
                                    G.Cfg.AddLogLine("AB: Changing symbol from " + ts + " to " + currentsymbol);
                                 }
                                 LoadArraySingleParam[0] = currentsymbol;
                                 brokerType.InvokeMember("Name", BindingFlags.SetProperty, null, document, LoadArraySingleParam);
                              }
                           }
                        }
                     }

                     releaseComObject(brokerApp);
                  } else {
                     G.Cfg.AddMbLine("Unable to restart AB since we cannot find it in registry",true,false,true);
                  }
               }

               brokerType = null;
               brokerApp=null;
            }

            // Commits anything still pending on the user database before both bars are forced to
            // 100.
            dbU.Commit();
            
            G.Cfg.UpdatePB(0,100);
            G.Cfg.UpdatePB(1,100);
            System.Windows.Forms.Application.DoEvents();
         } catch(Exception e) {
            G.Cfg.AddLogLine("Exception in amibroker");
            G.Cfg.IncErrorCount(100, "AB: AB Error", ConfigELVONIA.ELVONIAErrorType.EtImportant);
            string additionalinfo;
            additionalinfo = "Exception in AB: " + e.Message + " " + e.StackTrace;
            G.Cfg.AddMbLine(additionalinfo, true,false,true);
            brokerType = null;
            if(abpid>0) {
               G.Cfg.AddMbLine("Trying to kill AB pid " + abpid,true,false,true);
               try {
                  Process p = System.Diagnostics.Process.GetProcessById(abpid);
                  if( p!=null) {
                     p.Kill();
                  }
                  G.Cfg.AddMbLine("AB Process killed",true,false,true);
               } catch {
                  G.Cfg.AddMbLine("Had exception in killing AB Process",true,false,true);
               }
            }
            retval = GetABState.Failed;

         }finally {
            // Runs on every path, including the early UserForcedDelay return. A hidden instance
            // (abVisible 0) that is still referenced is sent Quit and polled for up to 50
            // half-second waits, 25 seconds in all; a visible one is only made visible again.
            // Errors in this cleanup are swallowed, so they do not propagate out of Process.
            if(brokerApp!=null) {
               if(abVisible == 0) {
                  // try quitting...
                  try {
                     brokerType.InvokeMember("Quit", BindingFlags.InvokeMethod, null, brokerApp, null);
                     // Wait for AB to shut down...

                     Process proc = System.Diagnostics.Process.GetProcessById(abpid);
                     if (proc != null)
                     {
                        int sleepctr = 0;
                        while (sleepctr < 50 && proc.HasExited == false)
                        {
                           System.Threading.Thread.Sleep(500);
                           sleepctr++;
                        }

                        if (proc.HasExited == false)
                        {
                           G.Cfg.AddLogLine("Waited " + (sleepctr * 0.5) + " seconds for AB to terminate... it didn't");
                        }
                     }
                  } catch{}
               } else {
                  // and open it
                  try {
                     LoadArraySingleParam[0] = (short)1;
                     brokerType.InvokeMember("Visible", BindingFlags.SetProperty, null, brokerApp, LoadArraySingleParam);
                  } catch {
                  }
               }

               try {
                  releaseComObject(brokerApp);
               } catch {}
            }
             // RollBack discards only work that was never committed, such as a transaction left
             // open by an exception; the steps that already committed keep their changes.
             if(dbU != null) {
                dbU.RollBack();
                dbU.Close();
             }
          }

         // NoUpdates replaces Processed only. Failed is kept, and UserForcedDelay never gets here
         // because it returns from inside the try.
         if(totalinserted == 0 && retval != GetABState.Failed) {
            retval = GetABState.NoUpdates;
         }

         return retval;
      }

   /// <summary>
   /// Registers each client database found as core_&lt;name&gt;.ngdb in SqlDbPth for the workspace,
   /// provided a matching price_&lt;name&gt;.ngdb exists there. The asxdelisted and usdelisted
   /// databases are never added. INSERT OR IGNORE leaves existing rows, and their lastchecked
   /// values, untouched. The method always returns true.
   /// </summary>
   private bool AddClientDBs(NGDB db, int workspaceid) {
      string[] files = Directory.GetFiles(G.Cfg.SqlDbPth, "core_*.ngdb");

      foreach(string fns in files) {
         int addic=1;

         string bn  = fns;
         // Strips the folder and prefix, then the extension: a path ending in core_asx.ngdb
         // becomes asx.
         bn = Regex.Replace(bn, "^.*\\\\core_", "");
         bn = Regex.Replace(bn, "\\.ngdb$", "");

         // worldindex gets clientdborder 0 and every other database gets 1. Client databases are
         // read ORDER BY clientdborder, so worldindex is processed before the rest.
         if(bn=="worldindex") {
            addic = 0;
         }

         if(bn == "asxdelisted" || bn == "usdelisted") {
            continue;
         }

         if(File.Exists(G.Cfg.SqlDbPth + "\\price_" + bn + ".ngdb") == false) {
            continue;
         }

         string cmd = "INSERT OR IGNORE INTO workspaceclientdb (workspaceid,clientdb,clientdborder,lastchecked) VALUES (" + workspaceid + ",'" + SqlEscape(bn) + "'," + addic + ",0)";
         db.ExecSQL(cmd);
      }

      db.Commit();

      return true;
   }

#region Public members
   // is AmiBroker present
   public bool AmiBrokerPresent {
      get {
         string databaseFilename;
         // the amibroker database
         databaseFilename = G.Cfg.DataPth + "bin\\" + "user_amibroker" + ".ngdb";

         if(File.Exists(databaseFilename) == false) {
            return false;
         }

         return true;
      }
   }
#endregion

#region Internal members
   /// <summary>
   /// Doubles single quotes for SQL string literals and maps null to an empty string, so it's
   /// becomes it''s. Numeric values in the queries of this class are concatenated without going
   /// through it.
   /// </summary>
   private static string SqlEscape(string value) {
      return value == null ? "" : value.Replace("'", "''");
   }

   /// <summary>
   /// Releases a COM reference and swallows any error, for example from a null or non-COM argument.
   /// Setting o to null affects only this parameter, so callers that need a field cleared clear it
   /// themselves.
   /// </summary>
   private void releaseComObject(object o) {
      try{
         Marshal.ReleaseComObject(o);
      }catch{
      }finally{
         o = null;
      }
   }
   /// <summary>
   /// Tidies index.txt in the workspace's Watchlists folder. A missing index returns at once, and
   /// any I/O error is swallowed, so watchlist processing continues either way.
   /// </summary>
   private void WipeOutUnusedDefaultWatchlists(string path) {
      try {
         string s;
         string outs="";
         int er=0;
         string filename = path + Path.DirectorySeparatorChar + "Watchlists" + Path.DirectorySeparatorChar + "index.txt";
         if(File.Exists(filename) == false) {
            return;
         }
         TextReader tr = new StreamReader(filename);
         while((s = tr.ReadLine()) != null) {
            // Only "List " lines are checked, against their .tls files in the Watchlists folder. The
            // index is rewritten only when at least one entry was dropped.
            if(s.StartsWith("List ")) {
               if(File.Exists(path + Path.DirectorySeparatorChar + "Watchlists" + Path.DirectorySeparatorChar + s + ".tls") == false) {
                  er = 1;
               } else {
                  // Kept lines are rebuilt with CRLF endings, whatever line endings the file used
                  // before.
                  outs += s + "\r\n";
               }
            } else {
               outs += s + "\r\n";
            }
         }
         tr.Close();

         if(er == 1) {
            TextWriter tw = new StreamWriter(filename);
            tw.Write(outs);
            tw.Close();
         }
      } catch {
      }
   }


   /// <summary>
   /// Writes an integer stock property over COM only when it differs, returning 1 if it was written
   /// and 0 if it was equal or the call failed. For a new record (newrecord 1) the current value is
   /// not read and 0 is assumed, so a new value of 0 is not written. A null new value is treated as
   /// 0.
   /// </summary>
   private int UpdateABStockInt(string property, int? newvalue, object stock, int newrecord) {
      int oldvalue=0;
      try{
         if(newrecord==0) {
            oldvalue = (int)brokerType.InvokeMember(property, BindingFlags.GetProperty, null, stock, null);
         }
         if(newvalue == null) {
            newvalue = 0;
         }
         if(oldvalue != newvalue || newvalue == null) {
            object[] lsap = new object[1];
            lsap[0] = newvalue;
            brokerType.InvokeMember(property, BindingFlags.SetProperty, null, stock, lsap);
            return 1;
         } else {
            return 0;
         }
      }catch{
         return 0;
      }
   }

   /// <summary>
   /// Same compare-then-set pattern for a boolean property. A new record is compared against false,
   /// so only a true value is written to it.
   /// </summary>
   private int UpdateABStockBool(string property, bool newvalue, object stock, int newrecord) {
      bool oldvalue=false;
      try{
         if(newrecord==0) {
            oldvalue = (bool)brokerType.InvokeMember(property, BindingFlags.GetProperty, null, stock, null);
         }

         if(oldvalue != newvalue) {
            object[] lsap = new object[1];
            lsap[0] = newvalue;
            brokerType.InvokeMember(property, BindingFlags.SetProperty, null, stock, lsap);
            return 1;
         } else {
            return 0;
         }
      }catch{
         return 0;
      }
   }

   /// <summary>
   /// A null new value becomes empty before the comparison, so an empty value is not written to a
   /// new record. String != compares ordinally.
   /// </summary>
   private int UpdateABStockString(string property, string newvalue, object stock, int newrecord) {
      string oldvalue = "";
      try{

         if(newvalue == null) {
            newvalue = "";
         }

         if(newrecord==0) {
            oldvalue = (string)brokerType.InvokeMember(property, BindingFlags.GetProperty, null, stock, null);
         }

         if(oldvalue != newvalue) {
            object[] lsap = new object[1];
            lsap[0] = newvalue;
            brokerType.InvokeMember(property, BindingFlags.SetProperty, null, stock, lsap);
            return 1;
         } else {
            return 0;
         }
      }catch{
         return 0;
      }
   }

   /// <summary>
   /// The comparison uses exact float equality, so any difference, however small, causes a write
   /// and returns 1.
   /// </summary>
   private int UpdateABStockFloat(string property, float? newvalue, object stock, int newrecord) {
      float oldvalue=0.0f;
      try{
         if(newvalue == null) {
            newvalue = 0.0f;
         }

         if(newrecord==0) {
            oldvalue = (float)brokerType.InvokeMember(property, BindingFlags.GetProperty, null, stock, null);
         }

         if(oldvalue != newvalue || newvalue == null) {
            object[] lsap = new object[1];
            lsap[0] = newvalue;
            brokerType.InvokeMember(property, BindingFlags.SetProperty, null, stock, lsap);
            return 1;
         } else {
            return 0;
         }
      }catch{
         return 0;
      }
   }

   /// <summary>
   /// True only when both price_ and core_ files for the given name exist under DataPth\bin.
   /// </summary>
   private bool DatabasesExist(string commonDBName) {
      string priceDatabaseName = G.Cfg.DataPth + "bin\\" + "price_" + commonDBName + ".ngdb";
      string coreDatabaseName = G.Cfg.DataPth + "bin\\" + "core_" + commonDBName + ".ngdb";

      if(File.Exists(priceDatabaseName) == false) {
         return false;
      }
      if(File.Exists(coreDatabaseName) == false) {
         return false;
      }
      return true;
   }

   /// <summary>
   /// Sleeps in 10 ms steps until the steps add up to secs seconds; 3 seconds means 300 sleeps. The
   /// elapsed time is counted from the step sizes rather than read from a clock.
   /// </summary>
   private void WaitSeconds(int secs) {
      int i = 0;
      secs = secs * 1000;
      int ms = 10;
      while(i < secs) {
         System.Threading.Thread.Sleep(ms);
         i+=ms;
      }
   }

#endregion

#region private members

   /// <summary>
   /// Sets bar 0 to currentProg and derives bar 1 from the workspaces already finished plus this
   /// workspace's share. With inc 50, the second workspace at currentProg 40 gives floor(50 + 20) =
   /// 70. DoEvents lets the UI repaint during the long synchronous run.
   /// </summary>
   static private void UpdateABProgressBar(ref int currentProg, ref int totalProg, int workspacecount, double inc) {
      totalProg = (int)Math.Floor(((inc * (workspacecount-1)) + ((currentProg*inc)/100.0)));
      G.Cfg.UpdatePB(0, currentProg);
      G.Cfg.UpdatePB(1, totalProg);
      System.Windows.Forms.Application.DoEvents();
   }

   /// <summary>
   /// Works through every registered client database in order, calling ProcessAssets on each one
   /// with the shared core database attached. It then writes and imports the symbol, fundamental
   /// and futures files, commits the new table watermarks, and finally removes AB tickers that no
   /// asset claimed. The file path written into databaseFilename and the status text in s are
   /// passed back to Process.
   /// </summary>
   private void ProcessAllClientDBs(ref string s, ref int currentProg, ref int totalProg, ref string databaseFilename, int workspacecount, 
                                    NGDB db, double inc, int workspaceid, string path, Dictionary<string,int> abcodes, Dictionary<string,int> abcodeassetid,
                                    Dictionary<string,string> abcodeclientdb, Dictionary<int,string> assetidabcode, Dictionary<string,int> clientdbpresent,
                                    Dictionary<string,string> clientdbsuffix,
                                    Dictionary<int,Dictionary<string,int>> assetlastupdateds,
                                    ref int numdeletes, ref int numinserted, ref int numchanges,
                                    ref NGTable tclientdb, object[] LoadArraySingleParam, object stocks,
                                    object brokerApp, ref int clientdbcounter, ref string abversion,
                                    Dictionary<string, Dictionary<string, double>> tablemaxlastupdated) {
      try {
         // Symbol Data Import
         SortedDictionary<string, string> ABSymbols = new SortedDictionary<string, string>();
         SortedDictionary<string, string> ABFunda = new SortedDictionary<string, string>();
         SortedDictionary<string, string> ABFutures = new SortedDictionary<string, string>();

         G.Cfg.AddLogLine("AB symbols currently mapped: " + abcodeassetid.Count);

         PelsaliaDBConnection dbcon = db.dbCon;
         string q = "SELECT clientdb FROM workspaceclientdb WHERE workspaceid=" + workspaceid + " ORDER BY clientdborder,clientdb";
         tclientdb = new NGTable(dbcon, q);

                // Missing core files are skipped with a message. The ORDER BY keeps worldindex
                // (order 0) ahead of the others, which follow in alphabetical order.
                while(!tclientdb.EOF) {
                    string clientdb = tclientdb.FieldAsString(0);

                    databaseFilename = G.Cfg.DataPth + "bin\\" + "core_" + clientdb + ".ngdb";

                    if(File.Exists(databaseFilename) == false) {
                        s = "AB: Tried to process clientdb " + clientdb + " but the core db didn't exist... skipping";
                        G.Cfg.AddMbLine(s ,true ,false ,true);
                        tclientdb.Next();
                    } else {

                        s = "AB: Starting processing of " + clientdb;
                        if(G.Cfg.PS.TesterCat >= 2) {
                            G.Cfg.AddMbLine("[Tester] " + s ,true ,false ,true);
                        }

                        NGDB dbcore = null;
                        dbcore = new NGDB(databaseFilename);
                        try {

                            // attach the common core db too
                            databaseFilename = G.Cfg.DataPth + "bin\\" + "core.ngdb";

                            dbcore.ExecSQL("ATTACH \"" + databaseFilename + "\" AS core");

                            // Add throws if the same clientdb comes up twice for the workspace.
                            // ProcessAssets then seeds and raises the watermarks in this inner
                            // dictionary.
                            tablemaxlastupdated.Add(clientdb, new Dictionary<string, double>());

                            this.ProcessAssets(ref s, abcodes, abcodeassetid, abcodeclientdb, assetidabcode, clientdbsuffix, assetlastupdateds, ref numinserted, ref numchanges, stocks, LoadArraySingleParam, clientdb, db, dbcore, ABSymbols, ABFunda, ABFutures, ref abversion, workspaceid, tablemaxlastupdated);
                        } finally {
                            dbcore.Close();
                        }

                        s = "Completed " + clientdb + " Running totals: Inserts: " + numinserted + " Changes: " + numchanges +
                            " Deletes: " + numdeletes;
                        if(G.Cfg.PS.TesterCat >= 2) {
                            G.Cfg.AddMbLine("[Tester] " + s ,true ,false ,true);
                        }
                        tclientdb.Next();

                        clientdbcounter++;

                        // Maps the client databases onto 10 to 60 of the workspace bar.
                        // 50*clientdbcounter/clientdbpresent.Count is integer arithmetic: after 1
                        // of 3 databases it gives 16, so the bar shows 26.
                        currentProg = (int)Math.Floor(10.0 + 50 * clientdbcounter / clientdbpresent.Count);

                        UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);
                    }
                }

         G.Cfg.AddLogLine("AB symbols now mapped: " + abcodeassetid.Count);

         // Symbol rows reach AB through a tab-separated import file rather than through
         // per-property COM calls. The $FORMAT column list depends on the AB version and must
         // match the columns ProcessAssets appends: icb from 5.59 and delisting_date from 5.66.
         // Versions are compared by string order, so 5.60 gets 9 columns without the delisting
         // date.
         if (ABSymbols.Count > 0)
         {
             G.Cfg.AddMbLine("Importing " + ABSymbols.Count + " symbol records to AB",true,false,true); 
             TextWriter twlsym = new StreamWriter(G.Cfg.DataPth + "bin\\absymbols.txt");
             twlsym.WriteLine("$NOQUOTES 1");
             twlsym.WriteLine("$OVERWRITE 1");
             twlsym.WriteLine("$AUTOADD 1");
             twlsym.WriteLine("$SEPARATOR \\t");
             if (abversion.CompareTo("5.66") >= 0)
             {
                 twlsym.WriteLine("$FORMAT Ticker,Fullname,Market,Group,Shares_out,gics,currency,roundlotsize,icb,delisting_date");
             }
             else if (abversion.CompareTo("5.59") >= 0)
             {
                 twlsym.WriteLine("$FORMAT Ticker,Fullname,Market,Group,Shares_out,gics,currency,roundlotsize,icb");
             }
             else
             {
                 twlsym.WriteLine("$FORMAT Ticker,Fullname,Market,Group,Shares_out,gics,currency,roundlotsize");
             }
             foreach (KeyValuePair<string, string> kvp in ABSymbols)
             {
                 twlsym.WriteLine(kvp.Value);
             }
             twlsym.Close();

             // Import takes an options value and the file path. The database is then saved before
             // the fundamental import runs.
             object[] loadarr2 = new object[2];
             loadarr2[0] = (int)0;                          // Misc. Options... always 0
             loadarr2[1] = G.Cfg.DataPth + "bin\\absymbols.txt";

             brokerType.InvokeMember("Import", BindingFlags.InvokeMethod, null, brokerApp, loadarr2);

             G.Cfg.AddLogLine("Saving database");
             brokerType.InvokeMember("SaveDatabase", BindingFlags.InvokeMethod, null, brokerApp, null);
             twlsym = null;
         }
         G.Cfg.AddMbLine("Symbol Import complete",true,false,true);

         // Update ABWatchList Fundamental Inserting
         if (ABFunda.Count > 0)
         {
             TextWriter twlfunda = new StreamWriter(G.Cfg.DataPth + "bin\\abfunda.txt");
             twlfunda.WriteLine("$NOQUOTES 1");
             twlfunda.WriteLine("$OVERWRITE 1");
             twlfunda.WriteLine("$AUTOADD 1");
             twlfunda.WriteLine("$SEPARATOR ,");
             twlfunda.WriteLine("$FORMAT Ticker,SHARES_OUT,EPS_EST_CUR_YEAR,EPS,EBITDA,SHARES_FLOAT,BETA,EPS_EST_NEXT_QTR,BOOK_VALUE_PER_SHARE,PROFIT_MARGIN,OPERATING_MARGIN,RETURN_ON_ASSETS,QTRLY_REVENUE_GROWTH,ONE_YEAR_TARGET,REVENUE,QTRLY_EARNINGS_GROWTH,DIVIDEND,FORWARD_DIV,PEG_RATIO,GROSS_PROFIT,RETURN_ON_EQUITY");
             foreach (KeyValuePair<string, string> kvp in ABFunda)
             {
                 twlfunda.WriteLine(kvp.Value);
             }
             twlfunda.Close();
             G.Cfg.AddMbLine("Importing " + ABFunda.Count + " Fundamental records to AB",true,false,true); 
             object[] loadarr2 = new object[2];
             loadarr2[0] = (int)0;      
             loadarr2[1] = G.Cfg.DataPth + "bin\\abfunda.txt";

             brokerType.InvokeMember("Import", BindingFlags.InvokeMethod, null, brokerApp, loadarr2);
             G.Cfg.AddMbLine("Fundamental Data Import complete",true,false,true); 
         }

         // Update Futures using Fundamental Inserting
         if (ABFutures.Count > 0)
         {
             TextWriter twfutures = new StreamWriter(G.Cfg.DataPth + "bin\\abfutures.txt");
             twfutures.WriteLine("$NOQUOTES 1");
             twfutures.WriteLine("$OVERWRITE 1");
             twfutures.WriteLine("$AUTOADD 1");
             twfutures.WriteLine("$SEPARATOR ,");
             twfutures.WriteLine("$FORMAT Ticker,SHARES_OUT,EPS_EST_CUR_YEAR,EPS,EBITDA,SHARES_FLOAT,BETA,EPS_EST_NEXT_QTR,BOOK_VALUE_PER_SHARE,PROFIT_MARGIN,OPERATING_MARGIN,RETURN_ON_ASSETS,QTRLY_REVENUE_GROWTH,ONE_YEAR_TARGET,REVENUE,QTRLY_EARNINGS_GROWTH,DIVIDEND,FORWARD_DIV,PEG_RATIO,GROSS_PROFIT,RETURN_ON_EQUITY");
             foreach(KeyValuePair<string, string> kvp in ABFutures) {
                 twfutures.WriteLine(kvp.Value);
             }
             twfutures.Close();

             G.Cfg.AddMbLine("Importing " + ABFutures.Count + " Fundamental records to AB",true,false,true); 

             object[] loadarr2 = new object[2];
             loadarr2[0] = (int)0;                          // Misc. Options... always 0
             loadarr2[1] = G.Cfg.DataPth + "bin\\abfutures.txt";

             brokerType.InvokeMember("Import", BindingFlags.InvokeMethod, null, brokerApp, loadarr2);

             G.Cfg.AddMbLine("Futures Data Import complete",true,false,true);
         }

         // update the table last updated values here

         db.BeginTransaction();

         // The watermarks are stored only after the imports. An exception before this point leaves
         // the previous watermarks in place, so the same assets are selected again on the next
         // run.
         foreach(string ab in tablemaxlastupdated.Keys) {
            foreach(KeyValuePair<string,double> kvp in tablemaxlastupdated[ab]) {
               string qr = string.Format(CultureInfo.CreateSpecificCulture("en-us"), "REPLACE INTO workspaceclientdbtableupdates (workspaceid,clientdb,tablename,maxlastupdated) VALUES (" +
               workspaceid+ ",'" + SqlEscape(ab) + "','" + SqlEscape(kvp.Key) + "'," + kvp.Value.ToString(CultureInfo.InvariantCulture) + ")");
               db.ExecSQL(qr);
            }
         }

         db.Commit();


      } finally {
         // tclientdb is a ref parameter shared with Process. Closing and nulling it here leaves no
         // reader open for the caller.
         if(tclientdb != null) {
             tclientdb.Close();
         }
         tclientdb = null;
      }



         // The deletion pass runs outside the try, after the watermarks have been committed and
         // the reader has been closed.
         currentProg = 80;
         UpdateABProgressBar(ref currentProg, ref totalProg, workspacecount, inc);

         // now go through all amibroker ones to see which ones are to be deleted
         foreach(KeyValuePair<string,int> kvp in abcodes) {
            // A value of 0 means the code was in AB's ticker list but matched no active asset in
            // any client database. Removals that pass the checks below are counted in numdeletes.
            if(kvp.Value==0) {
               if(kvp.Key.StartsWith("~")) {
                  continue; // don't delete contfutures
               }
               LoadArraySingleParam[0] = kvp.Key;
               object stock = brokerType.InvokeMember("Item", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
               int groupid = (int)brokerType.InvokeMember("GroupID", BindingFlags.GetProperty, null, stock, null);
               if(groupid > 200 && groupid < 255) {
                  continue; // custom group id
               }
               int marketid = (int)brokerType.InvokeMember("MarketID", BindingFlags.GetProperty, null, stock, null);
               if(marketid > 200 && marketid < 255) {
                  continue; // custom market id
               }
               int datasourceid = (int)brokerType.InvokeMember("DataSource", BindingFlags.GetProperty, null, stock, null);
               if(datasourceid == 1) {
                  continue; // manually loaded data
               }

               G.Cfg.AddMbLine("Deleting " + kvp.Key,true,false,true);
               LoadArraySingleParam[0] = kvp.Key;
               brokerType.InvokeMember("Remove", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
               numdeletes++;
            }
         }
   }

    /// <summary>
    /// Visits each client database of the workspace in the same order as the sync and lets
    /// CreateWatchLists rebuild its watchlists. A failure in one database, including a missing core
    /// file, is swallowed, so the remaining databases still run.
    /// </summary>
    private void ProcessAllWatchLists(NGDB db, int workspaceid, string path, Dictionary<string, string> clientdbsuffix)
    {
        NGTable tclientdb = null;
        
        try
        {
            PelsaliaDBConnection dbcon = db.dbCon;
            string q = "SELECT clientdb FROM workspaceclientdb WHERE workspaceid=" + workspaceid + " ORDER BY clientdborder,clientdb";
            tclientdb = new NGTable(dbcon, q);

            while (!tclientdb.EOF) 
            {
                string clientdb = tclientdb.FieldAsString(0);

                string databaseFilename = G.Cfg.DataPth + "bin\\" + "core_" + clientdb + ".ngdb";

                NGDB dbcore = null;
                try 
                {
                    dbcore = new NGDB(databaseFilename);

                    // attach the common core db too
                    databaseFilename = G.Cfg.DataPth + "bin\\" + "core.ngdb";

                    dbcore.ExecSQL("ATTACH \"" + databaseFilename + "\" AS core");

                    CreateWatchLists(path, clientdbsuffix, clientdb, dbcore, db, workspaceid);
                }
                catch
                {
                }
                finally
                {
                     if(dbcore != null)
                     {
                         dbcore.Close();
                     }
                }

                tclientdb.Next();
            }
        }
        finally
        {
            if (tclientdb != null)
            {
                tclientdb.Close();
            }
            tclientdb = null;
        }
    }
   /// <summary>
   /// Returns the Stocks collection, which the caller must release, and fills abcodes with every
   /// ticker from GetTickerList(0) at the value 0. Empty items from the comma split are dropped, so
   /// an empty ticker list leaves abcodes empty.
   /// </summary>
   private object GetAmiBrokerCodesAndStocksObjectFromWorkspace(Dictionary<string,int> abcodes, object[] LoadArraySingleParam) {
      // get the stocks object
      object stocks = brokerType.InvokeMember("Stocks", BindingFlags.GetProperty, null, brokerApp, null);

      LoadArraySingleParam[0] = 0;
      // get all the ones they currently have
      string stockList = (string)brokerType.InvokeMember("GetTickerList", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);

      // and split into bits
      string[] items = stockList.Split(new Char[] {','});

      foreach(string code in items) {
         if(code!="") {
            abcodes[code] = 0;
         }
      }
      return stocks;
   }

   /// <summary>
   /// Finds or starts AB. When any Broker process is already running, only abVisible is set and no
   /// COM instance is created. Otherwise the method creates the COM instance, records the pid and
   /// version, enforces the minimum version, and captures the open database path and the active
   /// symbol for OpenAmiBrokerWorkspace and the restart block in Process.
   /// </summary>
   private void OpenAmiBrokerOLE(ref short abVisible, ref string prevabworkspaceopen, ref string currentworkspaceopen, object[] LoadArraySingleParam, string path, ref string currentsymbol, ref int abpid, ref string abversion) {
      // open amibroker:
      // is it running?
      int abrunning = 0;
      abpid = 0;
      string lastabdbopened="";

      // Any running Broker process means the user has AB open. abVisible becomes 1 and the method
      // returns before brokerApp is created, which Process treats as the case to postpone.
      Process[] ok = System.Diagnostics.Process.GetProcessesByName("Broker");
      if(ok.Length != 0) {
         abrunning = 1;
         abVisible=1;

         int showCmd = 0;
         int normalLeft = 0;
         int normalTop = 0;
         int normalRight = 0;
         int normalBottom = 0;

         IntPtr hwnd = ok[0].MainWindowHandle;
         WindowPlacement wp = new WindowPlacement();
         wp.Hwnd = hwnd;
         wp.GetPlacement(ref showCmd, ref normalLeft, ref normalTop, ref normalRight, ref normalBottom);

         G.Cfg.AddLogLine("AB: Found " + ok.Length + " AB process running...");
         return;
      }

      if(ok.Length == 0) {
         G.Cfg.AddLogLine("AB: No AB found running... starting it");
         abrunning = 0;
         // Reads the broker.prefs file in the LastGoodPath folder. When the file is larger than
         // 700 bytes, 150 characters are taken from a fixed offset and cut at the first NUL to
         // give the last opened database.
         string lastgoodpath = (String)Alvolix.Utils.NgRegUtils.readRegValue(Registry.CurrentUser, "Software\\TJP\\Broker\\Defaults", "LastGoodPath", "") + "\\broker.prefs";
         if(File.Exists(lastgoodpath)) {
            BinaryReader br = new BinaryReader(File.Open(lastgoodpath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            if(br.BaseStream.Length > 700) {
               br.BaseStream.Seek(370, System.IO.SeekOrigin.Begin);
               lastabdbopened = new string(br.ReadChars(150));
               int px = lastabdbopened.IndexOf("\0");
               // When the first character is itself a NUL, IndexOf returns 0, so every NUL is
               // removed instead of the string being cut.
               if(px>0) {
                  lastabdbopened = lastabdbopened.Substring(0,px);
               } else {
                  lastabdbopened = lastabdbopened.Replace("\0","");
               }
            }
            br.Close();
         }
      }

      // The process is looked up by name after a 4-second sleep following creation of the
      // instance.
      brokerType = Type.GetTypeFromProgID("Broker.Application");

      brokerApp = Activator.CreateInstance(brokerType);
      // give amibroker chance to settle down...
      System.Threading.Thread.Sleep(4000);

      ok = System.Diagnostics.Process.GetProcessesByName("Broker");
      // The pid is trusted only when exactly one Broker process exists. Otherwise abpid stays 0
      // and the later cleanup does not kill by pid.
      if(ok.Length != 1) {
         G.Cfg.AddLogLine("AB: Expected to find one AB running but found " + ok.Length + "... strange... continuing anyway");
      } else {
         abpid = ok[0].Id;   // the process id of this amibroker...
         G.Cfg.AddLogLine("AB found with pid of " + abpid);
      }

      abversion = (string)brokerType.InvokeMember("Version", BindingFlags.GetProperty, null, brokerApp, null);

      // Versions are compared as strings. A version that sorts below both thresholds throws
      // AmiBrokerBelowMinVersion, which the catch block in Process records as a failure.
      if(abversion.CompareTo("5.30.4.5108") < 0 && abversion.CompareTo("5.30.10.0") < 0)
      {
          // minimum
          throw new AmiBrokerBelowMinVersion();
      }

      if(abrunning==1) {
         abVisible = (short)brokerType.InvokeMember("Visible", BindingFlags.GetProperty, null, brokerApp, null);
         if(abVisible == 0) {
            G.Cfg.AddLogLine("AB: Found AB as running process yet OLE reports Visible=0... strange");
         }
      }

      // OpenAmiBrokerWorkspace compares this path with the workspace path to decide whether a load
      // is needed.
      currentworkspaceopen = (string)brokerType.InvokeMember("DatabasePath", BindingFlags.GetProperty, null, brokerApp, null);

      object window = null;
      object document = null;

      if(abrunning==1) {
         prevabworkspaceopen = (string)brokerType.InvokeMember("DatabasePath", BindingFlags.GetProperty, null, brokerApp, null);
      }

      // The active symbol is captured so the restart block in Process can reselect it; an empty
      // string means no symbol was active.
      window = brokerType.InvokeMember("ActiveWindow", BindingFlags.GetProperty, null, brokerApp, null);

      if(window!=null) {
         document = brokerType.InvokeMember("Document", BindingFlags.GetProperty, null, window, null);
      }

      if(window!=null && document!=null) {
         currentsymbol = (string)brokerType.InvokeMember("Name", BindingFlags.GetProperty, null, document, null);
      } else {
         currentsymbol = "";
      }

      if(abrunning == 1 && G.Cfg.PS.TesterCat>1) {
         G.Cfg.AddLogLine("AB: Found AB already open on symbol " + currentsymbol);
      }

      if(G.Cfg.PS.TesterCat>1) {
         G.Cfg.AddLogLine("AB: Started AB OLE with abvisible " + abVisible + " current database " + currentworkspaceopen + " and current symbol " + currentsymbol);
      }
   }

   /// <summary>
   /// Hides AB, then makes sure it has the workspace at path open. If a different database is open,
   /// it is saved and path is loaded; otherwise the open database is saved and refreshed. Returns
   /// false when, after loading, AB reports a path other than the one requested.
   /// </summary>
   private bool OpenAmiBrokerWorkspace(ref short abVisible, string abworkspaceopen, string path, object[] LoadArraySingleParam) {
      LoadArraySingleParam[0] = (short)0;
      brokerType.InvokeMember("Visible", BindingFlags.SetProperty, null, brokerApp, LoadArraySingleParam);

      // This check ignores case, but the check after LoadDatabase compares case-sensitively, so
      // the reported path has to match path exactly, letter case included.
      if(path.ToUpper() != abworkspaceopen.ToUpper()) {
         if(G.Cfg.PS.TesterCat>1) {
            G.Cfg.AddLogLine("AB: Was in the wrong database (" + abworkspaceopen + ")- saving current one");
         }
         brokerType.InvokeMember("SaveDatabase", BindingFlags.InvokeMethod, null, brokerApp, null);
         if(G.Cfg.PS.TesterCat>1) {
            G.Cfg.AddLogLine("AB: Loading " + path);
         }
         LoadArraySingleParam[0] = path;
         brokerType.InvokeMember("LoadDatabase", BindingFlags.InvokeMethod, null, brokerApp, LoadArraySingleParam);
         string q = (string)brokerType.InvokeMember("DatabasePath", BindingFlags.GetProperty, null, brokerApp, null);
         if(G.Cfg.PS.TesterCat>1) {
            G.Cfg.AddLogLine("AB: After Load we are now in " + q);
         }
         if(q != path) {
            G.Cfg.AddLogLine("AB: ERROR: Expected to be in " + path + " but we are in " + q);
            return false;
         }
      } else {
         // save and refresh what is there
         brokerType.InvokeMember("SaveDatabase", BindingFlags.InvokeMethod, null, brokerApp, null);
         brokerType.InvokeMember("RefreshAll", BindingFlags.InvokeMethod, null, brokerApp, null);
      }

      return true;
   }

   /// <summary>
   /// Brings AB up to date from one client database. It first collects the ids of assets changed in
   /// any of six tables since their stored watermarks, raising those watermarks as it goes. It then
   /// walks every active asset: unchanged ones only refresh the code maps, while changed ones are
   /// renamed, classified into a market and group, and queued as import rows. Finally it queues
   /// fundamental rows for the changed assets. Returns 0 when the client database has no asset
   /// table.
   /// </summary>
   private int ProcessAssets(ref string s, Dictionary<string,int> abcodes, Dictionary<string,int> abcodeassetid, Dictionary<string,string> abcodeclientdb,
                             Dictionary<int,string> assetidabcode, Dictionary<string,string> clientdbsuffix, Dictionary<int,Dictionary<string,int>> assetlastupdateds,
                             ref int numinserted, ref int numchanges, object stocks,
                             object[] LoadArraySingleParam, string clientdb, NGDB dbuseramibroker, NGDB dbcore,
                             SortedDictionary<string, string> AbSymbols,
                             SortedDictionary<string, string> AbFunda,
                             SortedDictionary<string, string> AbFutures,
                             ref string abversion, int workspaceid,
                             Dictionary<string, Dictionary<string, double>> tablemaxlastupdated) {
      if(dbcore.ExistsTable("asset") == false) {
         return 0;
      }

      // assets updated in any of the tables since the last sync
      List<int> lst = new List<int>();

      // Per-table watermarks: the default of 0 selects every row, and any stored maxlastupdated
      // replaces it. tablemaxlastupdated starts from the same values, so a table with no newer
      // rows keeps its stored watermark instead of dropping to 0.
      Dictionary<string, double> assettables = new Dictionary<string, double>();

      assettables["asset"] = 0;
      assettables["assetequitydetail"] = 0;
      assettables["assetinterestbearingdetail"] = 0;
      assettables["assetoptiondetail"] = 0;
      assettables["issuer"] = 0;
      assettables["assetfundamental"] = 0;


      tablemaxlastupdated[clientdb]["asset"] = 0;
      tablemaxlastupdated[clientdb]["assetequitydetail"] = 0;
      tablemaxlastupdated[clientdb]["assetinterestbearingdetail"] = 0;
      tablemaxlastupdated[clientdb]["assetoptiondetail"] = 0;
      tablemaxlastupdated[clientdb]["issuer"] = 0;
      tablemaxlastupdated[clientdb]["assetfundamental"] = 0;

      NGTable tab = null;
      string cmd;

      PelsaliaDBConnection dbcon = dbuseramibroker.dbCon;
      tab = new NGTable(dbcon, "SELECT tablename,maxlastupdated FROM workspaceclientdbtableupdates WHERE workspaceid=" + workspaceid + " AND clientdb='" + SqlEscape(clientdb) + "'");

      while(!tab.EOF) {
         assettables[tab.FieldAsString(0)] = tab.FieldAsDouble(1);
         tablemaxlastupdated[clientdb][tab.FieldAsString(0)] = tab.FieldAsDouble(1);
         tab.Next();
      }
      tab.Close();
      tab = null;

      foreach(string k in assettables.Keys) {
         NGTable tabx = null;
         // get those updated since last time
         cmd = "SELECT assetid,lastupdated FROM " + k + " WHERE lastupdated > " + assettables[k].ToString(CultureInfo.InvariantCulture);
         if(k == "issuer") {
            cmd = "SELECT a1.assetid,i1.lastupdated FROM issuer i1,asset a1 WHERE i1.lastupdated > " + assettables[k].ToString(CultureInfo.InvariantCulture) + " AND i1.issuerid=a1.issuerid";
         }

         if(dbcore.ExistsTable(k) == false) {
            G.Cfg.AddLogLine("AB: Could not find table " + k + " inside " + clientdb + "  ... skipping");
            continue;
         }
         tabx = new NGTable(dbcore.dbCon, cmd);

         long dcnt=0;

         while(!tabx.EOF) {
            dcnt++;
            lst.Add(tabx.FieldAsInteger(0));

            // Raises the watermark to the newest lastupdated seen: a stored value of 10 with rows
            // at 12 and 11 ends at 12.
            if(tabx.FieldAsDouble(1) > tablemaxlastupdated[clientdb][k]) {
               tablemaxlastupdated[clientdb][k] = tabx.FieldAsDouble(1);
            }
            tabx.Next();
         }

         if(G.Cfg.PS.TesterCat>=2 && dcnt>0) {
            G.Cfg.AddLogLine("[Tester] Inside " + k + " found " + dcnt + " assets that need updating " );
         }
      }

      NGTable t = null;

      // Every active asset (recordstatus 1) with its issuer, ordered by code. issue comes from the
      // first of the three detail tables that has a row for the asset, and is 0 when none does.
      t = new NGTable(dbcore.dbCon, "SELECT a1.assetid,a1.code,i1.issuername,a1.description,a1.assettypeid,COALESCE(i1.gics,0),COALESCE(i1.icb,''),COALESCE(a2.issue,a3.issue,a4.issue,0) as issue,COALESCE(a1.currency,''),a1.exchid,COALESCE(a1.categoryid1,0),COALESCE(a1.categoryid2,0),a1.assetbasetypeid,a1.assetsubtype1id,a1.assetsubtype2id,a1.assetsubtype3id,a1.statuscodeid,a1.lastquoted FROM (asset a1,issuer i1) LEFT JOIN assetequitydetail a2 ON a2.assetid=a1.assetid LEFT JOIN assetinterestbearingdetail a3 ON a3.assetid=a1.assetid LEFT JOIN assetoptiondetail a4 ON a4.assetid=a1.assetid WHERE a1.issuerid=i1.issuerid AND a1.recordstatus=1 ORDER BY a1.code");
      object stock = null;


      while(!t.EOF) {
         assetid = t.FieldAsInteger(0);
         code = t.FieldAsString(1);
         // Codes carry the suffix chosen for this client database, so the maps, the import rows
         // and the deletion check all use the suffixed form.
         if(clientdbsuffix.ContainsKey(clientdb)) {
            code += clientdbsuffix[clientdb];
         }

         // unchanged assets only need their mapping refreshed
         if( lst.Contains(assetid)==false) {
            abcodes[code] = 1;
            abcodeclientdb[code] = clientdb;
            abcodeassetid[code] = assetid;
            assetidabcode[assetid] = code;

            t.Next();
            continue;
         }

            issuername = t.FieldNAsString(2);
            string description = t.FieldNAsString(3);
            int assettypeid = t.FieldAsInteger(4);
            int? gics = t.FieldNAsInteger(5);

            string icb = t.FieldNAsString(6);
            // An empty or missing icb, or the value 0000, is sent as 9999.
            if(icb==null || icb=="" || icb=="0000") {
               icb = "9999";
            }

            float issue = t.FieldAsSingle(7);
            string currency = t.FieldNAsString(8);
            if(currency == null)
            {
                currency = "";
            }
            int? exchangeid = t.FieldAsInteger(9);
            int? iso = t.FieldNAsInteger(10);
            int? category2 = t.FieldNAsInteger(11);
            int assetbasetypeid = t.FieldAsInteger(12);
            int? subtype1 = t.FieldNAsInteger(13);
            int? subtype2 = t.FieldNAsInteger(14);
            int? subtype3 = t.FieldNAsInteger(15);
            int statuscodeid = t.FieldAsInteger(16);
            // Defaults to a field holding just a pair of double quotes. When lastquoted is set,
            // the field becomes ddMMyyyy: two digits each for day and month, four for the year,
            // with no separators.
            string sdelist = "\"\"";
            DateTime? dtdelist = t.FieldNAsDateTime(17);
            if(dtdelist != null) {
                sdelist = dtdelist.Value.ToString("ddMMyyyy");
            }

            // Market and group start at 255 and are overwritten by the switches below in this
            // order: exchange, base type, subtypes 1 to 3, asset type, category 1 (iso), client
            // database, then status. A later match wins: a base type 2 asset (group 14) whose
            // subtype2 is 1 ends in group 0 unless a later switch sets it again.
            int marketid = 255;
            int groupid = 255;
            bool indexflag = false;
            int roundlotsize = 1;
            // Assets from the us client database get a round lot of 100; all others get 1.
            if(clientdb == "us") {
               roundlotsize = 100;
            }
            int newrecord = 0;

            // An asset already mapped under a different code has been renamed at the source. The
            // AB symbol is renamed in place through its Ticker property, and its notes file is
            // moved over to the new code.
            if(assetidabcode.ContainsKey(assetid)) {
               if(assetidabcode[assetid] != code) {
                  string oldcode = assetidabcode[assetid];
                  G.Cfg.AddMbLine("Renaming " + oldcode + " to " + code,true,false,true);
                  if(abcodes.ContainsKey(code)) {
                     // the new code is already used by another symbol, which has to go first
                     LoadArraySingleParam[0] = code;
                     brokerType.InvokeMember("Remove", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
                     abcodeassetid.Remove(code);
                     abcodes.Remove(code);
                     if(AbSymbols.ContainsKey(code))
                     {
                         AbSymbols.Remove(code);
                     }
                  }
                  // The old code's entries are dropped before the new code is recorded below. A
                  // failed COM rename is only logged and the sync carries on.
                  abcodes.Remove(oldcode);
                  abcodeassetid.Remove(oldcode);
                  abcodeclientdb.Remove(oldcode);

                  LoadArraySingleParam[0] = oldcode;
                  stock = brokerType.InvokeMember("Item", BindingFlags.InvokeMethod, null, stocks, LoadArraySingleParam);
                  if(stock!=null) {
                     try {
                        LoadArraySingleParam[0] = code;
                        brokerType.InvokeMember("Ticker", BindingFlags.SetProperty, null, stock, LoadArraySingleParam);
                     } catch (Exception e) {
                        G.Cfg.AddMbLine("Had a problem doing an OLE rename..." + e.Message + " Trace " + e.StackTrace + " Data " + e.Data + "...continuing anyway");
                     }
                  }
                  // A row already queued for the old code is discarded, so no row for the old code
                  // is imported.
                  if(AbSymbols.ContainsKey(oldcode))
                  {
                      AbSymbols.Remove(oldcode);
                  }

                  RenameABNotesFolder(oldcode, code);
               }

               abcodes[code] = 1;
               abcodeclientdb[code] = clientdb;
               abcodeassetid[code] = assetid;
               assetidabcode[assetid] = code;
            } else {
               // New codes count as inserts. The code is left in LoadArraySingleParam for the Add
               // call further down.
               newrecord = 1;
               numinserted++;

               abcodes[code] = 1;
               abcodeassetid[code] = assetid;
               abcodeclientdb[code] = clientdb;
               assetidabcode[assetid] = code;

               LoadArraySingleParam[0] = code;
            }

            indexflag = false;
            groupid = 255;
            marketid = 255;

            // market by exchange
            switch(exchangeid) {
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
               case 42:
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
               default:
                  break;
            }

            switch(assetbasetypeid) {
               case 2:
                  groupid=14;
                  break;
               case 3:
                  groupid=10;
                  break;
               case 5:
                  groupid=13;
                  break;
               case 6:
                  groupid=7;
                  break;
            }
            switch(subtype1) {
               case 2:
                  groupid = 8;
                  break;
               case 4:
                  groupid=36;
                  break;
            }
            switch(subtype2) {
               case 1:
                  groupid=0;
                  break;
               case 2:
                  groupid=6;
                  break;
               case 3:
                  groupid=34;
                  break;
               case 4:
                  groupid=35;
                  break;
               case 5:
               case 7:
                  groupid=25;
                  break;
               case 10:
                  groupid=2;
                  break;
            }
            switch(subtype3) {
               case 1:
                  groupid=1;
                  break;
               case 3:
                  groupid=3;
                  break;
               case 4:
                  groupid=4;
                  break;
               case 6:
               case 8:
               case 9:
               case 10:
               case 11:
               case 12:
               case 13:
                  groupid=6;
                  break;
            }

            switch(assettypeid) {
               case 9:
               case 10:
                  groupid = 25;
                  break;
               case 46:
               case 48:
               case 55:
               case 200:
                  groupid = 30;
                  break;
               case 47:
               case 49:
               case 54:
               case 56:
                  groupid = 31;
                  break;
               case 90:
               case 92:
               case 94:
                  groupid = 20;
                  break;
               case 91:
               case 93:
               case 96:
                  groupid = 21;
                  break;
               case 95:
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
                  marketid = 30;
                  groupid = 19;
                  break;
               case 995:
                  marketid = 30;
                  groupid = 18;
                  break;
               case 996:
                  groupid = 12;
                  break;
               case 997:
               case 998:
                  groupid = 11;
                  indexflag = true;
                  break;
               case 999:
                  groupid = 9;
                  indexflag = true;
                  break;
               default:
                  break;
            }

            // market by country/currency category
            switch(iso) {
               case 4:
                  groupid=9;
                  break;
               case 6:
                  groupid=12;
                  break;
               case 8:
               case 11:
               case 13:
               case 14:
               case 15:
                  marketid=130;
                  break;
               case 9:
                  marketid=129;
                  break;
               case 10:
                  marketid=123;
                  break;
               case 12:
                  marketid=122;
                  break;
               case 16:
                  marketid=75;
                  break;
               case 17:
                  marketid=76;
                  break;
               case 18:
                  marketid=77;
                  break;
               case 19:
                  marketid=78;
                  break;
               case 20:
                  marketid=79;
                  break;
               case 21:
                  marketid=80;
                  break;
               case 22:
                  marketid=81;
                  break;
               case 23:
                  marketid=120;
                  break;
               case 24:
                  marketid=121;
                  break;
               case 25:
                  marketid=141;
                  break;
               case 30:
                  marketid=143;
                  break;
               case 31:
                  marketid=135;
                  break;
               case 32:
                  marketid=136;
                  break;
               case 33:
                  marketid=137;
                  break;
               case 34:
                  marketid=138;
                  break;
               case 35:
                  marketid=139;
                  break;
               case 36:
                  marketid=140;
                  break;
               case 37:
                  marketid=142;
                  break;
               case 39:
                  marketid=131;
                  break;
               case 40:
                  marketid=132;
                  break;
               case 41:
                  marketid=134;
                  break;
               case 43:
                  marketid=125;
                  break;
               case 44:
                  marketid=126;
                  break;
               case 45:
                  marketid=127;
                  break;
               case 46:
                  marketid=128;
                  break;
               case 47:
                  marketid=124;
                  break;
               case 50:
                  marketid=144;
                  break;
               case 53:
                  marketid=133;
                  break;
               case 54:
                  marketid=146;
                  break;
               case 58:
                  marketid=82;
                  groupid=13;
                  break;
               case 59:
                  marketid=147;
                  groupid=13;
                  break;
               case 60:
                  marketid=165;
                  break;
               default:
                  break;
            }

            switch(clientdb) {
               case "asxeto":
                  marketid=12;
                  break;
               case "asxwarrant":
                  marketid=13;
                  break;
               case "future":
                  groupid=14;
                  // For futures, exchange 42 and 285 override the market chosen earlier; other
                  // exchanges keep it.
                  if(exchangeid == 42) {
                     marketid=50;
                  }
                  if(exchangeid == 285) {
                     marketid=51;
                  }
                  break;
               case "lmefuture":
                  groupid=14;
                  break;
               case "contfuture":
                  groupid=17;
                  if(exchangeid == 42) {
                     marketid=50;
                  }
                  if(exchangeid == 285) {
                     marketid=51;
                  }
                  break;
               case "usercontfuture":
                  groupid=16;
                  if(exchangeid == 42) {
                     marketid=50;
                  }
                  if(exchangeid == 285) {
                     marketid=51;
                  }
                  break;
               case "cashforward":
                  if(marketid == 255) {
                     marketid=31;
                  }
                  break;
               case "asxindex":
               case "asxextras":
                  if(marketid == 255) {
                     marketid=82;
                  }
                  break;
               case "usindex":
               case "usextras":
                  if(marketid == 255) {
                     marketid=145;
                  }
                  break;
               case "jseindex":
                  marketid=85;
                  break;
               case "lseindex":
                  marketid=95;
                  break;
               case "sgxindex":
                  marketid=105;
                  break;
               case "worldindex":
                  marketid=115;
                  break;
               default:
                  break;
            }

            // A status code of 100 or more moves the asset to a separate market for these equity
            // databases, or to group 15 for futures.
            if(statuscodeid >= 100) {
               switch(clientdb) {
                  case "asx":
                     marketid=14;
                     break;
                  case "jse":
                     marketid=19;
                     break;
                  case "sgx":
                     marketid=29;
                     break;
                  case "us":
                     marketid=9;
                     break;
                  case "lse":
                     marketid=24;
                     break;
                  case "lmefuture":
                  case "future":
                     groupid=15;
                     break;
                  default:
                     break;
               }
            }

            // Only new index symbols are created over COM, so that their Index flag can be set.
            // Other new codes reach AB only through the symbol import file in this method.
            if(newrecord==1) {
               if(indexflag) {
                  stock = null;
                  stock = brokerType.InvokeMember("Add", BindingFlags.InvokeMethod, null, stocks,LoadArraySingleParam);
                  UpdateABStockBool("Index", indexflag, stock, 1);
               }
            }

            AmiBroker c = this;

            // Issuer name and description are joined and wrapped in double quotes as a single
            // field.
            c.fullname = "\"" + issuername + " " + description + "\"";

            // Once quoted, the code is also the key under which the row is stored in AbSymbols.
            if(code.StartsWith("#")) {
               // quote it...
               code = "\"" + code + "\"";
            }

            //export format is : ticker, fullname, market, group, shares_out, gics, currency, round_lot_size
            String l = "\t";
            // Columns follow the $FORMAT header. A null gics prints as an empty field, because a
            // null int? concatenates as an empty string, and issue is widened to double.
            string ostr = code + l + fullname + l + marketid + l + groupid + l + (double)issue + l + gics + l + currency + l + roundlotsize;
            if (abversion.CompareTo("5.59") >= 0 )
            {
                ostr += l + icb;
            }
            if (abversion.CompareTo("5.66") >= 0)
            {
                ostr += l + sdelist;
            }
            // The first row for a code wins; a later client database producing the same code does
            // not replace it.
            if(AbSymbols.ContainsKey(code) == false) {
               AbSymbols[code] = ostr;
            }

            stock = null;
            t.Next();
      }

      t.Close();
      t = null;

      // Fundamental Data Import
      if(dbcore.ExistsTable("assetfundamental")) {

         G.Cfg.AddLogLine("Started processing fundamentals for " + clientdb);

         int numproc = 0;

         // Only assets that changed since the watermarks are read. Assets with no mapped code are
         // skipped, and an asset listed several times in lst is queued once.
         foreach(int assetidfund in lst)
         {
             numproc++;
             NGTable tfundamentals = null;

             tfundamentals = new NGTable(dbcore.dbCon, "SELECT sharesoutstanding,epsproj,epsttm,ebitdattm,sharesfloat,beta,epsprojq,bookvalue,profitmarginttm,operatingmarginttm,roattm,revenuegrowthq,targetprice,revenue,earningsgrowthq,dividendttm,dividendproj,peg,grossprofit,roettm,splitdate,splitratio,dividendexdate,dividendpaydate FROM assetfundamental WHERE assetid=" + assetidfund + " AND recordstatus=1");

             while (!tfundamentals.EOF)
             {
                 if (!assetidabcode.ContainsKey(assetidfund))
                 {
                     tfundamentals.Next();
                     continue;
                 }

                 string updatemeval = assetidabcode[assetidfund];
                 string statusdownload = updatemeval + ",";
                 // Fields 0 to 19 are the 20 values named in the $FORMAT line. A null value is
                 // written as 0, and the trailing comma is trimmed.
                 for (int fld = 0; fld <= 19; fld++)
                 {
                     double? fieldvalue = tfundamentals.FieldNAsDouble(fld);
                     statusdownload += fieldvalue.HasValue ? fieldvalue.Value.ToString(CultureInfo.InvariantCulture) : "0";
                     statusdownload += ",";
                 }
                 statusdownload = statusdownload.TrimEnd(',');

                 if (!AbFunda.ContainsKey(updatemeval) && updatemeval.Length > 0)
                 {
                     AbFunda.Add(updatemeval, statusdownload);
                 }
                 tfundamentals.Next();
             }
             tfundamentals.Close();
             tfundamentals = null;
         }

         G.Cfg.AddLogLine("Finished processing fundamentals for " + clientdb + " ... processed " + numproc);

      } else {
         G.Cfg.AddLogLine("No fundamentals present for " + clientdb);
      }


      return numchanges;
   }

      /// <summary>
      /// Rebuilds the .tls watchlist files for one client database from its navigation groups
      /// flagged for AB. Each group's stored query yields the codes, which are suffixed, sorted and
      /// written under the group description. Renamed groups replace their old file and their index
      /// line, and groups that disappeared lose both. Returns at once when the database has no
      /// navigationgroup table.
      /// </summary>
      private void CreateWatchLists(string path, Dictionary<string,string> clientdbsuffix, string clientdb, NGDB dbcore, NGDB db, int workspaceid) {
      NGTable tw;
      string q;
      if(dbcore.ExistsTable("navigationgroup") == false) {
         return;
      }

      // Marks this client database's watchlists as unprocessed. Each one rebuilt below is set back
      // to 1, and any still at 0 at the end is deleted along with its file and its index line.
      db.ExecSQL("UPDATE watchlist SET processed=0 WHERE workspaceid=" + workspaceid + " AND clientdb='" + SqlEscape(clientdb)  +"'");
      db.Commit();

      tw = new NGTable(dbcore.dbCon, "SELECT description,corequery,navid FROM navigationgroup WHERE amibrokerwatchlist=1 AND corequery IS NOT NULL AND recordstatus=1");

      TextWriter tr;
      while(!tw.EOF) {
         // Slashes in the group description become spaces because the description is used as the
         // file name.
         string fn = tw.FieldAsString(0);
         fn = fn.Replace("\\"," ");
         fn = fn.Replace("/"," ");
         string crit = tw.FieldAsString(1);
         int navid = tw.FieldAsInteger(2);

         try {
            // corequery is run as stored against the client connection, and column 1 of its result
            // is taken as the code.
            NGTable tq = new NGTable(dbcore.dbCon, crit);

            tr = File.CreateText(path + "\\WatchLists\\" + fn + ".tls");
            List<string> lst = new List<string>();

            while(!tq.EOF) {
               code = tq.FieldAsString(1);

               if(clientdbsuffix.ContainsKey(clientdb))
               {
                  code = code + clientdbsuffix[clientdb];
               }

               lst.Add(code);
               tq.Next();
            }
            tq.Close();

            // Codes are sorted before writing, so the file order does not depend on the query.
            lst.Sort();

            foreach (string s in lst)
            {
                tr.WriteLine(s);
            }

            tr.Close();

            // does it already exist?
            q = "SELECT abwatchlistfilename FROM watchlist WHERE workspaceid=" + workspaceid + " AND navid=" + navid;
            // Compares with the file name stored for this navigation group. When the description
            // has changed, the old .tls is deleted and its line in index.txt is renamed to the new
            // name.
            tq = new NGTable(db.dbCon, q);
            while(!tq.EOF) {
               string pm = tq.FieldAsString(0);
               if(pm != fn) {
                  // ab uses internalname::filename so can't reuse the name... delete it
                  File.Delete(path + "\\WatchLists\\" + pm+ ".tls");
                  // and then go in and edit index
                  ReplaceLineInFile(path + "\\WatchLists\\index.txt", pm, fn);
               }
               tq.Next();
            }

            // REPLACE records the current file name with processed 1. Each watchlist is committed
            // on its own, so watchlists already rebuilt stay recorded even if a later query fails.
            q = "REPLACE INTO watchlist (workspaceid,navid,clientdb,abwatchlistfilename,processed) VALUES (" + workspaceid + "," + navid + ",'" + SqlEscape(clientdb) + "','" + SqlEscape(fn) + "',1)";
            db.ExecSQL(q);
            db.Commit();
         } catch {
            // A bad query or a file error only logs this watchlist. Its existing row keeps
            // processed 0 and is removed, together with its file, below.
            string s = "Problem with AB watchlist query/writing watchlist " + fn;
            G.Cfg.AddMbLine(s,true,false,true);
         }
         tw.Next();
      }

      // un processed ones are deleted...

      tw.Close();
      q = "SELECT abwatchlistfilename FROM watchlist WHERE workspaceid=" + workspaceid + " AND clientdb='" + SqlEscape(clientdb)  +"' AND processed=0";
      tw = new NGTable(db.dbCon, q);
      // An empty replacement removes the index line. ReadAllLines throws when index.txt is
      // missing, and ProcessAllWatchLists catches that.
      while(!tw.EOF) {
         string fn = tw.FieldAsString(0);
         File.Delete(path + "\\WatchLists\\" + fn + ".tls");
         tw.Next();
         ReplaceLineInFile(path + "\\WatchLists\\index.txt", fn, "");
      }

      q = "DELETE FROM watchlist WHERE workspaceid=" + workspaceid + " AND clientdb='" + SqlEscape(clientdb)  +"' AND processed=0";


      db.ExecSQL(q);
      db.Commit();
   }

   /// <summary>
   /// Moves the AB notes of a renamed symbol, kept in the Notes folder under the LastGoodPath
   /// registry folder. The old notes are appended under a separator header to the new code's file,
   /// which is created if needed, and the old file is deleted. Any error is ignored.
   /// </summary>
   private void RenameABNotesFolder(string oldcode, string code)
   {
       try
       {
           string abdir = (String)Alvolix.Utils.NgRegUtils.readRegValue(Registry.CurrentUser, "Software\\TJP\\Broker\\Defaults", "LastGoodPath", "") + "\\Notes";
           string abfile = abdir + "\\" + oldcode + ".txt";

           // We have an AB Notes Directory:
           if (Directory.Exists(abdir) && File.Exists(abfile))
           {
               // Move the old file to the new code
               string abfilenew = abdir + "\\" + code + ".txt";
               // Write the old notes to the new space...
               StringBuilder sbOld = new StringBuilder();
               string[] oldlines = File.ReadAllLines(abfile);
               File.AppendAllText(abfilenew, "---------------------------------------------------------------\r\n");
               File.AppendAllText(abfilenew, "Notes from previous symbol " + oldcode + "\r\n");
               File.AppendAllText(abfilenew, "---------------------------------------------------------------\r\n");
               foreach (string s in oldlines)
               {
                   sbOld.Append(s + "\r\n");
               }
               File.AppendAllText(abfilenew, sbOld.ToString());
               File.Delete(abfile);
               G.Cfg.AddLogLine("AB: Inserted notes from " + abfile + " into " + abfilenew);
           }
       }
       catch { }
   }

   /// <summary>
   /// Rewrites the file with each line equal to searchText replaced, or removed when replaceText is
   /// empty. Matching is on the whole line and case-sensitive, and afterwards every line ends with
   /// CRLF.
   /// </summary>
   static public void ReplaceLineInFile(string filePath, string searchText, string replaceText)
   {
      StringBuilder sb = new StringBuilder();
      string[] sa = System.IO.File.ReadAllLines(filePath);

      foreach (string s in sa)
      {
         if (s == searchText)
         {
            if (replaceText != "")
            {
               sb.Append(replaceText + "\r\n");
            }
         }
         else
         {
            sb.Append(s + "\r\n");
         }
      }
      System.IO.File.WriteAllText(filePath, sb.ToString());
   }

   /// <summary>
   /// Runs inside one transaction. It rebuilds the assetmapping rows of the workspace from
   /// abcodeassetid and abcodeclientdb, then sets lastchecked on all client databases of the
   /// workspace to t1. The SQL text is left in s for the caller.
   /// </summary>
   static private void UpdateUserAmiBrokerDB(ref DateTime t1, ref string s, NGDB db, int workspaceid, Dictionary<string,int> abcodeassetid, Dictionary<string,string> abcodeclientdb, Dictionary<int,Dictionary<string,int>> assetlastupdateds, Dictionary<string, Dictionary<string, double>> tablemaxlastupdated) {
      // update amibroker database
      if(G.Cfg.PS.TesterCat>1) {
         G.Cfg.AddLogLine("AB: Updating asset mapping for workspace " + workspaceid);
      }

      // rebuild the mapping of each workspace AB code to the asset id and clientdb

      db.BeginTransaction();
      // Zeroing every assetid first works as mark and sweep: the codes in abcodeassetid get their
      // real ids back below, and the DELETE removes every row still at 0.
      db.ExecSQL("UPDATE assetmapping SET assetid=0 WHERE workspaceid=" + workspaceid);


      foreach(KeyValuePair<string,int> kvp in abcodeassetid) {
         db.ExecSQL("INSERT OR IGNORE INTO assetmapping (workspaceid,code) VALUES ('" + workspaceid + "','" + SqlEscape(kvp.Key) + "')");

         db.ExecSQL("UPDATE assetmapping SET clientdb='" + SqlEscape(abcodeclientdb[kvp.Key]) +"',assetid='" + kvp.Value + "' WHERE workspaceid='"
             + workspaceid + "' AND code='" + SqlEscape(kvp.Key) + "'");
      }
      // and delete all assets that were not updated
      db.ExecSQL("DELETE FROM assetmapping WHERE workspaceid=" + workspaceid + " AND assetid=0");

      // The en-us culture keeps the decimal point of the OLE Automation date independent of the
      // user's locale.
      s = String.Format(CultureInfo.CreateSpecificCulture("en-us"),"UPDATE workspaceclientdb SET lastchecked='{0}' WHERE workspaceid='{1}'", t1.ToOADate(), workspaceid.ToString());
      db.ExecSQL(s);
      db.Commit();



      if(G.Cfg.PS.TesterCat>1) {
         G.Cfg.AddLogLine("AB: Finished asset mapping for workspace " + workspaceid);
      }
   }


   /// <summary>
   /// Loads the stored mapping for a workspace into the three lookups, but only for codes present
   /// in abcodes, that is, tickers AB currently holds. A mapping for a code that has vanished from
   /// AB is ignored here and swept by UpdateUserAmiBrokerDB later.
   /// </summary>
   private void GrabExistingAssetMapping(NGDB db, int workspaceid, Dictionary<string,int> abcodes, Dictionary<string,int> abcodeassetid, Dictionary<string,string> abcodeclientdb, Dictionary<int,string> assetidabcode, Dictionary<int,Dictionary<string,int>> assetlastupdateds) {
      NGTable tgab = new NGTable(db.dbCon, "SELECT code,clientdb,assetid FROM assetmapping WHERE workspaceid=" + workspaceid);

      while(!tgab.EOF) {
         code = tgab.FieldAsString(0);
         string clientdb = tgab.FieldAsString(1);
         int assetid = tgab.FieldAsInteger(2);

         // but only inserted if they are in the workspace at the moment...
         if(abcodes.ContainsKey(code)) {
            abcodeassetid[code] = assetid;
            abcodeclientdb[code] = clientdb;
            assetidabcode[assetid] = code;
         }
         tgab.Next();
      }
      tgab.Close();
      tgab = null;

   }

   /// <summary>
   /// Picks a primary market that keeps bare codes and gives suffixes to the others, checking us,
   /// asx, lse and sgx in that order. With asx and sgx present, asx codes stay bare and sgx codes
   /// become code.sgx. The jse databases get a suffix whenever any of the four is present.
   /// </summary>
   private static void DetermineCodeSuffixes(Dictionary<string, int> clientdbpresent, Dictionary<string, string> clientdbsuffix) {
      // for non-unique codes we need to add suffixes to disambiguify them

      if(clientdbpresent.ContainsKey("us")) {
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

         return;
      }
      if(clientdbpresent.ContainsKey("asx")) {
         clientdbsuffix["sgx"] = ".sgx";
         clientdbsuffix["sgxindex"] = ".sgx";

         clientdbsuffix["lse"] = ".lse";
         clientdbsuffix["lseindex"] = ".lse";

         clientdbsuffix["jse"] = ".jse";
         clientdbsuffix["jseindex"] = ".jse";

         return;
      }
      if(clientdbpresent.ContainsKey("lse")) {
         clientdbsuffix["sgx"] = ".sgx";
         clientdbsuffix["sgxindex"] = ".sgx";

         clientdbsuffix["jse"] = ".jse";
         clientdbsuffix["jseindex"] = ".jse";

         return;
      }
      if(clientdbpresent.ContainsKey("sgx")) {
         clientdbsuffix["jse"] = ".jse";
         clientdbsuffix["jseindex"] = ".jse";
      }
   }

   /// <summary>
   /// Fills clientdbpresent with every client database registered for the workspace and returns 1
   /// if at least one core file was written after its lastchecked time, else 0. A query failure is
   /// logged, counted as an error and reported through ok as false.
   /// </summary>
   private int CheckClientDBLastWriteTime(NGDB db, int workspaceid, Dictionary<string, int> clientdbpresent, ref bool ok, ref NGTable tclientdb) {
      // for each clientdb required, does its core db have a last write time > lastcheck time: if so it needs processing

      int clientdbcnt = 0;

      try {

         db.BeginTransaction();
         tclientdb = new NGTable(db.dbCon, "SELECT clientdb,lastchecked FROM workspaceclientdb WHERE workspaceid=" + workspaceid + " ORDER BY clientdborder");

         if(tclientdb == null) {
            // db doesn't exist
            G.Cfg.AddLogLine("AB: No clientdbs for workspaceid " + workspaceid + "...skipping");
         } else {
            while(!tclientdb.EOF) {
               clientdb = tclientdb.FieldAsString(0);
               DateTime lastchecked = tclientdb.FieldAsDateTime(1);

               // A missing core file reports a very early write time from File.GetLastWriteTime,
               // so it does not count as changed.
               if (File.GetLastWriteTime(G.Cfg.DataPth + "bin\\" + "core_" + clientdb + ".ngdb") > lastchecked)
               {
                  clientdbcnt = 1;
               }

               clientdbpresent[clientdb] = 1;

               tclientdb.Next();

            }
            tclientdb.Close();
            tclientdb = null;
         }

         db.Commit();
      } catch {
         G.Cfg.AddLogLine("AB: Error trying to determine clientdbs to process for " + workspaceid );
         G.Cfg.IncErrorCount(1000, "AB: SQL error", ConfigELVONIA.ELVONIAErrorType.EtImportant);
         ok = false;
      } finally {
         if(tclientdb != null) {
            tclientdb.Close();
         }
      }

      return clientdbcnt;
   }

   /// <summary>
   /// Opens the progress section with bar 0 for the current workspace and bar 1 for the total,
   /// resets both to 0, then gives each the value 101, pumping the UI after each bar.
   /// </summary>
   private static void SetupABProgressBars(out int currentProg, out int totalProg) {

      G.Cfg.NgCallbackProc(CallbackFlag.ProgressSection, 1, 0, "Processing AmiBroker databases", true);

      G.Cfg.NgCallbackProc(CallbackFlag.ProgressBar, 0, 0, "Processing AmiBroker", false);
      G.Cfg.NgCallbackProc(CallbackFlag.ProgressBar, 1, 0, "Total", false);

      currentProg = 0;
      totalProg = 0;

      G.Cfg.UpdatePB(0, currentProg);
      G.Cfg.UpdatePB(0, 101);
      System.Windows.Forms.Application.DoEvents();

      G.Cfg.UpdatePB(1, 0);
      G.Cfg.UpdatePB(1, 101);
      System.Windows.Forms.Application.DoEvents();
   }
#endregion
   }
}
