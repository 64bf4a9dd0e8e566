/*
 * Converts one TextConversionPersistentSettings object into XML. Write3_Item opens the document
 * and handles a null root, then hands the object to Write2_Item. Write2_Item writes the root
 * element and its children in a fixed order: first the three lists, each as a wrapper element with
 * one child per item, then every scalar member as a text element.
 * XmlSerializationReaderTextConversionPersistentSettings reads this same layout back, matching the
 * same element names.
 */
namespace DalnoLia {
    using System.Xml;
    using System;
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterTextConversionPersistentSettings : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Entry point for one settings object. A null object produces a single nil root element
        /// rather than an empty document. Otherwise TopLevelElement marks the start of the
        /// top-level element, and the root is written without an xsi:type attribute.
        /// </summary>
        public void Write3_Item(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral(@"TextConversionPersistentSettings", @"");
                return;
            }
            TopLevelElement();
            Write2_Item(@"TextConversionPersistentSettings", @"", ((DalnoLia.TextConversionPersistentSettings)(o)), true, false);
        }
        
        /// <summary>
        /// n and ns name the element, and isNullable decides whether a null object writes a nil
        /// element or nothing. Any runtime type other than exactly TextConversionPersistentSettings
        /// throws, so a subclass instance is rejected.
        /// </summary>
        private void Write2_Item(string n, string ns, DalnoLia.TextConversionPersistentSettings o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t = o.GetType();
            if ((object)(t) != (object)(typeof(DalnoLia.TextConversionPersistentSettings))) {
                throw CreateUnknownTypeException(((object)(o)));
            }
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"TextConversionPersistentSettings", @"");
            // A null list writes no element, while an empty list writes an empty wrapper; the
            // reader turns both into an empty list. Each item goes out as an anyType element
            // carrying its own xsi:type, so items of mixed types can be read back.
            if (((System.Collections.Generic.List<object>)(o.FieldNames)) != null) {
                WriteStartElement(@"FieldNames", @"", ((System.Collections.Generic.List<object>)(o.FieldNames)), false, null);
                for (int ia = 0; ia < ((System.Collections.Generic.List<object>)(o.FieldNames)).Count; ia++) {
                    WritePotentiallyReferencingElement(@"anyType", @"", ((System.Collections.Generic.List<object>)(o.FieldNames))[ia]);
                }
                WriteEndElement();
            }
            // Each flag is written through XmlConvert as true or false inside a boolean child
            // element.
            if (((System.Collections.Generic.List<bool>)(o.Checked)) != null) {
                WriteStartElement(@"Checked", @"", ((System.Collections.Generic.List<bool>)(o.Checked)), false, null);
                for (int ia = 0; ia < ((System.Collections.Generic.List<bool>)(o.Checked)).Count; ia++) {
                    WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(((System.Collections.Generic.List<bool>)(o.Checked))[ia]))));
                }
                WriteEndElement();
            }
            // Null entries are written as nil string elements, so the reader restores them as null
            // at the same position.
            if (((System.Collections.Generic.List<string>)(o.ExcludeFolders)) != null) {
                WriteStartElement(@"ExcludeFolders", @"", ((System.Collections.Generic.List<string>)(o.ExcludeFolders)), false, null);
                for (int ia = 0; ia < ((System.Collections.Generic.List<string>)(o.ExcludeFolders)).Count; ia++) {
                    WriteNullableStringLiteral(@"string", @"", ((System.Collections.Generic.List<string>)(o.ExcludeFolders))[ia]);
                }
                WriteEndElement();
            }
            // A null string produces no element at all, so after a round trip the reader leaves
            // that property null.
            WriteElementString(@"PathSource", @"", ((string)(o.PathSource)));
            WriteElementString(@"PathDest", @"", ((string)(o.PathDest)));
            WriteElementString(@"Extension", @"", ((string)(o.Extension)));
            WriteElementString(@"DateFormat", @"", ((string)(o.DateFormat)));
            // Value-type members are always written, even when they hold their default value.
            WriteElementString(@"UseHeaders", @"", System.Xml.XmlConvert.ToString(((bool)(o.UseHeaders))));
            WriteElementString(@"UseQuotes", @"", System.Xml.XmlConvert.ToString(((bool)(o.UseQuotes))));
            WriteElementString(@"FieldDelimIndex", @"", System.Xml.XmlConvert.ToString(((int)(o.FieldDelimIndex))));
            WriteElementString(@"DecSepIndex", @"", System.Xml.XmlConvert.ToString(((int)(o.DecSepIndex))));
            WriteElementString(@"FixedFieldWidth", @"", System.Xml.XmlConvert.ToString(((int)(o.FixedFieldWidth))));
            // This text is read back by XmlSerializationReader.ToDateTime in the reader.
            WriteElementString(@"FromDate", @"", System.Xml.XmlConvert.ToString(((System.DateTime)(o.FromDate))));
            WriteElementString(@"dpPrice", @"", System.Xml.XmlConvert.ToString(((int)(o.dpPrice))));
            WriteElementString(@"dpVol", @"", System.Xml.XmlConvert.ToString(((int)(o.dpVol))));
            WriteElementString(@"dpOi", @"", System.Xml.XmlConvert.ToString(((int)(o.dpOi))));
            WriteElementString(@"FormWidth", @"", System.Xml.XmlConvert.ToString(((int)(o.FormWidth))));
            WriteElementString(@"FormHeight", @"", System.Xml.XmlConvert.ToString(((int)(o.FormHeight))));
            WriteElementString(@"FormLeft", @"", System.Xml.XmlConvert.ToString(((int)(o.FormLeft))));
            WriteElementString(@"FormTop", @"", System.Xml.XmlConvert.ToString(((int)(o.FormTop))));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Left empty because Write2_Item writes every type it emits inline, so there are no
        /// per-type callbacks to register.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
