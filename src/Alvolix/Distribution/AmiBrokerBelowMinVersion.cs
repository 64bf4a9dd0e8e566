/*
 * Defines an exception that reports an AmiBroker version older than the minimum required, with one
 * fixed message and no extra data.
 */
using System;
using System.Windows.Forms;

using NightwatchValue = System.Double;
using NightwatchBid = System.Double;
using NightwatchOfferAsk = System.Double;
using NightwatchDate = System.DateTime;
using NightwatchTime = System.DateTime;
using NightwatchTimeStamp = System.DateTime;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using System.Data.SqlClient;
using System.ComponentModel.Design;
using System.Xml.XPath;



namespace Alvolix.Distribution  {
	#region AmiBroker Communication

	/// <summary>
	/// Deriving from ApplicationException means handlers catching ApplicationException or Exception
	/// also catch this.
	/// </summary>
	public class AmiBrokerBelowMinVersion : System.ApplicationException
	{
		/// <summary>
		/// Each instance returns the same text, because only the implicit parameterless constructor
		/// exists.
		/// </summary>
		public override string Message {
			get {
				return "The version of AmiBroker is below 5.30.4 build 5108 which is the minimum version required.";
			}
		}
	}

	#endregion

}
