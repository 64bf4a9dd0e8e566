using System;
using AlvolixSevenZip;

namespace Alvolix
{
	/// <summary>
	/// Summary description for ArchiveOpenCallback.
	/// </summary>
	/// 
	
	class ArchiveOpenCallback : IArchiveOpenCallback {

		/// <summary>
		/// Both callbacks accept and discard the progress counts reported while opening the
		/// archive.
		/// </summary>
		public void SetTotal(IntPtr files, IntPtr bytes) {
		}
		public void SetCompleted(IntPtr files, IntPtr bytes) {
		}
	}
}
