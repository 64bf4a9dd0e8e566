/*
 * Turns an Alvolix.PersistentSettings object and the objects it holds into XML through the
 * XmlSerializationWriter base class, with one private writer for each nested type.
 * Write19_PersistentSettings is the entry point. It starts the document, then hands the root to
 * Write18_PersistentSettings, which writes each property in a fixed order and passes nested
 * objects, lists and enum values to the other Write methods. The order of calls is the order of
 * elements in the output. Several settings are left out when they hold one particular value. All
 * output goes to the XmlWriter held by the base class.
 */
namespace Alvolix {
    using System;
    
    
    /// <summary>
    /// Declares no fields of its own, so the only state the methods share, such as the output
    /// writer, lives in the XmlSerializationWriter base class.
    /// </summary>
    public class XmlSerializationWriterPersistentSettings : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point. o is typed as object and cast to PersistentSettings when the
        /// argument for Write18_PersistentSettings is evaluated, so a non-null object of another
        /// type throws InvalidCastException before the root element is opened.
        /// </summary>
        public void Write19_PersistentSettings(object o) {
            // The document is started first, so a null root still gets a complete document.
            this.WriteStartDocument();
            // A null settings object still produces a document: one PersistentSettings element
            // marked xsi:nil="true".
            if ((o == null)) {
                this.WriteNullTagLiteral("PersistentSettings", "");
                return;
            }
            this.TopLevelElement();
            // isNullable true with needType false: the root gets no xsi:type attribute, so its
            // runtime type must be exactly PersistentSettings.
            this.Write18_PersistentSettings("PersistentSettings", "", ((Alvolix.PersistentSettings)(o)), true, false);
        }

