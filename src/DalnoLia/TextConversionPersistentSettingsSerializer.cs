/*
 * Reads the XML written by XmlSerializationWriterTextConversionPersistentSettings back into a
 * TextConversionPersistentSettings object, and connects both classes to XmlSerializer. Read3_Item
 * checks the root element and calls Read2_Item, which fills the object from child elements given
 * in any order. Each FieldNames item goes through Read1_Object, which picks its result type from
 * the item's xsi:type. Every name comparison is by reference against strings that InitIDs atomizes
 * in the reader's name table, so InitIDs must run before any Read method. XmlSerializer1,
 * TextConversionPersistentSettingsSerializer and XmlSerializerContract expose this reader and the
 * writer for this one type.
 */
namespace DalnoLia {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Holds one atomized string per element name, type name or namespace it recognizes. InitIDs
    /// fills these fields, and the Read methods compare them with Reader.LocalName and NamespaceURI
    /// using reference equality. That comparison only works because both sides come from the same
    /// NameTable.
    /// </summary>
    public class XmlSerializationReaderTextConversionPersistentSettings : System.Xml.Serialization.XmlSerializationReader {
        private string id14_UseQuotes;
        private string id9_PathSource;
        private string id6_boolean;
        private string id5_Checked;
        private string id10_PathDest;
        private string id13_UseHeaders;
        /// <summary>
        /// The atomized empty namespace. Every element name and xsi:type in this reader is matched
        /// against it.
        /// </summary>
        private string id2_Item;
        private string id12_DateFormat;
        private string id25_FormTop;
        private string id27_ArrayOfBoolean;
        private string id11_Extension;
        private string id22_FormWidth;
        private string id16_DecSepIndex;
        private string id19_dpPrice;
        private string id7_ExcludeFolders;
        private string id15_FieldDelimIndex;
        private string id24_FormLeft;
        private string id21_dpOi;
        private string id28_ArrayOfString;
        /// <summary>
        /// Serves both as the root element name and as the type name checked in xsi:type
        /// attributes.
        /// </summary>
        private string id1_Item;
        private string id20_dpVol;
        private string id18_FromDate;
        /// <summary>
        /// Only Read1_Object uses this name, together with the two array type names below, and only
        /// when it checks an item's xsi:type.
        /// </summary>
        private string id26_ArrayOfAnyType;
        private string id17_FixedFieldWidth;
        private string id3_FieldNames;
        private string id4_anyType;
        private string id23_FormHeight;
        private string id8_string;
        
