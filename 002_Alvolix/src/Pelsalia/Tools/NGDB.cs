/*
 * Wraps one PelsaliaDB connection per instance. The constructor opens a file database or
 * ":memory:", creating the folder first, and copies identity values from a databaseinfo table when
 * that table exists. Callers then run statements, read results through NGTable objects, probe the
 * schema and drive at most one transaction at a time through InTransaction and Transaction. Close
 * drops the connection, and after that the methods that use dbCon fail on the null reference, so
 * Close must come last.
 */
using System;
using System.Linq;
using Pelsalia.Data;
using System.Data;
using System.IO;

namespace Pelsalia.Tools
{
  [Serializable]
  public class NGDB
  {
    public PelsaliaDBConnection dbCon;
    public string DatabaseFullName = null;
    public string DatabaseShortName = null;
    /// <summary>
    /// Guards BeginTransaction; Commit and RollBack reset it so a new transaction can start.
    /// </summary>
    public bool InTransaction = false;
    public double LastUpdate = 0;
    public PelsaliaDBTransaction Transaction = null;
    /// <summary>
    /// DbId and DbOrder stay 9999 and the two dates stay DateTime.MinValue unless databaseinfo
    /// supplies a non-null value.
    /// </summary>
    public int DbId = 9999;
    public int DbOrder = 9999;
    public DateTime GenerationDate = DateTime.MinValue;
    public DateTime DbStartDate = DateTime.MinValue;

    #region "ResultCode"
    /// <summary>
    /// Numbered like SQLite's result codes, including DONE = 101.
    /// </summary>
    public enum ResultCode
    {
      OK = 0,   /* Successful result */
      ERROR = 1,   /* SQL error or missing database */
      INTERNAL = 2,   /* An internal logic error in PelsaliaDB */
      PERM = 3,   /* Access permission denied */
      ABORT = 4,   /* Callback routine requested an abort */
      BUSY = 5,   /* The database file is locked */
      LOCKED = 6,   /* A table in the database is locked */
      NOMEM = 7,   /* A malloc() failed */
      READONLY = 8,   /* Attempt to write a readonly database */
      INTERRUPT = 9,   /* Operation terminated by interrupt() */
      IOERR = 10,   /* Some kind of disk I/O error occurred */
      CORRUPT = 11,   /* The database disk image is malformed */
      NOTFOUND = 12,   /* (Internal Only) Table or record not found */
      FULL = 13, /* Insertion failed because database is full */
      CANTOPEN = 14, /* Unable to open the database file */
      PROTOCOL = 15,  /* Database lock protocol error */
      EMPTY = 16, /* (Internal Only) Database table is empty */
      SCHEMA = 17, /* The database schema changed */
      TOOBIG = 18, /* Too much data for one row of a table */
      CONSTRAINT = 19, /* Abort due to contraint violation */
      MISMATCH = 20, /* Data type mismatch */
      MISUSE = 21, /* Library used incorrectly */
      NOLFS = 22, /* Uses OS features not supported on host */
      AUTH = 23, /* Authorization denied */
      DONE = 101, /* NAE: step has finished executing */
    }
    #endregion

