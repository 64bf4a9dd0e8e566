using System;
using System.Collections.Generic;

namespace Alvolix.Classes
{
    /// <summary>
    /// A location for NGD database maintenance methods.
    /// For future use.
    /// </summary>
    public class DbMaintenance
    {
        private Distribution.NgdbList ngdbs = new Distribution.NgdbList();
        
        /// <summary>
        /// Code to make pricecurrent compliant with subversion
        /// indicated in releasenotes.
        /// </summary>
        public DbMaintenance()
        {
            // Both databases must already be present in the list; the indexer is used with no
            // fallback.
            Pelsalia.Tools.NGDB dbNG = ngdbs["core_us"];
            Pelsalia.Tools.NGDB dbPC = ngdbs["price_us"];

            // Get a list of current assetids
            List<int> assets = new List<int>();
            // Asset ids are read from core_us, so rows in pricecurrent whose assetid is absent
            // from the asset table are not copied into pc.
            string sql = "SELECT assetid FROM asset ORDER BY assetid;";
            Pelsalia.Tools.NGTable rs = dbNG.GetTable(sql);
            while (!rs.EOF)
            {
                assets.Add(rs.FieldAsInteger(0));
                rs.Next();
            }
            // The reader is closed before any writes to price_us begin.
            rs.Close();

            // Delete and recreate the pc table
            sql = "DROP TABLE IF EXISTS pc;";
            // Dropping first means a rerun always starts from an empty pc table.
            dbPC.ExecSQL(sql);

            // The composite key (assetid, date) rejects a second row for the same asset and day,
            // which fails the whole INSERT for that asset.
            sql = "CREATE TABLE pc(assetid INTEGER,date INTEGER,open REAL,high REAL,low REAL,close REAL,volume REAL,turnover REAL,recordstatus INTEGER, PRIMARY KEY(assetid,date));";

            dbPC.ExecSQL(sql);
            // SELECT * depends on pricecurrent having the same nine columns in the same order as
            // pc.
            string format = "INSERT INTO pc SELECT * FROM pricecurrent WHERE assetid = {0} ORDER BY date;";

            DateTime time1 = DateTime.Now;
            // Each asset is copied in its own statement, with no transaction around the loop, so a
            // failure partway leaves pc holding only the assets already copied.
            foreach (int assetid in assets)
            {
                sql = string.Format(format, assetid);
                dbPC.ExecSQL(sql);
            }
            // Subtracting Now from the earlier start time gives a negative span.
            TimeSpan ts = time1 - DateTime.Now;
        }
    }
}
