/*
 * Defines the application settings object and the types it carries, which are written by both
 * binary serialization and XmlSerializer. PersistentSettings is mostly fields with initial values,
 * and OnDeserializing restores some of these before binary data is applied. EditionClass reads an
 * edition's last update record from its database file and works out when the next update is due.
 * It then converts that exchange time into the user's time and flags when the schedule has moved
 * on by a day.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using Alvolix.UnixTzi;

namespace Alvolix
{
    /// <summary>
    /// Summary description for PersistentSettings.
    /// </summary>
    /// 
   
    [Serializable]
    public class PersistentSettings
    {
        /// <summary>
        /// [XmlIgnore] keeps this flag out of the XML output; binary serialization is not affected
        /// by that attribute.
        /// </summary>
        [XmlIgnore]
        public bool InSaveProcess = false;        // Its cool that this doesn't get saved

        /// <summary>
        /// Backing field shared by AdjustSchemeColor and XmlAdjustSchemeColor; [OptionalField] lets
        /// a binary stream that lacks it still load.
        /// </summary>
        [OptionalField]
        private Color adjustSchemeColor;

        /// <summary>
        /// Kept out of XML because the color is written through XmlAdjustSchemeColor; DefaultValue
        /// only guides designers and property grids and does not set the field.
        /// </summary>
        [XmlIgnore]
        [DefaultValue(typeof(System.Drawing.Color),"Blue")]
        [Browsable(true)]
        public Color AdjustSchemeColor
        {
            get { return adjustSchemeColor; }
            set { adjustSchemeColor = value; }
        }

        /// <summary>
        /// String form of the same color, written under the element name AdjustSchemeColor; reading
        /// it converts back through SerialTools, so both properties reflect one field.
        /// </summary>
        [Browsable(false)]
        [XmlElement("AdjustSchemeColor")]
        public string XmlAdjustSchemeColor
        {
            get { return SerialTools.SerializeColor(adjustSchemeColor); }
            set { adjustSchemeColor = SerialTools.DeserializeColor(value); }
        }

        /// <summary>
        /// The DefaultValue attribute does not set the field, which starts at 0 until something
        /// assigns it.
        /// </summary>
        [DefaultValue(typeof(int),"200")]
        public int DistWindowSplitter;
        public bool UpdateText = false;
        public byte SortType = 0; // 1=MarketCap,2=Turnover,3=Sector, 
        public DateTime LastBackup = DateTime.Today;
        public byte PropSaveFlag = 1;
        public bool LogSecurities = false;
        public bool FirstProgRun = true;
        public byte TesterCat = 0;
        public bool RememberServer = false;
        public string BakDir = null;
        public string LastVersionRun = null;
        public bool ChartToolTip = true;
        public byte ToolTipLevel = 2; // 0 none, 1 basic (just friendly name), 2 OHLC
        public DateTime ToolTipDate = DateTime.Today.AddDays(-1);
        public int ToolTipCounter = 0;
        public DateTime LastSubsNotification = DateTime.Today;
        public bool UseAsyncUpdateDownload = false;
        public bool UseAsyncHistoryDownload = true;
        /// <summary>
        /// [OptionalField] lets a binary stream saved without this member load without error; the
        /// member then holds its type default unless OnDeserializing assigns it.
        /// </summary>
        [OptionalField]
        public string SystemMessage = "";
        [OptionalField]
        public string WarningMessage = "";

        [OptionalField]
        public string ProgramVersions = "";
       
         // Amibroker
       
        [OptionalField]
        public List<String> AmibrokerWatchLists = new List<string>();
        [OptionalField]
        public string DbFriendlyNames = "";
        // main window
      
        public FormDetails MainFormDetails = new FormDetails();
         [OptionalField]
        public int UpdateCheckInterval = 60;

         // global properties
       
        [XmlElement(typeof(Alvolix.Subscriptions.SubscriptionClass))]
        public Alvolix.Subscriptions.SubscriptionClass Subscription = new Alvolix.Subscriptions.SubscriptionClass();

        // ELVONIA Editions
        
        public List<ValidDBClass> ValidHistoryDBs = new List<ValidDBClass>();
        public List<EditionClass> Editions = new List<EditionClass>();
        [OptionalField]
        public List<ValidDBClass> ValidNgzDBs = new List<ValidDBClass>(); 
        public AsxUpdateGroups AsxGroups = new AsxUpdateGroups();

        /// <summary>
        /// An ArrayList is untyped, so the XmlArrayItem type tells XmlSerializer how to write and
        /// read each element.
        /// </summary>
        [XmlArrayItemAttribute(typeof(AutoHelpStateObject))]
        public ArrayList AutoHelpTopicsState = new ArrayList();// AutoHelp State
        [XmlArrayItemAttribute(typeof(string))]
        public ArrayList UserIndicators = new ArrayList();// user custom indicators
        /// <summary>
        /// XmlSerializer omits a member whose value equals its DefaultValue, and the reader then
        /// keeps the field initializer; here both are true, so the value survives either way.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoHelpEnabled = true;
        [XmlArrayItemAttribute(typeof(int))]
        public ArrayList SaveResponseIDS = new ArrayList();/* Save Changes Response */
        [OptionalField]
        public bool UIShowCrossHairs = false;
        [OptionalField]
        public bool UIShowCursorLabel = true;
        [OptionalField]
        public bool UIShowCCRollovers = false;
        [OptionalField]
        public bool ShowMainToolbar = true;
        [DefaultValue(typeof(bool),"true")]
        [OptionalField]
        public bool ShowSimpleBookToolbar = true;
        [OptionalField]
        public bool ShowBookToolbar = true;

        [OptionalField]
        [DefaultValue(typeof(bool), "true")]
        public bool ShowChartingToolbar = true;
        [DefaultValue(typeof(bool), "true")]
        public bool ShowQuickBookToolbar = true;
        [DefaultValue(typeof(bool), "true")]
        public bool ShowStatusBar = true;
        [DefaultValue(typeof(string), "")]
        public string DistWindowPosition = "";
        [OptionalField]
        public string LoadedBooks = "";
        [DefaultValue(typeof(int), "-1")]
        [OptionalField]
        public int LoadedBookSelTab = -1;
        [OptionalField]
        [DefaultValue(typeof(bool), "false")]
        public bool MultiLineTabs = false;	
        [DefaultValue(typeof(bool), "false")]
        [OptionalField]
        public bool AdvancedMode = false;
        [OptionalField]
        public byte BookOpenMethod = 0;
        [OptionalField]
        public bool TabbedBookMode = true;
        [OptionalField]
        public string BookHistory = "";
        [OptionalField]
        public string DockingLayout = "";
        [OptionalField]
        public FormDetails EditBookFormDetails = new FormDetails();
        public FormDetails LibraryFormDetails = new FormDetails();
        [OptionalField]
        public int ShowAreaType = 1;	// default is light
        [DefaultValue(typeof(bool), "false")]
        [OptionalField]
        public bool DblClickZoomler = false;
        [DefaultValue(typeof(bool), "false")]
        [OptionalField]
        public bool EditBookShowAsSymbol = false;
        [DefaultValue(typeof(int), "0")]
        [OptionalField]
        public int Combo1Index = 0;
        [DefaultValue(typeof(int), "0")]
        [OptionalField]
        public int Combo2Index = 0;
        [DefaultValue(typeof(int), "0")]
        [OptionalField]
        public int SelectedTab = 0;
        [DefaultValue(typeof(int), "0")]
        [OptionalField]
        public int OnCandidateListID = 0;
        [OptionalField]
        [DefaultValue(typeof(int), "0")]
        public int OnCategoryListID = 0;

        [DefaultValue(typeof(int), "0")]
        [OptionalField]
        public int OnCATMarketListID = 0;

        [DefaultValue(typeof(int), "0")]
        [OptionalField]
        public int OnCANDMarketListID = 0;

        [OptionalField]
        [DefaultValue(typeof(int), "1")]
        public int CCLibraryView = 1;	// 0= rule+ X0 directories, 1= File+X0, 2 Combined

        [DefaultValue(typeof(bool), "true")]
        [OptionalField]
        public bool ShowSimpleCCRuleset = true;	// simple or advanced in Chart Creator

        [DefaultValue(typeof(int), "-1")]
        [OptionalField]
        public int QBDefaultExchangeID = -1;	// unresolved at startup
        
        [DefaultValue(typeof(int), "0")]
        public DefaultRangeStyleType DefaultRangeStyle = DefaultRangeStyleType.Date;

        [DefaultValue(typeof(int), "3")]
        public int DefaultYAxisFormat = 3;
        [DefaultValue(typeof(int), "0")]
        public DefaultBarStyleType DefaultBarStyle = DefaultBarStyleType.OHLC;

        [DefaultValue(typeof(int), "150")]
        public int DefaultRestoreBars = 150;

        [DefaultValue(typeof(int), "0")]
        public DefaultChartBarLoadStateType DefaultChartBarLoadState = DefaultChartBarLoadStateType.ShowByPeriod;
        [DefaultValue(typeof(bool), "false")]
        public bool ChartModeSync = false;

        [DefaultValue(typeof(bool), "true")]
        public bool TabsVisShow = true;
        [DefaultValue(typeof(bool), "true")]
        public bool TabsArrangeSingleRow = true;
        [DefaultValue(typeof(bool), "true")]
        public bool TabsDisplayNames = true;

        [DefaultValue(typeof(bool), "true")]
        public bool AutomaticUpdates = true;
        
       
        [DefaultValue(typeof(bool), "false")]
        public bool SyncUIColorToBook = false;

        /// <summary>
        /// XmlSerializer requires a public parameterless constructor; every initial value comes
        /// from field initializers, which run here.
        /// </summary>
        public PersistentSettings()
        {
             
        }
        /// <summary>
        /// Binary deserialization runs neither the constructor nor the field initializers, so this
        /// callback restores the listed starting values before the stream's values overwrite them.
        /// For example, a stream with no UIShowCursorLabel leaves it true instead of false. Any
        /// other optional member absent from the stream ends as false, 0 or null, so a new member
        /// that needs a different starting value must be set here.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            AmibrokerWatchLists = new List<string>();
            ValidNgzDBs = new List<ValidDBClass>();
            UIShowCursorLabel = true;
            ShowMainToolbar = true;
            ShowBookToolbar = true;
            ShowChartingToolbar = true;
            LoadedBooks = "";
            BookOpenMethod = 0;
            TabbedBookMode = true;
            BookHistory = "";
            DockingLayout = "";

            ShowAreaType = 1;	// default is light
            DblClickZoomler = false;
            Combo1Index = 0;
            Combo2Index = 0;
            SelectedTab = 0;
        }
    }
   
    /// <summary>
    /// Summary description for EditionClass.
    /// </summary>
    [Serializable]
    public class EditionClass
    {
        /// <summary>
        /// EditionID also selects the scheduling mode: see nextDay, which looks at EditionID modulo
        /// 10000.
        /// </summary>
        public int EditionID;
        public int EditionGroup;
        public string PrimaryDB;		// actual database name (could be a quoted file name)
        public string PackageName;
        public string EditionType;
        public string KeyContents;
        public string Note;
			
        public List<String> PackageContents;

        /// <summary>
        /// Dates on which no update is expected; comparisons use only the Date part, so any time
        /// component is ignored.
        /// </summary>
        public List<DateTime> HolidayList;

        /// <summary>
        /// Time zone in which ExchangeUpdateTime is expressed; CalcNextDate converts from it to
        /// UTC.
        /// </summary>
        public TZI ExchangeTZ;

        [OptionalField]
        public TimeSpan ExchangeUpdateTime;

        [OptionalField]
        public 	DateTime ExchangeUpdateDateTime;

        /// <summary>
        /// Next expected update in the user's local time, as last computed by CalcNextDate, which
        /// compares the old value with the new one to set JustUpdated.
        /// </summary>
        [OptionalField]
        public 	DateTime	LocalUpdateDateTime;

        public int UpdateAttempts = 0;
        public bool JustUpdated = false; // will fire a refesh the the DB after result of an update

        public UnixTimeZoneInfo Tzi = new UnixTimeZoneInfo();

        /// <summary>
        /// Creates both lists so a new edition can be queried with HolidayList.Exists without a
        /// null check.
        /// </summary>
        public EditionClass()
        {
            PackageContents = new List<string>();
            HolidayList = new List<DateTime>() ;
        }

        /// <summary>
        /// Time left until the next update; it turns negative once that moment has passed, and it
        /// needs G.Cfg, so a G must have been constructed first.
        /// </summary>
        public TimeSpan TotalTimeToNext
        {
            get
            {
                return  LocalUpdateDateTime - G.Cfg.Tzi.AdjustedLocalTimeNow;
            }
        }

        public void CalcNextDate(TimeSpan time) // overloaded so main one below will take ints
        {
            ExchangeUpdateTime = time;
            CalcNextDate();
        }


        /// <summary>
        /// Reads the stored update date and edition id from this edition's database file and picks
        /// the next update date, then converts it to local time and stores it. Returns without
        /// changes when the file is missing or empty.
        /// </summary>
        public void CalcNextDate()
        {
			

            // calculate next day 
            double maxDB = 0;
            DateTime maxDT = DateTime.MinValue;
            int? eid = 0;

            string DB = G.Cfg.SqlDbPth + PrimaryDB + ".ngdb";

            if (!System.IO.File.Exists(DB))
                return;

            System.IO.FileInfo fi = new System.IO.FileInfo(DB);
			
            if (fi.Length == 0) // safety for 0 length file
                return;

            Pelsalia.Tools.NGDB db = null;

            try
            {
                db = new Pelsalia.Tools.NGDB(DB);

               // Single quotes in the item name are doubled so it stays inside the SQL string
               // literal.
               string updateItem = "SELECT edition,editionid FROM lastupdate WHERE item='" + ElvoniaGlobals.GetLastUpdatedFieldName(PrimaryDB).Replace("'", "''") + "';";
               Pelsalia.Tools.NGTable t = db.GetTable(updateItem);
               if (!t.EOF)
               {
                   maxDB = t.FieldAsDouble(0);
                   eid = (int?)t.FieldNAsDouble(1);
               }
               t.Close();

               // The stored date is a number of the form yyyyMMdd; the "0." format rounds it to a
               // whole number before the exact parse. A zero, also the value when no row matched,
               // leaves maxDT at DateTime.MinValue.
               if (maxDB != 0)
                  maxDT = DateTime.ParseExact(maxDB.ToString("0."), "yyyyMMdd", null);		// psuedorounding OK

               // Note the "Dated" Update ends up adding another day here to ensure we are in next bussiness day

               DateTime chk = maxDT;

               // In next-day mode the candidate starts one day after the stored date.
               if (this.nextDay) 
               {
                   chk = maxDT.AddDays(1);
               }

               if (eid == null)
                   eid = 0;

               // The candidate moves to the next business day when this edition's id is not above
               // the stored id, or when none was stored; otherwise the candidate date itself is
               // kept.
               if (this.EditionID <= (int)eid || (int)eid == 0)
               {
                   chk = nextBizDay(chk); // no need to pay attetion to timezone or holidays
               }


               // Exchange date plus exchange time of day, converted from ExchangeTZ to UTC and
               // then shifted by LocalBias into the user's time.
               ExchangeUpdateDateTime = chk.Date.Add(ExchangeUpdateTime);
               DateTime adjusted = Tzi.ConvertTime(ExchangeUpdateDateTime, ExchangeTZ, TZI.UTC);
               DateTime relativeToUser = adjusted + Tzi.LocalBias;


               // True when the new time is at least a day after the previous one, with 23 hours 59
               // minutes or more counted as a day. For example, 18:00 followed by 18:00 the next
               // day gives 24 hours and true; a repeat with the same result gives false.
               TimeSpan m = relativeToUser - LocalUpdateDateTime;
               if (m.TotalHours >= 24 || (m.Hours == 23 && m.Minutes > 58 ) )  
                      JustUpdated = true;
               else 
                    JustUpdated = false;

               LocalUpdateDateTime = relativeToUser;
                
           }
           catch (Exception e)
           {
               // On any failure the next update time is set to the current clock time, and the
               // error is counted and logged.
               LocalUpdateDateTime = DateTime.Now;// give a hint it will be resued eventually
               G.Cfg.IncErrorCount(1000, "CalcNextDate failure", ConfigELVONIA.ELVONIAErrorType.Normal);
               G.Cfg.AddLogLine("Error processing file " + DB);
               G.Cfg.AddLogLine(e.ToString());
           }
            finally
            {
                if (db != null)
                    db.Close();
            }
            
			
        }// end calcnextdate


        /// <summary>
        /// Checks dt itself without stepping forward first, returning dt or the first later
        /// acceptable day.
        /// </summary>
        private DateTime checkOnSpecialBizDay(DateTime dt, int tradeweekinc)
        {
            return nextSpecialBizDay(dt, tradeweekinc,false);
        }
        private DateTime nextSpecialBizDay(DateTime dt, int tradeweekinc)
        {
            return nextSpecialBizDay(dt, tradeweekinc, true);
        }
        /// <summary>
        /// BadDay true means the day is acceptable; the loop steps forward one day while the day is
        /// excluded by tradeweekinc or is a holiday.
        /// </summary>
        private DateTime nextSpecialBizDay(DateTime dt, int tradeweekinc,bool startIncremented)
        {
            if (startIncremented)
                dt = dt.Add(TimeSpan.FromDays(1));

            bool BadDay;		// Weekends and any number of special calendar dates
			
            do 
            {
                BadDay = true;

                if (invalidWeekDay(tradeweekinc, dt.DayOfWeek))
                    BadDay = false;		
				
                if (HolidayList.Exists(t => t.Date.Equals(dt.Date)))
                    BadDay = false;
				
                if (!BadDay)
                    dt = dt.Add(TimeSpan.FromDays(1));
				

            }while( !BadDay );
			
            return dt;			

        }

        /// <summary>
        /// Excludes two consecutive weekdays for tradeweekinc 1 to 6 and nothing for any other
        /// value. For example, 1 excludes Sunday and Monday, so a check starting Sunday ends on
        /// Tuesday.
        /// </summary>
        private bool invalidWeekDay(int tradeweekinc, DayOfWeek dayOfWeek)
        {
            // TradeDayInc with base of 0
            if (tradeweekinc == 1 && (dayOfWeek == DayOfWeek.Sunday || dayOfWeek == DayOfWeek.Monday)) 
                return true;

            if (tradeweekinc == 2 && (dayOfWeek == DayOfWeek.Monday || dayOfWeek == DayOfWeek.Tuesday))
                return true;


            if (tradeweekinc == 3 && (dayOfWeek == DayOfWeek.Tuesday || dayOfWeek == DayOfWeek.Wednesday))
                return true;


            if (tradeweekinc == 4 && (dayOfWeek == DayOfWeek.Wednesday || dayOfWeek == DayOfWeek.Thursday))
                return true;


            if (tradeweekinc == 5 && (dayOfWeek == DayOfWeek.Thursday || dayOfWeek == DayOfWeek.Friday))
                return true;


            if (tradeweekinc == 6 && (dayOfWeek == DayOfWeek.Saturday || dayOfWeek == DayOfWeek.Friday))
                return true;
			
			
            return false;
        }

        /// <summary>
        /// True when EditionID modulo 10000 exceeds 2400; for example, 12500 gives 2500 and true,
        /// while 2300 gives false.
        /// </summary>
        private bool nextDay
        {
            get {  return EditionID % 10000 > 2400; }
        }

        private DateTime nextBizDay(DateTime dt)
        {
            return prevOrNextBizDay(dt, TimeSpan.FromDays(1));
        }

        /// <summary>
        /// Always moves at least one step of delta, then keeps stepping while the day is excluded;
        /// BadDay true means acceptable.
        /// </summary>
        private DateTime prevOrNextBizDay(DateTime dt, TimeSpan delta)
        {
            dt = dt.Add(delta); // at least 1 cals are to next day therefore
		
            bool BadDay;		// Weekends and any number of special calendar dates
			
			
            // NOTE: the deltas are - or + 1 Day by context so the checks will be for only those exceptions		
			
	
            if (nextDay)
            { 
                // In next-day mode, Sunday, Monday and any day whose previous day is a holiday are
                // excluded; for example, one step from Friday gives Saturday, which is accepted.
                do 
                {
                    BadDay = true;

                    if (dt.DayOfWeek == DayOfWeek.Sunday )
                        BadDay = false;

                    if (dt.DayOfWeek == DayOfWeek.Monday)	
                        BadDay = false;
				
                    if (HolidayList.Exists(t => t.Date.Equals(dt.Date.AddDays(-1.0))))
                        BadDay = false;
				
                    if (!BadDay)
                        dt = dt.Add(delta);	//negative effect!

                }while( !BadDay );
            }
            else
            {
			
                // Otherwise Saturday, Sunday and holidays are excluded; for example, Friday steps
                // past the weekend to Monday, or to Tuesday if Monday is a holiday.
                do 
                {
                    BadDay = true;

                    if (dt.DayOfWeek == DayOfWeek.Saturday )
                        BadDay = false;

                    if (dt.DayOfWeek == DayOfWeek.Sunday)	
                        BadDay = false;

                    if (HolidayList.Exists(t => t.Date.Equals(dt.Date)))
                        BadDay = false;
				
                    if (!BadDay)
                        dt = dt.Add(delta);	//negative effect!

                }while( !BadDay );

            }

            return dt;			
        }

    }
    /// <summary>
    /// Summary description for ValidDBClass.
    /// </summary>
    ///
    
    [Serializable]
    public class ValidDBClass  
    {
        public string DBName;
        public bool Active;

        public DBType TypeOfDB = DBType.price;

        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                return CommonDBName;
            }
        }

        public bool DownloadHistory = true; // was trying out download history DBs this way... but didn't take

        public ValidDBClass()
        {
        }

        /// <summary>
        /// Classifies the name by prefix, ignoring case: "Price_x" gives price, "core_x" gives
        /// core, and anything else gives custom. A null name throws on StartsWith.
        /// </summary>
        public ValidDBClass(string db, bool active)
        {
            DBName = db;
            Active = active;

            if( db.StartsWith("price", StringComparison.InvariantCultureIgnoreCase) )
                TypeOfDB = DBType.price;
            else if (db.StartsWith("core", StringComparison.InvariantCultureIgnoreCase) )
                TypeOfDB = DBType.core;
            else
                TypeOfDB = DBType.custom;
        }

        /// <summary>
        /// Lowercases the name, splits it on underscores and returns the second piece, or an empty
        /// string when there is no underscore; for example, "Price_ASX_Eod" gives "asx".
        /// </summary>
        [XmlIgnore]
        public string CommonDBName
        {
            get 
            {
                string s = "";
                string [] items = DBName.ToLower().Split(new char[] {'_'});
                if( items.Length > 1 )
                    s = items[1];

                return s;
            }
        }

    }

    [Serializable]
    public struct FormDetails
    {
        public int Left;
        public int Width;
        public int Top;
        public int Height;
        public System.Windows.Forms.FormWindowState State;

        /// <summary>
        /// Point at the horizontal middle of the top edge, using integer division; for example,
        /// Left 100, Width 401 and Top 50 give (300, 50).
        /// </summary>
        public Point PT
        {
            get { return new Point(Left + Width / 2, Top); }
        }	
    }

    /// <summary>
    /// Update group switches: every group ending in 01 starts enabled, and of those ending in 02
    /// only Eq02 and Idx02 do.
    /// </summary>
    [Serializable]
    public class AsxUpdateGroups
    {
        public bool Eq01 = true;
        public bool Eq02 = true;
        public bool Idx01 = true;
        public bool Idx02 = true;
        public bool Eto01 = true;
        public bool Eto02 = false;
        public bool IntBearing01 = true;
        public bool IntBearing02 = false;
        public bool War01 = true;
        public bool War02 = false;
        public bool Indic01 = true;
        public bool Indic02 = false;

        public AsxUpdateGroups()
        {
        }
    }

    /// <summary>
    /// Remembers one help topic's state by id; instances are the items of AutoHelpTopicsState.
    /// </summary>
    [Serializable]
    public class AutoHelpStateObject
    {
        public int TopicID;
        public bool State;

        public AutoHelpStateObject()
        {
        }
    }
}