        /// <summary>
        /// Returns the settings object. It returns null when the root carries xsi:nil or when the
        /// current content node is not an element. A root element with any other name or namespace
        /// throws through CreateUnknownNodeException.
        /// </summary>
        public object Read3_Item() {
            object o = null;
            // Skips the declaration, comments and whitespace, so the check below sees the first
            // real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(this.id1_Item)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Both flags are on: a root with xsi:nil gives null, and any xsi:type on the
                    // root must name this type.
                    o = this.Read2_Item(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // Non-element content is passed to UnknownNode, which reports it through the
                // serializer's unknown-node events; o stays null.
                UnknownNode(null, ":TextConversionPersistentSettings");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// isNullable lets xsi:nil yield null, and checkType makes a mismatched xsi:type throw. Any
        /// object this method returns has non-null FieldNames, Checked and ExcludeFolders lists,
        /// because they are created before any child is read.
        /// </summary>
        private DalnoLia.TextConversionPersistentSettings Read2_Item(bool isNullable, bool checkType) {
            // GetXsiType reads the xsi:type attribute if one is present. When checkType is false,
            // the attribute is ignored entirely.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // An xsi:type is allowed only when it names this same type in the empty namespace. Any
            // other value, such as a derived or foreign type, throws.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((object)(xsiType.Name) != (object)(this.id1_Item) 
                        || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            // The xsi:type check runs before this return, so a nil root that carries a wrong type
            // still throws.
            if (isNull) {
                return null;
            }
            // The lists are created up front, so a document without FieldNames, Checked or
            // ExcludeFolders still yields empty lists rather than null.
            DalnoLia.TextConversionPersistentSettings o = new DalnoLia.TextConversionPersistentSettings();
            if ((o.FieldNames == null)) {
                o.FieldNames = new System.Collections.Generic.List<object>();
            }
            _ = o.FieldNames;
            if ((o.Checked == null)) {
                o.Checked = new System.Collections.Generic.List<bool>();
            }
            _ = o.Checked;
            if ((o.ExcludeFolders == null)) {
                o.ExcludeFolders = new System.Collections.Generic.List<string>();
            }
            _ = o.ExcludeFolders;
            // Holds one flag per member in declaration order. Slots 3 to 19 mark scalars already
            // read, so a repeated scalar element falls through to UnknownNode instead of
            // overwriting the first value. Slots 0 to 2 are never set, so repeated list elements
            // append: two Checked elements holding 2 and 3 booleans give a list of 5.
            bool[] paramsRead = new bool[20];
            // Any attribute on the root other than a namespace declaration is reported as unknown
            // and not stored.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            // Returns the reader to the element node, which the attribute loop moved off, before
            // testing for an empty element.
            Reader.MoveToElement();
            // A self-closing root yields default values: empty lists, null strings, false flags,
            // zero integers and DateTime.MinValue.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Steps inside the root; MoveToContent then skips whitespace and comments to reach the
            // first child.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // whileIterations1 and readerCount1 let CheckReaderCount detect a pass through the
            // loop that did not advance the reader.
            int whileIterations1 = 0;
            int readerCount1 = base.ReaderCount;
            // Children are accepted in any order. The loop ends at the root's end tag or at the
            // end of input.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // In FieldNames, each anyType child is added through Read1_Object, so every
                    // item keeps the runtime type named in its xsi:type.
                    if (((object)(Reader.LocalName) == (object)(this.id3_FieldNames) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // ReadNull consumes an xsi:nil wrapper and returns true, which leaves the
                        // list as it was created above.
                        if (!ReadNull()) {
                            if ((o.FieldNames == null)) {
                                o.FieldNames = new System.Collections.Generic.List<object>();
                            }
                            System.Collections.Generic.List<object> a_0 = o.FieldNames;
                            // An empty wrapper adds nothing. Skip moves past it, so ReadEndElement
                            // is not called for it.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id4_anyType) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            if ((a_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Both flags are passed as true, so a nil item adds
                                                // null and a typed item adds a value of that type.
                                                a_0.Add(this.Read1_Object(true, true));
                                            }
                                        }
                                        else {
                                            // Children with other names are reported and skipped
                                            // without ending the list.
                                            UnknownNode(null, ":anyType");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":anyType");
                                    }
                                    // Skips whitespace so the loop condition sees the next child
                                    // or the end tag.
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                // Consumes the wrapper's end tag, so the outer loop resumes at the
                                // next sibling.
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Checked uses the same wrapper layout as FieldNames. Each boolean child
                        // is parsed with XmlConvert.ToBoolean, which accepts true, false, 1 and 0
                        // and throws FormatException for any other text.
                        if (((object)(Reader.LocalName) == (object)(this.id5_Checked) 
                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            if (!ReadNull()) {
                                if ((o.Checked == null)) {
                                    o.Checked = new System.Collections.Generic.List<bool>();
                                }
                                System.Collections.Generic.List<bool> a_1 = o.Checked;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations3 = 0;
                                    int readerCount3 = base.ReaderCount;
                                    while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                        if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            if (((object)(Reader.LocalName) == (object)(this.id6_boolean) 
                                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                // ReadElementString returns the element's text and
                                                // moves past its end tag.
                                                a_1.Add(System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString()));
                                            }
                                            else {
                                                UnknownNode(null, ":boolean");
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":boolean");
                                        }
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref whileIterations3, ref readerCount3);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else {
                            // In ExcludeFolders, a string child with xsi:nil set to true adds null
                            // and a normal child adds its text. This keeps item positions the same
                            // as when they were written.
                            if (((object)(Reader.LocalName) == (object)(this.id7_ExcludeFolders) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                if (!ReadNull()) {
                                    if ((o.ExcludeFolders == null)) {
                                        o.ExcludeFolders = new System.Collections.Generic.List<string>();
                                    }
                                    System.Collections.Generic.List<string> a_2 = o.ExcludeFolders;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations4 = 0;
                                        int readerCount4 = base.ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((object)(Reader.LocalName) == (object)(this.id8_string) 
                                                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                    // ReadNull consumes a nil item, so it contributes
                                                    // null rather than an empty string.
                                                    if (ReadNull()) {
                                                        a_2.Add(((string)(null)));
                                                    }
                                                    else {
                                                        a_2.Add(Reader.ReadElementString());
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, ":string");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, ":string");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations4, ref readerCount4);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // Each scalar member is taken only the first time its name
                                // appears, guarded by its paramsRead slot. Strings are stored
                                // exactly as read, so an empty element gives an empty string
                                // rather than null.
                                if (((paramsRead[3] == false) 
                                            && ((object)(Reader.LocalName) == (object)(this.id9_PathSource) 
                                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                    // For example, a second PathSource element finds paramsRead[3]
                                    // already true, matches no branch, and is skipped by the
                                    // UnknownNode call at the end of the chain.
                                    o.PathSource = Reader.ReadElementString();
                                    paramsRead[3] = true;
                                }
                                else {
                                    if (((paramsRead[4] == false) 
                                                && ((object)(Reader.LocalName) == (object)(this.id10_PathDest) 
                                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                        o.PathDest = Reader.ReadElementString();
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if (((paramsRead[5] == false) 
                                                    && ((object)(Reader.LocalName) == (object)(this.id11_Extension) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                            o.Extension = Reader.ReadElementString();
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            if (((paramsRead[6] == false) 
                                                        && ((object)(Reader.LocalName) == (object)(this.id12_DateFormat) 
                                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                o.DateFormat = Reader.ReadElementString();
                                                paramsRead[6] = true;
                                            }
                                            else {
                                                if (((paramsRead[7] == false) 
                                                            && ((object)(Reader.LocalName) == (object)(this.id13_UseHeaders) 
                                                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                    // UseHeaders and UseQuotes go through
                                                    // XmlConvert.ToBoolean, so invalid text throws
                                                    // FormatException and aborts the whole read.
                                                    o.UseHeaders = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                                    paramsRead[7] = true;
                                                }
                                                else {
                                                    if (((paramsRead[8] == false) 
                                                                && ((object)(Reader.LocalName) == (object)(this.id14_UseQuotes) 
                                                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                        o.UseQuotes = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                                        paramsRead[8] = true;
                                                    }
                                                    else {
                                                        if (((paramsRead[9] == false) 
                                                                    && ((object)(Reader.LocalName) == (object)(this.id15_FieldDelimIndex) 
                                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                            // Integers are parsed with XmlConvert.ToInt32. It
                                                            // throws FormatException for non-numeric text and
                                                            // OverflowException outside the Int32 range, for
                                                            // example 2147483648.
                                                            o.FieldDelimIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                            paramsRead[9] = true;
                                                        }
                                                        else {
                                                            if (((paramsRead[10] == false) 
                                                                        && ((object)(Reader.LocalName) == (object)(this.id16_DecSepIndex) 
                                                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                // No range check is made here, so any Int32 is
                                                                // stored, including negative index values.
                                                                o.DecSepIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                paramsRead[10] = true;
                                                            }
                                                            else {
                                                                if (((paramsRead[11] == false) 
                                                                            && ((object)(Reader.LocalName) == (object)(this.id17_FixedFieldWidth) 
                                                                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                    o.FixedFieldWidth = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                    paramsRead[11] = true;
                                                                }
                                                                else {
                                                                    if (((paramsRead[12] == false) 
                                                                                && ((object)(Reader.LocalName) == (object)(this.id18_FromDate) 
                                                                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                        // Parsed by XmlSerializationReader.ToDateTime, which
                                                                        // reads the text the writer produced with
                                                                        // XmlConvert.ToString.
                                                                        o.FromDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.ReadElementString());
                                                                        paramsRead[12] = true;
                                                                    }
                                                                    else {
                                                                        if (((paramsRead[13] == false) 
                                                                                    && ((object)(Reader.LocalName) == (object)(this.id19_dpPrice) 
                                                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                            // dpPrice, dpVol and dpOi are stored as read, with
                                                                            // no range check.
                                                                            o.dpPrice = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                            paramsRead[13] = true;
                                                                        }
                                                                        else {
                                                                            if (((paramsRead[14] == false) 
                                                                                        && ((object)(Reader.LocalName) == (object)(this.id20_dpVol) 
                                                                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                                o.dpVol = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                                paramsRead[14] = true;
                                                                            }
                                                                            else {
                                                                                if (((paramsRead[15] == false) 
                                                                                            && ((object)(Reader.LocalName) == (object)(this.id21_dpOi) 
                                                                                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                                    o.dpOi = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                                    paramsRead[15] = true;
                                                                                }
                                                                                else {
                                                                                    if (((paramsRead[16] == false) 
                                                                                                && ((object)(Reader.LocalName) == (object)(this.id22_FormWidth) 
                                                                                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                                        // Form size and position values are stored
                                                                                        // unchanged, and negative numbers are accepted.
                                                                                        o.FormWidth = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                                        paramsRead[16] = true;
                                                                                    }
                                                                                    else {
                                                                                        if (((paramsRead[17] == false) 
                                                                                                    && ((object)(Reader.LocalName) == (object)(this.id23_FormHeight) 
                                                                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                                            o.FormHeight = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                                            paramsRead[17] = true;
                                                                                        }
                                                                                        else {
                                                                                            if (((paramsRead[18] == false) 
                                                                                                        && ((object)(Reader.LocalName) == (object)(this.id24_FormLeft) 
                                                                                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                                                o.FormLeft = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                                                paramsRead[18] = true;
                                                                                            }
                                                                                            else {
                                                                                                if (((paramsRead[19] == false) 
                                                                                                            && ((object)(Reader.LocalName) == (object)(this.id25_FormTop) 
                                                                                                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                                                                                                    o.FormTop = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                                                    paramsRead[19] = true;
                                                                                                }
                                                                                                else {
                                                                                                    // An unmatched or repeated element is reported with
                                                                                                    // the list of expected names and skipped. The object
                                                                                                    // keeps everything read so far.
                                                                                                    UnknownNode(((object)(o)), ":FieldNames, :Checked, :ExcludeFolders, :PathSource, :PathDest, :Extension, :DateFormat," +
                                                                                                            " :UseHeaders, :UseQuotes, :FieldDelimIndex, :DecSepIndex, :FixedFieldWidth, :FromDate," +
                                                                                                            " :dpPrice, :dpVol, :dpOi, :FormWidth, :FormHeight, :FormLeft, :FormTop");
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    // Text or other non-element content directly under the root is reported and
                    // skipped in the same way.
                    UnknownNode(((object)(o)), ":FieldNames, :Checked, :ExcludeFolders, :PathSource, :PathDest, :Extension, :DateFormat, " +
                            ":UseHeaders, :UseQuotes, :FieldDelimIndex, :DecSepIndex, :FixedFieldWidth, :FromDate, :dpPrice, :dpVol, :dpOi, :FormWidth" +
                            ", :FormHeight, :FormLeft, :FormTop");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the root end tag, so the reader sits after the settings element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one list item whose type is decided by its xsi:type. Within this reader it is
        /// always called with both flags true, from the FieldNames loop and from its own
        /// ArrayOfAnyType branch. Nested arrays can therefore go as deep as the document does.
        /// </summary>
        private object Read1_Object(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // With type checking on, every path returns inside this block; the code after it runs
            // only when checkType is false.
            if (checkType) {
                // A nil item that has an xsi:type goes to ReadTypedNull; one without an xsi:type
                // is plain null.
                if (isNull) {
                    if ((xsiType != null)) {
                        return ReadTypedNull(xsiType);
                    }
                    else {
                        return null;
                    }
                }
                // With no xsi:type, the element is read as xs:anyType by ReadTypedPrimitive.
                if ((xsiType == null)) {
                    return ReadTypedPrimitive(new System.Xml.XmlQualifiedName("anyType", "http://www.w3.org/2001/XMLSchema"));
                }
                // An xsi:type naming the settings type reads a nested settings object. checkType
                // is passed as false because the type has already been matched here.
                if (((object)(xsiType.Name) == (object)(this.id1_Item) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
                    return this.Read2_Item(isNullable, false);
                }
                // For ArrayOfAnyType, a List<object> is built from anyType children by calling
                // this method again for each child.
                if (((object)(xsiType.Name) == (object)(this.id26_ArrayOfAnyType) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
                    // o is created only when the element is not nil, so a nil array returns null
                    // while a present array returns a list.
                    System.Collections.Generic.List<object> o = null;
                    if (!ReadNull()) {
                        if ((o == null)) {
                            o = new System.Collections.Generic.List<object>();
                        }
                        System.Collections.Generic.List<object> a_0_0 = o;
                        // A self-closing array element returns an empty list.
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations5 = 0;
                            int readerCount5 = base.ReaderCount;
                            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(this.id4_anyType) 
                                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                        if ((a_0_0 == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            a_0_0.Add(this.Read1_Object(true, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":anyType");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":anyType");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations5, ref readerCount5);
                            }
                            ReadEndElement();
                        }
                    }
                    return ((object)(o));
                }
                // For ArrayOfBoolean, a List<bool> is built the same way as the Checked member,
                // with the same XmlConvert.ToBoolean parsing.
                if (((object)(xsiType.Name) == (object)(this.id27_ArrayOfBoolean) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
                    System.Collections.Generic.List<bool> o = null;
                    if (!ReadNull()) {
                        if ((o == null)) {
                            o = new System.Collections.Generic.List<bool>();
                        }
                        System.Collections.Generic.List<bool> a_1_0 = o;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations6 = 0;
                            int readerCount6 = base.ReaderCount;
                            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(this.id6_boolean) 
                                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                        a_1_0.Add(System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString()));
                                    }
                                    else {
                                        UnknownNode(null, ":boolean");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":boolean");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations6, ref readerCount6);
                            }
                            ReadEndElement();
                        }
                    }
                    return ((object)(o));
                }
                // For ArrayOfString, a List<string> is built, keeping nil children as null
                // entries.
                if (((object)(xsiType.Name) == (object)(this.id28_ArrayOfString) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
                    System.Collections.Generic.List<string> o = null;
                    if (!ReadNull()) {
                        if ((o == null)) {
                            o = new System.Collections.Generic.List<string>();
                        }
                        System.Collections.Generic.List<string> a_2_0 = o;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations7 = 0;
                            int readerCount7 = base.ReaderCount;
                            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(this.id8_string) 
                                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                        if (ReadNull()) {
                                            a_2_0.Add(((string)(null)));
                                        }
                                        else {
                                            a_2_0.Add(Reader.ReadElementString());
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":string");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":string");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations7, ref readerCount7);
                            }
                            ReadEndElement();
                        }
                    }
                    return ((object)(o));
                }
                else {
                    // Any other xsi:type is passed to ReadTypedPrimitive, which returns the
                    // matching primitive value, for example a boxed int for xsd:int.
                    return this.ReadTypedPrimitive(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            // Without type checking, the item becomes a bare object. Its attributes and children
            // are reported as unknown and skipped, so only its presence, or null for nil, is kept.
            object obj = new object();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(obj)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return obj;
            }
            // Every child of an untyped object element is reported and skipped; none is stored.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(obj, "");
                }
                else {
                    UnknownNode(obj, "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            ReadEndElement();
            return obj;
        }
        
        /// <summary>
        /// Left empty because every type this reader handles is read inline, so there are no
        /// callbacks to register.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's NameTable and keeps the returned instance. The reference
        /// comparisons in the Read methods depend on these exact instances, so a field left unset
        /// here never matches any node.
        /// </summary>
        protected override void InitIDs() {
            this.id14_UseQuotes = Reader.NameTable.Add("UseQuotes");
            this.id9_PathSource = Reader.NameTable.Add("PathSource");
            this.id6_boolean = Reader.NameTable.Add("boolean");
            this.id5_Checked = Reader.NameTable.Add("Checked");
            this.id10_PathDest = Reader.NameTable.Add("PathDest");
            this.id13_UseHeaders = Reader.NameTable.Add("UseHeaders");
            // The empty namespace. All element names and type names here are matched without a
            // namespace.
            this.id2_Item = Reader.NameTable.Add("");
            this.id12_DateFormat = Reader.NameTable.Add("DateFormat");
            this.id25_FormTop = Reader.NameTable.Add("FormTop");
            this.id27_ArrayOfBoolean = Reader.NameTable.Add("ArrayOfBoolean");
            this.id11_Extension = Reader.NameTable.Add("Extension");
            this.id22_FormWidth = Reader.NameTable.Add("FormWidth");
            this.id16_DecSepIndex = Reader.NameTable.Add("DecSepIndex");
            this.id19_dpPrice = Reader.NameTable.Add("dpPrice");
            this.id7_ExcludeFolders = Reader.NameTable.Add("ExcludeFolders");
            this.id15_FieldDelimIndex = Reader.NameTable.Add("FieldDelimIndex");
            this.id24_FormLeft = Reader.NameTable.Add("FormLeft");
            this.id21_dpOi = Reader.NameTable.Add("dpOi");
            this.id28_ArrayOfString = Reader.NameTable.Add("ArrayOfString");
            this.id1_Item = Reader.NameTable.Add("TextConversionPersistentSettings");
            this.id20_dpVol = Reader.NameTable.Add("dpVol");
            this.id18_FromDate = Reader.NameTable.Add("FromDate");
            this.id26_ArrayOfAnyType = Reader.NameTable.Add("ArrayOfAnyType");
            this.id17_FixedFieldWidth = Reader.NameTable.Add("FixedFieldWidth");
            this.id3_FieldNames = Reader.NameTable.Add("FieldNames");
            this.id4_anyType = Reader.NameTable.Add("anyType");
            this.id23_FormHeight = Reader.NameTable.Add("FormHeight");
            this.id8_string = Reader.NameTable.Add("string");
        }
    }
    
        /// <summary>
        /// Pairs this reader with the writer class. Each CreateReader or CreateWriter call returns
        /// a fresh instance, so no parse or write state is shared between calls.
        /// </summary>
        public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
            protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
                return new XmlSerializationReaderTextConversionPersistentSettings();
            }
            
            protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
                return new XmlSerializationWriterTextConversionPersistentSettings();
            }
        }
    
    public sealed class TextConversionPersistentSettingsSerializer : XmlSerializer1 {

        /// <summary>
        /// IsStartElement moves to content and then checks for a TextConversionPersistentSettings
        /// element in the empty namespace. Any other root gives false.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"TextConversionPersistentSettings", @"");
        }

        /// <summary>
        /// Casts the writer to the matching writer class; a writer of any other class makes the
        /// cast throw InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterTextConversionPersistentSettings)(writer)).Write3_Item(objectToSerialize);
        }

        /// <summary>
        /// Returns null for a nil root or for non-element content, just as Read3_Item does; the
        /// cast requires the matching reader class.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderTextConversionPersistentSettings)(reader)).Read3_Item();
        }
    }

    /// <summary>
    /// Maps the settings type to the reader, writer and serializer in this file through the
    /// XmlSerializerImplementation members.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// These tables are built on first use; null means a table has not been built yet.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Each get returns a new reader rather than a shared one.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderTextConversionPersistentSettings();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterTextConversionPersistentSettings();
            }
        }
        
        /// <summary>
        /// Maps the type key to the name of the reader's entry method. The table is filled in a
        /// local variable and assigned to the field only once complete, so the field never refers
        /// to a half-filled table. Two racing callers may each build one, and the tables are
        /// equivalent.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value must match the method name Read3_Item exactly, since the entry is
                    // looked up by name.
                    _tmp["DalnoLia.TextConversionPersistentSettings::"] = "Read3_Item";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <summary>
        /// Built lazily in the same way as ReadMethods, but naming Write3_Item.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["DalnoLia.TextConversionPersistentSettings::"] = "Write3_Item";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Built lazily in the same way; the single serializer created here is kept in the table
        /// once the field is set.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("DalnoLia.TextConversionPersistentSettings::", new TextConversionPersistentSettingsSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only an exact type match returns true, so a subclass gives false, in line with the
        /// writer's exact-type check.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(TextConversionPersistentSettings))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer on each call for the settings type, and null for any other
        /// type, including subclasses.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(TextConversionPersistentSettings))) {
                return new TextConversionPersistentSettingsSerializer();
            }
            return null;
        }
    }
}
