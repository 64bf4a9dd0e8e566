/*
 * Converts SubscriptionClass objects, with their PackageClass and DbClass children, to and from
 * XML through the XmlSerializer framework. The writer walks the object tree from the top down. It
 * emits SubscriptionClass, then a Packages wrapper holding one PackageClass element per package,
 * and each package holds a DBList wrapper of DbClass elements. The reader mirrors that nesting
 * with one method per type and compares element names by reference against strings that InitIDs
 * places in the reader's name table, so InitIDs must run before any Read method.
 * SubscriptionClassSerializer and XmlSerializerContract tie this reader and writer to the
 * SubscriptionClass type, with every element in the empty namespace.
 */
namespace Alvolix.Serializer {
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;
using System.Xml;
using System;

/// <summary>
/// Each Write method takes the element name and namespace to use, whether a null object becomes an
/// xsi:nil element, and whether an xsi:type attribute must be written.
/// </summary>
public class XmlSerializationWriterSubscriptionClass : System.Xml.Serialization.XmlSerializationWriter {

    /// <summary>
    /// A null root still produces a document, holding a nil SubscriptionClass element. A real root
    /// is written as a nullable element without xsi:type.
    /// </summary>
    public void Write5_SubscriptionClass(object o) {
        WriteStartDocument();
        
        if (o == null) {
            WriteNullTagLiteral(@"SubscriptionClass", @"");
            return;
        }
        
        TopLevelElement();
        Write4_SubscriptionClass(@"SubscriptionClass", @"", ((global::Alvolix.Subscriptions.SubscriptionClass)o), true, false);
    }

    void Write4_SubscriptionClass(string n, string ns, global::Alvolix.Subscriptions.SubscriptionClass o, bool isNullable, bool needType) {
        if (o == null) {
            if (isNullable) WriteNullTagLiteral(n, ns);
            return;
        }
        // Without xsi:type the reader can only rebuild the exact declared type, so an instance of
        // a derived type throws here instead of being written as its base.
        if (!needType) {
            System.Type t = o.GetType();
            if (!(t == typeof(global::Alvolix.Subscriptions.SubscriptionClass))) {
                throw CreateUnknownTypeException(o);
            }
        }

        WriteStartElement(n, ns, o, false, null);
        if (needType) WriteXsiType(@"SubscriptionClass", @"");
        {
            // A null Packages list writes no Packages element at all, while an empty list writes
            // an empty Packages element. Both read back as an empty list, because the reader
            // always creates one.
            global::System.Collections.Generic.List<global::Alvolix.Subscriptions.PackageClass> a = ((global::Alvolix.Subscriptions.SubscriptionClass)o).Packages;
            if (a != null) {
                WriteStartElement(@"Packages", @"", null, false);
                for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                    // Each list item becomes a PackageClass element. A null item is written as a
                    // nil PackageClass element rather than skipped, and Read4_SubscriptionClass
                    // turns it back into a null entry.
                    Write3_PackageClass(@"PackageClass", @"", ((global::Alvolix.Subscriptions.PackageClass)a[ia]), true, false);
                }
                WriteEndElement();
            }
        }
        WriteEndElement(o);
    }

