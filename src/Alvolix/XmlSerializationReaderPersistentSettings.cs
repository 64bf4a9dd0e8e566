/*
 * Reads an XML document into a PersistentSettings object graph by moving one shared XmlReader
 * through a set of per-type read methods built on XmlSerializationReader.
 * Read19_PersistentSettings is the entry point: it checks the root element and hands over to
 * Read18_PersistentSettings, which loops over the child elements and calls the nested readers
 * (form details, subscription, editions, database entries, time zone info) for object members.
 * Each nested reader consumes its own element up to and including the end tag, so the caller's
 * loop resumes on the next sibling. Enum members are mapped from element text by small exact-match
 * string switches. Every name test compares object references against strings that InitIDs adds to
 * the reader's NameTable, so InitIDs must run on the same reader before any read method.
 * Unexpected attributes, elements and text go to the base class's UnknownNode, while malformed
 * numbers, dates and unknown enum text throw.
 */
namespace Alvolix
{
    using Alvolix.Subscriptions;
    using Alvolix.UnixTzi;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Security;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Holds no state besides the interned name strings below. Every read method moves the single
    /// XmlReader owned by the base class forward, so each one must be called only while that reader
    /// sits on the element it expects, and each returns with the reader placed just after that
    /// element.
    /// </summary>
    public class XmlSerializationReaderPersistentSettings : XmlSerializationReader
    {
        /// <summary>
        /// Each idN_ field holds the NameTable copy of one element, item or type name, set once by
        /// InitIDs. The number in a field's name only identifies it, and the fields are declared in
        /// no meaningful order. Because the reader reports names as atoms from that same table,
        /// comparing a reported name to one of these fields by reference gives the same result as a
        /// string comparison, without comparing characters.
        /// </summary>
        private string id48_ShowQuickBookToolbar;
        private string id49_ShowStatusBar;
        private string id101_IntBearing01;
        private string id40_int;
        private string id16_ToolTipCounter;
        private string id61_LibraryFormDetails;
        private string id28_Subscription;
        private string id42_UIShowCursorLabel;
        private string id93_TopicID;
        private string id52_LoadedBooks;
        private string id96_Eq02;
        private string id129_UnixTimeZoneInfo;
        private string id70_OnCATMarketListID;
        private string id125_ExchangeUpdateTime;
        private string id110_DownloadHistory;
        private string id112_EditionGroup;
        private string id119_HolidayList;
        private string id45_ShowSimpleBookToolbar;
        private string id25_DbFriendlyNames;
        private string id19_UseAsyncHistoryDownload;
        private string id14_ToolTipLevel;
        private string id89_Width;
        private string id103_War01;
        /// <summary>
        /// Item element name for the SaveResponseIDS list; each matching child is parsed as an
        /// Int32.
        /// </summary>
        private string id66_Combo2Index;
        private string id104_War02;
        private string id127_LocalUpdateDateTime;
        private string id98_Idx02;
        private string id97_Idx01;
        private string id58_BookHistory;
        private string id86_AdjustSchemeColor;
        private string id62_ShowAreaType;
        private string id65_Combo1Index;
        private string id51_DistWindowSplitter;
        private string id85_SyncUIColorToBook;
        private string id78_DefaultRestoreBars;
        private string id12_LastVersionRun;
        private string id137_SubStart;
        private string id54_MultiLineTabs;
        private string id9_TesterCat;
        private string id17_LastSubsNotification;
        private string id4_SortType;
        private string id90_Top;
        private string id56_BookOpenMethod;
        private string id31_Editions;
        private string id136_Expiry;
        private string id123_Tzi;
        private string id64_EditBookShowAsSymbol;
        private string id23_AmibrokerWatchLists;
        private string id126_ExchangeUpdateDateTime;
        private string id36_AutoHelpStateObject;
        private string id18_UseAsyncUpdateDownload;
        /// <summary>
        /// One atom serves two members: the FormWindowState in FormDetails and the boolean in
        /// AutoHelpStateObject. Each reader tests it only inside its own element, so the shared
        /// name causes no clash.
        /// </summary>
        private string id92_State;
        private string id29_ValidHistoryDBs;
        private string id63_DblClickZoomler;
        private string id131_SubscriptionClass;
        private string id80_ChartModeSync;
        private string id73_ShowSimpleCCRuleset;
        private string id121_UpdateAttempts;
        private string id138_Trial;
        private string id57_TabbedBookMode;
        private string id50_DistWindowPosition;
        private string id81_TabsVisShow;
        private string id102_IntBearing02;
        private string id59_DockingLayout;
        private string id32_EditionClass;
        private string id72_CCLibraryView;
        private string id88_Left;
        private string id122_JustUpdated;
        /// <summary>
        /// Used as the expected root element name in Read19 and as the expected xsi:type name in
        /// Read18.
        /// </summary>
        private string id1_PersistentSettings;
        /// <summary>
        /// Item element name for HolidayList entries inside an EditionClass; each is parsed with
        /// ToDateTime.
        /// </summary>
        private string id120_dateTime;
        private string id142_Order;
        private string id5_LastBackup;
        private string id141_ID;
        private string id20_SystemMessage;
        private string id10_RememberServer;
        private string id105_Indic01;
        private string id55_AdvancedMode;
        private string id7_LogSecurities;
        private string id130_TimeError;
        private string id109_TypeOfDB;
        private string id33_ValidNgzDBs;
        private string id106_Indic02;
        private string id60_EditBookFormDetails;
        private string id26_UpdateCheckInterval;
        private string id124_ExchangeTZ;
        private string id91_Height;
        private string id77_DefaultBarStyle;
        private string id132_Packages;
        /// <summary>
        /// Set to the interned empty string. Every element and xsi:type check compares NamespaceURI
        /// with it, so only names in no namespace are recognised; an element with the right local
        /// name in any other namespace goes to UnknownNode.
        /// </summary>
        private string id2_Item;
        private string id84_AutomaticUpdates;
        private string id34_AsxGroups;
        private string id37_UserIndicators;
        private string id114_PackageName;
        private string id27_MainFormDetails;
        private string id113_PrimaryDB;
        private string id82_TabsArrangeSingleRow;
        private string id74_QBDefaultExchangeID;
        private string id79_DefaultChartBarLoadState;
        private string id39_SaveResponseIDS;
        private string id35_AutoHelpTopicsState;
        private string id139_DBList;
        /// <summary>
        /// Item element name shared by three string lists: AmibrokerWatchLists, UserIndicators and
        /// an edition's PackageContents.
        /// </summary>
        private string id24_string;
        private string id107_DBName;
        /// <summary>
        /// Shared by PackageClass.Name and DbClass.Name; each reader checks it only among its own
        /// element's children.
        /// </summary>
        private string id134_Name;
        private string id46_ShowBookToolbar;
        private string id128_TimeSpan;
        private string id117_Note;
        private string id41_UIShowCrossHairs;
        private string id11_BakDir;
        private string id21_WarningMessage;
        private string id108_Active;
        private string id115_EditionType;
        private string id135_Licences;
        private string id133_PackageClass;
        private string id95_Eq01;
        /// <summary>
        /// Used both as the item element name inside ValidHistoryDBs and ValidNgzDBs and as the
        /// expected xsi:type name in Read8_ValidDBClass.
        /// </summary>
        private string id30_ValidDBClass;
        private string id43_UIShowCCRollovers;
        private string id76_DefaultYAxisFormat;
        private string id111_EditionID;
        private string id68_OnCandidateListID;
        private string id116_KeyContents;
        private string id87_FormDetails;
        private string id140_DbClass;
        private string id69_OnCategoryListID;
        private string id22_ProgramVersions;
        private string id38_AutoHelpEnabled;
        private string id15_ToolTipDate;
        private string id100_Eto02;
        private string id99_Eto01;
        private string id44_ShowMainToolbar;
        private string id71_OnCANDMarketListID;
        private string id13_ChartToolTip;
        private string id75_DefaultRangeStyle;
        private string id94_AsxUpdateGroups;
        private string id8_FirstProgRun;
        private string id3_UpdateText;
        private string id47_ShowChartingToolbar;
        private string id67_SelectedTab;
        private string id118_PackageContents;
        private string id83_TabsDisplayNames;
        private string id53_LoadedBookSelTab;
        private string id6_PropSaveFlag;

        /// <summary>
        /// Entry point. Returns the PersistentSettings read from the document, or null when no
        /// element is found or the root carries xsi:nil="true". The reader may sit before the root
        /// (on the declaration or leading whitespace) because MoveToContent moves it forward first.
        /// </summary>
        public object Read19_PersistentSettings()
        {
            object o = null;
            // MoveToContent passes over the XML declaration, whitespace, comments and processing
            // instructions, so the node-type test below sees the root element itself or the end of
            // input.
            base.Reader.MoveToContent();
            if (base.Reader.NodeType == XmlNodeType.Element)
            {
                // Both tests are reference comparisons against atoms from InitIDs. A root named
                // PersistentSettings in a non-empty namespace fails the second test and throws
                // below, the same as a root with a different name.
                if (((object) base.Reader.LocalName == (object) this.id1_PersistentSettings) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                {
                    // Both flags are true: the root may be nil (yielding null), and an xsi:type
                    // other than PersistentSettings in the empty namespace is rejected with an
                    // exception.
                    o = this.Read18_PersistentSettings(true, true);
                }
                else
                {
                    // A wrong root element is not skipped: CreateUnknownNodeException builds an
                    // exception describing the node under the reader, and the read stops here.
                    throw base.CreateUnknownNodeException();
                }
            }
            else
            {
                // Reached when MoveToContent finds no element, for example on empty input after
                // the declaration. The node is reported with the expected name and the method
                // returns the still-null result.
                base.UnknownNode(null, ":PersistentSettings");
            }
            return o;
        }

