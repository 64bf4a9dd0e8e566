/*
 * Holds the application's persisted settings object and the record types it contains: editions,
 * history databases, window geometry, update groups and help-topic state. It also holds small
 * helpers for vendor branding, channel lists, plugin status, download entries and archive
 * extraction. The settings and their nested records carry attributes for both binary serialization
 * and XmlSerializer. EditionClass schedules its next data update. CalcNextDate reads the last
 * recorded update from the edition's database and picks the next business day using weekday and
 * holiday rules. It then converts the exchange-time result into local time and flags whether the
 * new time is about a day after the previous one. The two archive callback classes plug into the
 * archive library's callback interfaces, and extraction writes only one chosen entry to disk.
 */
namespace Alvolix
{
    using ICSharpCode.SharpZipLib.Zip;
    using Pelsalia.Tools;
    using Alvolix.Subscriptions;
    using Alvolix.UnixTzi;
    using Alvolix.Utils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using System.ServiceProcess;

    [Serializable]
    public class PersistentSettings
    {
        /// <summary>
        /// XmlIgnore leaves this out of the XML file, but as a public field of a [Serializable]
        /// class it is still part of binary serialization.
        /// </summary>
        [XmlIgnore()]
        public bool InSaveProcess = false;

        public bool UpdateText = false;
        public byte SortType = 0;
        public bool LogSecurities = false;

        public byte TesterCat = 0;

        public bool RememberServer = false;

        public string BakDir;

        public string LastVersionRun;

        public DateTime LastBackup = DateTime.Today;

        public int ToolTipCounter = 0;
        public byte PropSaveFlag = 1;

        public bool FirstProgRun = true;

        public bool UseAsyncUpdateDownload = false;

        /// <summary>
        /// OptionalField lets binary deserialization accept an older stream that lacks this field
        /// instead of failing.
        /// </summary>
        [OptionalField()]
        public bool UIShowCrossHairs = false;
        [OptionalField()]
        public bool UIShowCCRollovers = false;

        /// <summary>
        /// With XmlSerializer, DefaultValue makes the element be omitted whenever the value equals
        /// the stated default.
        /// </summary>
        [DefaultValue(200)]
        public int DistWindowSplitter = 0;

        [DefaultValue(false)]
        [OptionalField()]
        public bool MultiLineTabs = false;

        [DefaultValue(false)]
        [OptionalField()]
        public bool AdvancedMode = false;

        [OptionalField()]
        public byte BookOpenMethod = 0;

        [OptionalField()]
        [DefaultValue(false)]
        public bool DblClickZoomler = false;

        [OptionalField()]
        [DefaultValue(false)]
        public bool EditBookShowAsSymbol = false;

        [DefaultValue(0)]
        [OptionalField()]
        public int Combo1Index = 0;

        [DefaultValue(0)]
        [OptionalField()]
        public int Combo2Index = 0;

        [DefaultValue(0)]
        [OptionalField()]
        public int SelectedTab = 0;

        [OptionalField()]
        [DefaultValue(0)]
        public int OnCandidateListID = 0;

        [DefaultValue(0)]
        [OptionalField()]
        public int OnCategoryListID = 0;

        [OptionalField()]
        [DefaultValue(0)]
        public int OnCATMarketListID = 0;

        [DefaultValue(0)]
        [OptionalField()]
        public int OnCANDMarketListID = 0;

        /// <summary>
        /// The default is given as the int 0, which is the value an unset enum field holds.
        /// </summary>
        [DefaultValue(typeof(int), "0")]
        public DefaultRangeStyleType DefaultRangeStyle;

        [DefaultValue(typeof(int), "0")]
        public DefaultBarStyleType DefaultBarStyle;

        [DefaultValue(typeof(int), "0")]
        public DefaultChartBarLoadStateType DefaultChartBarLoadState;

        [DefaultValue(false)]
        public bool ChartModeSync = false;
        [DefaultValue(false)]
        public bool SyncUIColorToBook = false;

