using System;
using System.Windows.Forms;
using System.ServiceProcess;
using Alvolix.Utils;

namespace Alvolix
{
    /// <summary>
    /// Handle common shared globals
    /// </summary>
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
        /// This only stores the path and parameters. It starts nothing itself.
        /// </summary>
        public static void Restart(string path, string parameters)
        {
            ReStartPath = path;
            ReStartParams = parameters;

        }


        /// <summary>
        /// Name of field stored in monitor that corresponds to 
        /// the last time associated data associated with database was
        /// updated. 
        /// </summary>
        /// <param name="dbname">Name of database to update.</param>
        /// <returns>Name of monitors field</returns>
        public static string GetLastUpdatedFieldName(string dbname)
        {
            // Return the name of the monitor field that identifies the last 
            //  time the database identified by dbname was updated...

            // Note these hard-coded strings must maintain constistency with
            // tables and fields in the monitor table...

            if (dbname.StartsWith("price"))
            {
                // The match is case-sensitive and checked before the underscore rule, so "price_x"
                // also maps here.
                return "pricecurrent";
            }

            if (dbname.Contains("_"))
            {
                // The text before the first underscore is the field name, so "abc_def" gives
                // "abc". A leading underscore gives an empty string.
                int n = dbname.IndexOf("_");
                string st = dbname.Substring(0, n);
                if (st == "oraclefunda") return "oracledata";
                return st;
            }

            // Names with no underscore fall back to pricecurrent. A null dbname throws before any
            // check.
            return "pricecurrent";

        }

    }// End ElvoniaGlobals


}