    void Write3_PackageClass(string n, string ns, global::Alvolix.Subscriptions.PackageClass o, bool isNullable, bool needType) {
        if (o == null) {
            if (isNullable) WriteNullTagLiteral(n, ns);
            return;
        }
        if (!needType) {
            System.Type t = o.GetType();
            if (!(t == typeof(global::Alvolix.Subscriptions.PackageClass))) {
                throw CreateUnknownTypeException(o);
            }
        }

        // Child elements go out in the fixed order Name, Licences, Expiry, SubStart, Trial,
        // DBList. Read3_PackageClass tests each child against every name in turn, so it accepts
        // them in any order.
        WriteStartElement(n, ns, o, false, null);
        if (needType) WriteXsiType(@"PackageClass", @"");
        WriteElementString(@"Name", @"", ((global::Alvolix.Subscriptions.PackageClass)o).Name);
        // XmlConvert gives culture-invariant text: Licences 5 is written as 5, and Trial true is
        // written as lower-case true.
        WriteElementStringRaw(@"Licences", @"", System.Xml.XmlConvert.ToString((System.Int32)((global::Alvolix.Subscriptions.PackageClass)o).Licences));
        // Dates are formatted by the base class's FromDateTime and parsed back by ToDateTime in
        // Read3_PackageClass.
        WriteElementStringRaw(@"Expiry", @"", FromDateTime(((global::Alvolix.Subscriptions.PackageClass)o).Expiry));
        WriteElementStringRaw(@"SubStart", @"", FromDateTime(((global::Alvolix.Subscriptions.PackageClass)o).SubStart));
        WriteElementStringRaw(@"Trial", @"", System.Xml.XmlConvert.ToString((System.Boolean)((global::Alvolix.Subscriptions.PackageClass)o).Trial));
        {
            // DbListClass is walked through its ICollection Count and its own indexer. Each entry
            // becomes a DbClass element inside DBList, under the same null-list and null-item
            // rules as Packages.
            global::Alvolix.Subscriptions.DbListClass a = ((global::Alvolix.Subscriptions.PackageClass)o).DBList;
            if (a != null) {
                WriteStartElement(@"DBList", @"", null, false);
                for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                    Write2_DbClass(@"DbClass", @"", ((global::Alvolix.Subscriptions.DbClass)a[ia]), true, false);
                }
                WriteEndElement();
            }
        }
        WriteEndElement(o);
    }

    void Write2_DbClass(string n, string ns, global::Alvolix.Subscriptions.DbClass o, bool isNullable, bool needType) {
        if (o == null) {
            if (isNullable) WriteNullTagLiteral(n, ns);
            return;
        }
        if (!needType) {
            System.Type t = o.GetType();
            if (!(t == typeof(global::Alvolix.Subscriptions.DbClass))) {
                throw CreateUnknownTypeException(o);
            }
        }

        // DbClass writes Name, ID and Order in that order, with ID and Order as invariant integer
        // text.
        WriteStartElement(n, ns, o, false, null);
        if (needType) WriteXsiType(@"DbClass", @"");
        WriteElementString(@"Name", @"", ((global::Alvolix.Subscriptions.DbClass)o).Name);
        WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString((System.Int32)((global::Alvolix.Subscriptions.DbClass)o).ID));
        WriteElementStringRaw(@"Order", @"", System.Xml.XmlConvert.ToString((System.Int32)((global::Alvolix.Subscriptions.DbClass)o).Order));
        WriteEndElement(o);
    }

    /// <summary>
    /// Left empty, so this writer registers no type callbacks.
    /// </summary>
    protected override void InitCallbacks() {
    }
}

/// <summary>
/// Each Read method starts on the element it parses and returns with the reader just past that
/// element's end tag or self-closing tag.
/// </summary>
public class XmlSerializationReaderSubscriptionClass : System.Xml.Serialization.XmlSerializationReader {