        /// <summary>
        /// Backing field shared by both colour properties below; binary serialization stores this
        /// field.
        /// </summary>
        [OptionalField()]
        private Color adjustSchemeColor;

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from handling Color directly, since the string property
        /// below carries it into XML instead. Browsable(true) keeps this property visible in
        /// property grids.
        /// </summary>
        [DefaultValue(typeof(Color), "Blue")]
        [XmlIgnore()]
        [Browsable(true)]
        public Color AdjustSchemeColor
        {
            get { return adjustSchemeColor; }
            set { adjustSchemeColor = value; }
        }

        /// <summary>
        /// String proxy for the colour, written under the element name AdjustSchemeColor.
        /// SerialTools converts it to text on save and back into the same backing field on load,
        /// and Browsable(false) hides it from property grids.
        /// </summary>
        [XmlElement("AdjustSchemeColor")]
        [Browsable(false)]
        public string XmlAdjustSchemeColor
        {
            get { return SerialTools.SerializeColor(this.adjustSchemeColor); }
            set { adjustSchemeColor = SerialTools.DeserializeColor(value); }
        }

        [OptionalField()]
        public string SystemMessage = "";
        [OptionalField()]
        public string WarningMessage = "";

        [OptionalField()]
        public string ProgramVersions = "";

        public DateTime LastSubsNotification = DateTime.Today;

        [OptionalField()]
        public List<string> AmibrokerWatchLists = new List<string>();

        [OptionalField()]
        public string DbFriendlyNames = "";

        public bool UseAsyncHistoryDownload = true;

        [OptionalField()]
        public int UpdateCheckInterval = 60;

        /// <summary>
        /// FormDetails is a struct, so without saved data its bounds are all zero and State is
        /// FormWindowState.Normal rather than null.
        /// </summary>
        public FormDetails MainFormDetails;

        /// <summary>
        /// Names the element type explicitly so XmlSerializer writes and reads the subscription as
        /// a SubscriptionClass.
        /// </summary>
        [XmlElement(typeof(SubscriptionClass))]
        public SubscriptionClass Subscription = new SubscriptionClass();

        public List<ValidDBClass> ValidHistoryDBs = new List<ValidDBClass>();
        public List<EditionClass> Editions = new List<EditionClass>();

        [OptionalField()]
        public List<ValidDBClass> ValidNgzDBs = new List<ValidDBClass>();

        public AsxUpdateGroups AsxGroups = new AsxUpdateGroups();

        /// <summary>
        /// An untyped ArrayList needs XmlArrayItem so XmlSerializer knows what each element is;
        /// here each one is an AutoHelpStateObject.
        /// </summary>
        [XmlArrayItem(typeof(AutoHelpStateObject))]
        public ArrayList AutoHelpTopicsState = new ArrayList();

        /// <summary>
        /// Items are written and read as strings.
        /// </summary>
        [XmlArrayItem(typeof(string))]
        public ArrayList UserIndicators = new ArrayList();

        [DefaultValue(true)]
        public bool AutoHelpEnabled = true;

        /// <summary>
        /// Items are written and read as ints; any other item type would not match this
        /// declaration.
        /// </summary>
        [XmlArrayItem(typeof(int))]
        public ArrayList SaveResponseIDS = new ArrayList();

        [OptionalField]
        public bool UIShowCursorLabel = true;

        //
        //  M A I N   M E N U  C O N F I G
        //

        [OptionalField()]
        public bool ShowMainToolbar = true;

        [OptionalField()]
        [DefaultValue(true)]
        public bool ShowSimpleBookToolbar = true;

        [OptionalField()]
        public bool ShowBookToolbar = true;

        [OptionalField()]
        [DefaultValue(true)]
        public bool ShowChartingToolbar = true;

        [DefaultValue(true)]
        public bool ShowQuickBookToolbar = true;

        [DefaultValue(true)]
        public bool ShowStatusBar = true;

        //
        //  D I S T R I B U T I O N   W I N D O W
        //

        [DefaultValue("")]
        public string DistWindowPosition = "";

        //
        //  L O A D E D   B O O K S
        //

        [OptionalField()]
        public string LoadedBooks = "";

        [DefaultValue(-1)]
        [OptionalField()]
        public int LoadedBookSelTab = -1;

        [DefaultValue(3)]
        public int DefaultYAxisFormat = 3;

