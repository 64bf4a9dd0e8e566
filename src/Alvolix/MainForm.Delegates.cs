/*
 * Declares the delegate types MainForm uses for callbacks, two sequentially laid-out Win32
 * structs, and WebPageLoadClass. WebPageLoadClass fetches one page under elvonia/ from the HTTP
 * helper, trying up to five times with the server number advanced after each failed attempt. A
 * fetched page loses its tbody tags, is cached under the user's application-data temp folder, and
 * is passed to CallbackToPanel with the server number that served it. After five failures the
 * panel gets a fixed message with tag -1 instead.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using ICSharpCode.SharpZipLib.Zip;
using Alvolix.Forms;
using Alvolix.Utils;
using onlyconnect;
using System.Net.Mail;
using System.Diagnostics.Eventing.Reader;
using Alvolix.Properties;

namespace Alvolix
{
  #region Generic Callback signatures

  public partial class MainForm : Form
  {
    public delegate void DetermineNextUpdateEvent();
    public delegate void GenericBoolHandler(bool boolValue);
    public delegate void GenericDualBoolHandler(bool boolValue, bool boolValue2);
    public delegate void GenericEmptyHandler();
    public delegate void GenericImageHandler(Image onImage);
    public delegate void GenericIntHandler(int intValue);
    public delegate void GenericStringHandler(string p);
    public delegate DialogResult PasswordFormHandler(FormChangePassword frm);
    private delegate void SetItemCallback(string text);
    private delegate void SetItemCallbackState(Flags.UpdateStateType CurrentState);
    private delegate void SetItemCallbackWithColor(string text, Color col);
    private delegate void SetItemCallback_NoParams();
    public delegate void SetProgressBarLabelCallback(int param1, string msg);
    public delegate DialogResult ShowDBFormHandler(formChooseDB frm);
    public delegate void ShowPUDHandler(bool restartProgram);
    public delegate void ToggleUpdateEvent();
    public delegate void UpdateInfoMessageHandler(string msg);
    public delegate void UpdateSubscriptionGridHandler();
    public delegate void UserExitProgram();
    public delegate string GetLastUpdatedEditionHandler(string dbname, DBType typeofdb, bool active, out DateTime lastDate, out string lastEditionName);
    public delegate string GetLastUpdatedEditionExHandler(string dbname, DBType typeofdb, bool active, out DateTime lastDate, out string lastEditionName, out int dbOrder);

    /// <summary>
    /// Sequential layout keeps the fields in declared order for marshalling to native code: two
    /// 32-bit ints, x then y.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINTAPI
    {
      public int x;
      public int y;
    }

    /// <summary>
    /// The five points follow the field order of the Win32 MINMAXINFO structure, so they must not
    /// be reordered or the marshalled values land in the wrong fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MINMAXINFO
    {
      public POINTAPI ptReserved;
      public POINTAPI ptMaxSize;
      public POINTAPI ptMaxPosition;
      public POINTAPI ptMinTrackSize;
      public POINTAPI ptMaxTrackSize;
    }
    #endregion
  }
}

namespace Alvolix
{

  public class WebPageLoadClass
  {
    public HtmlEditor Panel;
    public SetHtmlPanelCallback CallbackToPanel;
    public delegate void SetHtmlPanelCallback(HtmlEditor panel, string data, int tag);
    public string URL = "";
    public string Filename = "";
    /// <summary>
    /// Starts at -1 and is handed to GetBestUrlForPage, which returns the server to use; after a
    /// success it holds that server and is passed to the panel as the tag.
    /// </summary>
    public int ServerNum = -1;

    public void Start()
    {
      // tryCount runs 0 to 4 before the while test fails at 5, so there are five attempts at most.
      int tryCount = 0;
      string data;
      do
      {

        // pageUrl is rebuilt on every pass because GetBestUrlForPage rewrites it by reference for the
        // chosen server.
        string pageUrl = "elvonia/" + this.URL;
        this.ServerNum = G.Http.GetBestUrlForPage(ref pageUrl, this.ServerNum);

        if (G.Http.rawGetString(pageUrl, out data))
        {
          // The tags are stripped before caching, so the cached file and the panel receive the
          // same text.
          data = data.Replace("<tbody>", "");
          data = data.Replace("</tbody>", "");
          // Cache failures are swallowed so a fetched page still reaches the panel.
          try
          {
            string fn = this.URL;
            // Filename, when set, replaces URL as the cache file name.
            if (this.Filename != "")
            {
              fn = this.Filename;
            }
            string cacheFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ELVONIA\\" + GlobalProcs.ElvoniaFlavorName + "\\temp\\" + fn;
            if (File.Exists(cacheFile))
            {
              File.Delete(cacheFile);
            }
            TextWriter tw = new StreamWriter(cacheFile);
            tw.Write(data);
            tw.Close();
          }
          catch
          {
          }
          if (this.CallbackToPanel != null)
          {
            this.CallbackToPanel(this.Panel, data, this.ServerNum);
          }
          return;
        }
        // The incremented number goes to GetBestUrlForPage on the next pass.
        this.ServerNum++;
        tryCount++;

      } while (tryCount <= 4);

      // Sent with tag -1 rather than ServerNum, so a receiver can tell the fallback text from a
      // page.
      data = "Unable to download Information";
      if (this.CallbackToPanel != null)
        this.CallbackToPanel(this.Panel, data, -1);
    }
  }
}