    /// <summary>
    /// Throws if the root element has another name or namespace. If MoveToContent lands on a
    /// non-element node, that node goes to UnknownNode and the method returns null.
    /// </summary>
    public object Read5_SubscriptionClass() {
        object o = null;
        Reader.MoveToContent();
        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
            // Reference comparison works because LocalName and NamespaceURI come from the same
            // name table that InitIDs filled, so equal names are the same string instance.
            if (((object) Reader.LocalName == (object)id1_SubscriptionClass && (object) Reader.NamespaceURI == (object)id2_Item)) {
                o = Read4_SubscriptionClass(true, true);
            }
            else {
                throw CreateUnknownNodeException();
            }
        }
        else {
            UnknownNode(null, @":SubscriptionClass");
        }
        return (object)o;
    }

    global::Alvolix.Subscriptions.SubscriptionClass Read4_SubscriptionClass(bool isNullable, bool checkType) {
        // An xsi:type attribute is accepted only when it names SubscriptionClass in the empty
        // namespace. Any other type name throws before an object is built.
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        bool isNull = false;
        // For an xsi:nil element the method returns null, after the type check.
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)id1_SubscriptionClass && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else {
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
        }
        if (isNull) return null;
        // Packages is created before any child is read. A deserialized SubscriptionClass therefore
        // never has a null Packages, even when the element is self-closing or has no Packages
        // child.
        global::Alvolix.Subscriptions.SubscriptionClass ret = new global::Alvolix.Subscriptions.SubscriptionClass();
        if (((global::Alvolix.Subscriptions.SubscriptionClass)ret).Packages == null) {
            ((global::Alvolix.Subscriptions.SubscriptionClass)ret).Packages = new global::System.Collections.Generic.List<global::Alvolix.Subscriptions.PackageClass>();
        }
        global::System.Collections.Generic.List<global::Alvolix.Subscriptions.PackageClass> a_0 = ((global::Alvolix.Subscriptions.SubscriptionClass)ret).Packages;
        // Attributes other than namespace declarations are passed to UnknownNode rather than
        // failing the read.
        while (Reader.MoveToNextAttribute()) {
            if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode((object)ret);
            }
        }
        Reader.MoveToElement();
        // A self-closing element is skipped whole and returns the object with its empty list.
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return ret;
        }
        Reader.ReadStartElement();
        Reader.MoveToContent();
        // The saved ReaderCount and the iteration counter feed CheckReaderCount at the end of each
        // pass, which detects a loop that stops advancing the reader.
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        // Loops over child nodes until the SubscriptionClass end tag, or until the reader reports
        // no current node.
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // A second Packages element adds its PackageClass items to the same list rather
                // than replacing it.
                if ((object) Reader.LocalName == (object)id3_Packages && (object) Reader.NamespaceURI == (object)id2_Item) {
                    if (!ReadNull()) {
                        if (((global::Alvolix.Subscriptions.SubscriptionClass)ret).Packages == null) {
                            ((global::Alvolix.Subscriptions.SubscriptionClass)ret).Packages = new global::System.Collections.Generic.List<global::Alvolix.Subscriptions.PackageClass>();
                        }
                        global::System.Collections.Generic.List<global::Alvolix.Subscriptions.PackageClass> a_0_0 = ((global::Alvolix.Subscriptions.SubscriptionClass)ret).Packages;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations1 = 0;
                            int readerCount1 = ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object) Reader.LocalName == (object)id4_PackageClass && (object) Reader.NamespaceURI == (object)id2_Item) {
                                        // Each PackageClass is read as nullable with type
                                        // checking, so a nil item adds a null entry. a_0_0 cannot
                                        // be null here, since the list was just ensured.
                                        if (a_0_0 == null) Reader.Skip(); else a_0_0.Add(Read3_PackageClass(true, true));
                                    }
                                    else {
                                        UnknownNode(null, @":PackageClass");
                                    }
                                }
                                else {
                                    UnknownNode(null, @":PackageClass");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations1, ref readerCount1);
                            }
                            ReadEndElement();
                        }
                    }
                }
                else {
                    // Any other child element, or any non-element node at this level, goes to
                    // UnknownNode, and the loop then continues with the next node.
                    UnknownNode((object)ret, @":Packages");
                }
            }
            else {
                UnknownNode((object)ret, @":Packages");
            }
            Reader.MoveToContent();
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        // Consumes the SubscriptionClass end tag, leaving the caller on the following node.
        ReadEndElement();
        return ret;
    }

    global::Alvolix.Subscriptions.PackageClass Read3_PackageClass(bool isNullable, bool checkType) {
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        bool isNull = false;
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)id4_PackageClass && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else {
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
        }
        if (isNull) return null;
        // DBList is created up front for the same reason as Packages, so it is never null on a
        // deserialized package.
        global::Alvolix.Subscriptions.PackageClass ret = new global::Alvolix.Subscriptions.PackageClass();
        if (((global::Alvolix.Subscriptions.PackageClass)ret).DBList == null) {
            ((global::Alvolix.Subscriptions.PackageClass)ret).DBList = new global::Alvolix.Subscriptions.DbListClass();
        }
        global::Alvolix.Subscriptions.DbListClass a_5 = ((global::Alvolix.Subscriptions.PackageClass)ret).DBList;
        // There is one flag per single-valued child. Once Name, Licences, Expiry, SubStart or
        // Trial has been read, a repeat of that element fails its test and falls through to
        // UnknownNode, so the first occurrence wins. Children that never appear keep the value the
        // PackageClass constructor gave them.
        bool[] paramsRead = new bool[6];
        while (Reader.MoveToNextAttribute()) {
            if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode((object)ret);
            }
        }
        Reader.MoveToElement();
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return ret;
        }
        Reader.ReadStartElement();
        Reader.MoveToContent();
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (!paramsRead[0] && (object) Reader.LocalName == (object)id5_Name && (object) Reader.NamespaceURI == (object)id2_Item) {
                    ((global::Alvolix.Subscriptions.PackageClass)ret).Name = Reader.ReadElementString();
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object) Reader.LocalName == (object)id6_Licences && (object) Reader.NamespaceURI == (object)id2_Item) {
                    ((global::Alvolix.Subscriptions.PackageClass)ret).Licences = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object) Reader.LocalName == (object)id7_Expiry && (object) Reader.NamespaceURI == (object)id2_Item) {
                    ((global::Alvolix.Subscriptions.PackageClass)ret).Expiry = ToDateTime(Reader.ReadElementString());
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && (object) Reader.LocalName == (object)id8_SubStart && (object) Reader.NamespaceURI == (object)id2_Item) {
                    ((global::Alvolix.Subscriptions.PackageClass)ret).SubStart = ToDateTime(Reader.ReadElementString());
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object) Reader.LocalName == (object)id9_Trial && (object) Reader.NamespaceURI == (object)id2_Item) {
                    ((global::Alvolix.Subscriptions.PackageClass)ret).Trial = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                    paramsRead[4] = true;
                }
                else if ((object) Reader.LocalName == (object)id10_DBList && (object) Reader.NamespaceURI == (object)id2_Item) {
                    if (!ReadNull()) {
                        if (((global::Alvolix.Subscriptions.PackageClass)ret).DBList == null) {
                            ((global::Alvolix.Subscriptions.PackageClass)ret).DBList = new global::Alvolix.Subscriptions.DbListClass();
                        }
                        global::Alvolix.Subscriptions.DbListClass a_5_0 = ((global::Alvolix.Subscriptions.PackageClass)ret).DBList;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations1 = 0;
                            int readerCount1 = ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object) Reader.LocalName == (object)id11_DbClass && (object) Reader.NamespaceURI == (object)id2_Item) {
                                        // A nil DbClass element adds a null entry to DBList,
                                        // matching how the writer emits null entries.
                                        if (a_5_0 == null) Reader.Skip(); else a_5_0.Add(Read2_DbClass(true, true));
                                    }
                                    else {
                                        UnknownNode(null, @":DbClass");
                                    }
                                }
                                else {
                                    UnknownNode(null, @":DbClass");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations1, ref readerCount1);
                            }
                            ReadEndElement();
                        }
                    }
                }
                else {
                    // The string lists the expected child names and is passed to UnknownNode for
                    // its report on the unexpected node.
                    UnknownNode((object)ret, @":Name, :Licences, :Expiry, :SubStart, :Trial, :DBList");
                }
            }
            else {
                UnknownNode((object)ret, @":Name, :Licences, :Expiry, :SubStart, :Trial, :DBList");
            }
            Reader.MoveToContent();
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        ReadEndElement();
        return ret;
    }

    global::Alvolix.Subscriptions.DbClass Read2_DbClass(bool isNullable, bool checkType) {
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        bool isNull = false;
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)id11_DbClass && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else {
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
        }
        if (isNull) return null;
        // Follows the same pattern as Read3_PackageClass, but DbClass has no list child, so only
        // flags and scalar values are involved.
        global::Alvolix.Subscriptions.DbClass ret = new global::Alvolix.Subscriptions.DbClass();
        // Flags for Name, ID and Order, in that order. A repeated element falls through to
        // UnknownNode, and ID or Order text that is not an integer makes XmlConvert.ToInt32 throw.
        bool[] paramsRead = new bool[3];
        while (Reader.MoveToNextAttribute()) {
            if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode((object)ret);
            }
        }
        Reader.MoveToElement();
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return ret;
        }
        Reader.ReadStartElement();
        Reader.MoveToContent();
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (!paramsRead[0] && (object) Reader.LocalName == (object)id5_Name && (object) Reader.NamespaceURI == (object)id2_Item) {
                    ((global::Alvolix.Subscriptions.DbClass)ret).Name = Reader.ReadElementString();
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object) Reader.LocalName == (object)id12_ID && (object) Reader.NamespaceURI == (object)id2_Item) {
                    ((global::Alvolix.Subscriptions.DbClass)ret).ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object) Reader.LocalName == (object)id13_Order && (object) Reader.NamespaceURI == (object)id2_Item) {
                    ((global::Alvolix.Subscriptions.DbClass)ret).Order = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                    paramsRead[2] = true;
                }
                else {
                    UnknownNode((object)ret, @":Name, :ID, :Order");
                }
            }
            else {
                UnknownNode((object)ret, @":Name, :ID, :Order");
            }
            Reader.MoveToContent();
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        ReadEndElement();
        return ret;
    }

    protected override void InitCallbacks() {
    }

    /// <summary>
    /// These names are filled by InitIDs and used in every reference comparison above. id2_Item is
    /// the namespace that every element in this format is matched against.
    /// </summary>
    string id2_Item;
    string id12_ID;
    string id9_Trial;
    string id11_DbClass;
    string id6_Licences;
    string id5_Name;
    string id4_PackageClass;
    string id1_SubscriptionClass;
    string id3_Packages;
    string id7_Expiry;
    string id10_DBList;
    string id13_Order;
    string id8_SubStart;

    /// <summary>
    /// NameTable.Add returns the table's single stored instance of each name, which is what lets
    /// the Read methods compare names by reference. It must therefore run before any Read method.
    /// </summary>
    protected override void InitIDs() {
        id2_Item = Reader.NameTable.Add(@"");
        id12_ID = Reader.NameTable.Add(@"ID");
        id9_Trial = Reader.NameTable.Add(@"Trial");
        id11_DbClass = Reader.NameTable.Add(@"DbClass");
        id6_Licences = Reader.NameTable.Add(@"Licences");
        id5_Name = Reader.NameTable.Add(@"Name");
        id4_PackageClass = Reader.NameTable.Add(@"PackageClass");
        id1_SubscriptionClass = Reader.NameTable.Add(@"SubscriptionClass");
        id3_Packages = Reader.NameTable.Add(@"Packages");
        id7_Expiry = Reader.NameTable.Add(@"Expiry");
        id10_DBList = Reader.NameTable.Add(@"DBList");
        id13_Order = Reader.NameTable.Add(@"Order");
        id8_SubStart = Reader.NameTable.Add(@"SubStart");
    }
}

