using System;

namespace Alvolix
{
	/// <summary>
	/// Summary description for HistoryToDownload.
	/// </summary> 
	/// 
	
	public class HistoryToDownload
	{
        public string Group;
        public string Filename;
        public long Filesize;
        public string FriendlyName = "";
        public bool Active = true;	// active simply in terms of download

        /// <summary>
        /// Group is "core" when the lower-cased name contains "core". Otherwise it is the text
        /// before the first underscore, in the original case ("Abc_2.ngdb" gives "Abc"). With no
        /// underscore it stays "price".
        /// </summary>
        public HistoryToDownload(string filename, bool active)
        {
            Filename = filename.ToLower();
            Group = "price";

            if (Filename.Contains("core"))
                Group = "core";
            else if (filename.Contains("_"))
            {
                int i = filename.IndexOf("_");
                Group = filename.Substring(0, i);
            }

            Active = active;
              

        }


        public string CleanDBName()
        {
            // ".ngdbl" must be removed first; removing ".ngdb" first would leave a stray "l".
            string s = Filename.Replace(".ngdbl","").Replace(".ngdb", "");
            if (s.StartsWith("price") || s.StartsWith("core"))
                s = s.Replace("price_", "").Replace("core_","");
            else
            {
                // Names without a price or core prefix keep the text before the first underscore,
                // or the whole name when there is none.
                int i = s.IndexOf("_");
                if (i >= 0)
                    s = s.Substring(0, i);
            }
            return s;
        }
        public override string ToString()
        {
            if (FriendlyName != "")
                return FriendlyName;
            else
                return CleanDBName();
        }
	}
}
