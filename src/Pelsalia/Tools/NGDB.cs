using System;
using System.Data;
using System.IO;
using Pelsalia.Data;

namespace Pelsalia.Tools
{
    [Serializable]
    public class NGDB
    {
        #region [Enum ResultCode]
        /// <summary>
        /// copied from System.Data.SQLite
        /// </summary>
        public enum ResultCode
        {
            /// <summary>
            /// Successful result 
            /// </summary>
            OK = 0,

            // beginning-of-error-codes 
            /// <summary>
            /// SQL error or missing database 
            /// </summary>
            ERROR = 1,

            /// <summary>
            /// Internal logic error in SQLite 
            /// </summary>
            INTERNAL = 2,

            /// <summary>
            /// Access permission denied 
            /// </summary>
            PERM = 3,

            /// <summary>
            /// Callback routine requested an abort 
            /// </summary>
            ABORT = 4,

            /// <summary>
            /// The database file is locked 
            /// </summary>
            BUSY = 5,

            /// <summary>
            /// A table in the database is locked 
            /// </summary>
            LOCKED = 6,

            /// <summary>
            /// A malloc() failed 
            /// </summary>
            NOMEM = 7,

            /// <summary>
            /// Attempt to write a readonly database 
            /// </summary>
            READONLY = 8,

            /// <summary>
            /// Operation terminated by interrupt()
            /// </summary>
            INTERRUPT = 9,

            /// <summary>
            /// Some kind of disk I/O error occurred 
            /// </summary>
            IOERR = 10,

            /// <summary>
            /// The database disk image is malformed 
            /// </summary>
            CORRUPT = 11,

            /// <summary>
            /// (Internal Only) Table or record not found 
            /// </summary>
            NOTFOUND = 12,

            /// <summary>
            /// Insertion failed because database is full 
            /// </summary>
            FULL = 13,

            /// <summary>
            /// Unable to open the database file
            /// </summary>
            CANTOPEN = 14,

            /// <summary>
            /// Database lock protocol error
            /// </summary>
            PROTOCOL = 15,

            /// <summary>
            /// (Internal Only) Database table is empty 
            /// </summary>
            EMPTY = 16,

            /// <summary>
            /// The database schema changed 
            /// </summary>
            SCHEMA = 17,

            /// <summary>
            /// Too much data for one row of a table
            /// </summary>
            TOOBIG = 18,

            /// <summary>
            /// Abort due to contraint violation
            /// </summary>
            CONSTRAINT = 19,

            /// <summary>
            /// Data type mismatch
            /// </summary>
            MISMATCH = 20,

            /// <summary>
            /// Library used incorrectly
            /// </summary>
            MISUSE = 21,

            /// <summary>
            /// Uses OS features not supported on host 
            /// </summary>
            NOLFS = 22,

            /// <summary>
            /// Authorization denied 
            /// </summary>
            AUTH = 23,

            /// <summary>
            /// NAE: step has finished executing 
            /// </summary>
            DONE = 101,
        }
        #endregion

        #region   member declarations
        /// <summary>
        /// 9999 stays as the id and order when databaseinfo is missing or the field is null.
        /// </summary>
        public int DbId = 9999;
        public int DbOrder = 9999;
        public DateTime GenerationDate = DateTime.MinValue;
        public DateTime DbStartDate = DateTime.MinValue;

        public PelsaliaDBConnection dbCon;
        public string DatabaseFullName;
        public string DatabaseShortName;

        public bool InTransaction = false;

        public double LastUpdate = 0.0;

        public PelsaliaDBTransaction Transaction;

        #endregion