/// <summary>
/// Binds the base XmlSerializer to this file's reader and writer, returning a new instance each
/// time the base class asks for one.
/// </summary>
public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
    protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
        return new XmlSerializationReaderSubscriptionClass();
    }
    protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
        return new XmlSerializationWriterSubscriptionClass();
    }
}

public sealed class SubscriptionClassSerializer : XmlSerializer1 {

    /// <summary>
    /// Checks for a SubscriptionClass start element in the empty namespace. IsStartElement first
    /// moves past whitespace, comments and processing instructions.
    /// </summary>
    public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
        return xmlReader.IsStartElement(@"SubscriptionClass", @"");
    }

    /// <summary>
    /// The writer passed in comes from CreateWriter, so it is always this file's writer type and
    /// the cast holds. The same holds for the reader in Deserialize.
    /// </summary>
    protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
        ((XmlSerializationWriterSubscriptionClass)writer).Write5_SubscriptionClass(objectToSerialize);
    }

    protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
        return ((XmlSerializationReaderSubscriptionClass)reader).Read5_SubscriptionClass();
    }
}

public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        /// <summary>
        /// Each get returns a new reader or writer instance, so callers do not share parsing or
        /// writing state.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderSubscriptionClass(); } }
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterSubscriptionClass(); } }
        
        System.Collections.Hashtable readMethods = null;
        /// <summary>
        /// Maps the key string for SubscriptionClass to the name of its read entry method,
        /// Read5_SubscriptionClass.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
            // The table is built in a local first and stored only when complete, so another thread
            // never sees a half-filled table. If two threads race, either table may be kept, and
            // both hold the same entry.
            if (readMethods == null) {
                global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                _tmp[@"Alvolix.Subscriptions.SubscriptionClass::"] = @"Read5_SubscriptionClass";
                if (readMethods == null) readMethods = _tmp;
            }
            return readMethods;
            }
        }
        
        System.Collections.Hashtable writeMethods = null;
        /// <summary>
        /// Same lazy, build-then-store pattern as ReadMethods, mapping the same key to
        /// Write5_SubscriptionClass.
        /// </summary>
        public override global::System.Collections.Hashtable WriteMethods {
            get {
            if (writeMethods == null) {
                global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                _tmp[@"Alvolix.Subscriptions.SubscriptionClass::"] = @"Write5_SubscriptionClass";
                if (writeMethods == null) writeMethods = _tmp;
            }
            return writeMethods;
            }
        }
        
        System.Collections.Hashtable typedSerializers = null;
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
            if (typedSerializers == null) {
                global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                // Uses Add rather than the indexer, which is harmless here because the table is
                // new and the key cannot already exist.
                _tmp.Add(@"Alvolix.Subscriptions.SubscriptionClass::", new SubscriptionClassSerializer());
                if (typedSerializers == null) typedSerializers = _tmp;
            }
            return typedSerializers;
            }
        }
        
        /// <summary>
        /// Only SubscriptionClass is supported. GetSerializer returns null for every other type, so
        /// a caller must check CanSerialize first or handle null.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(global::Alvolix.Subscriptions.SubscriptionClass)) return true;
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(global::Alvolix.Subscriptions.SubscriptionClass)) return new SubscriptionClassSerializer();
            return null;
        }
        
    }
}
