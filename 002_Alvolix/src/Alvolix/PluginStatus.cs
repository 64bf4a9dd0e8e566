/*
 * Holds the outcome of a plugin install check, with the folder, message, version and architecture
 * details all set once by the constructor.
 */
using System;

namespace Alvolix
{
	/// <summary>
	/// 
	/// </summary>
	/// 
	
	public class PluginStatus
	{
		public bool Installed;
		public string Folder;
		public string Message;
		public string Version;
		public string AFLVersion;
		public string AmiBrokerVersion;
		public int AmiBrokerArch;

        public PluginStatus(bool inst, string fold, string msg, string ver, string aflver, string amiver, int amiarch)
        {
			Installed = inst;
			Folder = fold;
			Message = msg;
			Version = ver;
			AFLVersion = aflver;
			AmiBrokerVersion = amiver;
			AmiBrokerArch = amiarch;
		}
	}
}