        public NGDB(string dbName)
        {
            // The SQLite in-memory name is matched case-insensitively and never goes through
            // FileInfo, because it is not a file path.
            if (dbName.ToLower().CompareTo(":memory:") == 0)
            {
                DatabaseFullName = dbName;
                DatabaseShortName = dbName;
            }
            else
            {
                FileInfo fi = new FileInfo(dbName);
                DatabaseFullName = fi.FullName;
                // Only the extension is meant to be removed, e.g. "price_us.ngd" gives "price_us",
                // but Replace removes every occurrence of the extension text in the name.
                DatabaseShortName = fi.Extension.Length > 0 ? fi.Name.Replace(fi.Extension, "") : fi.Name;
                // The folder is created because SQLite can create a missing database file but not
                // a missing directory.
                Directory.CreateDirectory(fi.DirectoryName);
            }

            // The path is placed in the connection string exactly as passed, not as the resolved
            // full name, so a ';' inside it would split the string.
            string cs = "Data Source=" + dbName + ";version=3";
            dbCon = new PelsaliaDBConnection(cs);
            dbCon.Open();

            // Only the first row of databaseinfo is read. Each field overrides its default only
            // when it is non-null.
            if (this.ExistsTable("databaseinfo"))
            {
                string sql = "SELECT dbid,dborder,generationdate,dbstartdate FROM databaseinfo";
                NGTable rs = this.GetTable(sql);
               
                Int32? intResult;
                DateTime? dtResult;

                intResult = rs.FieldNAsInteger(0);
                if (intResult != null && intResult.HasValue)
                    this.DbId = intResult.Value;

                intResult = rs.FieldNAsInteger(1);
                if (intResult != null && intResult.HasValue)
                    this.DbOrder = intResult.Value;

                dtResult = rs.FieldNAsDateTime(2);
                if (dtResult != null && dtResult.HasValue)
                    this.GenerationDate = dtResult.Value;

                dtResult = rs.FieldNAsDateTime(3);
                if (dtResult != null && dtResult.HasValue)
                    this.DbStartDate = dtResult.Value;

                rs.Close();
            }
        }

        /// <summary>
        /// Wraps the text in single quotes and doubles any embedded quote for a SQL literal, e.g.
        /// O'Neil becomes 'O''Neil'. A null input throws.
        /// </summary>
        public static string Quote(string input)
        {
            return string.Format("'{0}'", input.Replace("'", "''"));
        }

        /// <summary>
        /// Text description for error code
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static String GetMessageForError(ResultCode errorCode)
        {
            // A code that has no case here, such as an unnamed integer cast to the enum, returns
            // an empty string.
            switch (errorCode)
            {
                case ResultCode.ABORT:
                    return "Callback routine requested an abort";
                case ResultCode.AUTH:
                    return "Authorization denied";
                case ResultCode.BUSY:
                    return "The database file is locked";
                case ResultCode.CANTOPEN:
                    return "Unable to open the database file";
                case ResultCode.CONSTRAINT:
                    return "Abort due to contraint violation";
                case ResultCode.CORRUPT:
                    return "The database disk image is malformed";
                case ResultCode.EMPTY:
                    return "(Internal Only) Database table is empty";
                case ResultCode.ERROR:
                    return "SQL error or missing database";
                case ResultCode.FULL:
                    return "Insertion failed because database is full";
                case ResultCode.INTERNAL:
                    return "An internal logic error in PelsaliaDB";
                case ResultCode.INTERRUPT:
                    return "Operation terminated by interrupt()";
                case ResultCode.IOERR:
                    return "Some kind of disk I/O error occurred";
                case ResultCode.LOCKED:
                    return "A table in the database is locked";
                case ResultCode.MISMATCH:
                    return "Data type mismatch";
                case ResultCode.MISUSE:
                    return "Library used incorrectly";
                case ResultCode.NOLFS:
                    return "Uses OS features not supported on host";
                case ResultCode.NOMEM:
                    return "A malloc() failed";
                case ResultCode.NOTFOUND:
                    return "(Internal Only) Table or record not found";
                case ResultCode.OK:
                    return "Successful result";
                case ResultCode.PERM:
                    return "Access permission denied";
                case ResultCode.PROTOCOL:
                    return "Database lock protocol error";
                case ResultCode.READONLY:
                    return "Attempt to write a readonly database";
                case ResultCode.SCHEMA:
                    return "The database schema changed";
                case ResultCode.TOOBIG:
                    return "Too much data for one row of a table";
                case ResultCode.DONE:
                    return "NAE: step has finished executing";
                default:
                    return "";
            }
        }

