/*
 * Helpers for an installer or updater: HTTP checks, form posts and downloads, LZMA packing, icon
 * extraction, a check that required files exist, and a registry-kept list of files to delete
 * later. The network methods all read the same registry settings (access type, proxy host, port
 * and credentials) and build each request from them. LzmaEncode and LzmaDecode share one stream
 * layout, so a stream written by one can be read by the other. AddDeleteFile adds paths to a
 * stored list, and DeleteInstallFiles later deletes those files and clears the list.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;
using Alvolix;
using Alvolix.Utils;

using SevenZip;
using SevenZip.Compression.LZMA;

namespace ELVONIA {
	internal class ExeUtils {
		[DllImport("Shell32", CharSet=CharSet.Auto)]
		internal static extern int ExtractIconEx([MarshalAs(UnmanagedType.LPTStr)] string lpszFile, int nIconIndex, IntPtr[] phIconLarge, IntPtr[] phIconSmall, int nIcons);

		/// <summary>
		/// Any response that arrives without an exception leaves ret true, whatever its status
		/// code. A timeout after 5000 ms, a DNS failure, a proxy failure, or a 4xx or 5xx status
		/// thrown by GetResponse makes it false.
		/// </summary>
		public static bool UrlOK( string url ) {
			Console.WriteLine("checking url");
			bool ret = true;
			HttpWebRequest wfr = null;
			try {
				wfr = (HttpWebRequest)WebRequest.Create(url);
				wfr.ProtocolVersion = HttpVersion.Version10;
				wfr.Timeout = 5000;

                AccessTypes accessType = (AccessTypes)ElvoniaRegFuncs.ReadElvoniaTradApps("AccessType", AccessTypes.preConfig);

                string proxyURI = (string)ElvoniaRegFuncs.ReadElvoniaTradApps( "ProxyURI", "" );
				int proxyPort  = (int)ElvoniaRegFuncs.ReadElvoniaTradApps( "ProxyPort", 8888 );
                string proxyUser = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyUsername", "");
                string proxyPassword = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyPassword", "");
                string proxyDomain = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyDomain", "");

				wfr.KeepAlive = false;
                // With preConfig, or with Proxy but an empty ProxyURI, the request keeps the
                // default system proxy. Credentials are attached only when both user and password
                // are non-empty.
                if (accessType == AccessTypes.Proxy && proxyURI != "") {
					WebProxy myProxy = new WebProxy( proxyURI + ":" + proxyPort.ToString(), true );
                    if (proxyPassword != "" && proxyUser != "") {
                        myProxy.Credentials = new NetworkCredential( proxyUser, proxyPassword, proxyDomain);
					}
					wfr.Proxy = myProxy;
					wfr.KeepAlive = true;
				}
                else if (accessType == AccessTypes.direct) {
					wfr.Proxy = null;
				}
				int x = ServicePointManager.DefaultConnectionLimit;
				using ( HttpWebResponse resp = (HttpWebResponse)wfr.GetResponse() ) {
					if ( resp.StatusCode == HttpStatusCode.OK ) {
						ret = true;
					}
				}
			}
			catch {
				ret = false;
			}
			Console.WriteLine("checked url");
			return ret;
		}

		
		/// <summary>
		/// Numbered 0, 1, 2 in this order, because the stored AccessType value is cast straight to
		/// this enum.
		/// </summary>
		public enum AccessTypes { direct, preConfig, Proxy };

		/// <summary>
		/// An empty s makes n equal to -1, and s[n] then throws. For example, "abc" with '/' gives
		/// "abc/", and "abc/" comes back unchanged.
		/// </summary>
		public static string AppendChar( string s, char c ) {
			int n = s.Length - 1;
			if (s[n] != c)
				s += c;
			return s;
		}

		public static void StrReplace( string s1, string s2, ref string s3 ) {
			StringBuilder builder = new StringBuilder( s3 );
			builder.Replace(s1, s2);
			s3 = builder.ToString();
		}

		/// <summary>
		/// On success, postData is replaced by the response body. On any failure it keeps the
		/// request text and the method returns false. Non-ASCII characters in postData are encoded
		/// as '?'.
		/// </summary>
		public static bool SendPostData( string url, ref string postData ) {
			bool ret = true;
			ASCIIEncoding encoding = new ASCIIEncoding();
			byte[] data = encoding.GetBytes(postData);
			try {
				HttpWebRequest wrf = (HttpWebRequest)WebRequest.Create(url);
				wrf.ProtocolVersion = HttpVersion.Version10;
				wrf.Method = "POST";
				wrf.ContentType = "application/x-www-form-urlencoded";
				wrf.UserAgent = "Alvolix ELVONIALib.NET";

                // Uses the same proxy selection as UrlOK: preConfig leaves the default proxy,
                // direct sets no proxy, and Proxy needs a non-empty ProxyURI.
                AccessTypes accessType = (AccessTypes)ElvoniaRegFuncs.ReadElvoniaTradApps("AccessType", AccessTypes.preConfig); ;

                string proxyURI = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyURI", "");
                int proxyPort = (int)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyPort", 8888);
                string proxyUser = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyUsername", "");
                string proxyPassword = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyPassword", "");
                string proxyDomain = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("ProxyDomain", "");

				wrf.KeepAlive = false;
                if (accessType == AccessTypes.Proxy && proxyURI != "") {
					WebProxy myProxy = new WebProxy( proxyURI + ":" + proxyPort.ToString(), true );
                    if (proxyPassword != "" && proxyUser != "") {
                        myProxy.Credentials = new NetworkCredential(proxyUser, proxyPassword, proxyDomain);
					}
					wrf.Proxy = myProxy;
					wrf.KeepAlive = true;
				}
                else if (accessType == AccessTypes.direct) {
					wrf.Proxy = null;
				}
				// ContentLength must be set before GetRequestStream, because HttpWebRequest
				// rejects changes to it once the body stream is open.
				wrf.ContentLength = data.Length;
				Stream newStream = wrf.GetRequestStream();
				newStream.Write(data, 0, data.Length);
				newStream.Close();

				using ( HttpWebResponse rsp = (HttpWebResponse)wrf.GetResponse() ) {
					Stream nStream = rsp.GetResponseStream(); 
					StreamReader sr = new StreamReader( nStream ); 
					string sOut = sr.ReadToEnd(); 
					sr.Close(); 
					nStream.Close();
					postData = sOut;
				}
			}
			catch {
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Uses WebClient defaults and ignores the registry proxy settings. Any exception is
		/// printed to the console and makes the result false.
		/// </summary>
		public static bool RawGetFile(string url, string pn) {
			bool ret = false;
			try {
				System.Net.WebClient cl = new System.Net.WebClient();
				cl.DownloadFile( url, pn );
				ret = true;
			}
			catch (Exception e) {
				Console.WriteLine(e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// Asking with index -1 and zero icons makes ExtractIconEx return the number of icons in
		/// the file. An Index at or past that count returns null. Size 1 selects the small icon,
		/// and any other Size selects the large one.
		/// </summary>
		public static Icon IconFromFile(string Filename, int Size, int Index) {
			//get count of icons in file
			int Count = ExeUtils.ExtractIconEx(Filename,-1, null, null, 0);
 
			//set Index boundary 
			if(Count<=Index)
				return null;
 
			IntPtr[] iconpointers = new IntPtr[1];
			if(Size==1)
				ExeUtils.ExtractIconEx(Filename, Index, null, iconpointers, 1);
			else
				ExeUtils.ExtractIconEx(Filename, Index, iconpointers, null, 1);
			return Icon.FromHandle(iconpointers[0]);
		}

		/// <summary>
		/// Only i from 1 to 4 is filled, so i = 0 gives a null entry, which AppendChar cannot
		/// handle. Registry values url.01 to url.04 override the built-in defaults, and the result
		/// always ends in '/'.
		/// </summary>
		public static string GetCascadingURL( int i ) {
			string[] vals = new string[5];
            vals[1] = "http://www.feed-one.example/datafeed/";
            vals[2] = "http://www.feed-two.example/datafeed/";
            vals[3] = "http://www.feed-three.example/datafeed/";
            vals[4] = "http://www.feed-one.example/datafeed/";

            vals[1] = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.01", vals[1]);
            vals[2] = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.02", vals[2]);
            vals[3] = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.03", vals[3]);
            vals[4] = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.04", vals[4]);

			return AppendChar( vals[i], '/' );
		}

		/// <summary>
		/// binPth is joined to each name with no separator added, so it must already end with one.
		/// The loop runs backwards so RemoveAt never shifts an entry that has not been checked yet.
		/// Returns true only when every listed file exists. A name ending in
		/// System.Drawing.Html.dll counts as present even if it is absent.
		/// </summary>
		public static bool simpleCheckOK(string binPth) {
            StringCollection downloadCheckItems = new StringCollection();
            object binList = ElvoniaRegFuncs.ReadElvoniaTradApps("binList", null);
            if (binList != null) {
                downloadCheckItems.AddRange((string[])binList);
            }
            // The built-in list is used only when the registry has no binList or an empty one.
            if (downloadCheckItems.Count <= 0) {
                downloadCheckItems.Add("app.cf7");
                downloadCheckItems.Add("lzmax.dll");
                downloadCheckItems.Add("ICSharpCode.SharpZipLib.dll");
                downloadCheckItems.Add("Interop.IWshRuntimeLibrary.dll");
                downloadCheckItems.Add("Interop.SHDocVw.dll");
                downloadCheckItems.Add("7z.dll");
                downloadCheckItems.Add("elvonia.lib.4.dll");
                downloadCheckItems.Add("pelsalia.data.4.dll");
                downloadCheckItems.Add("pelsalia.general.4.dll");
                downloadCheckItems.Add("DevExpress.Data.v11.2.dll");
                downloadCheckItems.Add("DevExpress.Printing.v11.2.Core.dll");
                downloadCheckItems.Add("DevExpress.Utils.v11.2.dll");
                downloadCheckItems.Add("DevExpress.XtraEditors.v11.2.dll");
                downloadCheckItems.Add("DevExpress.XtraGrid.v11.2.dll");
                downloadCheckItems.Add("DevExpress.XtraLayout.v11.2.dll");
			}

			for( int i = downloadCheckItems.Count - 1; i >= 0; i--) {
				string fnm = binPth + downloadCheckItems[i];
				if (System.IO.File.Exists(fnm) || fnm.EndsWith("System.Drawing.Html.dll")) {
					downloadCheckItems.RemoveAt(i);
				}
			}
			return downloadCheckItems.Count == 0;
		}

		public static string ProductName {
			get {
				return (string)ElvoniaRegFuncs.ReadElvoniaTradApps( "ProductName", "Crystal Charts" );
			}
		}

		public static void MyMsgBox(string msg) {
            MessageBox.Show(msg, ProductName );
		}

		/// <summary>
		/// Reads a 5-byte properties header and then an 8-byte little-endian uncompressed size, the
		/// layout LzmaEncode writes. For example, size bytes 00 10 00 00 00 00 00 00 give outSize
		/// 4096. A stream shorter than 13 bytes throws before decoding starts. The compressed
		/// length is everything after the header, so inStream must support Length.
		/// </summary>
		public static void LzmaDecode( Stream inStream, Stream outStream, SevenZipPbCallbackHandler pp) {
			LzmaProgressInfo pi = null;
			if ( pp != null ) {
				pi = new LzmaProgressInfo(pp);
			}
			byte[] properties = new byte[5];
			inStream.Read(properties, 0, 5);

			long outSize = 0;
			for (int i = 0; i < 8; i++) {
				int v = inStream.ReadByte();
				if (v < 0)
					throw(new Exception("Can't Read 1"));
				outSize |= ((long)(byte)v) << (8 * i);
			}
			long compressedSize = inStream.Length - inStream.Position;
			SevenZip.Compression.LZMA.Decoder decoder = new SevenZip.Compression.LZMA.Decoder();
			decoder.SetDecoderProperties(properties);
			decoder.Code(inStream, outStream, compressedSize, outSize, pi);
		}

		/// <summary>
		/// d is 1 &lt;&lt; 23, which is 8388608 bytes. The property IDs and the values are matched
		/// by position, so the two arrays must stay in the same order.
		/// </summary>
		public static void LzmaEncode( Stream inStream, Stream outStream ) {
			bool eos = false;// "end of stream in .7z file , don't specify anything"
			string mf = "bt4";
			int d = 1 << 23;
			int lc = 3;
			int lp = 0;
			int pb = 2;
			int fb = 128;
            int algorithm = 2;
            CoderPropID[] propIDs =  {
									CoderPropID.DictionarySize,
									CoderPropID.PosStateBits,
									CoderPropID.LitContextBits,
									CoderPropID.LitPosBits,
									CoderPropID.Algorithm,
									CoderPropID.NumFastBytes,
									CoderPropID.MatchFinder,
									CoderPropID.EndMarker
								};
			object[] properties = {
								   	(Int32)(d),
									(Int32)(pb),
									(Int32)(lc),
									(Int32)(lp),
									(Int32)(algorithm),
									(Int32)(fb),
									mf,
									eos
								   };

			SevenZip.Compression.LZMA.Encoder encoder = new SevenZip.Compression.LZMA.Encoder();
			encoder.SetCoderProperties(propIDs, properties);
			encoder.WriteCoderProperties(outStream);
			// save the length
			long fileSize = inStream.Length;
			for (int i = 0; i < 8; i++)
				outStream.WriteByte((Byte)(fileSize >> (8 * i)));
			encoder.Code(inStream, outStream, -1, -1, null);
		}

		static void deleteFile(string pn) {
			if ( System.IO.File.Exists(pn) ) 
				System.IO.File.Delete(pn);
		}

		/// <summary>
		/// The finally block removes DeleteList from the registry even if a deletion throws. Files
		/// are never retried. A path that no longer exists is skipped without error.
		/// </summary>
		public static void DeleteInstallFiles() {
			string[] files = (string[])ElvoniaRegFuncs.ReadElvoniaTradApps("DeleteList", null);
			if (files != null) {
				StringCollection delList = new StringCollection();
				delList.AddRange(files);
				RegistryKey RK;
				try {
					foreach (string fnm in delList) {
						deleteFile( fnm );
					}
				}
				finally {
					RK = Registry.CurrentUser.OpenSubKey("software\\ELVONIA", true);
					RK.DeleteValue("DeleteList", false);
					RK.Close();
				}
			}
		}

		/// <summary>
		/// Reads the stored list, appends the path and writes the whole array back. Duplicates are
		/// kept, and a missing list starts a new one.
		/// </summary>
		public static void AddDeleteFile(string fullPath) {
			string[] files = (string[])ElvoniaRegFuncs.ReadElvoniaTradApps("DeleteList", null);
			StringCollection delList = new StringCollection();
			if (files != null) {
				delList.AddRange(files);
			}
			delList.Add(fullPath);
			string[] arr = new string[delList.Count];
			delList.CopyTo(arr, 0);
			ElvoniaRegFuncs.WriteElvoniaTradApps("DeleteList", arr);
		}

		/// <summary>
		/// Adapts the LZMA decoder's progress calls to the caller's handler, passing both values on
		/// unchanged. It is created only when a handler is given, and otherwise the decoder gets
		/// null.
		/// </summary>
		private class LzmaProgressInfo : SevenZip.ICodeProgress {
			SevenZipPbCallbackHandler updatePB;

			public LzmaProgressInfo(SevenZipPbCallbackHandler pp) {
				updatePB = pp;
			}

			public void SetProgress(Int64 percent, Int64 totpercent) {
				updatePB(percent, totpercent);
			}
		}
	}
}