        /// <summary>
        /// Builds one PersistentSettings from the element under the reader and consumes everything
        /// through its end tag. Scalar and object members are each accepted once, tracked by
        /// position in paramsRead; list members have no flag and append on every occurrence of
        /// their wrapper. Object members are read by the other Read methods, which leave the reader
        /// after their own element so this loop can continue with the next sibling.
        /// </summary>
        private PersistentSettings Read18_PersistentSettings(bool isNullable, bool checkType)
        {
            // With checkType set, GetXsiType reads the element's xsi:type attribute, returning
            // null when there is none; with it clear the type test below is bypassed.
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable)
            {
                // ReadNull returns true only for xsi:nil="true" and in that case consumes the
                // whole element, which is why the null return below does not move the reader
                // again.
                isNull = base.ReadNull();
            }
            // An xsi:type naming any other type, or PersistentSettings in another namespace,
            // throws before the nil check, so a nil element with a foreign type still fails.
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id1_PersistentSettings) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull)
            {
                return null;
            }
            // A new instance supplies the defaults: any member whose element is absent, or skipped
            // as empty below, keeps the value the PersistentSettings constructor gave it.
            PersistentSettings settings = new PersistentSettings();
            // Each list is made non-null before reading, so a document without the list's element
            // still yields an empty collection, and the list branches in the loop can append
            // without creating it.
            if (settings.AmibrokerWatchLists == null)
            {
                settings.AmibrokerWatchLists = new List<string>();
            }
            if (settings.ValidHistoryDBs == null)
            {
                settings.ValidHistoryDBs = new List<ValidDBClass>();
            }
            if (settings.Editions == null)
            {
                settings.Editions = new List<EditionClass>();
            }
            if (settings.ValidNgzDBs == null)
            {
                settings.ValidNgzDBs = new List<ValidDBClass>();
            }
            if (settings.AutoHelpTopicsState == null)
            {
                settings.AutoHelpTopicsState = new ArrayList();
            }
            if (settings.UserIndicators == null)
            {
                settings.UserIndicators = new ArrayList();
            }
            if (settings.SaveResponseIDS == null)
            {
                settings.SaveResponseIDS = new ArrayList();
            }
            // 0x4f is 79 slots, one per member position in the order the branches test them, from
            // UpdateText at 0 to AdjustSchemeColor at 78 (0x4e). The seven list members are not
            // tracked, since their wrappers may repeat.
            bool[] paramsRead = new bool[0x4f];
            // Attributes on the settings element carry no data here: namespace declarations are
            // passed over and every other attribute is handed to UnknownNode with the settings
            // object for the report.
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(settings);
                }
            }
            // Returns the reader from the last attribute to the element so IsEmptyElement and
            // ReadStartElement act on the element node.
            base.Reader.MoveToElement();
            // A self-closed <PersistentSettings/> has no children: Skip moves past it and the
            // result holds only constructor defaults and the empty lists created above.
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return settings;
            }
            // Consumes the start tag. The loop below then runs until the matching end tag, or
            // stops at NodeType None if the input ends early, after which ReadEndElement reports
            // the missing end tag.
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            // whileIterations and readerCount are the state CheckReaderCount compares at the
            // bottom of each pass to detect a pass that left the reader where it was, so a node
            // that no branch consumes cannot spin the loop forever.
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                // Each branch tests, in order, that its slot is still clear, then the local name,
                // then the namespace. Elements may come in any order; the first matching branch
                // wins, and one that matches none falls to UnknownNode.
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    // Booleans read through XmlConvert.ToBoolean accept true, false, 1 or 0 with
                    // surrounding whitespace trimmed; any other text, including the empty text of
                    // <UpdateText/>, throws FormatException because this branch has no
                    // empty-element check.
                    if ((!paramsRead[0] && ((object) base.Reader.LocalName == (object) this.id3_UpdateText)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.UpdateText = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        // Setting the flag means a second <UpdateText> fails the first test of
                        // this branch, drops through every later branch and reaches UnknownNode,
                        // so the first value read is the one kept.
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object) base.Reader.LocalName == (object) this.id4_SortType)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // XmlConvert.ToByte parses with the invariant culture into 0 to 255. For
                        // example, "7" gives 7 and sets slot 1; "256" throws OverflowException,
                        // and text with a sign or non-digits such as "-1" throws too.
                        settings.SortType = XmlConvert.ToByte(base.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object) base.Reader.LocalName == (object) this.id5_LastBackup)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // ToDateTime is the base class's XML Schema dateTime parser; the element
                        // text must be in that format or the read throws, and an empty
                        // <LastBackup/> gives empty text, which fails as well.
                        settings.LastBackup = ToDateTime(base.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object) base.Reader.LocalName == (object) this.id6_PropSaveFlag)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Same byte rules as SortType; slot 3 guards against a repeated
                        // PropSaveFlag.
                        settings.PropSaveFlag = XmlConvert.ToByte(base.Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] && ((object) base.Reader.LocalName == (object) this.id7_LogSecurities)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.LogSecurities = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] && ((object) base.Reader.LocalName == (object) this.id8_FirstProgRun)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.FirstProgRun = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((!paramsRead[6] && ((object) base.Reader.LocalName == (object) this.id9_TesterCat)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.TesterCat = XmlConvert.ToByte(base.Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if ((!paramsRead[7] && ((object) base.Reader.LocalName == (object) this.id10_RememberServer)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.RememberServer = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if ((!paramsRead[8] && ((object) base.Reader.LocalName == (object) this.id11_BakDir)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // String members take the element text as it is, with no trimming. An
                        // empty <BakDir/> gives the empty string, not null, and the flag is still
                        // set.
                        settings.BakDir = base.Reader.ReadElementString();
                        paramsRead[8] = true;
                    }
                    else if ((!paramsRead[9] && ((object) base.Reader.LocalName == (object) this.id12_LastVersionRun)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.LastVersionRun = base.Reader.ReadElementString();
                        paramsRead[9] = true;
                    }
                    else if ((!paramsRead[10] && ((object) base.Reader.LocalName == (object) this.id13_ChartToolTip)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.ChartToolTip = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if ((!paramsRead[11] && ((object) base.Reader.LocalName == (object) this.id14_ToolTipLevel)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // ToolTipLevel uses the same 0 to 255 byte range as SortType.
                        settings.ToolTipLevel = XmlConvert.ToByte(base.Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else if ((!paramsRead[12] && ((object) base.Reader.LocalName == (object) this.id15_ToolTipDate)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.ToolTipDate = ToDateTime(base.Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if ((!paramsRead[13] && ((object) base.Reader.LocalName == (object) this.id16_ToolTipCounter)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // ToInt32 covers the Int32 range; for example "42" gives 42, while text
                        // past 2147483647 throws OverflowException and non-numeric text throws
                        // FormatException.
                        settings.ToolTipCounter = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else if ((!paramsRead[14] && ((object) base.Reader.LocalName == (object) this.id17_LastSubsNotification)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Slot 14 follows the member order; the value goes through the same
                        // dateTime parser as LastBackup.
                        settings.LastSubsNotification = ToDateTime(base.Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if ((!paramsRead[15] && ((object) base.Reader.LocalName == (object) this.id18_UseAsyncUpdateDownload)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.UseAsyncUpdateDownload = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else if ((!paramsRead[0x10] && ((object) base.Reader.LocalName == (object) this.id19_UseAsyncHistoryDownload)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.UseAsyncHistoryDownload = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[0x10] = true;
                    }
                    else if ((!paramsRead[0x11] && ((object) base.Reader.LocalName == (object) this.id20_SystemMessage)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // SystemMessage, WarningMessage and ProgramVersions are plain strings
                        // taken verbatim from the element text.
                        settings.SystemMessage = base.Reader.ReadElementString();
                        paramsRead[0x11] = true;
                    }
                    else if ((!paramsRead[0x12] && ((object) base.Reader.LocalName == (object) this.id21_WarningMessage)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.WarningMessage = base.Reader.ReadElementString();
                        paramsRead[0x12] = true;
                    }
                    else if ((!paramsRead[0x13] && ((object) base.Reader.LocalName == (object) this.id22_ProgramVersions)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.ProgramVersions = base.Reader.ReadElementString();
                        paramsRead[0x13] = true;
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id23_AmibrokerWatchLists) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // A wrapper marked xsi:nil="true" is consumed by ReadNull and leaves the
                        // existing list as it is; it does not set the member to null.
                        if (!base.ReadNull())
                        {
                            if (settings.AmibrokerWatchLists == null)
                            {
                                settings.AmibrokerWatchLists = new List<string>();
                            }
                            // The local holds the list the settings object returns at this point,
                            // and all items below are appended to that instance.
                            List<string> amibrokerWatchLists = settings.AmibrokerWatchLists;
                            // An empty wrapper <AmibrokerWatchLists/> adds nothing and is skipped.
                            // Without this branch ReadStartElement would step past it and the
                            // inner loop would treat the following siblings as list items.
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                // Steps inside the wrapper; the inner loop then reads item
                                // elements until the wrapper's own end tag.
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                // Separate progress counters from the outer loop's, because
                                // CheckReaderCount tracks each loop on its own.
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        // Only <string> children in the empty namespace count as
                                        // items; any other child is reported and skipped without
                                        // stopping the list.
                                        if (((object) base.Reader.LocalName == (object) this.id24_string) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            // A nil item becomes a null entry. For example,
                                            // <string>A</string><string xsi:nil="true"/> appends
                                            // "A" and then null, giving a list of two.
                                            if (base.ReadNull())
                                            {
                                                amibrokerWatchLists.Add(null);
                                            }
                                            else
                                            {
                                                amibrokerWatchLists.Add(base.Reader.ReadElementString());
                                            }
                                        }
                                        else
                                        {
                                            // The second argument names the expected element for
                                            // the unknown-node report; the node is not added to
                                            // the list.
                                            base.UnknownNode(null, ":string");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":string");
                                    }
                                    // MoveToContent skips whitespace and comments between items so
                                    // the loop test sees the next item element or the wrapper's
                                    // end tag.
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                // ReadEndElement consumes the wrapper's end tag, leaving the
                                // reader on the next member of the settings element for the outer
                                // loop.
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if ((!paramsRead[0x15] && ((object) base.Reader.LocalName == (object) this.id25_DbFriendlyNames)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Slot 0x15 (21) follows slot 19; slot 20 is the position of
                        // AmibrokerWatchLists, which has no flag.
                        settings.DbFriendlyNames = base.Reader.ReadElementString();
                        paramsRead[0x15] = true;
                    }
                    else if ((!paramsRead[0x16] && ((object) base.Reader.LocalName == (object) this.id26_UpdateCheckInterval)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Slot 0x16 is 22; the interval is read as Int32 with the same range and
                        // format rules as ToolTipCounter.
                        settings.UpdateCheckInterval = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[0x16] = true;
                    }
                    else if ((!paramsRead[0x17] && ((object) base.Reader.LocalName == (object) this.id27_MainFormDetails)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Read3_FormDetails takes no isNullable flag, so xsi:nil is not checked
                        // for MainFormDetails; it checks xsi:type, builds a new FormDetails, and
                        // consumes the element through its end tag.
                        settings.MainFormDetails = this.Read3_FormDetails(true);
                        paramsRead[0x17] = true;
                    }
                    else if ((!paramsRead[0x18] && ((object) base.Reader.LocalName == (object) this.id28_Subscription)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // isNullable is false, so ReadNull is never called for Subscription and an
                        // xsi:nil attribute does not make it null; checkType true still rejects a
                        // foreign xsi:type.
                        settings.Subscription = this.Read6_SubscriptionClass(false, true);
                        paramsRead[0x18] = true;
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id29_ValidHistoryDBs) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (!base.ReadNull())
                        {
                            if (settings.ValidHistoryDBs == null)
                            {
                                settings.ValidHistoryDBs = new List<ValidDBClass>();
                            }
                            List<ValidDBClass> validHistoryDBs = settings.ValidHistoryDBs;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        // The item name ValidDBClass is also the type name; items
                                        // with other names inside this wrapper are reported and
                                        // skipped.
                                        if (((object) base.Reader.LocalName == (object) this.id30_ValidDBClass) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            if (validHistoryDBs == null)
                                            {
                                                base.Reader.Skip();
                                            }
                                            else
                                            {
                                                // Read8 is called with isNullable true, so a
                                                // <ValidDBClass xsi:nil="true"/> item adds a null
                                                // entry rather than an object.
                                                validHistoryDBs.Add(this.Read8_ValidDBClass(true, true));
                                            }
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":ValidDBClass");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":ValidDBClass");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id31_Editions) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (!base.ReadNull())
                        {
                            if (settings.Editions == null)
                            {
                                settings.Editions = new List<EditionClass>();
                            }
                            List<EditionClass> editions = settings.Editions;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (((object) base.Reader.LocalName == (object) this.id32_EditionClass) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            if (editions == null)
                                            {
                                                base.Reader.Skip();
                                            }
                                            else
                                            {
                                                // Each EditionClass is read in full, including its
                                                // own nested lists, time zone object and TimeSpan,
                                                // before the next item is examined; a nil item adds
                                                // null.
                                                editions.Add(this.Read12_EditionClass(true, true));
                                            }
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":EditionClass");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":EditionClass");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id33_ValidNgzDBs) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (!base.ReadNull())
                        {
                            if (settings.ValidNgzDBs == null)
                            {
                                settings.ValidNgzDBs = new List<ValidDBClass>();
                            }
                            List<ValidDBClass> validNgzDBs = settings.ValidNgzDBs;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (((object) base.Reader.LocalName == (object) this.id30_ValidDBClass) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            if (validNgzDBs == null)
                                            {
                                                base.Reader.Skip();
                                            }
                                            else
                                            {
                                                validNgzDBs.Add(this.Read8_ValidDBClass(true, true));
                                            }
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":ValidDBClass");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":ValidDBClass");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if ((!paramsRead[0x1c] && ((object) base.Reader.LocalName == (object) this.id34_AsxGroups)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Slot 0x1c is 28. isNullable is false, so nil is not checked here; Read13
                        // returns a fully read AsxUpdateGroups and leaves the reader after the
                        // element.
                        settings.AsxGroups = this.Read13_AsxUpdateGroups(false, true);
                        paramsRead[0x1c] = true;
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id35_AutoHelpTopicsState) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (!base.ReadNull())
                        {
                            if (settings.AutoHelpTopicsState == null)
                            {
                                settings.AutoHelpTopicsState = new ArrayList();
                            }
                            ArrayList autoHelpTopicsState = settings.AutoHelpTopicsState;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (((object) base.Reader.LocalName == (object) this.id36_AutoHelpStateObject) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            if (autoHelpTopicsState == null)
                                            {
                                                base.Reader.Skip();
                                            }
                                            else
                                            {
                                                // Read14 with isNullable true lets an item carry
                                                // xsi:nil and add null to the list.
                                                autoHelpTopicsState.Add(this.Read14_AutoHelpStateObject(true, true));
                                            }
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":AutoHelpStateObject");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":AutoHelpStateObject");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id37_UserIndicators) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (!base.ReadNull())
                        {
                            if (settings.UserIndicators == null)
                            {
                                settings.UserIndicators = new ArrayList();
                            }
                            ArrayList userIndicators = settings.UserIndicators;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (((object) base.Reader.LocalName == (object) this.id24_string) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            if (base.ReadNull())
                                            {
                                                userIndicators.Add(null);
                                            }
                                            else
                                            {
                                                userIndicators.Add(base.Reader.ReadElementString());
                                            }
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":string");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":string");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if ((!paramsRead[0x1f] && ((object) base.Reader.LocalName == (object) this.id38_AutoHelpEnabled)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Unlike UpdateText, this member checks for an empty element first:
                        // <AutoHelpEnabled/> is skipped, the constructor's value stays, and slot
                        // 0x1f (31) is still set so a later AutoHelpEnabled is reported as
                        // unknown.
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.AutoHelpEnabled = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x1f] = true;
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id39_SaveResponseIDS) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (!base.ReadNull())
                        {
                            if (settings.SaveResponseIDS == null)
                            {
                                settings.SaveResponseIDS = new ArrayList();
                            }
                            ArrayList saveResponseIDS = settings.SaveResponseIDS;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        // There is no nil test for these items, so an <int
                                        // xsi:nil="true"/> reaches ToInt32 with empty text and
                                        // throws FormatException.
                                        if (((object) base.Reader.LocalName == (object) this.id40_int) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            saveResponseIDS.Add(XmlConvert.ToInt32(base.Reader.ReadElementString()));
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":int");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":int");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if ((!paramsRead[0x21] && ((object) base.Reader.LocalName == (object) this.id41_UIShowCrossHairs)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Slots 0x21 to 0x24 (33 to 36) follow; these four booleans have no
                        // empty-element check, so an empty element throws from ToBoolean.
                        settings.UIShowCrossHairs = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[0x21] = true;
                    }
                    else if ((!paramsRead[0x22] && ((object) base.Reader.LocalName == (object) this.id42_UIShowCursorLabel)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.UIShowCursorLabel = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[0x22] = true;
                    }
                    else if ((!paramsRead[0x23] && ((object) base.Reader.LocalName == (object) this.id43_UIShowCCRollovers)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.UIShowCCRollovers = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[0x23] = true;
                    }
                    else if ((!paramsRead[0x24] && ((object) base.Reader.LocalName == (object) this.id44_ShowMainToolbar)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.ShowMainToolbar = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[0x24] = true;
                    }
                    else if ((!paramsRead[0x25] && ((object) base.Reader.LocalName == (object) this.id45_ShowSimpleBookToolbar)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // ShowSimpleBookToolbar, ShowChartingToolbar, ShowQuickBookToolbar and
                        // ShowStatusBar all skip an empty element and keep the default, while
                        // ShowBookToolbar between them parses its text directly.
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.ShowSimpleBookToolbar = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x25] = true;
                    }
                    else if ((!paramsRead[0x26] && ((object) base.Reader.LocalName == (object) this.id46_ShowBookToolbar)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.ShowBookToolbar = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[0x26] = true;
                    }
                    else if ((!paramsRead[0x27] && ((object) base.Reader.LocalName == (object) this.id47_ShowChartingToolbar)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.ShowChartingToolbar = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x27] = true;
                    }
                    else if ((!paramsRead[40] && ((object) base.Reader.LocalName == (object) this.id48_ShowQuickBookToolbar)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.ShowQuickBookToolbar = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[40] = true;
                    }
                    else if ((!paramsRead[0x29] && ((object) base.Reader.LocalName == (object) this.id49_ShowStatusBar)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.ShowStatusBar = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x29] = true;
                    }
                    else if ((!paramsRead[0x2a] && ((object) base.Reader.LocalName == (object) this.id50_DistWindowPosition)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // DistWindowPosition is stored as raw text; nothing here checks its
                        // format.
                        settings.DistWindowPosition = base.Reader.ReadElementString();
                        paramsRead[0x2a] = true;
                    }
                    else if ((!paramsRead[0x2b] && ((object) base.Reader.LocalName == (object) this.id51_DistWindowSplitter)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // An empty <DistWindowSplitter/> keeps the default value instead of
                        // reaching ToInt32 with empty text, which would throw FormatException.
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.DistWindowSplitter = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x2b] = true;
                    }
                    else if ((!paramsRead[0x2c] && ((object) base.Reader.LocalName == (object) this.id52_LoadedBooks)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // LoadedBooks is stored as one string; any splitting into book entries is
                        // left to the code that uses the property.
                        settings.LoadedBooks = base.Reader.ReadElementString();
                        paramsRead[0x2c] = true;
                    }
                    else if ((!paramsRead[0x2d] && ((object) base.Reader.LocalName == (object) this.id53_LoadedBookSelTab)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.LoadedBookSelTab = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x2d] = true;
                    }
                    else if ((!paramsRead[0x2e] && ((object) base.Reader.LocalName == (object) this.id54_MultiLineTabs)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.MultiLineTabs = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x2e] = true;
                    }
                    else if ((!paramsRead[0x2f] && ((object) base.Reader.LocalName == (object) this.id55_AdvancedMode)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.AdvancedMode = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x2f] = true;
                    }
                    else if ((!paramsRead[0x30] && ((object) base.Reader.LocalName == (object) this.id56_BookOpenMethod)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // BookOpenMethod is a byte with no empty-element check, so
                        // <BookOpenMethod/> throws.
                        settings.BookOpenMethod = XmlConvert.ToByte(base.Reader.ReadElementString());
                        paramsRead[0x30] = true;
                    }
                    else if ((!paramsRead[0x31] && ((object) base.Reader.LocalName == (object) this.id57_TabbedBookMode)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.TabbedBookMode = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[0x31] = true;
                    }
                    else if ((!paramsRead[50] && ((object) base.Reader.LocalName == (object) this.id58_BookHistory)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.BookHistory = base.Reader.ReadElementString();
                        paramsRead[50] = true;
                    }
                    else if ((!paramsRead[0x33] && ((object) base.Reader.LocalName == (object) this.id59_DockingLayout)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // DockingLayout is taken as verbatim element text; an empty element gives
                        // the empty string.
                        settings.DockingLayout = base.Reader.ReadElementString();
                        paramsRead[0x33] = true;
                    }
                    else if ((!paramsRead[0x34] && ((object) base.Reader.LocalName == (object) this.id60_EditBookFormDetails)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // EditBookFormDetails and LibraryFormDetails reuse Read3_FormDetails; each
                        // call builds its own FormDetails, so the three form members never share
                        // an instance.
                        settings.EditBookFormDetails = this.Read3_FormDetails(true);
                        paramsRead[0x34] = true;
                    }
                    else if ((!paramsRead[0x35] && ((object) base.Reader.LocalName == (object) this.id61_LibraryFormDetails)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        settings.LibraryFormDetails = this.Read3_FormDetails(true);
                        paramsRead[0x35] = true;
                    }
                    else if ((!paramsRead[0x36] && ((object) base.Reader.LocalName == (object) this.id62_ShowAreaType)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // ShowAreaType is a plain Int32 with no empty-element check, unlike the
                        // members from slot 55 onward.
                        settings.ShowAreaType = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[0x36] = true;
                    }
                    else if ((!paramsRead[0x37] && ((object) base.Reader.LocalName == (object) this.id63_DblClickZoomler)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // From DblClickZoomler (slot 0x37, 55) through SyncUIColorToBook (0x4d,
                        // 77) every member skips an empty element and keeps its default.
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.DblClickZoomler = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x37] = true;
                    }
                    else if ((!paramsRead[0x38] && ((object) base.Reader.LocalName == (object) this.id64_EditBookShowAsSymbol)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.EditBookShowAsSymbol = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x38] = true;
                    }
                    else if ((!paramsRead[0x39] && ((object) base.Reader.LocalName == (object) this.id65_Combo1Index)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.Combo1Index = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x39] = true;
                    }
                    else if ((!paramsRead[0x3a] && ((object) base.Reader.LocalName == (object) this.id66_Combo2Index)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.Combo2Index = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x3a] = true;
                    }
                    else if ((!paramsRead[0x3b] && ((object) base.Reader.LocalName == (object) this.id67_SelectedTab)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.SelectedTab = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x3b] = true;
                    }
                    else if ((!paramsRead[60] && ((object) base.Reader.LocalName == (object) this.id68_OnCandidateListID)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.OnCandidateListID = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[60] = true;
                    }
                    else if ((!paramsRead[0x3d] && ((object) base.Reader.LocalName == (object) this.id69_OnCategoryListID)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.OnCategoryListID = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x3d] = true;
                    }
                    else if ((!paramsRead[0x3e] && ((object) base.Reader.LocalName == (object) this.id70_OnCATMarketListID)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.OnCATMarketListID = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x3e] = true;
                    }
                    else if ((!paramsRead[0x3f] && ((object) base.Reader.LocalName == (object) this.id71_OnCANDMarketListID)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.OnCANDMarketListID = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x3f] = true;
                    }
                    else if ((!paramsRead[0x40] && ((object) base.Reader.LocalName == (object) this.id72_CCLibraryView)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.CCLibraryView = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x40] = true;
                    }
                    else if ((!paramsRead[0x41] && ((object) base.Reader.LocalName == (object) this.id73_ShowSimpleCCRuleset)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.ShowSimpleCCRuleset = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x41] = true;
                    }
                    else if ((!paramsRead[0x42] && ((object) base.Reader.LocalName == (object) this.id74_QBDefaultExchangeID)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.QBDefaultExchangeID = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x42] = true;
                    }
                    else if ((!paramsRead[0x43] && ((object) base.Reader.LocalName == (object) this.id75_DefaultRangeStyle)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            // Read15 maps the text to DefaultRangeStyleType: "Date" or "Bars" are
                            // accepted, any other text throws. An empty element never reaches the
                            // mapping because it is skipped first.
                            settings.DefaultRangeStyle = this.Read15_DefaultRangeStyleType(base.Reader.ReadElementString());
                        }
                        paramsRead[0x43] = true;
                    }
                    else if ((!paramsRead[0x44] && ((object) base.Reader.LocalName == (object) this.id76_DefaultYAxisFormat)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.DefaultYAxisFormat = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[0x44] = true;
                    }
                    else if ((!paramsRead[0x45] && ((object) base.Reader.LocalName == (object) this.id77_DefaultBarStyle)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            // Read16 accepts only "OHLC" or "HLC"; for example "ohlc" throws
                            // because the match is case-sensitive.
                            settings.DefaultBarStyle = this.Read16_DefaultBarStyleType(base.Reader.ReadElementString());
                        }
                        paramsRead[0x45] = true;
                    }
                    else if ((!paramsRead[70] && ((object) base.Reader.LocalName == (object) this.id78_DefaultRestoreBars)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.DefaultRestoreBars = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        }
                        paramsRead[70] = true;
                    }
                    else if ((!paramsRead[0x47] && ((object) base.Reader.LocalName == (object) this.id79_DefaultChartBarLoadState)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            // Read17 accepts "ShowByPeriod", "ShowAll" or "AskUser" exactly; other
                            // text throws through CreateUnknownConstantException.
                            settings.DefaultChartBarLoadState = this.Read17_DefaultChartBarLoadStateType(base.Reader.ReadElementString());
                        }
                        paramsRead[0x47] = true;
                    }
                    else if ((!paramsRead[0x48] && ((object) base.Reader.LocalName == (object) this.id80_ChartModeSync)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.ChartModeSync = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x48] = true;
                    }
                    else if ((!paramsRead[0x49] && ((object) base.Reader.LocalName == (object) this.id81_TabsVisShow)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.TabsVisShow = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x49] = true;
                    }
                    else if ((!paramsRead[0x4a] && ((object) base.Reader.LocalName == (object) this.id82_TabsArrangeSingleRow)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.TabsArrangeSingleRow = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x4a] = true;
                    }
                    else if ((!paramsRead[0x4b] && ((object) base.Reader.LocalName == (object) this.id83_TabsDisplayNames)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.TabsDisplayNames = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x4b] = true;
                    }
                    else if ((!paramsRead[0x4c] && ((object) base.Reader.LocalName == (object) this.id84_AutomaticUpdates)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.AutomaticUpdates = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x4c] = true;
                    }
                    else if ((!paramsRead[0x4d] && ((object) base.Reader.LocalName == (object) this.id85_SyncUIColorToBook)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (base.Reader.IsEmptyElement)
                        {
                            base.Reader.Skip();
                        }
                        else
                        {
                            settings.SyncUIColorToBook = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        }
                        paramsRead[0x4d] = true;
                    }
                    else if ((!paramsRead[0x4e] && ((object) base.Reader.LocalName == (object) this.id86_AdjustSchemeColor)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // The element is AdjustSchemeColor, but its text goes as a plain string
                        // into the XmlAdjustSchemeColor property. There is no empty-element check;
                        // an empty element gives the empty string.
                        settings.XmlAdjustSchemeColor = base.Reader.ReadElementString();
                        paramsRead[0x4e] = true;
                    }
                    else
                    {
                        // Reached for an element whose name matches no member, whose namespace is
                        // not empty, or whose scalar member was already read. The settings object
                        // and the full list of expected names go into the unknown-node report, and
                        // the element is passed over.
                        base.UnknownNode(settings, ":UpdateText, :SortType, :LastBackup, :PropSaveFlag, :LogSecurities, :FirstProgRun, :TesterCat, :RememberServer, :BakDir, :LastVersionRun, :ChartToolTip, :ToolTipLevel, :ToolTipDate, :ToolTipCounter, :LastSubsNotification, :UseAsyncUpdateDownload, :UseAsyncHistoryDownload, :SystemMessage, :WarningMessage, :ProgramVersions, :AmibrokerWatchLists, :DbFriendlyNames, :UpdateCheckInterval, :MainFormDetails, :Subscription, :ValidHistoryDBs, :Editions, :ValidNgzDBs, :AsxGroups, :AutoHelpTopicsState, :UserIndicators, :AutoHelpEnabled, :SaveResponseIDS, :UIShowCrossHairs, :UIShowCursorLabel, :UIShowCCRollovers, :ShowMainToolbar, :ShowSimpleBookToolbar, :ShowBookToolbar, :ShowChartingToolbar, :ShowQuickBookToolbar, :ShowStatusBar, :DistWindowPosition, :DistWindowSplitter, :LoadedBooks, :LoadedBookSelTab, :MultiLineTabs, :AdvancedMode, :BookOpenMethod, :TabbedBookMode, :BookHistory, :DockingLayout, :EditBookFormDetails, :LibraryFormDetails, :ShowAreaType, :DblClickZoomler, :EditBookShowAsSymbol, :Combo1Index, :Combo2Index, :SelectedTab, :OnCandidateListID, :OnCategoryListID, :OnCATMarketListID, :OnCANDMarketListID, :CCLibraryView, :ShowSimpleCCRuleset, :QBDefaultExchangeID, :DefaultRangeStyle, :DefaultYAxisFormat, :DefaultBarStyle, :DefaultRestoreBars, :DefaultChartBarLoadState, :ChartModeSync, :TabsVisShow, :TabsArrangeSingleRow, :TabsDisplayNames, :AutomaticUpdates, :SyncUIColorToBook, :AdjustSchemeColor");
                    }
                }
                else
                {
                    // Non-element content left after MoveToContent, such as text or CDATA directly
                    // inside the settings element, is reported the same way.
                    base.UnknownNode(settings, ":UpdateText, :SortType, :LastBackup, :PropSaveFlag, :LogSecurities, :FirstProgRun, :TesterCat, :RememberServer, :BakDir, :LastVersionRun, :ChartToolTip, :ToolTipLevel, :ToolTipDate, :ToolTipCounter, :LastSubsNotification, :UseAsyncUpdateDownload, :UseAsyncHistoryDownload, :SystemMessage, :WarningMessage, :ProgramVersions, :AmibrokerWatchLists, :DbFriendlyNames, :UpdateCheckInterval, :MainFormDetails, :Subscription, :ValidHistoryDBs, :Editions, :ValidNgzDBs, :AsxGroups, :AutoHelpTopicsState, :UserIndicators, :AutoHelpEnabled, :SaveResponseIDS, :UIShowCrossHairs, :UIShowCursorLabel, :UIShowCCRollovers, :ShowMainToolbar, :ShowSimpleBookToolbar, :ShowBookToolbar, :ShowChartingToolbar, :ShowQuickBookToolbar, :ShowStatusBar, :DistWindowPosition, :DistWindowSplitter, :LoadedBooks, :LoadedBookSelTab, :MultiLineTabs, :AdvancedMode, :BookOpenMethod, :TabbedBookMode, :BookHistory, :DockingLayout, :EditBookFormDetails, :LibraryFormDetails, :ShowAreaType, :DblClickZoomler, :EditBookShowAsSymbol, :Combo1Index, :Combo2Index, :SelectedTab, :OnCandidateListID, :OnCategoryListID, :OnCATMarketListID, :OnCANDMarketListID, :CCLibraryView, :ShowSimpleCCRuleset, :QBDefaultExchangeID, :DefaultRangeStyle, :DefaultYAxisFormat, :DefaultBarStyle, :DefaultRestoreBars, :DefaultChartBarLoadState, :ChartModeSync, :TabsVisShow, :TabsArrangeSingleRow, :TabsDisplayNames, :AutomaticUpdates, :SyncUIColorToBook, :AdjustSchemeColor");
                }
                base.Reader.MoveToContent();
                // Runs after every branch, including the unknown-node ones, to check that the pass
                // moved the reader forward.
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the settings end tag so the caller's reader sits after the whole element.
            base.ReadEndElement();
            return settings;
        }

        /// <summary>
        /// Maps element text to DefaultChartBarLoadStateType by exact, case-sensitive comparison:
        /// "ShowByPeriod" is tested first, then "ShowAll" and "AskUser". Any other text, and null,
        /// falls out of the tests and throws.
        /// </summary>
        private DefaultChartBarLoadStateType Read17_DefaultChartBarLoadStateType(string s)
        {
            string str = s;
            if (str != null)
            {
                if (!(str == "ShowByPeriod"))
                {
                    if (str == "ShowAll")
                    {
                        return DefaultChartBarLoadStateType.ShowAll;
                    }
                    if (str == "AskUser")
                    {
                        return DefaultChartBarLoadStateType.AskUser;
                    }
                }
                else
                {
                    return DefaultChartBarLoadStateType.ShowByPeriod;
                }
            }
            // CreateUnknownConstantException reports the text and the target enum type; the
            // caller's read stops with that exception.
            throw base.CreateUnknownConstantException(s, typeof(DefaultChartBarLoadStateType));
        }

        /// <summary>
        /// Accepts "OHLC" or "HLC" only; null or any other text throws, so a misspelt value ends
        /// the whole settings read.
        /// </summary>
        private DefaultBarStyleType Read16_DefaultBarStyleType(string s)
        {
            string str = s;
            if (str != null)
            {
                if (str == "OHLC")
                {
                    return DefaultBarStyleType.OHLC;
                }
                if (str == "HLC")
                {
                    return DefaultBarStyleType.HLC;
                }
            }
            throw base.CreateUnknownConstantException(s, typeof(DefaultBarStyleType));
        }

        /// <summary>
        /// Accepts "Date" or "Bars" only; for example " Date" with a leading space throws, since
        /// the text is compared untrimmed.
        /// </summary>
        private DefaultRangeStyleType Read15_DefaultRangeStyleType(string s)
        {
            string str = s;
            if (str != null)
            {
                if (str == "Date")
                {
                    return DefaultRangeStyleType.Date;
                }
                if (str == "Bars")
                {
                    return DefaultRangeStyleType.Bars;
                }
            }
            throw base.CreateUnknownConstantException(s, typeof(DefaultRangeStyleType));
        }

        /// <summary>
        /// Reads one FormDetails element with its five scalar members. It has no isNullable
        /// parameter, so xsi:nil is not checked, and the instance is built through Activator rather
        /// than new. The element is consumed through its end tag.
        /// </summary>
        private FormDetails Read3_FormDetails(bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            // A foreign xsi:type throws before the instance is created.
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id87_FormDetails) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            FormDetails formDetails;
            try
            {
                // CreateInstance with both Public and NonPublic binding flags and an empty
                // argument array finds a parameterless constructor even if it is not public.
                formDetails = (FormDetails) Activator.CreateInstance(typeof(FormDetails), BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[0], null);
            }
            catch (MissingMethodException)
            {
                // MissingMethodException means no parameterless constructor could be found; it is
                // rethrown as the serializer's inaccessible-constructor error naming the type.
                throw base.CreateInaccessibleConstructorException("global::Alvolix.FormDetails");
            }
            catch (SecurityException)
            {
                // A SecurityException from creating the instance is rethrown as the serializer's
                // constructor-security error for the same type.
                throw base.CreateCtorHasSecurityException("global::Alvolix.FormDetails");
            }
            // Five slots for Left, Width, Top, Height and State, in that order; a repeat of any of
            // them is reported as unknown.
            bool[] paramsRead = new bool[5];
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(formDetails);
                }
            }
            base.Reader.MoveToElement();
            // A self-closed form element returns the instance with only its constructor values.
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return formDetails;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    // Children may come in any order; for example <Top>10</Top><Left>20</Left>
                    // sets Top to 10 and Left to 20 and leaves Width, Height and State at their
                    // defaults.
                    if ((!paramsRead[0] && ((object) base.Reader.LocalName == (object) this.id88_Left)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // None of the four integers has an empty-element check, so <Left/> throws
                        // FormatException.
                        formDetails.Left = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object) base.Reader.LocalName == (object) this.id89_Width)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        formDetails.Width = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object) base.Reader.LocalName == (object) this.id90_Top)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        formDetails.Top = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object) base.Reader.LocalName == (object) this.id91_Height)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        formDetails.Height = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] && ((object) base.Reader.LocalName == (object) this.id92_State)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // State text goes through Read1_FormWindowState; anything but the three
                        // window-state names throws.
                        formDetails.State = this.Read1_FormWindowState(base.Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else
                    {
                        // Unknown children of a form element are reported with the five expected
                        // names and skipped.
                        base.UnknownNode(formDetails, ":Left, :Width, :Top, :Height, :State");
                    }
                }
                else
                {
                    base.UnknownNode(formDetails, ":Left, :Width, :Top, :Height, :State");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            base.ReadEndElement();
            return formDetails;
        }

        /// <summary>
        /// Maps text to the Windows Forms FormWindowState enum: "Normal", "Minimized" or
        /// "Maximized", matched case-sensitively. Other text or null throws.
        /// </summary>
        private FormWindowState Read1_FormWindowState(string s)
        {
            string str = s;
            if (str != null)
            {
                if (!(str == "Normal"))
                {
                    if (str == "Minimized")
                    {
                        return FormWindowState.Minimized;
                    }
                    if (str == "Maximized")
                    {
                        return FormWindowState.Maximized;
                    }
                }
                else
                {
                    return FormWindowState.Normal;
                }
            }
            throw base.CreateUnknownConstantException(s, typeof(FormWindowState));
        }

        /// <summary>
        /// Reads one AutoHelpStateObject with an Int32 TopicID and a boolean State, each accepted
        /// once. With isNullable set, an xsi:nil element returns null after being consumed.
        /// </summary>
        private AutoHelpStateObject Read14_AutoHelpStateObject(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable)
            {
                isNull = base.ReadNull();
            }
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id36_AutoHelpStateObject) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull)
            {
                return null;
            }
            AutoHelpStateObject autoHelpStateObject = new AutoHelpStateObject();
            // Two slots: 0 for TopicID, 1 for State.
            bool[] paramsRead = new bool[2];
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(autoHelpStateObject);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return autoHelpStateObject;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    if ((!paramsRead[0] && ((object) base.Reader.LocalName == (object) this.id93_TopicID)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        autoHelpStateObject.TopicID = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object) base.Reader.LocalName == (object) this.id92_State)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // State here is parsed as a boolean, while FormDetails maps an element of
                        // the same name to FormWindowState; which parse applies depends only on
                        // which reader is running.
                        autoHelpStateObject.State = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else
                    {
                        // Other children of an AutoHelpStateObject are reported with the two
                        // expected names and skipped.
                        base.UnknownNode(autoHelpStateObject, ":TopicID, :State");
                    }
                }
                else
                {
                    base.UnknownNode(autoHelpStateObject, ":TopicID, :State");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            base.ReadEndElement();
            return autoHelpStateObject;
        }

        /// <summary>
        /// Reads the twelve boolean flags of AsxUpdateGroups, each accepted once; absent flags keep
        /// their constructor values. Called with isNullable false from Read18, so nil is not
        /// checked there.
        /// </summary>
        private AsxUpdateGroups Read13_AsxUpdateGroups(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable)
            {
                isNull = base.ReadNull();
            }
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id94_AsxUpdateGroups) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull)
            {
                return null;
            }
            AsxUpdateGroups groups = new AsxUpdateGroups();
            // Twelve slots in the order Eq01, Eq02, Idx01, Idx02, Eto01, Eto02, IntBearing01,
            // IntBearing02, War01, War02, Indic01, Indic02.
            bool[] paramsRead = new bool[12];
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(groups);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return groups;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    if ((!paramsRead[0] && ((object) base.Reader.LocalName == (object) this.id95_Eq01)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // None of these flags checks for an empty element, so <Eq01/> throws
                        // FormatException from ToBoolean, and "1" reads as true.
                        groups.Eq01 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object) base.Reader.LocalName == (object) this.id96_Eq02)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.Eq02 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object) base.Reader.LocalName == (object) this.id97_Idx01)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.Idx01 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object) base.Reader.LocalName == (object) this.id98_Idx02)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.Idx02 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] && ((object) base.Reader.LocalName == (object) this.id99_Eto01)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.Eto01 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] && ((object) base.Reader.LocalName == (object) this.id100_Eto02)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.Eto02 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((!paramsRead[6] && ((object) base.Reader.LocalName == (object) this.id101_IntBearing01)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.IntBearing01 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if ((!paramsRead[7] && ((object) base.Reader.LocalName == (object) this.id102_IntBearing02)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.IntBearing02 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if ((!paramsRead[8] && ((object) base.Reader.LocalName == (object) this.id103_War01)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.War01 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if ((!paramsRead[9] && ((object) base.Reader.LocalName == (object) this.id104_War02)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.War02 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if ((!paramsRead[10] && ((object) base.Reader.LocalName == (object) this.id105_Indic01)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.Indic01 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if ((!paramsRead[11] && ((object) base.Reader.LocalName == (object) this.id106_Indic02)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        groups.Indic02 = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else
                    {
                        // A repeated or unrecognised flag element is reported with the twelve
                        // expected names and skipped.
                        base.UnknownNode(groups, ":Eq01, :Eq02, :Idx01, :Idx02, :Eto01, :Eto02, :IntBearing01, :IntBearing02, :War01, :War02, :Indic01, :Indic02");
                    }
                }
                else
                {
                    base.UnknownNode(groups, ":Eq01, :Eq02, :Idx01, :Idx02, :Eto01, :Eto02, :IntBearing01, :IntBearing02, :War01, :War02, :Indic01, :Indic02");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            base.ReadEndElement();
            return groups;
        }

        /// <summary>
        /// Reads one ValidDBClass: DBName text, Active boolean, TypeOfDB enum and DownloadHistory
        /// boolean, each once. A nil element yields null when isNullable is set, which both
        /// database lists request.
        /// </summary>
        private ValidDBClass Read8_ValidDBClass(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable)
            {
                isNull = base.ReadNull();
            }
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id30_ValidDBClass) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull)
            {
                return null;
            }
            ValidDBClass validDBClass = new ValidDBClass();
            bool[] paramsRead = new bool[4];
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(validDBClass);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return validDBClass;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    if ((!paramsRead[0] && ((object) base.Reader.LocalName == (object) this.id107_DBName)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        validDBClass.DBName = base.Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object) base.Reader.LocalName == (object) this.id108_Active)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Active has no empty-element check; <Active/> throws.
                        validDBClass.Active = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object) base.Reader.LocalName == (object) this.id109_TypeOfDB)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // TypeOfDB text goes through Read7_DBType; only "price", "core" or
                        // "custom" are accepted.
                        validDBClass.TypeOfDB = this.Read7_DBType(base.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object) base.Reader.LocalName == (object) this.id110_DownloadHistory)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        validDBClass.DownloadHistory = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else
                    {
                        // Unknown children are reported with the four expected names and skipped.
                        base.UnknownNode(validDBClass, ":DBName, :Active, :TypeOfDB, :DownloadHistory");
                    }
                }
                else
                {
                    base.UnknownNode(validDBClass, ":DBName, :Active, :TypeOfDB, :DownloadHistory");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            base.ReadEndElement();
            return validDBClass;
        }

        /// <summary>
        /// Maps text to DBType case-sensitively: "price" is tested first, then "core" and "custom".
        /// For example "Price" throws.
        /// </summary>
        private DBType Read7_DBType(string s)
        {
            string str = s;
            if (str != null)
            {
                if (!(str == "price"))
                {
                    if (str == "core")
                    {
                        return DBType.core;
                    }
                    if (str == "custom")
                    {
                        return DBType.custom;
                    }
                }
                else
                {
                    return DBType.price;
                }
            }
            throw base.CreateUnknownConstantException(s, typeof(DBType));
        }

        /// <summary>
        /// Reads one EditionClass: seven scalars, the PackageContents and HolidayList lists that
        /// may repeat, and time zone data. Sixteen slots follow member order; slots 7 and 8 are the
        /// list positions, which have no flag test. Nested readers leave the reader after their own
        /// element.
        /// </summary>
        private EditionClass Read12_EditionClass(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable)
            {
                isNull = base.ReadNull();
            }
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id32_EditionClass) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull)
            {
                return null;
            }
            EditionClass editionClass = new EditionClass();
            // Both lists are made non-null first, so an edition without them still has empty
            // collections for callers.
            if (editionClass.PackageContents == null)
            {
                editionClass.PackageContents = new List<string>();
            }
            if (editionClass.HolidayList == null)
            {
                editionClass.HolidayList = new List<DateTime>();
            }
            bool[] paramsRead = new bool[0x10];
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(editionClass);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return editionClass;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    if ((!paramsRead[0] && ((object) base.Reader.LocalName == (object) this.id111_EditionID)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // EditionID and EditionGroup are plain Int32 values with no empty-element
                        // check.
                        editionClass.EditionID = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object) base.Reader.LocalName == (object) this.id112_EditionGroup)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        editionClass.EditionGroup = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object) base.Reader.LocalName == (object) this.id113_PrimaryDB)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // PrimaryDB, PackageName, EditionType, KeyContents and Note are stored as
                        // verbatim text; empty elements give empty strings.
                        editionClass.PrimaryDB = base.Reader.ReadElementString();
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object) base.Reader.LocalName == (object) this.id114_PackageName)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        editionClass.PackageName = base.Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] && ((object) base.Reader.LocalName == (object) this.id115_EditionType)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        editionClass.EditionType = base.Reader.ReadElementString();
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] && ((object) base.Reader.LocalName == (object) this.id116_KeyContents)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        editionClass.KeyContents = base.Reader.ReadElementString();
                        paramsRead[5] = true;
                    }
                    else if ((!paramsRead[6] && ((object) base.Reader.LocalName == (object) this.id117_Note)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        editionClass.Note = base.Reader.ReadElementString();
                        paramsRead[6] = true;
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id118_PackageContents) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (!base.ReadNull())
                        {
                            if (editionClass.PackageContents == null)
                            {
                                editionClass.PackageContents = new List<string>();
                            }
                            List<string> packageContents = editionClass.PackageContents;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (((object) base.Reader.LocalName == (object) this.id24_string) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            if (base.ReadNull())
                                            {
                                                packageContents.Add(null);
                                            }
                                            else
                                            {
                                                packageContents.Add(base.Reader.ReadElementString());
                                            }
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":string");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":string");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id119_HolidayList) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (!base.ReadNull())
                        {
                            if (editionClass.HolidayList == null)
                            {
                                editionClass.HolidayList = new List<DateTime>();
                            }
                            List<DateTime> holidayList = editionClass.HolidayList;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (((object) base.Reader.LocalName == (object) this.id120_dateTime) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            // Each item is parsed with the base class's dateTime
                                            // parser and appended in document order, so duplicate
                                            // dates stay as separate entries.
                                            holidayList.Add(ToDateTime(base.Reader.ReadElementString()));
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":dateTime");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":dateTime");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else if ((!paramsRead[9] && ((object) base.Reader.LocalName == (object) this.id121_UpdateAttempts)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // UpdateAttempts is a plain Int32; JustUpdated on the next branch is a
                        // plain boolean.
                        editionClass.UpdateAttempts = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if ((!paramsRead[10] && ((object) base.Reader.LocalName == (object) this.id122_JustUpdated)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        editionClass.JustUpdated = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if ((!paramsRead[11] && ((object) base.Reader.LocalName == (object) this.id123_Tzi)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Tzi is a nested UnixTimeZoneInfo object read with isNullable false;
                        // ExchangeTZ on the next branch is only an enum taken from element text.
                        editionClass.Tzi = this.Read10_UnixTimeZoneInfo(false, true);
                        paramsRead[11] = true;
                    }
                    else if ((!paramsRead[12] && ((object) base.Reader.LocalName == (object) this.id124_ExchangeTZ)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // Read11 accepts six exact names; any other text throws.
                        editionClass.ExchangeTZ = this.Read11_TZI(base.Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if ((!paramsRead[13] && ((object) base.Reader.LocalName == (object) this.id125_ExchangeUpdateTime)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // ExchangeUpdateTime goes through Read9_TimeSpan, which reads no child
                        // content, so the member is set to the zero TimeSpan.
                        editionClass.ExchangeUpdateTime = this.Read9_TimeSpan(true);
                        paramsRead[13] = true;
                    }
                    else if ((!paramsRead[14] && ((object) base.Reader.LocalName == (object) this.id126_ExchangeUpdateDateTime)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // ExchangeUpdateDateTime and LocalUpdateDateTime use the same dateTime
                        // parser; an empty element throws.
                        editionClass.ExchangeUpdateDateTime = ToDateTime(base.Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if ((!paramsRead[15] && ((object) base.Reader.LocalName == (object) this.id127_LocalUpdateDateTime)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        editionClass.LocalUpdateDateTime = ToDateTime(base.Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else
                    {
                        // Unknown children of an edition are reported with all sixteen expected
                        // names and skipped.
                        base.UnknownNode(editionClass, ":EditionID, :EditionGroup, :PrimaryDB, :PackageName, :EditionType, :KeyContents, :Note, :PackageContents, :HolidayList, :UpdateAttempts, :JustUpdated, :Tzi, :ExchangeTZ, :ExchangeUpdateTime, :ExchangeUpdateDateTime, :LocalUpdateDateTime");
                    }
                }
                else
                {
                    base.UnknownNode(editionClass, ":EditionID, :EditionGroup, :PrimaryDB, :PackageName, :EditionType, :KeyContents, :Note, :PackageContents, :HolidayList, :UpdateAttempts, :JustUpdated, :Tzi, :ExchangeTZ, :ExchangeUpdateTime, :ExchangeUpdateDateTime, :LocalUpdateDateTime");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            base.ReadEndElement();
            return editionClass;
        }

        /// <summary>
        /// Returns a TimeSpan for the element under the reader without reading a value from it. The
        /// instance comes from Activator as the default TimeSpan, and every child element or text
        /// node is handed to UnknownNode, so the result is zero ticks whatever the element
        /// contains.
        /// </summary>
        private TimeSpan Read9_TimeSpan(bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            // A foreign xsi:type throws, as in the other readers; there is no nil check because
            // TimeSpan cannot be null.
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id128_TimeSpan) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            TimeSpan span;
            try
            {
                // TimeSpan is a struct, so creating it with no arguments yields its default of
                // zero ticks, which the cast then unboxes.
                span = (TimeSpan) Activator.CreateInstance(typeof(TimeSpan), BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[0], null);
            }
            catch (MissingMethodException)
            {
                throw base.CreateInaccessibleConstructorException("global::System.TimeSpan");
            }
            catch (SecurityException)
            {
                throw base.CreateCtorHasSecurityException("global::System.TimeSpan");
            }
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    // span is boxed when passed as the object for the unknown-attribute report.
                    base.UnknownNode(span);
                }
            }
            base.Reader.MoveToElement();
            // A self-closed element such as <ExchangeUpdateTime/> returns the zero value at once.
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return span;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    // Both branches report with an empty list of expected names, since no child is
                    // recognised here.
                    base.UnknownNode(span, "");
                }
                else
                {
                    base.UnknownNode(span, "");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the end tag so the caller's loop continues with the next sibling.
            base.ReadEndElement();
            return span;
        }

        /// <summary>
        /// Maps text to the TZI enum: "AUD", "USA", "RSA", "SIN", "EUR" or "UTC", tested in that
        /// order with exact, case-sensitive matching. Any other text, and null, throws.
        /// </summary>
        private TZI Read11_TZI(string s)
        {
            string str = s;
            if (str != null)
            {
                if (str == "AUD")
                {
                    return TZI.AUD;
                }
                if (str == "USA")
                {
                    return TZI.USA;
                }
                if (str == "RSA")
                {
                    return TZI.RSA;
                }
                if (str == "SIN")
                {
                    return TZI.SIN;
                }
                if (str == "EUR")
                {
                    return TZI.EUR;
                }
                if (str == "UTC")
                {
                    return TZI.UTC;
                }
            }
            throw base.CreateUnknownConstantException(s, typeof(TZI));
        }

        /// <summary>
        /// Reads one UnixTimeZoneInfo with a single recognised child, TimeError. With isNullable
        /// false, as EditionClass calls it, a nil element is not treated as null.
        /// </summary>
        private UnixTimeZoneInfo Read10_UnixTimeZoneInfo(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable)
            {
                isNull = base.ReadNull();
            }
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id129_UnixTimeZoneInfo) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull)
            {
                return null;
            }
            UnixTimeZoneInfo info = new UnixTimeZoneInfo();
            // One slot, for TimeError; a second TimeError element is reported as unknown.
            bool[] paramsRead = new bool[1];
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(info);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return info;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    if ((!paramsRead[0] && ((object) base.Reader.LocalName == (object) this.id130_TimeError)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // TimeError comes through Read9_TimeSpan, so it is set to the zero
                        // TimeSpan whatever the element holds.
                        info.TimeError = this.Read9_TimeSpan(true);
                        paramsRead[0] = true;
                    }
                    else
                    {
                        // Other children are reported with TimeError as the only expected name.
                        base.UnknownNode(info, ":TimeError");
                    }
                }
                else
                {
                    base.UnknownNode(info, ":TimeError");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            base.ReadEndElement();
            return info;
        }

        /// <summary>
        /// Reads a SubscriptionClass whose only recognised child is the Packages list. There is no
        /// flag array: Packages may repeat, and each wrapper appends PackageClass items to the same
        /// list.
        /// </summary>
        private SubscriptionClass Read6_SubscriptionClass(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable)
            {
                isNull = base.ReadNull();
            }
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id131_SubscriptionClass) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull)
            {
                return null;
            }
            SubscriptionClass subscription = new SubscriptionClass();
            // Packages is made non-null first, so a subscription without the element still has an
            // empty list.
            if (subscription.Packages == null)
            {
                subscription.Packages = new List<PackageClass>();
            }
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(subscription);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return subscription;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    if (((object) base.Reader.LocalName == (object) this.id132_Packages) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // A nil Packages wrapper is consumed and leaves the list unchanged.
                        if (!base.ReadNull())
                        {
                            if (subscription.Packages == null)
                            {
                                subscription.Packages = new List<PackageClass>();
                            }
                            List<PackageClass> packages = subscription.Packages;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (((object) base.Reader.LocalName == (object) this.id133_PackageClass) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            if (packages == null)
                                            {
                                                base.Reader.Skip();
                                            }
                                            else
                                            {
                                                // Read5 is called with isNullable true, so a nil
                                                // <PackageClass> adds a null entry.
                                                packages.Add(this.Read5_PackageClass(true, true));
                                            }
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":PackageClass");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":PackageClass");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else
                    {
                        // Any child other than Packages is reported and skipped.
                        base.UnknownNode(subscription, ":Packages");
                    }
                }
                else
                {
                    base.UnknownNode(subscription, ":Packages");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            base.ReadEndElement();
            return subscription;
        }

        /// <summary>
        /// Reads one PackageClass: Name, Licences, Expiry, SubStart and Trial in slots 0 to 4, plus
        /// DBList, which has no flag and appends into a DbListClass on each occurrence. A nil
        /// element returns null when isNullable is set.
        /// </summary>
        private PackageClass Read5_PackageClass(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable)
            {
                isNull = base.ReadNull();
            }
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id133_PackageClass) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull)
            {
                return null;
            }
            PackageClass package = new PackageClass();
            // DBList is created when the constructor left it null, so a package without a DBList
            // element still has a DbListClass instance.
            if (package.DBList == null)
            {
                package.DBList = new DbListClass();
            }
            // Six slots follow member order; DBList's slot 5 is not tested because the list may
            // repeat.
            bool[] paramsRead = new bool[6];
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(package);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return package;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    if ((!paramsRead[0] && ((object) base.Reader.LocalName == (object) this.id134_Name)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        package.Name = base.Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object) base.Reader.LocalName == (object) this.id135_Licences)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        package.Licences = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        // Licences is a plain Int32; Expiry and SubStart below use the dateTime
                        // parser, and Trial is a boolean, none with an empty-element check.
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object) base.Reader.LocalName == (object) this.id136_Expiry)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        package.Expiry = ToDateTime(base.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object) base.Reader.LocalName == (object) this.id137_SubStart)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        package.SubStart = ToDateTime(base.Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] && ((object) base.Reader.LocalName == (object) this.id138_Trial)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        package.Trial = XmlConvert.ToBoolean(base.Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((object) base.Reader.LocalName == (object) this.id139_DBList) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        if (!base.ReadNull())
                        {
                            if (package.DBList == null)
                            {
                                package.DBList = new DbListClass();
                            }
                            // Items are added through DbListClass.Add on the instance the package
                            // holds at this point.
                            DbListClass dbList = package.DBList;
                            if (base.Reader.IsEmptyElement)
                            {
                                base.Reader.Skip();
                            }
                            else
                            {
                                base.Reader.ReadStartElement();
                                base.Reader.MoveToContent();
                                int itemIterations = 0;
                                int itemReaderCount = base.ReaderCount;
                                while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
                                {
                                    if (base.Reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (((object) base.Reader.LocalName == (object) this.id140_DbClass) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                                        {
                                            if (dbList == null)
                                            {
                                                base.Reader.Skip();
                                            }
                                            else
                                            {
                                                // Read4 with isNullable true lets a nil <DbClass>
                                                // add null to the list.
                                                dbList.Add(this.Read4_DbClass(true, true));
                                            }
                                        }
                                        else
                                        {
                                            base.UnknownNode(null, ":DbClass");
                                        }
                                    }
                                    else
                                    {
                                        base.UnknownNode(null, ":DbClass");
                                    }
                                    base.Reader.MoveToContent();
                                    base.CheckReaderCount(ref itemIterations, ref itemReaderCount);
                                }
                                base.ReadEndElement();
                            }
                        }
                    }
                    else
                    {
                        // Unknown children of a package are reported with the six expected names
                        // and skipped.
                        base.UnknownNode(package, ":Name, :Licences, :Expiry, :SubStart, :Trial, :DBList");
                    }
                }
                else
                {
                    base.UnknownNode(package, ":Name, :Licences, :Expiry, :SubStart, :Trial, :DBList");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            base.ReadEndElement();
            return package;
        }

        /// <summary>
        /// Reads one DbClass: Name as text and ID and Order as Int32 values, each accepted once. A
        /// nil element returns null when isNullable is set.
        /// </summary>
        private DbClass Read4_DbClass(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable)
            {
                isNull = base.ReadNull();
            }
            if ((checkType && (xsiType != null)) && (((object) xsiType.Name != (object) this.id140_DbClass) || ((object) xsiType.Namespace != (object) this.id2_Item)))
            {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull)
            {
                return null;
            }
            DbClass db = new DbClass();
            bool[] paramsRead = new bool[3];
            while (base.Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(base.Reader.Name))
                {
                    base.UnknownNode(db);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement)
            {
                base.Reader.Skip();
                return db;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = base.ReaderCount;
            while ((base.Reader.NodeType != XmlNodeType.EndElement) && (base.Reader.NodeType != XmlNodeType.None))
            {
                if (base.Reader.NodeType == XmlNodeType.Element)
                {
                    if ((!paramsRead[0] && ((object) base.Reader.LocalName == (object) this.id134_Name)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        db.Name = base.Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object) base.Reader.LocalName == (object) this.id141_ID)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        // ID and Order have no empty-element check; <ID/> throws FormatException.
                        db.ID = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object) base.Reader.LocalName == (object) this.id142_Order)) && ((object) base.Reader.NamespaceURI == (object) this.id2_Item))
                    {
                        db.Order = XmlConvert.ToInt32(base.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else
                    {
                        // A repeated or unrecognised child is reported with the three expected
                        // names and skipped.
                        base.UnknownNode(db, ":Name, :ID, :Order");
                    }
                }
                else
                {
                    base.UnknownNode(db, ":Name, :ID, :Order");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            base.ReadEndElement();
            return db;
        }

        /// <summary>
        /// Registers no read callbacks; the base class requires this override, and nothing read
        /// here needs one.
        /// </summary>
        protected override void InitCallbacks()
        {
        }

        /// <summary>
        /// Adds every element, item and type name tested above to the reader's NameTable and keeps
        /// the returned instances. NameTable.Add returns the copy already in the table when the
        /// string is present, so these fields are the very objects the reader reports as names,
        /// which the reference comparisons depend on. Must run on the same reader before any read
        /// method; otherwise the fields stay null, no name matches, and elements are reported as
        /// unknown.
        /// </summary>
        protected override void InitIDs()
        {
            this.id48_ShowQuickBookToolbar = base.Reader.NameTable.Add("ShowQuickBookToolbar");
            this.id49_ShowStatusBar = base.Reader.NameTable.Add("ShowStatusBar");
            this.id101_IntBearing01 = base.Reader.NameTable.Add("IntBearing01");
            this.id40_int = base.Reader.NameTable.Add("int");
            this.id16_ToolTipCounter = base.Reader.NameTable.Add("ToolTipCounter");
            this.id61_LibraryFormDetails = base.Reader.NameTable.Add("LibraryFormDetails");
            this.id28_Subscription = base.Reader.NameTable.Add("Subscription");
            this.id42_UIShowCursorLabel = base.Reader.NameTable.Add("UIShowCursorLabel");
            this.id93_TopicID = base.Reader.NameTable.Add("TopicID");
            this.id52_LoadedBooks = base.Reader.NameTable.Add("LoadedBooks");
            this.id96_Eq02 = base.Reader.NameTable.Add("Eq02");
            this.id129_UnixTimeZoneInfo = base.Reader.NameTable.Add("UnixTimeZoneInfo");
            this.id70_OnCATMarketListID = base.Reader.NameTable.Add("OnCATMarketListID");
            this.id125_ExchangeUpdateTime = base.Reader.NameTable.Add("ExchangeUpdateTime");
            this.id110_DownloadHistory = base.Reader.NameTable.Add("DownloadHistory");
            this.id112_EditionGroup = base.Reader.NameTable.Add("EditionGroup");
            this.id119_HolidayList = base.Reader.NameTable.Add("HolidayList");
            this.id45_ShowSimpleBookToolbar = base.Reader.NameTable.Add("ShowSimpleBookToolbar");
            this.id25_DbFriendlyNames = base.Reader.NameTable.Add("DbFriendlyNames");
            this.id19_UseAsyncHistoryDownload = base.Reader.NameTable.Add("UseAsyncHistoryDownload");
            this.id14_ToolTipLevel = base.Reader.NameTable.Add("ToolTipLevel");
            this.id89_Width = base.Reader.NameTable.Add("Width");
            this.id103_War01 = base.Reader.NameTable.Add("War01");
            this.id66_Combo2Index = base.Reader.NameTable.Add("Combo2Index");
            this.id104_War02 = base.Reader.NameTable.Add("War02");
            this.id127_LocalUpdateDateTime = base.Reader.NameTable.Add("LocalUpdateDateTime");
            this.id98_Idx02 = base.Reader.NameTable.Add("Idx02");
            this.id97_Idx01 = base.Reader.NameTable.Add("Idx01");
            this.id58_BookHistory = base.Reader.NameTable.Add("BookHistory");
            this.id86_AdjustSchemeColor = base.Reader.NameTable.Add("AdjustSchemeColor");
            this.id62_ShowAreaType = base.Reader.NameTable.Add("ShowAreaType");
            this.id65_Combo1Index = base.Reader.NameTable.Add("Combo1Index");
            this.id51_DistWindowSplitter = base.Reader.NameTable.Add("DistWindowSplitter");
            this.id85_SyncUIColorToBook = base.Reader.NameTable.Add("SyncUIColorToBook");
            this.id78_DefaultRestoreBars = base.Reader.NameTable.Add("DefaultRestoreBars");
            this.id12_LastVersionRun = base.Reader.NameTable.Add("LastVersionRun");
            this.id137_SubStart = base.Reader.NameTable.Add("SubStart");
            this.id54_MultiLineTabs = base.Reader.NameTable.Add("MultiLineTabs");
            this.id9_TesterCat = base.Reader.NameTable.Add("TesterCat");
            this.id17_LastSubsNotification = base.Reader.NameTable.Add("LastSubsNotification");
            this.id4_SortType = base.Reader.NameTable.Add("SortType");
            this.id90_Top = base.Reader.NameTable.Add("Top");
            this.id56_BookOpenMethod = base.Reader.NameTable.Add("BookOpenMethod");
            this.id31_Editions = base.Reader.NameTable.Add("Editions");
            this.id136_Expiry = base.Reader.NameTable.Add("Expiry");
            this.id123_Tzi = base.Reader.NameTable.Add("Tzi");
            this.id64_EditBookShowAsSymbol = base.Reader.NameTable.Add("EditBookShowAsSymbol");
            this.id23_AmibrokerWatchLists = base.Reader.NameTable.Add("AmibrokerWatchLists");
            this.id126_ExchangeUpdateDateTime = base.Reader.NameTable.Add("ExchangeUpdateDateTime");
            this.id36_AutoHelpStateObject = base.Reader.NameTable.Add("AutoHelpStateObject");
            this.id18_UseAsyncUpdateDownload = base.Reader.NameTable.Add("UseAsyncUpdateDownload");
            // Added once and shared by the FormDetails and AutoHelpStateObject readers.
            this.id92_State = base.Reader.NameTable.Add("State");
            this.id29_ValidHistoryDBs = base.Reader.NameTable.Add("ValidHistoryDBs");
            this.id63_DblClickZoomler = base.Reader.NameTable.Add("DblClickZoomler");
            this.id131_SubscriptionClass = base.Reader.NameTable.Add("SubscriptionClass");
            this.id80_ChartModeSync = base.Reader.NameTable.Add("ChartModeSync");
            this.id73_ShowSimpleCCRuleset = base.Reader.NameTable.Add("ShowSimpleCCRuleset");
            this.id121_UpdateAttempts = base.Reader.NameTable.Add("UpdateAttempts");
            this.id138_Trial = base.Reader.NameTable.Add("Trial");
            this.id57_TabbedBookMode = base.Reader.NameTable.Add("TabbedBookMode");
            this.id50_DistWindowPosition = base.Reader.NameTable.Add("DistWindowPosition");
            this.id81_TabsVisShow = base.Reader.NameTable.Add("TabsVisShow");
            this.id102_IntBearing02 = base.Reader.NameTable.Add("IntBearing02");
            this.id59_DockingLayout = base.Reader.NameTable.Add("DockingLayout");
            this.id32_EditionClass = base.Reader.NameTable.Add("EditionClass");
            this.id72_CCLibraryView = base.Reader.NameTable.Add("CCLibraryView");
            this.id88_Left = base.Reader.NameTable.Add("Left");
            this.id122_JustUpdated = base.Reader.NameTable.Add("JustUpdated");
            // The root name atom, used by Read19 for the element test and by Read18 for the
            // xsi:type test.
            this.id1_PersistentSettings = base.Reader.NameTable.Add("PersistentSettings");
            this.id120_dateTime = base.Reader.NameTable.Add("dateTime");
            this.id142_Order = base.Reader.NameTable.Add("Order");
            this.id5_LastBackup = base.Reader.NameTable.Add("LastBackup");
            this.id141_ID = base.Reader.NameTable.Add("ID");
            this.id20_SystemMessage = base.Reader.NameTable.Add("SystemMessage");
            this.id10_RememberServer = base.Reader.NameTable.Add("RememberServer");
            this.id105_Indic01 = base.Reader.NameTable.Add("Indic01");
            this.id55_AdvancedMode = base.Reader.NameTable.Add("AdvancedMode");
            this.id7_LogSecurities = base.Reader.NameTable.Add("LogSecurities");
            this.id130_TimeError = base.Reader.NameTable.Add("TimeError");
            this.id109_TypeOfDB = base.Reader.NameTable.Add("TypeOfDB");
            this.id33_ValidNgzDBs = base.Reader.NameTable.Add("ValidNgzDBs");
            this.id106_Indic02 = base.Reader.NameTable.Add("Indic02");
            this.id60_EditBookFormDetails = base.Reader.NameTable.Add("EditBookFormDetails");
            this.id26_UpdateCheckInterval = base.Reader.NameTable.Add("UpdateCheckInterval");
            this.id124_ExchangeTZ = base.Reader.NameTable.Add("ExchangeTZ");
            this.id91_Height = base.Reader.NameTable.Add("Height");
            this.id77_DefaultBarStyle = base.Reader.NameTable.Add("DefaultBarStyle");
            this.id132_Packages = base.Reader.NameTable.Add("Packages");
            // The empty-string atom stands for no namespace; every element and type check above
            // requires the reported namespace to be this object.
            this.id2_Item = base.Reader.NameTable.Add("");
            this.id84_AutomaticUpdates = base.Reader.NameTable.Add("AutomaticUpdates");
            this.id34_AsxGroups = base.Reader.NameTable.Add("AsxGroups");
            this.id37_UserIndicators = base.Reader.NameTable.Add("UserIndicators");
            this.id114_PackageName = base.Reader.NameTable.Add("PackageName");
            this.id27_MainFormDetails = base.Reader.NameTable.Add("MainFormDetails");
            this.id113_PrimaryDB = base.Reader.NameTable.Add("PrimaryDB");
            this.id82_TabsArrangeSingleRow = base.Reader.NameTable.Add("TabsArrangeSingleRow");
            this.id74_QBDefaultExchangeID = base.Reader.NameTable.Add("QBDefaultExchangeID");
            this.id79_DefaultChartBarLoadState = base.Reader.NameTable.Add("DefaultChartBarLoadState");
            this.id39_SaveResponseIDS = base.Reader.NameTable.Add("SaveResponseIDS");
            this.id35_AutoHelpTopicsState = base.Reader.NameTable.Add("AutoHelpTopicsState");
            this.id139_DBList = base.Reader.NameTable.Add("DBList");
            // Shared by the three string lists; their items are recognised only as <string> in no
            // namespace.
            this.id24_string = base.Reader.NameTable.Add("string");
            this.id107_DBName = base.Reader.NameTable.Add("DBName");
            // Shared by PackageClass.Name and DbClass.Name.
            this.id134_Name = base.Reader.NameTable.Add("Name");
            this.id46_ShowBookToolbar = base.Reader.NameTable.Add("ShowBookToolbar");
            this.id128_TimeSpan = base.Reader.NameTable.Add("TimeSpan");
            this.id117_Note = base.Reader.NameTable.Add("Note");
            this.id41_UIShowCrossHairs = base.Reader.NameTable.Add("UIShowCrossHairs");
            this.id11_BakDir = base.Reader.NameTable.Add("BakDir");
            this.id21_WarningMessage = base.Reader.NameTable.Add("WarningMessage");
            this.id108_Active = base.Reader.NameTable.Add("Active");
            this.id115_EditionType = base.Reader.NameTable.Add("EditionType");
            this.id135_Licences = base.Reader.NameTable.Add("Licences");
            this.id133_PackageClass = base.Reader.NameTable.Add("PackageClass");
            this.id95_Eq01 = base.Reader.NameTable.Add("Eq01");
            // Serves as the item name in both database lists and as the ValidDBClass type name.
            this.id30_ValidDBClass = base.Reader.NameTable.Add("ValidDBClass");
            this.id43_UIShowCCRollovers = base.Reader.NameTable.Add("UIShowCCRollovers");
            this.id76_DefaultYAxisFormat = base.Reader.NameTable.Add("DefaultYAxisFormat");
            this.id111_EditionID = base.Reader.NameTable.Add("EditionID");
            this.id68_OnCandidateListID = base.Reader.NameTable.Add("OnCandidateListID");
            this.id116_KeyContents = base.Reader.NameTable.Add("KeyContents");
            this.id87_FormDetails = base.Reader.NameTable.Add("FormDetails");
            this.id140_DbClass = base.Reader.NameTable.Add("DbClass");
            this.id69_OnCategoryListID = base.Reader.NameTable.Add("OnCategoryListID");
            this.id22_ProgramVersions = base.Reader.NameTable.Add("ProgramVersions");
            this.id38_AutoHelpEnabled = base.Reader.NameTable.Add("AutoHelpEnabled");
            this.id15_ToolTipDate = base.Reader.NameTable.Add("ToolTipDate");
            this.id100_Eto02 = base.Reader.NameTable.Add("Eto02");
            this.id99_Eto01 = base.Reader.NameTable.Add("Eto01");
            this.id44_ShowMainToolbar = base.Reader.NameTable.Add("ShowMainToolbar");
            this.id71_OnCANDMarketListID = base.Reader.NameTable.Add("OnCANDMarketListID");
            this.id13_ChartToolTip = base.Reader.NameTable.Add("ChartToolTip");
            this.id75_DefaultRangeStyle = base.Reader.NameTable.Add("DefaultRangeStyle");
            this.id94_AsxUpdateGroups = base.Reader.NameTable.Add("AsxUpdateGroups");
            this.id8_FirstProgRun = base.Reader.NameTable.Add("FirstProgRun");
            this.id3_UpdateText = base.Reader.NameTable.Add("UpdateText");
            this.id47_ShowChartingToolbar = base.Reader.NameTable.Add("ShowChartingToolbar");
            this.id67_SelectedTab = base.Reader.NameTable.Add("SelectedTab");
            this.id118_PackageContents = base.Reader.NameTable.Add("PackageContents");
            this.id83_TabsDisplayNames = base.Reader.NameTable.Add("TabsDisplayNames");
            this.id53_LoadedBookSelTab = base.Reader.NameTable.Add("LoadedBookSelTab");
            this.id6_PropSaveFlag = base.Reader.NameTable.Add("PropSaveFlag");
        }
    }
}
