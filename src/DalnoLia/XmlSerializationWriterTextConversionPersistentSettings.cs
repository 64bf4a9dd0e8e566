/*
 * Serializes a TextConversionPersistentSettings object to XML using the helpers of
 * XmlSerializationWriter. Write3_Item is the entry point: it starts the document and passes the
 * object to Write2_Item as the root element. Write2_Item writes the three list members as wrapper
 * elements, then every scalar member in a fixed order. Items of the object list go through
 * Write1_Object, which picks an element form from each item's runtime type and recurses for nested
 * lists or settings objects.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace DalnoLia
{
    public class XmlSerializationWriterTextConversionPersistentSettings : System.Xml.Serialization.XmlSerializationWriter
    {
        /// <summary>
        /// The argument must be null or a TextConversionPersistentSettings; any other type fails
        /// the cast below with an InvalidCastException. The root is written nullable and without an
        /// xsi:type attribute.
        /// </summary>
        public void Write3_Item(object o)
        {
            this.WriteStartDocument();
            // A null argument still yields a document: a single root element marked nil instead of
            // nothing.
            if (o == null)
            {
                this.WriteNullTagLiteral(@"TextConversionPersistentSettings", @"");
                return;
            }
            this.TopLevelElement();
            this.Write2_Item(@"TextConversionPersistentSettings", @"", ((DalnoLia.TextConversionPersistentSettings)o), true, false);
        }

        /// <summary>
        /// The isNullable flag decides whether a null object produces a nil element or no output.
        /// The needType flag adds xsi:type and is true only when the call comes from Write1_Object,
        /// where the declared type is object.
        /// </summary>
        private void Write2_Item(string n, string ns, DalnoLia.TextConversionPersistentSettings o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            // When needType is false the declared type must match exactly, so an instance of a
            // derived class throws rather than being written without type information.
            if (!needType)
            {
                System.Type t = o.GetType();
                if (t != typeof(DalnoLia.TextConversionPersistentSettings)) throw this.CreateUnknownTypeException(o);
            }

            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"TextConversionPersistentSettings", @"");

            // A null list writes no element at all, while an empty list writes an empty wrapper
            // element, so the two cases stay distinguishable in the output.
            System.Collections.Generic.List<object> a_0 = (System.Collections.Generic.List<object>)((System.Collections.Generic.List<object>)o.FieldNames);
            if (((object)(a_0)) != null)
            {
                WriteStartElement(@"FieldNames", @"", null, false);
                for (int ia = 0; ia < ((System.Collections.Generic.List<object>)a_0).Count; ia++)
                {
                    // Entries are written as nullable anyType elements, so a null entry becomes a
                    // nil element and later entries keep their positions.
                    this.Write1_Object(@"anyType", @"", ((object)a_0[ia]), true, false);
                }
                WriteEndElement();
            }

            System.Collections.Generic.List<bool> a_1 = (System.Collections.Generic.List<bool>)((System.Collections.Generic.List<bool>)o.Checked);
            if (((object)(a_1)) != null)
            {
                WriteStartElement(@"Checked", @"", null, false);
                for (int ia = 0; ia < ((System.Collections.Generic.List<bool>)a_1).Count; ia++)
                {
                    // XmlConvert writes each flag as lowercase true or false.
                    WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((System.Collections.Generic.List<bool>)a_1)[ia]));
                }
                WriteEndElement();
            }

            System.Collections.Generic.List<string> a_2 = (System.Collections.Generic.List<string>)((System.Collections.Generic.List<string>)o.ExcludeFolders);
            if (((object)(a_2)) != null)
            {
                WriteStartElement(@"ExcludeFolders", @"", null, false);
                for (int ia = 0; ia < ((System.Collections.Generic.List<string>)a_2).Count; ia++)
                {
                    // A null string entry becomes a nil string element instead of being dropped,
                    // keeping the list indices aligned.
                    WriteNullableStringLiteral(@"string", @"", ((string)((System.Collections.Generic.List<string>)a_2)[ia]));
                }
                WriteEndElement();
            }
            
            WriteElementString(@"PathSource", @"", ((string)o.PathSource));
            WriteElementString(@"PathDest", @"", ((string)o.PathDest));
            WriteElementString(@"Extension", @"", ((string)o.Extension));
            WriteElementString(@"DateFormat", @"", ((string)o.DateFormat));
            // The raw writer is used because XmlConvert output for bool and int contains no
            // characters that need escaping.
            WriteElementStringRaw(@"UseHeaders", @"", System.Xml.XmlConvert.ToString((bool)o.UseHeaders));
            WriteElementStringRaw(@"UseQuotes", @"", System.Xml.XmlConvert.ToString((bool)o.UseQuotes));
            WriteElementStringRaw(@"FieldDelimIndex", @"", System.Xml.XmlConvert.ToString((int)o.FieldDelimIndex));
            WriteElementStringRaw(@"DecSepIndex", @"", System.Xml.XmlConvert.ToString((int)o.DecSepIndex));
            WriteElementStringRaw(@"FixedFieldWidth", @"", System.Xml.XmlConvert.ToString((int)o.FixedFieldWidth));
            // FromDateTime formats the value as an XSD dateTime string.
            WriteElementStringRaw(@"FromDate", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)o.FromDate)));
            WriteElementStringRaw(@"dpPrice", @"", System.Xml.XmlConvert.ToString((int)o.dpPrice));
            WriteElementStringRaw(@"dpVol", @"", System.Xml.XmlConvert.ToString((int)o.dpVol));
            WriteElementStringRaw(@"dpOi", @"", System.Xml.XmlConvert.ToString((int)o.dpOi));
            WriteElementStringRaw(@"FormWidth", @"", System.Xml.XmlConvert.ToString((int)o.FormWidth));
            WriteElementStringRaw(@"FormHeight", @"", System.Xml.XmlConvert.ToString((int)o.FormHeight));
            WriteElementStringRaw(@"FormLeft", @"", System.Xml.XmlConvert.ToString((int)o.FormLeft));
            WriteElementStringRaw(@"FormTop", @"", System.Xml.XmlConvert.ToString((int)o.FormTop));

            // Passing o to WriteEndElement pairs with the WriteStartElement call that received the
            // same object.
            this.WriteEndElement(o);
        }

        /// <summary>
        /// Writes one entry of an object-typed list. The element name stays n, and the runtime type
        /// of o decides the content and the xsi:type attribute.
        /// </summary>
        private void Write1_Object(string n, string ns, object o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // An instance whose runtime type is exactly object skips the checks and falls through
            // to the empty element at the end.
            if (!needType)
            {
                System.Type t = o.GetType();
                if (t != typeof(object))
                {
                    if (t == typeof(DalnoLia.TextConversionPersistentSettings))
                    {
                        // A nested settings object is written with needType set, so its xsi:type
                        // names the class.
                        Write2_Item(n, ns, ((DalnoLia.TextConversionPersistentSettings)o), isNullable, true);
                        return;
                    }
                    if (t == typeof(System.Collections.Generic.List<object>))
                    {
                        // The underlying XmlWriter is used directly because the xsi:type attribute
                        // is written immediately afterwards.
                        Writer.WriteStartElement(n, ns);
                        WriteXsiType(@"ArrayOfAnyType", @"");

                        System.Collections.Generic.List<object> a_0 = (System.Collections.Generic.List<object>)((System.Collections.Generic.List<object>)o);
                        if (((object)(a_0)) != null)
                        {
                            for (int ia = 0; ia < ((System.Collections.Generic.List<object>)a_0).Count; ia++)
                            {
                                // Nested object lists recurse through this method, so lists of
                                // lists are written to any depth.
                                this.Write1_Object(@"anyType", @"", ((object)a_0[ia]), true, false);
                            }
                        }
                        Writer.WriteEndElement();
                        return;
                    }
                    if (t == typeof(System.Collections.Generic.List<bool>))
                    {
                        Writer.WriteStartElement(n, ns);
                        WriteXsiType(@"ArrayOfBoolean", @"");

                        System.Collections.Generic.List<bool> a_1 = (System.Collections.Generic.List<bool>)((System.Collections.Generic.List<bool>)o);
                        if (((object)(a_1)) != null)
                        {
                            for (int ia = 0; ia < ((System.Collections.Generic.List<bool>)a_1).Count; ia++)
                            {
                                WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((System.Collections.Generic.List<bool>)a_1)[ia]));
                            }
                        }
                        Writer.WriteEndElement();
                        return;
                    }
                    if (t == typeof(System.Collections.Generic.List<string>))
                    {
                        Writer.WriteStartElement(n, ns);
                        WriteXsiType(@"ArrayOfString", @"");

                        System.Collections.Generic.List<string> a_2 = (System.Collections.Generic.List<string>)((System.Collections.Generic.List<string>)o);
                        if (((object)(a_2)) != null)
                        {
                            for (int ia = 0; ia < ((System.Collections.Generic.List<string>)a_2).Count; ia++)
                            {
                                WriteNullableStringLiteral(@"string", @"", ((string)((System.Collections.Generic.List<string>)a_2)[ia]));
                            }
                        }
                        Writer.WriteEndElement();
                        return;
                    }
                    // Any other runtime type goes through WriteTypedPrimitive with an xsi:type
                    // attribute. For example, an int 5 in FieldNames becomes an anyType element
                    // with xsi:type int and the text 5.
                    WriteTypedPrimitive(n, ns, o, true);
                    return;
                }
            }
            // Reached for a bare object instance, or whenever needType is true, and writes an
            // empty element.
            WriteStartElement(n, ns, o, false, null);
            WriteEndElement(o);
        }

        /// <summary>
        /// The base class declares this method abstract. This writer registers no callbacks, so the
        /// body is empty.
        /// </summary>
        protected override void InitCallbacks()
        {
        }
    }
}