    #region "Constructors"
    public NGDB(string dbName)
    {
      FileInfo fi;
      // The ":memory:" test ignores case; that branch skips FileInfo and directory creation, and
      // both names keep the raw string.
      if (dbName.ToLower().CompareTo(":memory:") == 0)
      {
        this.DatabaseFullName = dbName;
        this.DatabaseShortName = dbName;
      }
      else
      {
        fi = new FileInfo(dbName);
        DatabaseFullName = fi.FullName;
        // Strips the extension from the file name, e.g. "prices.db" gives "prices"; a name without
        // an extension is kept as is.
        this.DatabaseShortName = fi.Extension.Length > 0 ? fi.Name.Replace(fi.Extension, "") : fi.Name;
        // Creates the target folder so a new database file can be opened in a missing directory;
        // it does nothing if the folder exists.
        Directory.CreateDirectory(fi.DirectoryName);
      }

      // Uses dbName as passed, not the resolved full path.
      String connstr = "Data Source=" + dbName + ";version=3";
      this.dbCon = new PelsaliaDBConnection(connstr);
      dbCon.Open();

      if (ExistsTable("databaseinfo"))
      {
        string sql = "SELECT dbid,dborder,generationdate,dbstartdate FROM databaseinfo";
        NGTable dbTbl = null;
        dbTbl = GetTable(sql);

        int? intVal = null;
        DateTime? dtVal = null;

        // Each column is applied only when it is not null, so a null column leaves that field's
        // default.
        intVal = dbTbl.FieldNAsInteger(0);
        if (intVal != null) this.DbId = (int)intVal;
        intVal = dbTbl.FieldNAsInteger(1);
        if (intVal != null) this.DbOrder = (int)intVal;
        dtVal = dbTbl.FieldNAsDateTime(2);
        if (dtVal != null) this.GenerationDate = (DateTime)dtVal;
        dtVal = dbTbl.FieldNAsDateTime(3);
        if (dtVal != null) this.DbStartDate = (DateTime)dtVal;
        // Closes the reader so the connection is free for later commands.
        dbTbl.Close();
      }
    }
    #endregion

    #region "Public Methods and Properties"
    public static string Quote(string input)
    {
      // Wraps the text in single quotes and doubles embedded ones, so O'Brien becomes 'O''Brien';
      // a null input throws on Replace.
      return string.Format("'{0}'", input.Replace("'", "''"));
    }
    /// <summary>
    /// Every enum member has a case with the same text as its enum comment; only values cast from
    /// numbers outside the enum reach the default and get an empty string.
    /// </summary>
    public static string GetMessageForError(NGDB.ResultCode errorCode)
    {
      string message;

      switch (errorCode)
      {
        case ResultCode.ABORT:
          message = "Callback routine requested an abort";
          break;

        case ResultCode.AUTH:
          message = "Authorization denied";
          break;

        case ResultCode.BUSY:
          message = "The database file is locked";
          break;

        case ResultCode.CANTOPEN:
          message = "Unable to open the database file";
          break;

        case ResultCode.CONSTRAINT:
          message = "Abort due to contraint violation";
          break;

        case ResultCode.CORRUPT:
          message = "The database disk image is malformed";
          break;

        case ResultCode.EMPTY:
          message = "(Internal Only) Database table is empty";
          break;

        case ResultCode.ERROR:
          message = "SQL error or missing database";
          break;

        case ResultCode.FULL:
          message = "Insertion failed because database is full";
          break;

        case ResultCode.INTERNAL:
          message = "An internal logic error in PelsaliaDB";
          break;

        case ResultCode.INTERRUPT:
          message = "Operation terminated by interrupt()";
          break;

        case ResultCode.IOERR:
          message = "Some kind of disk I/O error occurred";
          break;

        case ResultCode.LOCKED:
          message = "A table in the database is locked";
          break;

        case ResultCode.MISMATCH:
          message = "Data type mismatch";
          break;

        case ResultCode.MISUSE:
          message = "Library used incorrectly";
          break;

        case ResultCode.NOLFS:
          message = "Uses OS features not supported on host";
          break;

        case ResultCode.NOMEM:
          message = "A malloc() failed";
          break;

        case ResultCode.NOTFOUND:
          message = "(Internal Only) Table or record not found";
          break;

        case ResultCode.OK:
          message = "Successful result";
          break;

        case ResultCode.PERM:
          message = "Access permission denied";
          break;

        case ResultCode.PROTOCOL:
          message = "Database lock protocol error";
          break;

        case ResultCode.READONLY:
          message = "Attempt to write a readonly database";
          break;

        case ResultCode.SCHEMA:
          message = "The database schema changed";
          break;

        case ResultCode.TOOBIG:
          message = "Too much data for one row of a table";
          break;

        case ResultCode.DONE:
          message = "NAE: step has finished executing";
          break;
        default:
          message = "";
          break;
      }

      return message;
    }


    public void Close()
    {
      // A second call finds dbCon null and does nothing; afterwards Closed reports true.
      if (this.dbCon != null) this.dbCon.Close();
      this.dbCon = null;
    }

