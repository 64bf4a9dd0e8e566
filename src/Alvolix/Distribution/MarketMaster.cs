/*
 * Copies pending Market Master files out of local price_mm databases into the folder named by a
 * PrimeCharts_ registry entry. MarketMasterPath reads that folder from the current user's
 * registry, and both IsMarketMasterCustomer and Process treat an empty string from it as "no
 * folder". Process walks the active history databases whose names start with price_mm, reads their
 * mmdailyupdate rows with recordstatus 1, writes each row's blob under the folder, then deletes
 * the rows it wrote. Progress and failures go through the shared configuration's callback, log and
 * error counter, and Process returns false if any step failed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace Alvolix.Distribution
{
  public class MarketMaster
  {
    public bool IsMarketMasterCustomer
    {
      get
      {
        // The registry lookup runs first, so a missing folder answers false before any database
        // file is checked.
        string checkPath = this.MarketMasterPath;
        if (checkPath == "")
        {
          return false;
        }

        foreach (Alvolix.ValidDBClass v in Alvolix.G.Cfg.PS.ValidHistoryDBs)
        {
          // True as soon as one active price_mm database also has both of its data files on disk;
          // inactive or missing ones are skipped.
          if (v.DBName.StartsWith("price_mm") && v.Active && this.DatabasesExist(v.CommonDBName))
          {
            return true;
          }
        }
        return false;
      }
    }

    private bool DatabasesExist(string commonDBName)
    {
      // DataPth is joined directly with "bin\", so it must already end with a separator; for
      // CommonDBName "mm" the files are bin\price_mm.ngdb and bin\core_mm.ngdb, and both must
      // exist.
      string priceDB = Alvolix.G.Cfg.DataPth + @"bin\price_" + commonDBName + ".ngdb";
      string coreDB = Alvolix.G.Cfg.DataPth + @"bin\core_" + commonDBName + ".ngdb";

      if (File.Exists(priceDB) && File.Exists(coreDB))
      {
        return true;
      }
      return false;
    }

    public string MarketMasterPath
    {
      get
      {
        // Each failed step returns "", the value callers test for; only a SXPath value under a
        // PrimeCharts_ key yields a real path.
        RegistryKey rKey = Registry.CurrentUser.OpenSubKey(@"Software");
        if (rKey == null)
        {
          return "";
        }
        string[] keyNames = rKey.GetSubKeyNames();
        if (keyNames.Length == 0)
        {
          return "";
        }
        string regPath = "";
        string baseKey = "";

        // The first key in the order GetSubKeyNames returns is used, so with several PrimeCharts_
        // keys only one is ever read.
        foreach (string s in keyNames)
        {
          // Key names are case-insensitive (Mono's registry hands them back in lower case).
          if (s.StartsWith("PrimeCharts_", StringComparison.OrdinalIgnoreCase))
          {
            baseKey = s;
            break;
          }
        }

        if (baseKey == "")
        {
          return "";
        }
        rKey.Close();
        // No trailing '\': Mono's registry takes "CGenericCat\" for another key.
        regPath = (string)Alvolix.Utils.NgRegUtils.readRegValue(Registry.CurrentUser, @"Software\" + baseKey + @"\Market Master\CGenericCat", "SXPath", "");

        return regPath;
      }
    }

    /// <summary>
    /// Appending the separator keeps sibling folders out: with base C:\MM, C:\MM2\a.dat fails the
    /// prefix test against C:\MM\, and data\..\..\x.dat resolves outside and fails too. Paths
    /// GetFullPath rejects count as outside.
    /// </summary>
    private static bool IsInsideFolder(string baseFolder, string candidate)
    {
      try
      {
        string root = Path.GetFullPath(baseFolder);
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
          root += Path.DirectorySeparatorChar;
        }
        string full = Path.GetFullPath(candidate);
        return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Sleeps in 10 ms steps until the total reaches secs seconds, so 1 gives 100 sleeps; zero or
    /// negative returns at once.
    /// </summary>
    private void WaitSeconds(int secs)
    {
      int counter = 0;
      secs *= 1000;
      int waitPeriodMs = 10;
      while (counter < secs)
      {
        System.Threading.Thread.Sleep(waitPeriodMs);    // 10ms = .01 sec
        counter += waitPeriodMs;
      }
    }

    public bool Process()
    {
      bool result = true;
      Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.UpdateInformationMessage, 1, 0, "Processing Market Master databases", true);

      // Without a folder nothing can be written, so the run fails before any database is opened.
      string pth = this.MarketMasterPath;
      if (pth == "")
      {
        Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.FailDistributionEXCEPTION, 1, 0, "No Market Master path could be found", true);
        return false;
      }
      Alvolix.G.Cfg.AddLogLine("Using Market Master Path: " + pth);


      // Each active price_mm database is handled on its own; a failure in one sets result to false
      // but the next is still tried, except for the query failure below.
      foreach (Alvolix.ValidDBClass v in Alvolix.G.Cfg.PS.ValidHistoryDBs)
      {
        if (v.DBName.StartsWith("price_mm") && v.Active)
        {
          // The file name comes from DBName here, not from CommonDBName as in DatabasesExist.
          string dataDbPath = Alvolix.G.Cfg.DataPth + @"bin\" + v.DBName + ".ngdb";
          if (!File.Exists(dataDbPath))
          {
            Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.WarningMessage, 1, 0, "Market Master database does not exist", true);
            result = false;
          }
          else
          {
            Pelsalia.Tools.NGDB db = new Pelsalia.Tools.NGDB(dataDbPath);
            // Collects ids of rows whose files were written, so only those rows are deleted after
            // the scan.
            List<int> remove = new List<int>();

            if (db != null)
            {

              Pelsalia.Tools.NGTable table = null;
              try
              {
                // The ORDER BY makes files be written in id order, and the write loop stops at the
                // first failure, so later rows wait for the next run.
                table = new Pelsalia.Tools.NGTable(db.dbCon, @"SELECT mmdailyupdateid, date, path, filename, updatefile FROM mmdailyupdate WHERE recordstatus=1 ORDER BY mmdailyupdateid;");
              }
              catch (Exception ex)
              {
                Alvolix.G.Cfg.IncErrorCount(1000, "MM: SQL Statement missing", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
                Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.FailDistributionEXCEPTION, 1, 0, "Unable to load Market Master SQL Statement", true);
                Alvolix.G.Cfg.AddLogLine(ex.ToString());
                result = false;
                db.Close();
                // This break leaves the loop over databases, so no further price_mm database is
                // processed in this run; db is closed first because the Close at the end is
                // skipped.
                break;
              }
              if (table != null)
              {
                while (!table.EOF)
                {
                  bool writeResult = true;
                  int id = table.FieldAsInteger(0);
                  string path = table.FieldAsString(2);
                  string filename = table.FieldAsString(3);
                  // Example: folder C:\MM, path data and filename a.dat give mmPath C:\MM\data and
                  // finalPath C:\MM\data\a.dat.
                  string mmPath = pth + "\\" + path;
                  string finalPath = mmPath + "\\" + filename;

                  // A row whose path or filename climbs out of the folder is refused; writeResult
                  // false makes the later steps skip it and stops the loop.
                  if (!IsInsideFolder(pth, finalPath))
                  {
                    Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.FailDistributionEXCEPTION, 1, 0, "Market Master file path is outside the Market Master folder!", true);
                    Alvolix.G.Cfg.AddLogLine("Market Master file path outside of " + pth + ": " + path + " " + filename);
                    Alvolix.G.Cfg.IncErrorCount(1000, "MM: Invalid path", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
                    result = false;
                    writeResult = false;
                  }

                  if (writeResult && !Directory.Exists(mmPath))
                  {
                    try
                    {
                      Directory.CreateDirectory(mmPath);
                    }
                    catch (Exception ex)
                    {
                      Alvolix.G.Cfg.AddLogLine("Exception creating MarketMaster folder: " + ex.Message);
                      Alvolix.G.Cfg.IncErrorCount(1000, "MM: Folder Exception", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
                      result = false;
                      writeResult = false;
                    }
                    // Checked again after the create attempt, so a creation that threw or silently
                    // did nothing both stop this row.
                    if (!Directory.Exists(mmPath))
                    {
                      Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.FailDistributionEXCEPTION, 1, 0, "Market Master path is missing! (Unable to create it)", true);
                      Alvolix.G.Cfg.IncErrorCount(1000, "MM: Path Missing", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
                      result = false;
                      writeResult = false;
                    }
                  }

                  Alvolix.G.Cfg.AddLogLine("Writing to file: " + finalPath);
                  // A file that cannot be deleted stops the row before any write is tried.
                  if (writeResult && File.Exists(finalPath))
                  {
                    Alvolix.G.Cfg.AddLogLine("Market Master file " + filename + " already exists... Deleting");
                    try
                    {
                      File.Delete(finalPath);
                    }
                    catch (Exception ex)
                    {
                      Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.FailDistributionEXCEPTION, 1, 0, "Unable to delete the duplicate MM file!", true);
                      Alvolix.G.Cfg.AddLogLine(ex.ToString());
                      Alvolix.G.Cfg.IncErrorCount(1000, "MM: Cannot Delete files", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
                      result = false;
                      writeResult = false;
                    }
                  }
                  if (writeResult)
                  {
                    try
                    {
                      Alvolix.G.Cfg.AddLogLine("Doing mmdailyupdateid " + id + " on date " + table.FieldAsDouble(1) + " to path " + path + " filename " + filename);
                      byte[] data = table.FieldAsBlob(4);
                      // A null blob counts as a write failure and is reported the same way as an
                      // I/O error.
                      writeResult = (data != null);
                      if (writeResult)
                      {
                        File.WriteAllBytes(finalPath, data);
                      }
                      if (!writeResult)
                      {
                        Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.FailDistributionEXCEPTION, 1, 0, "Error writing the Market Masterfile file!", true);
                        Alvolix.G.Cfg.IncErrorCount(1000, "MM: Error writing", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
                        result = false;
                      }
                    }
                    catch (Exception ex)
                    {
                      Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.FailDistributionEXCEPTION, 1, 0, "Exception writing the Market Masterfile file!", true);
                      Alvolix.G.Cfg.AddLogLine(ex.ToString());
                      Alvolix.G.Cfg.IncErrorCount(1000, "MM: Exception writing", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
                      writeResult = false;
                      result = false;
                    }
                  }

                  // Only written rows are queued for deletion; a failed row stays in the table
                  // with recordstatus 1.
                  if (writeResult)
                  {
                    remove.Add(id);
                  }

                  // Stops at the first failed row; rows already written are still deleted below.
                  if (!writeResult) break;

                  table.Next();
                }

                table.Close();


                // Deletes run after the table is closed, one statement per id.
                foreach (int id in remove)
                {
                  try
                  {
                    db.ExecSQL("DELETE FROM mmdailyupdate WHERE mmdailyupdateid=" + id);
                  }
                  catch
                  {
                    try
                    {
                      // A failed delete is retried once after a one-second pause; a second failure
                      // is reported and the next id is still tried.
                      WaitSeconds(1);
                      db.ExecSQL("DELETE FROM mmdailyupdate WHERE mmdailyupdateid=" + id);
                    }
                    catch (Exception ex)
                    {
                      Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.FailDistributionEXCEPTION, 1, 0, "Market Masterfile error deleting old records!", true);
                      Alvolix.G.Cfg.AddLogLine(ex.ToString());
                      Alvolix.G.Cfg.IncErrorCount(1000, "MM: Error deleteing old", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
                      result = false;
                    }
                  }
                }
              }
              else
              {
                Alvolix.G.Cfg.NgCallbackProc.Invoke(Alvolix.CallbackFlag.FailDistributionEXCEPTION, 1, 0, "Unable to distribute Market Master", true);
                Alvolix.G.Cfg.IncErrorCount(1000, "MM: Distribution Exception", Alvolix.ConfigELVONIA.ELVONIAErrorType.Normal);
                result = false;
              }
              db.Close();
            }
          }
        }
      }
      return result;
    }
  }
}