        public void Close()
        {
            // Setting dbCon to null is what makes Closed true. Calling Close again does nothing.
            if (dbCon != null)
                dbCon.Close();

            dbCon = null;
        }

        public bool UpdateBlob(string sql, System.IO.MemoryStream blob)
        {
            throw new Exception("Not refactored");
        }

        public bool UpdateBlob(string sql, byte[] blob)
        {
            throw new Exception("Not refactored");
        }

        public void ExecSQL(string sql)
        {
            // The command is not disposed if ExecuteNonQuery throws.
            PelsaliaDBCommand dbCmd = dbCon.CreateCommand();
            dbCmd.CommandText = sql;
            dbCmd.ExecuteNonQuery();
            dbCmd.Dispose();
            dbCmd = null;
        }

        public void ExecProgressSQL(string sql, SQLiteUpdateEventHandler progHandler)
        {
            PelsaliaDBCommand dbCmd = dbCon.CreateCommand();
            // The handler is attached only for this statement and removed afterwards, also when
            // execution throws.
            dbCon.Update += progHandler;
            try
            {
                dbCmd.CommandText = sql;
                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                dbCmd.Dispose();
                dbCmd = null;
                dbCon.Update -= progHandler;
            }
        }

        public NGTable GetTable(string sSQL)
        {
            PelsaliaDBCommand dbCmd = new PelsaliaDBCommand(sSQL);
            return GetTable(dbCmd);
        }
        
        /// <summary>
        /// A method that checks whether named table exists.
        /// </summary>
        /// <param name="tblName"></param>
        /// <returns></returns>
        public bool ExistsTable(string tblName)
        {            
            DataTable dt = new DataTable();
            DataTable x = dbCon.GetSchema("Tables");
            string safeName = tblName == null ? null : tblName.Replace("'", "''");
            // Quotes are doubled so that a name containing ' does not break the DataTable filter
            // expression. Only an exact name match counts.
            DataRow[] rows = x.Select("TABLE_NAME = '" + safeName + "'");
            return (rows.Length > 0);
        }

        /// <summary>
        /// A method that checks whether named table
        /// contains the named column.
        /// </summary>
        /// <param name="tblName"></param>
        /// <returns></returns>
        public bool ExistsColumn(string table, string column)
        {
            DataTable dtCols = new DataTable();
            // The column list is filtered on the table name only; catalog, schema and column are
            // left open.
            dtCols = dbCon.GetSchema("Columns", new string[4] { null, null, table, null });

            bool exists = false;
            for (int n = 0; n < dtCols.Rows.Count; n++)
            {
                // Only the schema column name is lower-cased, so the column argument must be
                // passed in lower case to match.
                if (((string)dtCols.Rows[n]["COLUMN_NAME"]).ToLower() ==
                     column)
                    exists = true;
            }
            return exists;
        }

        public NGTable GetTable(PelsaliaDBCommand dbCmd)
        {      
            dbCmd.Connection = dbCon;
            return new NGTable(dbCmd);
        }

        public NGTable GetCandidateTable(string sSQL, int passParam)
        {
            return new NGTable(dbCon, sSQL, passParam);
        }

        /// <summary>
        /// Only one transaction is allowed at a time. A second call before Commit or RollBack
        /// throws.
        /// </summary>
        public PelsaliaDBTransaction BeginTransaction()
        {
            if (!InTransaction)
            {
                Transaction = dbCon.BeginTransaction();
                InTransaction = true;

                return Transaction;
            }
            else
                throw new PelsaliaDBException("Already in transaction");
        }

        public void Commit()
        {
            // The flag is cleared even when there is no transaction object. Transaction keeps its
            // old reference, but the InTransaction guard stops it being used again.
            if (InTransaction && Transaction != null)
                Transaction.Commit();

            InTransaction = false;
        }

        public void RollBack()
        {
            if (InTransaction && Transaction != null)
                Transaction.Rollback();

            InTransaction = false;
        }

        public bool Closed
        {
            get { return (dbCon == null); }
        }

    }
}
