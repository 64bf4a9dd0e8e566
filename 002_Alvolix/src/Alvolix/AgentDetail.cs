using System;
using System.Collections;

namespace Alvolix
{
	/// <summary>
	/// 
	/// </summary>
	/// 
	
	public class AgentDetail
	{
        /// <summary>
        /// Not created here; it stays null until assigned.
        /// </summary>
        public Channels ChannelList;

        /// <summary>
        /// The setter stores two forms: "A{crlf}B" is kept as "AB" for this getter and as "A\nB"
        /// for ELVONIAEscapedProductName. A null value throws.
        /// </summary>
        public string elvoniaProductName {
			get { return elvoniaCleanProductName; }
			set { elvoniaCleanProductName = value.Replace("{crlf}", ""); elvoniaEscapedProductName = value.Replace("{crlf}", "\n");}

		}
		public string ELVONIAEscapedProductName {
			get { return elvoniaEscapedProductName; }
		}
		public string AgentName = "quavizo";
		public string CompanyName = "Alvolixx";
		public string SupportContact = "support@vendor.example";
		public string SalesContact = "sales@vendor.example";
		public string Homepage = "www.vendor.example";
		// vars that we expose through Get Functions in the DLL
		private string elvoniaCleanProductName = "ELVONIA";
		
		private string elvoniaEscapedProductName = "ELVONIA";

		public string elvoniaIconName = "ICON_02";
		public int elvoniaIconNr = 2;

		public string pc3ProductName = "PC3";

		public int pc3IconNr = 2;
		public int AgentID = 1;

		public string supportWebPage = "www.vendor.example";

	}// end AgentDetail


    /// <summary>
    /// Urls and Captions are parallel lists; index i pairs a URL with its caption.
    /// </summary>
    public class Channels
    {
        public void AddChannel(string caption, string url)
        {
            Urls.Add(url);
            Captions.Add(caption);
        }
        public int Count
        {
            get { return Urls.Count; }
        }

        /// <summary>
        /// Returns false with empty strings when id is past either list. id must not be negative.
        /// </summary>
        public bool GetChannel(int id, out string url, out string caption)
        {
            bool status = false;
            url = "";
            caption = "";

            if (Urls.Count > id && Captions.Count > id)
            {
                url = (string)Urls[id];
                caption = (string)Captions[id];
                status = true;
            }
            return status;
        }

        private ArrayList Urls = new ArrayList();

        private ArrayList Captions = new ArrayList();

    }
}//end Alvolix