        [OptionalField()]
        public bool TabbedBookMode = true;
        [OptionalField()]
        public string BookHistory = "";
        [OptionalField()]
        public int ShowAreaType = 1;
        [OptionalField()]
        public string DockingLayout = "";


        [DefaultValue(1)]
        [OptionalField()]
        public int CCLibraryView = 1;

        [DefaultValue(true)]
        [OptionalField()]
        public bool ShowSimpleCCRuleset = true;

        [OptionalField()]
        [DefaultValue(-1)]
        public int QBDefaultExchangeID = -1;

        [DefaultValue(150)]
        public int DefaultRestoreBars = 150; //default number of bars to restore to.

        [OptionalField()]
        public FormDetails EditBookFormDetails;

        [DefaultValue(typeof(bool), "true")]
        public bool TabsVisShow = true;

        [DefaultValue(typeof(bool), "true")]
        public bool TabsArrangeSingleRow = true;

        [DefaultValue(typeof(bool), "true")]
        public bool TabsDisplayNames = true;

        [DefaultValue(typeof(bool), "true")]
        public bool AutomaticUpdates = true;

        public bool ChartToolTip = true;

        public byte ToolTipLevel = 2;
        public DateTime ToolTipDate = DateTime.Today.AddDays(-1);

        public FormDetails LibraryFormDetails;

        /// <summary>
        /// Binary deserialization does not run field initializers, so this callback runs before
        /// fields are read and sets these fields to their initializer values. Any of them absent
        /// from an older stream keeps that value, and those present in the stream are overwritten.
        /// </summary>
        [OnDeserializing()]
        private void OnDeserializing(StreamingContext context)
        {
            //These were not originally serialised.
            UIShowCursorLabel = true;
            ShowMainToolbar = true;
            ShowBookToolbar = true;
            ShowChartingToolbar = true;
            LoadedBooks = "";
            BookOpenMethod = 0;
            TabbedBookMode = true;
            BookHistory = "";
            DockingLayout = "";
            ShowAreaType = 1;
            DblClickZoomler = false;
            Combo1Index = 0;
            Combo2Index = 0;
            SelectedTab = 0;
        }
    }

    /// <summary>
    /// One data edition: the database it updates from, its holiday calendar, its exchange time
    /// zone, and the computed next update time in exchange and local terms.
    /// </summary>
    [Serializable()]
    public class EditionClass
    {
        public int EditionID;
        public int EditionGroup;
        public string PrimaryDB;
        public string PackageName;
        public string EditionType;
        public string KeyContents;
        public string Note;

        public List<string> PackageContents;
        /// <summary>
        /// Dates compared by day only (time of day ignored) in the business-day searches below.
        /// </summary>
        public List<DateTime> HolidayList;

        public int UpdateAttempts;
        public bool JustUpdated;

        /// <summary>
        /// Converts ExchangeUpdateDateTime from ExchangeTZ to UTC and supplies LocalBias for the
        /// final step to local time.
        /// </summary>
        public UnixTimeZoneInfo Tzi = new UnixTimeZoneInfo();
        public TZI ExchangeTZ;

        [OptionalField()]
        public TimeSpan ExchangeUpdateTime;
        [OptionalField()]
        public DateTime ExchangeUpdateDateTime;
        [OptionalField()]
        public DateTime LocalUpdateDateTime;

        /// <summary>
        /// Time left until the next local update, computed as LocalUpdateDateTime minus the
        /// adjusted current local time; it goes negative once that moment has passed.
        /// </summary>
        public TimeSpan TotalTimeToNext
        {
            get
            {
                return LocalUpdateDateTime - G.Cfg.Utzi.AdjustedLocalTimeNow;
            }
        }

        /// <summary>
        /// Both lists are created here so that holiday checks and package lookups on a newly built
        /// instance do not meet null.
        /// </summary>
        public EditionClass()
        {
            this.PackageContents = new List<string>();
            this.HolidayList = new List<DateTime>();
        }

        /// <summary>
        /// Stores the exchange-local time of day for the update, then recomputes the schedule with
        /// it.
        /// </summary>
        public void CalcNextDate(TimeSpan time)
        {
            this.ExchangeUpdateTime = time;
            CalcNextDate();
        }

