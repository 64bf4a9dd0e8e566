using System;
using System.Collections.Generic;
using System.IO;
using Pelsalia.Tools;

namespace Alvolix.Distribution
{
    /// <summary>
    /// The program's databases in the data folder (G.Cfg.SqlDbPth), by short name ("core",
    /// "price_us"). Each is opened on first use and stays open until Close.
    /// </summary>
    public class NgdbList
    {
        private Dictionary<string, NGDB> opened = new Dictionary<string, NGDB>(StringComparer.OrdinalIgnoreCase);

        private static string FileName(string dbName)
        {
            return G.Cfg.SqlDbPth + dbName.ToLower() + ".ngdb";
        }

        public bool ContainsKey(string dbName)
        {
            return opened.ContainsKey(dbName) || File.Exists(FileName(dbName));
        }

        public NGDB this[string dbName]
        {
            get
            {
                NGDB db;
                if (!opened.TryGetValue(dbName, out db))
                {
                    db = new NGDB(FileName(dbName));
                    opened.Add(dbName, db);
                }
                return db;
            }
        }

        public void Close()
        {
            foreach (NGDB db in opened.Values)
                db.Close();
            opened.Clear();
        }
    }
}
