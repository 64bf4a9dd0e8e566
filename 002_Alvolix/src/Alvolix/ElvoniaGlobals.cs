/*
 * Holds process-wide static state for updates, restarts and machine identity values, and maps a
 * database name to the field that records when it was last updated.
 */
using System;
using System.Windows.Forms;
using Alvolix.Utils;
using Alvolix.Data;

namespace Alvolix
{
    public static class ElvoniaGlobals
    {
        public static bool UpdateNow = false;
        public static int UpgradeCount = 0;
        public static int RequireRestart = 0;

        public static string ReStartPath = "";
        public static string ReStartParams = "";
        public static bool RunJailBreak = false;
        
        public static string CpuInfo = "";
        public static string CpuID = "";
        public static string HwKey = "";
        public static string DiskKey = "";

        /// <summary>
        /// Only records the path and parameters for a later restart. Nothing is launched here.
        /// </summary>
        public static void Restart(string path, string parameters)
        {
            ReStartPath = path;
            ReStartParams = parameters;
        }

        /// <summary>
        /// Names starting with price map to pricecurrent. Otherwise the text before the first
        /// underscore is used, with oraclefunda mapped to oracledata, so oraclefunda_x gives
        /// oracledata and abc_x gives abc. Names with no underscore fall back to pricecurrent.
        /// </summary>
        public static string GetLastUpdatedFieldName(string dbname)
        {
            if (dbname.StartsWith("price"))
                return "pricecurrent";
            else if (dbname.Contains("_"))
            {
                int p = dbname.IndexOf("_");
                string db = dbname.Substring(0, p);
                if (db == "oraclefunda")
                    return "oracledata";
                return db;
            }
            return "pricecurrent";
        }


    }
}