        /// <summary>
        /// Recomputes ExchangeUpdateDateTime, LocalUpdateDateTime and JustUpdated from the last
        /// update recorded in the edition's database. A missing or zero-length file returns at
        /// once, and those values keep their previous contents.
        /// </summary>
        public void CalcNextDate()
        {
            double LastUpdatedItem = 0;
            DateTime dt = DateTime.MinValue;
            Int32? LastUpdatedEdition = 0;
            String dbFile = G.Cfg.SqlDbPth + this.PrimaryDB + ".ngdb";

            if (!File.Exists(dbFile))
            {
                return;
            }
            FileInfo fi = new FileInfo(dbFile);

            if (fi.Length == 0)
            {
                return;
            }
            NGDB db = null;
            try
            {
                db = new NGDB(dbFile);

                // Single quotes in the looked-up name are doubled so it stays one SQL string
                // literal, and a null name becomes an empty string.
                String findLast = String.Format("SELECT edition,editionid FROM lastupdate " +
                    "WHERE item='{0}';", (ElvoniaGlobals.GetLastUpdatedFieldName(this.PrimaryDB) ?? "").Replace("'", "''"));

                NGTable rt = db.GetTable(findLast);
                if (!rt.EOF)
                {
                    // Column 0 holds the last update date as a number in yyyyMMdd form; column 1
                    // is the last edition id, which may be null.
                    LastUpdatedItem = rt.FieldAsDouble(0);

                    double? lastEditionID = rt.FieldNAsDouble(1);
                    LastUpdatedEdition = lastEditionID.HasValue ? (Int32)lastEditionID.GetValueOrDefault() : (Int32?)null;
                }

                rt.Close();
                // Zero means no row or no value was found. In that case dt stays DateTime.MinValue
                // and the business-day search starts from there.
                if (LastUpdatedItem != 0)
                {

                    // The "0." format writes the number with no decimals or group separators,
                    // giving the plain digits ParseExact expects. A value that is not a valid
                    // yyyyMMdd throws and ends in the catch below.
                    dt = DateTime.ParseExact(LastUpdatedItem.ToString("0."), "yyyyMMdd", null);

                }

                // A nextDay edition belongs to the following calendar day, so its base date moves
                // forward one day before the business-day step.
                DateTime nextDateTime = dt;

                //For some special bizday checks.
                if (nextDay)
                    nextDateTime = dt.AddDays(1);

                // A null edition id is treated the same as no recorded edition.
                if (LastUpdatedEdition == null)
                    LastUpdatedEdition = 0;

                // If this edition is at or before the last one run, or none is recorded, the next
                // business day is chosen; a higher EditionID keeps the same date. For example,
                // with 101 recorded, EditionID 102 keeps the date and EditionID 100 moves on.
                if((EditionID <= LastUpdatedEdition) || (LastUpdatedEdition == 0))
                    nextDateTime = nextBizDay(nextDateTime);

                //Calculate the local update time (exchange local vs 'us' local).
                ExchangeUpdateDateTime = nextDateTime.Date.Add(ExchangeUpdateTime);
                // Converts from exchange time to UTC, then adds LocalBias to get local time.
                DateTime utcdt = Tzi.ConvertTime(ExchangeUpdateDateTime, ExchangeTZ, TZI.UTC);
                DateTime userdt = utcdt + Tzi.LocalBias;
                //Calculate mins to run update, FYI.
                TimeSpan tsDiff = userdt - this.LocalUpdateDateTime;
                //Calculate if update was just run.
                if ((tsDiff.TotalHours >= 24) || ((tsDiff.Hours == 23) && (tsDiff.Minutes > 58)))
                {
                    //Was just updated last refresh interval. Set flagged.
                    JustUpdated = true;
                }
                else
                {
                    JustUpdated = false;
                }

                //Finally store real local update date time.
                LocalUpdateDateTime = userdt;
            }
            catch (Exception exc)
            {
                //Edge cases.
                LocalUpdateDateTime = DateTime.Now;
                G.Cfg.IncErrorCount(1000, "CalcNextDate failure", ConfigELVONIA.ELVONIAErrorType.Normal);

                G.Cfg.AddLogLine("Error processing file " + dbFile);
                G.Cfg.AddLogLine(exc.ToString());
            }
            finally
            {
                // Runs on both the success and failure paths, so the database file is always
                // released.
                if (db != null)
                    db.Close();
            }
        }

