/*
 * Wraps a forward-only data reader over a SQL query so callers can walk its rows and read columns
 * of the current row by index as typed values. Each constructor runs the command and reads the
 * first row at once, so EOF already tells whether any row exists; Next moves on and updates EOF,
 * and Close releases the reader. The FieldAs methods throw when the table is past its last row,
 * while the FieldNAs methods return null for database NULL but do not check EOF. Date columns are
 * stored as doubles and converted as OLE Automation dates.
 */
namespace Pelsalia.Tools {
    using System;
    using System.Data;
    using System.Text;
    using System.Collections.Generic;
    using Pelsalia.General;
    using Pelsalia.Data;

    public class NGTable {
        private PelsaliaDBCommand   dbCmd;
        private PelsaliaDBDataReader reader;
        /// <summary>
        /// Starts true and is set by each constructor after the first read, so it stays true for an
        /// empty result and after the last row.
        /// </summary>
        private bool   eof = true;
        public int ColCount { 
            get { return reader.FieldCount; }
        }
        public bool EOF { 
            get { return eof; }
        }

        public const int NISDB_INTEGER = 1;
        public const int NISDB_FLOAT   = 2;
        public const int NISDB_TEXT    = 3;
        public const int NISDB_BLOB    = 4;
        public const int NISDB_NULL    = 5;

        // Convert String to ByteArray
        private static byte[] StrToByteArray(string str) {
            // ASCII encoding turns any character outside the 7-bit range into '?'.
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        /* Create/Open a Table */
        public NGTable(PelsaliaDBConnection dbcon, string sql) {
            dbCmd = dbcon.CreateCommand();
            dbCmd.CommandText = sql;
            reader = dbCmd.ExecuteReader();
            eof = !reader.Read();
        }

        /// <summary>
        /// The one parameter is bound as Int32 under the name ":1", so the SQL text must refer to
        /// that name.
        /// </summary>
        public NGTable(PelsaliaDBConnection dbcon, string sql, int passParam) {
            dbCmd = dbcon.CreateCommand();
            dbCmd.CommandText = sql;
            PelsaliaDBParameter dbparm = new PelsaliaDBParameter();
            dbparm.ParameterName = ":1";
            dbparm.Value = passParam;
            dbparm.DbType = System.Data.DbType.Int32;
            dbCmd.Parameters.Add(dbparm);
            reader = dbCmd.ExecuteReader();
            eof = !reader.Read();
        }

        /// <summary>
        /// Uses the caller's command as given and does not store it in the dbCmd field.
        /// </summary>
        public NGTable(PelsaliaDBCommand dbCmd) {
            reader = dbCmd.ExecuteReader();
            eof = !reader.Read();
        }

        public SortedList<string,int> GetColumnNames {
            get {
                int cnt = reader.FieldCount;
                var columnNames = new SortedList<string,int>();
                // SortedList.Add throws on a duplicate key, so a result with two columns of the
                // same name, such as two "id" columns from a join, makes this property fail.
                for (int i = 0; i < cnt; ++i) columnNames.Add(reader.GetName(i), i);
                return columnNames;
            }
        }
        /* Iterator */
        public bool Next() {
            eof = !reader.Read();
            return (!eof);
        }
        /* Close */
        public void Close() {
            // The null check lets Close be called more than once, but field reads after Close have
            // no reader to use.
            if (reader != null) {
                reader.Close();
                reader = null;
            }
        }

        /// <summary>
        /// Nullable variants test only for database NULL and rely on the reader when there is no
        /// current row.
        /// </summary>
        public int? FieldNAsInteger(int i) {
            if (reader.IsDBNull(i)) return null;
            return reader.GetInt32(i);
        }
        public int FieldAsInteger(int i) {
            // Non-nullable variants guard the end of the table but leave a NULL column to the
            // reader's own handling.
            if (EOF) throw new PelsaliaDBException("Table is at end of file");
            return reader.GetInt32(i);
        }
        public string FieldNAsString(int i) {
            if (reader.IsDBNull(i)) return null;
            return reader.GetString(i);
        }
        public string FieldAsString(int i) {
            if (EOF) throw new PelsaliaDBException("Table is at end of file");
            return reader.GetString(i);
        }
        public bool? FieldNAsBool(int i) {
            if (reader.IsDBNull(i)) return null;
            return reader.GetBoolean(i);
        }
        public bool FieldAsBool(int i) {
            if (EOF) throw new PelsaliaDBException("Table is at end of file");
            return reader.GetBoolean(i);
        }
        public Int64? FieldNAsInt64(int i) {
            if (reader.IsDBNull(i)) return null;
            return reader.GetInt64(i);
        }
        public Int64 FieldAsInt64(int i) {
            if (EOF) throw new PelsaliaDBException("Table is at end of file");
            return reader.GetInt64(i);
        }
        public double? FieldNAsDouble(int i) {
            if (reader.IsDBNull(i)) return null;
            return reader.GetDouble(i);
        }
        public double FieldAsDouble(int i) {
            if (EOF) throw new PelsaliaDBException("Table is at end of file");
            return reader.GetDouble(i);
        }
        public float? FieldNAsSingle(int i) {
            if (reader.IsDBNull(i)) return null;
            // Reads a double and narrows it, so digits beyond float precision are lost.
            return (float)reader.GetDouble(i);
        }
        public float FieldAsSingle(int i) {
            if (EOF) throw new PelsaliaDBException("Table is at end of file");
            return (float)reader.GetDouble(i);
        }
        public DateTime? FieldNAsDateTime(int i) {
            if (reader.IsDBNull(i)) return null;
            double d = reader.GetDouble(i);
            // The whole part of the double counts days and the fraction is the time of day, so a
            // fraction of .5 gives noon.
            return DateTime.FromOADate(d);
        }

        public DateTime FieldAsDateTime(int i) {
            if (EOF) throw new PelsaliaDBException("Table is at end of file");
            double d = reader.GetDouble(i);
            return DateTime.FromOADate(d);
        }
        public byte[] FieldAsBlob(int i) {
            if (EOF) throw new PelsaliaDBException("Blob: Table is at end of file");
            PelsaliaDBDataReader inReader = reader;
            // Passing a null buffer makes GetBytes return the field's total length instead of
            // copying.
            long inLen  = inReader.GetBytes(i,0L,null,0,0);
            long outLen = 0;
            var data = new byte[inLen];
            // A zero-length blob skips the copy and returns an empty array; the int cast needs the
            // length to fit in an int.
            if (inLen > 0) outLen = inReader.GetBytes(i,0L,data,0,(int)inLen);
            if (outLen != inLen) {
                throw new PelsaliaDBException($"Blob: Expected bytes ({inLen}) and returned bytes ({outLen}) was different");
            }
            return data;
        }
    }
}
