namespace DalnoLia
{
using System.Xml.Serialization;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCode("xsd", "2.0.50727.3038")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true)]
[XmlRootAttribute("TextConversionPersistentSettings", Namespace="", IsNullable=false)]
public class TextConversionPersistentSettings {
    
    private System.Collections.Generic.List<object> fieldNamesField;
    
    private System.Collections.Generic.List<bool> checkedField;
    
    private System.Collections.Generic.List<string> excludeFoldersField;
    
    private string pathSourceField;
    
    private string pathDestField;
    
    private string extensionField;
    
    private string dateFormatField;
    
    private bool useHeadersField;
    
    private bool useQuotesField;
    
    private int fieldDelimIndexField;
    
    private int decSepIndexField;
    
    private int fixedFieldWidthField;
    
    private System.DateTime fromDateField;
    
    private int dpPriceField;
    
    private int dpVolField;
    
    private int dpOiField;
    
    private int formWidthField;
    
    private int formHeightField;
    
    private int formLeftField;
    
    private int formTopField;
    
    [XmlArrayItemAttribute("anyType", IsNullable=true)]
    public System.Collections.Generic.List<object> FieldNames {
        get {
            return this.fieldNamesField;
        }
        set {
            this.fieldNamesField = value;
        }
    }
    
    public System.Collections.Generic.List<bool> Checked {
        get {
            return this.checkedField;
        }
        set {
            this.checkedField = value;
        }
    }
    
    public System.Collections.Generic.List<string> ExcludeFolders {
        get {
            return this.excludeFoldersField;
        }
        set {
            this.excludeFoldersField = value;
        }
    }
    
    public string PathSource {
        get {
            return this.pathSourceField;
        }
        set {
            this.pathSourceField = value;
        }
    }
    
    public string PathDest {
        get {
            return this.pathDestField;
        }
        set {
            this.pathDestField = value;
        }
    }
    
    public string Extension {
        get {
            return this.extensionField;
        }
        set {
            this.extensionField = value;
        }
    }
    
    public string DateFormat {
        get {
            return this.dateFormatField;
        }
        set {
            this.dateFormatField = value;
        }
    }
    
    public bool UseHeaders {
        get {
            return this.useHeadersField;
        }
        set {
            this.useHeadersField = value;
        }
    }
    
    public bool UseQuotes {
        get {
            return this.useQuotesField;
        }
        set {
            this.useQuotesField = value;
        }
    }
    
    public int FieldDelimIndex {
        get {
            return this.fieldDelimIndexField;
        }
        set {
            this.fieldDelimIndexField = value;
        }
    }
    
    public int DecSepIndex {
        get {
            return this.decSepIndexField;
        }
        set {
            this.decSepIndexField = value;
        }
    }
    
    public int FixedFieldWidth {
        get {
            return this.fixedFieldWidthField;
        }
        set {
            this.fixedFieldWidthField = value;
        }
    }
    
    public System.DateTime FromDate {
        get {
            return this.fromDateField;
        }
        set {
            this.fromDateField = value;
        }
    }
    
    public int dpPrice {
        get {
            return this.dpPriceField;
        }
        set {
            this.dpPriceField = value;
        }
    }
    
    public int dpVol {
        get {
            return this.dpVolField;
        }
        set {
            this.dpVolField = value;
        }
    }
    
    public int dpOi {
        get {
            return this.dpOiField;
        }
        set {
            this.dpOiField = value;
        }
    }
    
    public int FormWidth {
        get {
            return this.formWidthField;
        }
        set {
            this.formWidthField = value;
        }
    }
    
    public int FormHeight {
        get {
            return this.formHeightField;
        }
        set {
            this.formHeightField = value;
        }
    }
    
    public int FormLeft {
        get {
            return this.formLeftField;
        }
        set {
            this.formLeftField = value;
        }
    }
    
    public int FormTop {
        get {
            return this.formTopField;
        }
        set {
            this.formTopField = value;
        }
    }
}
}