    public bool UpdateBlob(string sql, MemoryStream blob)
    {
      throw new Exception("Not refactored");
    }
    public bool UpdateBlob(string sql, byte[] blob)
    {
      throw new Exception("Not refactored");
    }
    /// <summary>
    /// For statements whose rows are not needed; only ExecuteNonQuery's result is produced, and it
    /// is discarded.
    /// </summary>
    public void ExecSQL(string sql)
    {
      PelsaliaDBCommand cmd = dbCon.CreateCommand();
      cmd.CommandText = sql;
      cmd.ExecuteNonQuery();
      cmd.Dispose();
      cmd = null;
    }
    public void ExecProgressSQL(string sql, SQLiteUpdateEventHandler progHandler)
    {
      PelsaliaDBCommand cmd = dbCon.CreateCommand();
      // The handler is attached only for this statement and removed afterwards, also when
      // ExecuteNonQuery throws.
      dbCon.Update += new SQLiteUpdateEventHandler(progHandler);
      try
      {
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
      }
      finally
      {
        cmd.Dispose();
        cmd = null; 
        // Removal works with a new delegate instance because delegates compare equal when they
        // share target and method.
        dbCon.Update -= new SQLiteUpdateEventHandler(progHandler);
      }
    }
    /// <summary>
    /// Builds a command from the SQL text and hands it to the command overload, which binds it to
    /// this connection.
    /// </summary>
    public NGTable GetTable(string sSQL)
    {
      PelsaliaDBCommand dbCmd = new PelsaliaDBCommand(sSQL);
      return GetTable(dbCmd);
    }
    /// <summary>
    /// Reads the "Tables" schema collection and filters it with DataTable.Select; quotes in the
    /// name are doubled so the filter literal stays valid, and null is searched as an empty name.
    /// </summary>
    public bool ExistsTable(string tblName)
    {
      DataTable tables = new DataTable();
      tables = dbCon.GetSchema("Tables");
      return(tables.Select("TABLE_NAME = '" + (tblName ?? "").Replace("'", "''") + "'").Length > 0);

    }
    /// <summary>
    /// Restricts the "Columns" schema to one table (third restriction slot) and compares the
    /// lowercased COLUMN_NAME to column as given, so column must be lower case: "price" finds a
    /// column PRICE, "Price" never matches.
    /// </summary>
    public bool ExistsColumn(string table, string column)
    {
      DataTable columns = new DataTable();
      columns = dbCon.GetSchema("Columns", new string[4] { null, null, table, null });
      bool rtnVal = false;
      for (int i = 0; i < columns.Rows.Count; i++) if (((string)columns.Rows[i]["COLUMN_NAME"]).ToLower() == column) rtnVal = true;
      return rtnVal;
    }
    public NGTable GetTable(PelsaliaDBCommand dbCmd)
    {
      // Overwrites any connection already set on the command.
      dbCmd.Connection = dbCon;
      return new NGTable(dbCmd);
    }
    public NGTable GetCandidateTable(string sSQL, int passParam)
    {
      return new NGTable(dbCon, sSQL, passParam);
    }
    #region "Transaction Control"
    public PelsaliaDBTransaction BeginTransaction()
    {
      // A second call before Commit or RollBack throws PelsaliaDBException instead of nesting.
      if (!this.InTransaction)
      {
        this.Transaction = dbCon.BeginTransaction();
        this.InTransaction = true;
        return (this.Transaction);
      }
      else
      {
          throw new PelsaliaDBException("Already in transaction");
      }
    }
    public void Commit()
    {
      // InTransaction is cleared even when nothing was committed; the Transaction field keeps the
      // last object until the next BeginTransaction replaces it.
      if (this.InTransaction && this.Transaction != null) this.Transaction.Commit();
      this.InTransaction = false;
    }
    public void RollBack()
    {
      if (this.InTransaction && this.Transaction != null) this.Transaction.Rollback();
      this.InTransaction = false;
    }
    #endregion
    public bool Closed
    {
      get
      {
        return(dbCon == null);
      }
    }
    #endregion
  }
}