        /// <summary>
        /// Returns dt itself when it is a valid special business day, otherwise the first valid day
        /// after it.
        /// </summary>
        private DateTime checkOnSpecialBizDay(DateTime dt, int tradeweekinc)
        {
            return nextSpecialBizDay(dt, tradeweekinc, false);
        }

        /// <summary>
        /// Same search, but it always starts from the day after dt.
        /// </summary>
        private DateTime nextSpecialBizDay(DateTime dt, int tradeweekinc)
        {
            return nextSpecialBizDay(dt, tradeweekinc, true);
        }

        /// <summary>
        /// Walks forward one day at a time until the date is neither one of the two weekdays
        /// excluded by tradeweekinc nor in HolidayList. Example: tradeweekinc 6 starting on a
        /// Friday skips Friday and Saturday and returns Sunday, unless Sunday is a holiday.
        /// </summary>
        private DateTime nextSpecialBizDay(DateTime dt, int tradeweekinc, bool startIncremented)
        {
            bool valid;
            if (startIncremented)
                dt = dt.Add(TimeSpan.FromDays(1));

            do
            {
                valid = true;

                if (this.invalidWeekDay(tradeweekinc, dt.DayOfWeek))
                {
                    valid = false;
                }
                else if (HolidayList.Exists(delegate(DateTime t) { return t.Date.Equals(dt.Date); }))
                {
                    valid = false;
                }

                if (valid == false)
                    dt = dt.Add(TimeSpan.FromDays(1));
            }
            while (valid == false);

            return dt;
        }