        /// <summary>
        /// Writes one PersistentSettings element named n in namespace ns. isNullable decides
        /// whether a null object becomes a nil element or nothing. needType false demands the exact
        /// type, while needType true adds an xsi:type attribute instead.
        /// </summary>
        private void Write18_PersistentSettings(string n, string ns, Alvolix.PersistentSettings o, bool isNullable, bool needType) {
            // A null object with isNullable false writes nothing, so the surrounding document
            // simply lacks this element.
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // Without an xsi:type attribute a reader can only recognise PersistentSettings itself.
            // A derived instance is therefore rejected with the exception from
            // CreateUnknownTypeException rather than written as the base type.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.PersistentSettings))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            // Opens the element. The WriteEndElement(o) at the end of the method closes it, so any
            // early return has to happen before this call.
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PersistentSettings", "");
            }
            // Value types are converted with XmlConvert.ToString and written raw, without
            // escaping, because the text is already in XML Schema form: booleans as "true" or
            // "false", ints as invariant digits such as "-1".
            this.WriteElementStringRaw("UpdateText", "", System.Xml.XmlConvert.ToString(((bool)(o.UpdateText))));
            this.WriteElementStringRaw("SortType", "", System.Xml.XmlConvert.ToString(((int)(o.SortType))));
            // FromDateTime formats the date as xs:dateTime text. These date fields are written on
            // every call, whatever their value.
            this.WriteElementStringRaw("LastBackup", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.LastBackup));
            this.WriteElementStringRaw("PropSaveFlag", "", System.Xml.XmlConvert.ToString(((int)(o.PropSaveFlag))));
            this.WriteElementStringRaw("LogSecurities", "", System.Xml.XmlConvert.ToString(((bool)(o.LogSecurities))));
            this.WriteElementStringRaw("FirstProgRun", "", System.Xml.XmlConvert.ToString(((bool)(o.FirstProgRun))));
            this.WriteElementStringRaw("TesterCat", "", System.Xml.XmlConvert.ToString(((int)(o.TesterCat))));
            this.WriteElementStringRaw("RememberServer", "", System.Xml.XmlConvert.ToString(((bool)(o.RememberServer))));
            // Strings go through WriteElementString, which escapes characters such as < and &. A
            // null string produces no element at all rather than an empty one.
            this.WriteElementString("BakDir", "", ((string)(o.BakDir)));
            this.WriteElementString("LastVersionRun", "", ((string)(o.LastVersionRun)));
            this.WriteElementStringRaw("ChartToolTip", "", System.Xml.XmlConvert.ToString(((bool)(o.ChartToolTip))));
            this.WriteElementStringRaw("ToolTipLevel", "", System.Xml.XmlConvert.ToString(((int)(o.ToolTipLevel))));
            this.WriteElementStringRaw("ToolTipDate", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.ToolTipDate));
            this.WriteElementStringRaw("ToolTipCounter", "", System.Xml.XmlConvert.ToString(((int)(o.ToolTipCounter))));
            this.WriteElementStringRaw("LastSubsNotification", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.LastSubsNotification));
            this.WriteElementStringRaw("UseAsyncUpdateDownload", "", System.Xml.XmlConvert.ToString(((bool)(o.UseAsyncUpdateDownload))));
            this.WriteElementStringRaw("UseAsyncHistoryDownload", "", System.Xml.XmlConvert.ToString(((bool)(o.UseAsyncHistoryDownload))));
            this.WriteElementString("SystemMessage", "", ((string)(o.SystemMessage)));
            this.WriteElementString("WarningMessage", "", ((string)(o.WarningMessage)));
            this.WriteElementString("ProgramVersions", "", ((string)(o.ProgramVersions)));
            // This list pattern recurs below. A null list writes no wrapper element. An empty list
            // writes an empty AmibrokerWatchLists element. Otherwise each item is written inside
            // the wrapper in list order.
            System.Collections.Generic.List<string> a15 = ((System.Collections.Generic.List<string>)(o.AmibrokerWatchLists));
            if ((a15 != null)) {
                this.WriteStartElement("AmibrokerWatchLists", "", null, false);
                for (int ia15 = 0; (ia15 < a15.Count); ia15 = (ia15 + 1)) {
                    // Each entry becomes a string element, and a null entry is kept as a string
                    // element with xsi:nil="true", so positions survive. Example: ["A", null]
                    // gives two string children, the second one nil.
                    this.WriteNullableStringLiteral("string", "", a15[ia15]);
                }
                this.WriteEndElement();
            }
            this.WriteElementString("DbFriendlyNames", "", ((string)(o.DbFriendlyNames)));
            this.WriteElementStringRaw("UpdateCheckInterval", "", System.Xml.XmlConvert.ToString(((int)(o.UpdateCheckInterval))));
            // Write3_FormDetails has no null branch and calls GetType on its argument, so
            // MainFormDetails must be non-null when the settings are written.
            this.Write3_FormDetails("MainFormDetails", "", ((Alvolix.FormDetails)(o.MainFormDetails)), false);
            // isNullable is false here, so a null Subscription writes nothing. Null items inside
            // the lists, by contrast, become nil elements.
            this.Write6_SubscriptionClass("Subscription", "", ((Alvolix.Subscriptions.SubscriptionClass)(o.Subscription)), false, false);
            // ValidHistoryDBs and ValidNgzDBs use the same item writer and the same item name,
            // ValidDBClass. Only the wrapper element tells the two lists apart in the output.
            System.Collections.Generic.List<Alvolix.ValidDBClass> a22 = ((System.Collections.Generic.List<Alvolix.ValidDBClass>)(o.ValidHistoryDBs));
            if ((a22 != null)) {
                this.WriteStartElement("ValidHistoryDBs", "", null, false);
                for (int ia22 = 0; (ia22 < a22.Count); ia22 = (ia22 + 1)) {
                    // isNullable true: a null entry in the list is written as a nil ValidDBClass
                    // element instead of being dropped.
                    this.Write8_ValidDBClass("ValidDBClass", "", a22[ia22], true, false);
                }
                this.WriteEndElement();
            }
            System.Collections.Generic.List<Alvolix.EditionClass> a26 = ((System.Collections.Generic.List<Alvolix.EditionClass>)(o.Editions));
            if ((a26 != null)) {
                this.WriteStartElement("Editions", "", null, false);
                for (int ia26 = 0; (ia26 < a26.Count); ia26 = (ia26 + 1)) {
                    this.Write12_EditionClass("EditionClass", "", a26[ia26], true, false);
                }
                this.WriteEndElement();
            }
            System.Collections.Generic.List<Alvolix.ValidDBClass> a30 = ((System.Collections.Generic.List<Alvolix.ValidDBClass>)(o.ValidNgzDBs));
            if ((a30 != null)) {
                this.WriteStartElement("ValidNgzDBs", "", null, false);
                for (int ia30 = 0; (ia30 < a30.Count); ia30 = (ia30 + 1)) {
                    this.Write8_ValidDBClass("ValidDBClass", "", a30[ia30], true, false);
                }
                this.WriteEndElement();
            }
            // A null AsxGroups is left out, since isNullable is false.
            this.Write13_AsxUpdateGroups("AsxGroups", "", ((Alvolix.AsxUpdateGroups)(o.AsxGroups)), false, false);
            // The ArrayList is untyped, so each item is cast to AutoHelpStateObject while writing.
            // An item of any other type throws InvalidCastException partway through, after earlier
            // elements have already been written.
            System.Collections.ArrayList a31 = ((System.Collections.ArrayList)(o.AutoHelpTopicsState));
            if ((a31 != null)) {
                this.WriteStartElement("AutoHelpTopicsState", "", null, false);
                for (int ia31 = 0; (ia31 < a31.Count); ia31 = (ia31 + 1)) {
                    this.Write14_AutoHelpStateObject("AutoHelpStateObject", "", ((Alvolix.AutoHelpStateObject)(a31[ia31])), true, false);
                }
                this.WriteEndElement();
            }
            System.Collections.ArrayList a34 = ((System.Collections.ArrayList)(o.UserIndicators));
            if ((a34 != null)) {
                this.WriteStartElement("UserIndicators", "", null, false);
                for (int ia34 = 0; (ia34 < a34.Count); ia34 = (ia34 + 1)) {
                    // Items are cast to string. A non-string item throws InvalidCastException,
                    // while a null item becomes a nil string element.
                    this.WriteNullableStringLiteral("string", "", ((string)(a34[ia34])));
                }
                this.WriteEndElement();
            }
            // AutoHelpEnabled is written only when it is false; when true, the element is left
            // out. The same pattern recurs below for bool, int and enum settings: the element
            // appears only when the value differs from the one in the condition.
            if ((o.AutoHelpEnabled != true)) {
                this.WriteElementStringRaw("AutoHelpEnabled", "", System.Xml.XmlConvert.ToString(((bool)(o.AutoHelpEnabled))));
            }
            System.Collections.ArrayList a36 = ((System.Collections.ArrayList)(o.SaveResponseIDS));
            if ((a36 != null)) {
                this.WriteStartElement("SaveResponseIDS", "", null, false);
                for (int ia36 = 0; (ia36 < a36.Count); ia36 = (ia36 + 1)) {
                    // Each item is unboxed as int, so the list must hold boxed ints; a boxed long,
                    // for example, throws InvalidCastException. Example: 3 and 7 give
                    // <SaveResponseIDS><int>3</int><int>7</int></SaveResponseIDS>.
                    this.WriteElementStringRaw("int", "", System.Xml.XmlConvert.ToString(((int)(a36[ia36]))));
                }
                this.WriteEndElement();
            }
            this.WriteElementStringRaw("UIShowCrossHairs", "", System.Xml.XmlConvert.ToString(((bool)(o.UIShowCrossHairs))));
            this.WriteElementStringRaw("UIShowCursorLabel", "", System.Xml.XmlConvert.ToString(((bool)(o.UIShowCursorLabel))));
            this.WriteElementStringRaw("UIShowCCRollovers", "", System.Xml.XmlConvert.ToString(((bool)(o.UIShowCCRollovers))));
            this.WriteElementStringRaw("ShowMainToolbar", "", System.Xml.XmlConvert.ToString(((bool)(o.ShowMainToolbar))));
            // ShowSimpleBookToolbar is skipped when true. ShowMainToolbar and ShowBookToolbar
            // around it are written for either value.
            if ((o.ShowSimpleBookToolbar != true)) {
                this.WriteElementStringRaw("ShowSimpleBookToolbar", "", System.Xml.XmlConvert.ToString(((bool)(o.ShowSimpleBookToolbar))));
            }
            this.WriteElementStringRaw("ShowBookToolbar", "", System.Xml.XmlConvert.ToString(((bool)(o.ShowBookToolbar))));
            if ((o.ShowChartingToolbar != true)) {
                this.WriteElementStringRaw("ShowChartingToolbar", "", System.Xml.XmlConvert.ToString(((bool)(o.ShowChartingToolbar))));
            }
            if ((o.ShowQuickBookToolbar != true)) {
                this.WriteElementStringRaw("ShowQuickBookToolbar", "", System.Xml.XmlConvert.ToString(((bool)(o.ShowQuickBookToolbar))));
            }
            if ((o.ShowStatusBar != true)) {
                this.WriteElementStringRaw("ShowStatusBar", "", System.Xml.XmlConvert.ToString(((bool)(o.ShowStatusBar))));
            }
            // Both null and an empty string skip the element, so the output cannot tell an empty
            // position from a missing one.
            if (((o.DistWindowPosition != null) 
                        && (o.DistWindowPosition.Length != 0))) {
                this.WriteElementString("DistWindowPosition", "", ((string)(o.DistWindowPosition)));
            }
            // Example: a DistWindowSplitter of 200 writes no element, while 250 writes
            // <DistWindowSplitter>250</DistWindowSplitter>.
            if ((o.DistWindowSplitter != 200)) {
                this.WriteElementStringRaw("DistWindowSplitter", "", System.Xml.XmlConvert.ToString(((int)(o.DistWindowSplitter))));
            }
            this.WriteElementString("LoadedBooks", "", ((string)(o.LoadedBooks)));
            // -1 is the value left out here: a LoadedBookSelTab of 0 is written as "0", but -1
            // leaves no element.
            if ((o.LoadedBookSelTab != -1)) {
                this.WriteElementStringRaw("LoadedBookSelTab", "", System.Xml.XmlConvert.ToString(((int)(o.LoadedBookSelTab))));
            }
            // This is the opposite of the toolbar toggles above. MultiLineTabs, and AdvancedMode
            // below it, appear only when true, so false is shown by the element being absent.
            if ((o.MultiLineTabs == true)) {
                this.WriteElementStringRaw("MultiLineTabs", "", System.Xml.XmlConvert.ToString(((bool)(o.MultiLineTabs))));
            }
            if ((o.AdvancedMode == true)) {
                this.WriteElementStringRaw("AdvancedMode", "", System.Xml.XmlConvert.ToString(((bool)(o.AdvancedMode))));
            }
            this.WriteElementStringRaw("BookOpenMethod", "", System.Xml.XmlConvert.ToString(((int)(o.BookOpenMethod))));
            this.WriteElementStringRaw("TabbedBookMode", "", System.Xml.XmlConvert.ToString(((bool)(o.TabbedBookMode))));
            this.WriteElementString("BookHistory", "", ((string)(o.BookHistory)));
            this.WriteElementString("DockingLayout", "", ((string)(o.DockingLayout)));
            // These two FormDetails properties go through the same writer as MainFormDetails, so
            // each must also be non-null.
            this.Write3_FormDetails("EditBookFormDetails", "", ((Alvolix.FormDetails)(o.EditBookFormDetails)), false);
            this.Write3_FormDetails("LibraryFormDetails", "", ((Alvolix.FormDetails)(o.LibraryFormDetails)), false);
            this.WriteElementStringRaw("ShowAreaType", "", System.Xml.XmlConvert.ToString(((int)(o.ShowAreaType))));
            if ((o.DblClickZoomler == true)) {
                this.WriteElementStringRaw("DblClickZoomler", "", System.Xml.XmlConvert.ToString(((bool)(o.DblClickZoomler))));
            }
            if ((o.EditBookShowAsSymbol == true)) {
                this.WriteElementStringRaw("EditBookShowAsSymbol", "", System.Xml.XmlConvert.ToString(((bool)(o.EditBookShowAsSymbol))));
            }
            // Zero is the value left out for these index and ID settings. Example: Combo1Index 2
            // writes "2", while 0 writes nothing.
            if ((o.Combo1Index != 0)) {
                this.WriteElementStringRaw("Combo1Index", "", System.Xml.XmlConvert.ToString(((int)(o.Combo1Index))));
            }
            if ((o.Combo2Index != 0)) {
                this.WriteElementStringRaw("Combo2Index", "", System.Xml.XmlConvert.ToString(((int)(o.Combo2Index))));
            }
            if ((o.SelectedTab != 0)) {
                this.WriteElementStringRaw("SelectedTab", "", System.Xml.XmlConvert.ToString(((int)(o.SelectedTab))));
            }
            if ((o.OnCandidateListID != 0)) {
                this.WriteElementStringRaw("OnCandidateListID", "", System.Xml.XmlConvert.ToString(((int)(o.OnCandidateListID))));
            }
            if ((o.OnCategoryListID != 0)) {
                this.WriteElementStringRaw("OnCategoryListID", "", System.Xml.XmlConvert.ToString(((int)(o.OnCategoryListID))));
            }
            if ((o.OnCATMarketListID != 0)) {
                this.WriteElementStringRaw("OnCATMarketListID", "", System.Xml.XmlConvert.ToString(((int)(o.OnCATMarketListID))));
            }
            if ((o.OnCANDMarketListID != 0)) {
                this.WriteElementStringRaw("OnCANDMarketListID", "", System.Xml.XmlConvert.ToString(((int)(o.OnCANDMarketListID))));
            }
            // CCLibraryView is left out at 1, not at 0 like the fields just above.
            if ((o.CCLibraryView != 1)) {
                this.WriteElementStringRaw("CCLibraryView", "", System.Xml.XmlConvert.ToString(((int)(o.CCLibraryView))));
            }
            if ((o.ShowSimpleCCRuleset != true)) {
                this.WriteElementStringRaw("ShowSimpleCCRuleset", "", System.Xml.XmlConvert.ToString(((bool)(o.ShowSimpleCCRuleset))));
            }
            // QBDefaultExchangeID is left out at -1, so an ID of 0 is still written.
            if ((o.QBDefaultExchangeID != -1)) {
                this.WriteElementStringRaw("QBDefaultExchangeID", "", System.Xml.XmlConvert.ToString(((int)(o.QBDefaultExchangeID))));
            }
            // An enum setting is compared with one named member. Only when it differs is it turned
            // into a member name by the matching helper, and an enum holding an undefined number
            // throws in that helper.
            if ((o.DefaultRangeStyle != Alvolix.DefaultRangeStyleType.Date)) {
                this.WriteElementString("DefaultRangeStyle", "", this.Write15_DefaultRangeStyleType(o.DefaultRangeStyle));
            }
            // DefaultYAxisFormat is an int left out at 3. Example: 3 writes nothing, while 2
            // writes "2".
            if ((o.DefaultYAxisFormat != 3)) {
                this.WriteElementStringRaw("DefaultYAxisFormat", "", System.Xml.XmlConvert.ToString(((int)(o.DefaultYAxisFormat))));
            }
            if ((o.DefaultBarStyle != Alvolix.DefaultBarStyleType.OHLC)) {
                this.WriteElementString("DefaultBarStyle", "", this.Write16_DefaultBarStyleType(o.DefaultBarStyle));
            }
            // DefaultRestoreBars is left out at 150. Example: 150 writes nothing, while 300 writes
            // "300".
            if ((o.DefaultRestoreBars != 150)) {
                this.WriteElementStringRaw("DefaultRestoreBars", "", System.Xml.XmlConvert.ToString(((int)(o.DefaultRestoreBars))));
            }
            if ((o.DefaultChartBarLoadState != Alvolix.DefaultChartBarLoadStateType.ShowByPeriod)) {
                this.WriteElementString("DefaultChartBarLoadState", "", this.Write17_DefaultChartBarLoadStateType(o.DefaultChartBarLoadState));
            }
            if ((o.ChartModeSync == true)) {
                this.WriteElementStringRaw("ChartModeSync", "", System.Xml.XmlConvert.ToString(((bool)(o.ChartModeSync))));
            }
            // The tab settings and AutomaticUpdates are written only when false. SyncUIColorToBook
            // below is written only when true.
            if ((o.TabsVisShow != true)) {
                this.WriteElementStringRaw("TabsVisShow", "", System.Xml.XmlConvert.ToString(((bool)(o.TabsVisShow))));
            }
            if ((o.TabsArrangeSingleRow != true)) {
                this.WriteElementStringRaw("TabsArrangeSingleRow", "", System.Xml.XmlConvert.ToString(((bool)(o.TabsArrangeSingleRow))));
            }
            if ((o.TabsDisplayNames != true)) {
                this.WriteElementStringRaw("TabsDisplayNames", "", System.Xml.XmlConvert.ToString(((bool)(o.TabsDisplayNames))));
            }
            if ((o.AutomaticUpdates != true)) {
                this.WriteElementStringRaw("AutomaticUpdates", "", System.Xml.XmlConvert.ToString(((bool)(o.AutomaticUpdates))));
            }
            if ((o.SyncUIColorToBook == true)) {
                this.WriteElementStringRaw("SyncUIColorToBook", "", System.Xml.XmlConvert.ToString(((bool)(o.SyncUIColorToBook))));
            }
            // The element name AdjustSchemeColor is fixed here, while its value comes from the
            // XmlAdjustSchemeColor property, so the two names can change independently.
            this.WriteElementString("AdjustSchemeColor", "", ((string)(o.XmlAdjustSchemeColor)));
            // Closes the PersistentSettings element opened for the same object at the start of the
            // method.
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Maps each of the three named DefaultChartBarLoadStateType members to its name. Any other
        /// number cast into the enum falls to the default branch.
        /// </summary>
        private string Write17_DefaultChartBarLoadStateType(Alvolix.DefaultChartBarLoadStateType v) {
            string s = null;
            switch (v) {
                case Alvolix.DefaultChartBarLoadStateType.ShowByPeriod:
                    s = "ShowByPeriod";
                    break;
                case Alvolix.DefaultChartBarLoadStateType.ShowAll:
                    s = "ShowAll";
                    break;
                case Alvolix.DefaultChartBarLoadStateType.AskUser:
                    s = "AskUser";
                    break;
                default:
                    // The exception carries the numeric value in invariant culture, so
                    // (DefaultChartBarLoadStateType)9 reports "9", and no string is returned.
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Alvolix.DefaultChartBarLoadStateType");
            }
            return s;
        }

        /// <summary>
        /// Only OHLC and HLC have names here. Any other value throws, reporting its number and the
        /// enum's full name.
        /// </summary>
        private string Write16_DefaultBarStyleType(Alvolix.DefaultBarStyleType v) {
            string s = null;
            switch (v) {
                case Alvolix.DefaultBarStyleType.OHLC:
                    s = "OHLC";
                    break;
                case Alvolix.DefaultBarStyleType.HLC:
                    s = "HLC";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Alvolix.DefaultBarStyleType");
            }
            return s;
        }

        /// <summary>
        /// Only Date and Bars have names here. Date itself never reaches this method from Write18,
        /// because that value is skipped there.
        /// </summary>
        private string Write15_DefaultRangeStyleType(Alvolix.DefaultRangeStyleType v) {
            string s = null;
            switch (v) {
                case Alvolix.DefaultRangeStyleType.Date:
                    s = "Date";
                    break;
                case Alvolix.DefaultRangeStyleType.Bars:
                    s = "Bars";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Alvolix.DefaultRangeStyleType");
            }
            return s;
        }

        /// <summary>
        /// Has no isNullable parameter and no null branch. When needType is false, o.GetType() is
        /// the first use of o, so callers must pass a non-null FormDetails.
        /// </summary>
        private void Write3_FormDetails(string n, string ns, Alvolix.FormDetails o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.FormDetails))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("FormDetails", "");
            }
            // Writes the children in the order Left, Width, Top, Height, then State, each written
            // unconditionally.
            this.WriteElementStringRaw("Left", "", System.Xml.XmlConvert.ToString(((int)(o.Left))));
            this.WriteElementStringRaw("Width", "", System.Xml.XmlConvert.ToString(((int)(o.Width))));
            this.WriteElementStringRaw("Top", "", System.Xml.XmlConvert.ToString(((int)(o.Top))));
            this.WriteElementStringRaw("Height", "", System.Xml.XmlConvert.ToString(((int)(o.Height))));
            // State is written as a FormWindowState name. An undefined number throws here, after
            // the four size elements have already been written.
            this.WriteElementString("State", "", this.Write1_FormWindowState(o.State));
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Turns the Windows Forms window state into its name: Normal, Minimized or Maximized.
        /// </summary>
        private string Write1_FormWindowState(System.Windows.Forms.FormWindowState v) {
            string s = null;
            switch (v) {
                case System.Windows.Forms.FormWindowState.Normal:
                    s = "Normal";
                    break;
                case System.Windows.Forms.FormWindowState.Minimized:
                    s = "Minimized";
                    break;
                case System.Windows.Forms.FormWindowState.Maximized:
                    s = "Maximized";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "System.Windows.Forms.FormWindowState");
            }
            return s;
        }

        /// <summary>
        /// Follows the same null and type rules as Write18_PersistentSettings. The list loop calls
        /// it with isNullable true, so a null item becomes a nil AutoHelpStateObject element.
        /// </summary>
        private void Write14_AutoHelpStateObject(string n, string ns, Alvolix.AutoHelpStateObject o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.AutoHelpStateObject))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AutoHelpStateObject", "");
            }
            // Each item holds only an int TopicID and a bool State, both always written.
            this.WriteElementStringRaw("TopicID", "", System.Xml.XmlConvert.ToString(((int)(o.TopicID))));
            this.WriteElementStringRaw("State", "", System.Xml.XmlConvert.ToString(((bool)(o.State))));
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Writes the twelve boolean flags of AsxUpdateGroups in pairs, each one unconditionally. A
        /// null object is left out when called from Write18, because isNullable is false there.
        /// </summary>
        private void Write13_AsxUpdateGroups(string n, string ns, Alvolix.AsxUpdateGroups o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.AsxUpdateGroups))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AsxUpdateGroups", "");
            }
            this.WriteElementStringRaw("Eq01", "", System.Xml.XmlConvert.ToString(((bool)(o.Eq01))));
            this.WriteElementStringRaw("Eq02", "", System.Xml.XmlConvert.ToString(((bool)(o.Eq02))));
            this.WriteElementStringRaw("Idx01", "", System.Xml.XmlConvert.ToString(((bool)(o.Idx01))));
            this.WriteElementStringRaw("Idx02", "", System.Xml.XmlConvert.ToString(((bool)(o.Idx02))));
            this.WriteElementStringRaw("Eto01", "", System.Xml.XmlConvert.ToString(((bool)(o.Eto01))));
            this.WriteElementStringRaw("Eto02", "", System.Xml.XmlConvert.ToString(((bool)(o.Eto02))));
            this.WriteElementStringRaw("IntBearing01", "", System.Xml.XmlConvert.ToString(((bool)(o.IntBearing01))));
            this.WriteElementStringRaw("IntBearing02", "", System.Xml.XmlConvert.ToString(((bool)(o.IntBearing02))));
            this.WriteElementStringRaw("War01", "", System.Xml.XmlConvert.ToString(((bool)(o.War01))));
            this.WriteElementStringRaw("War02", "", System.Xml.XmlConvert.ToString(((bool)(o.War02))));
            this.WriteElementStringRaw("Indic01", "", System.Xml.XmlConvert.ToString(((bool)(o.Indic01))));
            this.WriteElementStringRaw("Indic02", "", System.Xml.XmlConvert.ToString(((bool)(o.Indic02))));
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Used for both lists of valid databases. Each element holds a name, an active flag, a
        /// database type and a download flag.
        /// </summary>
        private void Write8_ValidDBClass(string n, string ns, Alvolix.ValidDBClass o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.ValidDBClass))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ValidDBClass", "");
            }
            // A null DBName writes no DBName element, so an entry can lack it while still carrying
            // Active, TypeOfDB and DownloadHistory.
            this.WriteElementString("DBName", "", ((string)(o.DBName)));
            this.WriteElementStringRaw("Active", "", System.Xml.XmlConvert.ToString(((bool)(o.Active))));
            // The database type is written as a member name; a number outside the enum throws in
            // Write7_DBType.
            this.WriteElementString("TypeOfDB", "", this.Write7_DBType(o.TypeOfDB));
            this.WriteElementStringRaw("DownloadHistory", "", System.Xml.XmlConvert.ToString(((bool)(o.DownloadHistory))));
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Writes the lowercase member names price, core and custom, exactly as the enum spells
        /// them.
        /// </summary>
        private string Write7_DBType(Alvolix.DBType v) {
            string s = null;
            switch (v) {
                case Alvolix.DBType.price:
                    s = "price";
                    break;
                case Alvolix.DBType.core:
                    s = "core";
                    break;
                case Alvolix.DBType.custom:
                    s = "custom";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Alvolix.DBType");
            }
            return s;
        }

        /// <summary>
        /// Writes one edition entry: ints and strings, two lists, a nested time-zone object, an
        /// enum code, a time span and two dates. The children are written in that order.
        /// </summary>
        private void Write12_EditionClass(string n, string ns, Alvolix.EditionClass o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.EditionClass))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("EditionClass", "");
            }
            this.WriteElementStringRaw("EditionID", "", System.Xml.XmlConvert.ToString(((int)(o.EditionID))));
            this.WriteElementStringRaw("EditionGroup", "", System.Xml.XmlConvert.ToString(((int)(o.EditionGroup))));
            this.WriteElementString("PrimaryDB", "", ((string)(o.PrimaryDB)));
            this.WriteElementString("PackageName", "", ((string)(o.PackageName)));
            this.WriteElementString("EditionType", "", ((string)(o.EditionType)));
            this.WriteElementString("KeyContents", "", ((string)(o.KeyContents)));
            this.WriteElementString("Note", "", ((string)(o.Note)));
            // PackageContents follows the same rules as AmibrokerWatchLists. A null list writes no
            // wrapper, and null entries become nil string elements.
            System.Collections.Generic.List<string> a44 = ((System.Collections.Generic.List<string>)(o.PackageContents));
            if ((a44 != null)) {
                this.WriteStartElement("PackageContents", "", null, false);
                for (int ia44 = 0; (ia44 < a44.Count); ia44 = (ia44 + 1)) {
                    this.WriteNullableStringLiteral("string", "", a44[ia44]);
                }
                this.WriteEndElement();
            }
            // Each holiday becomes a dateTime child in list order. DateTime is a struct, so no
            // entry can be null.
            System.Collections.Generic.List<System.DateTime> a46 = ((System.Collections.Generic.List<System.DateTime>)(o.HolidayList));
            if ((a46 != null)) {
                this.WriteStartElement("HolidayList", "", null, false);
                for (int ia46 = 0; (ia46 < a46.Count); ia46 = (ia46 + 1)) {
                    this.WriteElementStringRaw("dateTime", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(a46[ia46]));
                }
                this.WriteEndElement();
            }
            this.WriteElementStringRaw("UpdateAttempts", "", System.Xml.XmlConvert.ToString(((int)(o.UpdateAttempts))));
            this.WriteElementStringRaw("JustUpdated", "", System.Xml.XmlConvert.ToString(((bool)(o.JustUpdated))));
            // isNullable false, so a null Tzi leaves no Tzi element in the edition.
            this.Write10_UnixTimeZoneInfo("Tzi", "", ((Alvolix.UnixTzi.UnixTimeZoneInfo)(o.Tzi)), false, false);
            // ExchangeTZ is written as one of six codes from Write11_TZI, and an undefined value
            // throws.
            this.WriteElementString("ExchangeTZ", "", this.Write11_TZI(o.ExchangeTZ));
            // The TimeSpan is passed by value, so there is no null case for ExchangeUpdateTime.
            this.Write9_TimeSpan("ExchangeUpdateTime", "", o.ExchangeUpdateTime, false);
            this.WriteElementStringRaw("ExchangeUpdateDateTime", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.ExchangeUpdateDateTime));
            this.WriteElementStringRaw("LocalUpdateDateTime", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.LocalUpdateDateTime));
            this.WriteEndElement(o);
        }

        /// <summary>
        /// o is a struct and is boxed for GetType, which yields System.TimeSpan, so the type check
        /// here cannot fail.
        /// </summary>
        private void Write9_TimeSpan(string n, string ns, System.TimeSpan o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(System.TimeSpan))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TimeSpan", "");
            }
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Maps the six named TZI members to their three-letter codes. Any other value reaches the
        /// default branch and throws with its number.
        /// </summary>
        private string Write11_TZI(Alvolix.UnixTzi.TZI v) {
            string s = null;
            switch (v) {
                case Alvolix.UnixTzi.TZI.AUD:
                    s = "AUD";
                    break;
                case Alvolix.UnixTzi.TZI.USA:
                    s = "USA";
                    break;
                case Alvolix.UnixTzi.TZI.RSA:
                    s = "RSA";
                    break;
                case Alvolix.UnixTzi.TZI.SIN:
                    s = "SIN";
                    break;
                case Alvolix.UnixTzi.TZI.EUR:
                    s = "EUR";
                    break;
                case Alvolix.UnixTzi.TZI.UTC:
                    s = "UTC";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Alvolix.UnixTzi.TZI");
            }
            return s;
        }

        /// <summary>
        /// Follows the same null and type rules as the other object writers. Its one child,
        /// TimeError, is handed to Write9_TimeSpan.
        /// </summary>
        private void Write10_UnixTimeZoneInfo(string n, string ns, Alvolix.UnixTzi.UnixTimeZoneInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.UnixTzi.UnixTimeZoneInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("UnixTimeZoneInfo", "");
            }
            this.Write9_TimeSpan("TimeError", "", o.TimeError, false);
            this.WriteEndElement(o);
        }

        /// <summary>
        /// A SubscriptionClass element holds only the Packages list. When that list is null, the
        /// Subscription element is written with no children.
        /// </summary>
        private void Write6_SubscriptionClass(string n, string ns, Alvolix.Subscriptions.SubscriptionClass o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.Subscriptions.SubscriptionClass))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("SubscriptionClass", "");
            }
            System.Collections.Generic.List<Alvolix.Subscriptions.PackageClass> a48 = ((System.Collections.Generic.List<Alvolix.Subscriptions.PackageClass>)(o.Packages));
            if ((a48 != null)) {
                this.WriteStartElement("Packages", "", null, false);
                for (int ia48 = 0; (ia48 < a48.Count); ia48 = (ia48 + 1)) {
                    // isNullable true: a null package in the list is written as a nil PackageClass
                    // element.
                    this.Write5_PackageClass("PackageClass", "", a48[ia48], true, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Writes one package: name, licence count, expiry and start dates, trial flag, then its
        /// database list.
        /// </summary>
        private void Write5_PackageClass(string n, string ns, Alvolix.Subscriptions.PackageClass o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.Subscriptions.PackageClass))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PackageClass", "");
            }
            this.WriteElementString("Name", "", ((string)(o.Name)));
            this.WriteElementStringRaw("Licences", "", System.Xml.XmlConvert.ToString(((int)(o.Licences))));
            this.WriteElementStringRaw("Expiry", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.Expiry));
            this.WriteElementStringRaw("SubStart", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.SubStart));
            this.WriteElementStringRaw("Trial", "", System.Xml.XmlConvert.ToString(((bool)(o.Trial))));
            // DBList has the type DbListClass and is walked by Count and its indexer. Each item
            // goes to Write4_DbClass, where null becomes a nil DbClass element.
            Alvolix.Subscriptions.DbListClass a54 = ((Alvolix.Subscriptions.DbListClass)(o.DBList));
            if ((a54 != null)) {
                this.WriteStartElement("DBList", "", null, false);
                for (int ia54 = 0; (ia54 < a54.Count); ia54 = (ia54 + 1)) {
                    this.Write4_DbClass("DbClass", "", a54[ia54], true, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Writes one database reference: Name, then ID and Order. The name is dropped when null,
        /// while both ints are always written.
        /// </summary>
        private void Write4_DbClass(string n, string ns, Alvolix.Subscriptions.DbClass o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Alvolix.Subscriptions.DbClass))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }

            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("DbClass", "");
            }
            this.WriteElementString("Name", "", ((string)(o.Name)));
            this.WriteElementStringRaw("ID", "", System.Xml.XmlConvert.ToString(((int)(o.ID))));
            this.WriteElementStringRaw("Order", "", System.Xml.XmlConvert.ToString(((int)(o.Order))));
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Overrides the abstract base method. Nothing is registered, so the base class holds no
        /// callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