        /// <summary>
        /// Maps tradeweekinc 1 to 6 onto a pair of adjacent closed weekdays, from Sunday/Monday
        /// through Friday/Saturday; any other value excludes no day.
        /// </summary>
        private bool invalidWeekDay(int tradeweekinc, DayOfWeek dayOfWeek)
        {
            //weekend range inclusive is checked by OR.
            if (tradeweekinc == 1) //sunday, monday
            {
                if ((dayOfWeek == DayOfWeek.Sunday) || dayOfWeek == DayOfWeek.Monday)
                    return true;
            }

            if (tradeweekinc == 2) //monday, tuesday
            {
                if ((dayOfWeek == DayOfWeek.Monday) || dayOfWeek == DayOfWeek.Tuesday)
                    return true;
            }

            if (tradeweekinc == 3) //tuesday, wednesday
            {
                if ((dayOfWeek == DayOfWeek.Tuesday) || dayOfWeek == DayOfWeek.Wednesday)
                    return true;
            }

            if (tradeweekinc == 4) //wednesday, thursday
            {
                if ((dayOfWeek == DayOfWeek.Wednesday) || dayOfWeek == DayOfWeek.Thursday)
                    return true;
            }

            if (tradeweekinc == 5) //thursday, friday
            {
                if ((dayOfWeek == DayOfWeek.Thursday) || dayOfWeek == DayOfWeek.Friday)
                    return true;
            }

            if (tradeweekinc == 6) //friday, saturday
            {
                if ((dayOfWeek == DayOfWeek.Friday) || dayOfWeek == DayOfWeek.Saturday)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Filters for edtions which bump the next day to be updated.
        /// </summary>
        private bool nextDay
        {
            get
            {
                //If last number is greater than 2400 --> numbers are after 2400, eg 2700 would be 0300.

                return (EditionID % 10000) > 2400 ? true : false;
            }
        }

        /// <summary>
        /// Always moves at least one day forward.
        /// </summary>
        private DateTime nextBizDay(DateTime dt)
        {
            return prevOrNextBizDay(dt, TimeSpan.FromDays(1));
        }

        /// <summary>
        /// Steps by delta at least once, then keeps stepping until the day is valid; a negative
        /// delta walks backward with the same rules. Example, regular edition from Friday: Saturday
        /// and Sunday fail, so Monday is returned unless it is a holiday. A nextDay edition from
        /// Friday returns Saturday unless Friday was a holiday.
        /// </summary>
        private DateTime prevOrNextBizDay(DateTime dt, TimeSpan delta)
        {
            bool valid;
            dt = dt.Add(delta);

            if (nextDay)
            {
                do
                {
                    valid = true;

                    //Jump sunday,monday always.
                    if (dt.DayOfWeek == DayOfWeek.Sunday)
                        valid = false;

                    if (dt.DayOfWeek == DayOfWeek.Monday)
                        valid = false;

                    //if this time has passed we don't want this day updated tomorrow.
                    if (HolidayList.Exists(delegate(DateTime t) { return t.Date.Equals(dt.Date.AddDays(-1)); }))
                        valid = false;

                    if (valid == false)
                        dt = dt.Add(delta);
                }
                while (valid == false);
            }
            else
            {
                do
                {
                    valid = true;

                    //Jump saturday,sunday.
                    if (dt.DayOfWeek == DayOfWeek.Saturday)
                        valid = false;

                    if (dt.DayOfWeek == DayOfWeek.Sunday)
                        valid = false;

                    if (HolidayList.Exists(delegate(DateTime t) { return t.Date.Equals(dt.Date); }))
                        valid = false;

                    if (valid == false)
                        dt = dt.Add(delta);
                }
                while (valid == false);
            }

            return dt;
        }
    }

    /// <summary>
    /// Names a history database, whether it is active, and whether history is downloaded; its type
    /// is inferred from the name prefix.
    /// </summary>
    [Serializable]
    public class ValidDBClass
    {
        public string DBName;
        [XmlIgnore()]
        public string DisplayName { get { return this.CommonDBName; } }

        public bool Active;
        public DBType TypeOfDB; //data type (core,price per database)
        public bool DownloadHistory = true;

        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public ValidDBClass() { }

        /// <summary>
        /// Case-insensitive prefix test: a name starting with "price" is price, "core" is core,
        /// anything else is custom. For example, "Core_abc" is core.
        /// </summary>
        public ValidDBClass(string db, bool active)
        {
            this.DBName = db;
            this.Active = active;
            if (db.StartsWith("price", StringComparison.InvariantCultureIgnoreCase) == true)
                this.TypeOfDB = DBType.price;
            else
            {
                if (db.StartsWith("core", StringComparison.InvariantCultureIgnoreCase) == true)
                    this.TypeOfDB = DBType.core;
                else
                    this.TypeOfDB = DBType.custom;
            }
        }

        [XmlIgnore()]
        public string CommonDBName
        {
            get
            {
                string ret = "";

                // Returns the second underscore-separated piece in lower case. For example,
                // "Price_ABC_x" gives "abc", and a name with no underscore gives "".
                string[] bits = this.DBName.ToLower().Split('_');

                if (bits.Length > 1)
                    ret = bits[1];

                return ret;
            }
        }
    }

    /// <summary>
    /// Stored window bounds and state for a form.
    /// </summary>
    [Serializable()]
    public struct FormDetails
    {
        public int Left;
        public int Width;
        public int Top;
        public int Height;
        public FormWindowState State;

        /// <summary>
        /// Point at the horizontal middle of the top edge, using integer division. Example: Left
        /// 100, Width 401, Top 50 gives (300, 50).
        /// </summary>
        public Point PT { get { return new Point(this.Left + (this.Width / 2), this.Top); } }
    }

    /// <summary>
    /// Per-group on/off flags. When XmlSerializer loads a file lacking an element, the field keeps
    /// the initializer shown here.
    /// </summary>
    [Serializable]
    public class AsxUpdateGroups
    {
        public bool Eq01 = true;
        public bool Eq02 = true;
        public bool Idx01 = true;
        public bool Idx02 = true;
        public bool Eto02 = false;
        public bool IntBearing02 = false;
        public bool War02 = false;
        public bool Indic02 = false;
        public bool Eto01 = true;
        public bool IntBearing01 = true;
        public bool War01 = true;
        public bool Indic01 = true;
    }

    /// <summary>
    /// One entry of AutoHelpTopicsState: a help topic id and its on/off state.
    /// </summary>
    public class AutoHelpStateObject
    {
        public int TopicID;
        public bool State;
    }

    /// <summary>
    /// Branding and contact values plus a channel list; the product name is kept in two renderings.
    /// </summary>
    public class AgentDetail
    {
        public Channels ChannelList;

        /// <summary>
        /// The setter keeps two forms of the input. Example: "A{crlf}B" is stored as "AB" for this
        /// property and as "A", newline, "B" for the escaped one.
        /// </summary>
        public string elvoniaProductName
        {
            get { return elvoniaCleanProductName; }
            set
            {
                elvoniaCleanProductName = value.Replace("{crlf}", "");
                elvoniaEscapedProductName = value.Replace("{crlf}", "\n");
            }
        }
        /// <summary>
        /// Product name with each {crlf} marker turned into a newline.
        /// </summary>
        public string ELVONIAEscapedProductName { get { return elvoniaEscapedProductName; } }

        public string AgentName = "examplevendor";
        public string CompanyName = "Examplecorp";
        public string SupportContact = "support@examplevendor.example";
        public string SalesContact = "sales@examplevendor.example";
        public string Homepage = "www.examplevendor.example";

        private string elvoniaCleanProductName = "ELVONIA";
        private string elvoniaEscapedProductName = "ELVONIA";

        public string elvoniaIconName = "ICON_02";
        public int elvoniaIconNr = 2;

        public string pc3ProductName = "PC3";
        public int pc3IconNr = 2;

        public int AgentID = 1;
        public string supportWebPage = "www.examplevendor.example";
    }

    /// <summary>
    /// Two parallel lists of URLs and captions that share one index per channel.
    /// </summary>
    public class Channels
    {
        public void AddChannel(string caption, string url)
        {
            Urls.Add(url);
            Captions.Add(caption);
        }

        /// <summary>
        /// Equals the caption count as long as entries are added only through AddChannel.
        /// </summary>
        public int Count { get { return Urls.Count; } }

        private ArrayList Urls = new ArrayList();
        private ArrayList Captions = new ArrayList();

        /// <summary>
        /// Returns true and fills both outputs when id is below both list counts. Otherwise it
        /// returns false with both outputs left as empty strings.
        /// </summary>
        public bool GetChannel(int id, out string url, out string caption)
        {
            bool ret = false;
            url = "";
            caption = "";

            if ((Urls.Count > id) && (Captions.Count > id))
            {
                url = (string)Urls[id];
                caption = (string)Captions[id];
                ret = true;
            }

            return ret;
        }
    }

    #region AlvolixSevenZip Classes

    /// <summary>
    /// Extraction callback that writes only the entry at index FileNumber to the path FileName;
    /// progress reports are ignored.
    /// </summary>
    class ArchiveExtractCallback : AlvolixSevenZip.IProgress, AlvolixSevenZip.IArchiveExtractCallback, AlvolixSevenZip.ICryptoGetTextPassword2, AlvolixSevenZip.ICryptoGetTextPassword
    {
        private uint FileNumber;
        private string FileName;
        private AlvolixSevenZip.OutStreamWrapper fileStream;

        public ArchiveExtractCallback(uint fileNumber, string fileName)
        {
            FileNumber = fileNumber;
            FileName = fileName;
        }

        #region IProgress Members

        public void SetTotal(ulong total)
        {
        }

        public void SetCompleted(ref ulong completeValue)
        {
        }

        #endregion

        #region IArchiveExtractCallback Members

        /// <summary>
        /// For the wanted entry in extract mode, creates its folder and file and hands back a
        /// stream; every other entry receives a null stream. Returns 0 on success, or -1 after
        /// printing the exception.
        /// </summary>
        public int GetStream(uint index, out AlvolixSevenZip.ISequentialOutStream outStream,
            AlvolixSevenZip.AskMode askExtractMode)
        {
            try
            {
                if (index == FileNumber && askExtractMode == AlvolixSevenZip.AskMode.kExtract)
                {
                    var dir = Path.GetDirectoryName(FileName);
                    if (!string.IsNullOrEmpty(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    // File.Create overwrites any existing file at that path.
                    fileStream = new AlvolixSevenZip.OutStreamWrapper(File.Create(FileName));
                    outStream = fileStream;
                }
                else
                    outStream = null;
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                outStream = null;
                return -1;
            }

        }

        public void PrepareOperation(AlvolixSevenZip.AskMode askExtractMode)
        {
        }

        /// <summary>
        /// Called with each entry's result. It disposes the stream opened in GetStream so the file
        /// is flushed and closed, then prints the result.
        /// </summary>
        public void SetOperationResult(AlvolixSevenZip.OperationResult resultEOperationResult)
        {
            fileStream.Dispose();
            Console.WriteLine(resultEOperationResult);
        }

        #endregion

        #region ICryptoGetTextPassword2 Members

        /// <summary>
        /// Reports that a password is defined and returns a fixed string.
        /// </summary>
        public void CryptoGetTextPassword2(out bool passwordIsDefined, out string password)
        {
            passwordIsDefined = true;
            password = "dew";
        }

        #endregion

        #region ICryptoGetTextPassword Members

        /// <summary>
        /// Returns the same fixed string as above, with 0 for success.
        /// </summary>
        public int CryptoGetTextPassword(out string password)
        {
            password = "dew";
            return 0;
        }

        #endregion

    }

    #endregion

    /// <summary>
    /// Result of a plugin install check; the constructor copies its arguments into the fields in
    /// order.
    /// </summary>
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
            this.Installed = inst;
            this.Folder = fold;
            this.Message = msg;
            this.Version = ver;
            this.AFLVersion = aflver;
            this.AmiBrokerVersion = amiver;
            this.AmiBrokerArch = amiarch;
        }
    }

    /// <summary>
    /// A downloadable history file with a group name derived from the file name.
    /// </summary>
    public class HistoryToDownload
    {
        public string Group;
        public string Filename;
        public long Filesize;
        public string FriendlyName = "";
        public bool Active = true;

        /// <summary>
        /// Filename is stored in lower case. Any name containing "core" is group core. Otherwise
        /// the text before the first underscore of the original-case name is used, and with no
        /// underscore the group stays price. Example: "Custom_Abc.ngdb" gives Group "Custom".
        /// </summary>
        public HistoryToDownload(string filename, bool active)
        {
            this.Filename = filename.ToLower();
            this.Group = "price";
            if (this.Filename.Contains("core"))
            {
                this.Group = "core";
            }
            else if (filename.Contains("_"))
            {
                int pos = filename.IndexOf("_");
                this.Group = filename.Substring(0, pos);
            }
            this.Active = active;
        }

        public string CleanDBName()
        {
            // ".ngdbl" is removed before ".ngdb"; reversed, the shorter match would leave a
            // trailing "l".
            string ret = this.Filename.Replace(".ngdbl", "").Replace(".ngdb", "");

            //this removes standard names. Not necessarily needed with the friendly names.
            if (ret.StartsWith("price") || ret.StartsWith("core"))
            {
                // Example: "price_abc.ngdbl" becomes "price_abc" and then "abc".
                ret = ret.Replace("price_", "").Replace("core_", "");
            }
            else
            {   //Since a custom db download could be any of many many names. '_' is used as a seperator for appending info
                //to the actual suggested (not final) db name, so as much as possible get rid of it.
                int pos = ret.IndexOf("_");
                // Example: "mydb_extra.ngdb" becomes "mydb"; with no underscore the name is kept
                // whole.
                if (pos >= 0)
                    ret = ret.Substring(0, pos);
                //We still want to keep the original name around. Use Filename for that.
            }

            return ret;
        }

        /// <summary>
        /// Text shown for this entry: FriendlyName when set, otherwise the cleaned database name.
        /// </summary>
        public override string ToString()
        {
            //So far override for just the displayname/ campaign purposes.
            if (this.FriendlyName != "")
                return this.FriendlyName;

            return this.CleanDBName();
        }

    }

    /// <summary>
    /// Open callback for the archive library that ignores all progress counts.
    /// </summary>
    class ArchiveOpenCallback : AlvolixSevenZip.IArchiveOpenCallback
    {
        #region IArchiveOpenCallback Members

        public void SetTotal(IntPtr files, IntPtr bytes)
        {
        }

        public void SetCompleted(IntPtr files, IntPtr bytes)
        {
        }

        #endregion
    }
}
