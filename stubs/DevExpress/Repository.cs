// Stand-in for DevExpress XtraEditors repository items (not available here): the editor settings this
// program uses. An item made by an editor (its Properties) applies what WinForms has to that editor; a
// free-standing item is used by GridControl for a column (ColumnEdit).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
    }

    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        BorderStyles borderStyle;

        public RepositoryItem() : this(null) { }

        internal RepositoryItem(Control owner)
        {
            Owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        /// <summary>The editor whose Properties this is, or null.</summary>
        internal Control Owner { get; }

        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public AppearanceObject Appearance { get; }
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();

        public bool ReadOnly
        {
            get { return readOnly; }
            // In this stub only an owner that is a TextBoxBase becomes read-only, and other
            // editors just store the flag. DevExpress makes any editor using the item read-only.
            set { readOnly = value; var box = Owner as TextBoxBase; if (box != null) box.ReadOnly = value; }
        }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; var panel = Owner as Panel; if (panel != null) panel.BorderStyle = BorderMap.ToWinForms(value); }
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event ConvertEditValueEventHandler FormatEditValue;

        internal void OnEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal void OnEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }
        internal void OnFormatEditValue(object sender, ConvertEditValueEventArgs e) { FormatEditValue?.Invoke(sender, e); }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, so every setter applies at once. In
        /// DevExpress they bracket a batch of property changes.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar;

        public RepositoryItemTextEdit() { }
        internal RepositoryItemTextEdit(Control owner) : base(owner) { }

        /// <summary>
        /// NullText is only stored in this stub and is never shown. DevExpress displays it when the
        /// edit value is null.
        /// </summary>
        public string NullText { get; set; } = "";
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        /// <summary>
        /// The mask is only stored in this stub and never restricts input. In DevExpress a mask
        /// constrains what the editor accepts.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; var box = Owner as TextBox; if (box != null) box.PasswordChar = value; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit() { }
        internal RepositoryItemButtonEdit(Control owner) : base(owner) { }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        /// <summary>On a combo box anything but Standard makes it a drop-down list.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set
            {
                textEditStyle = value;
                var combo = Owner as ComboBoxEdit;
                if (combo == null)
                    return;
                combo.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                combo.SyncEditValue();
            }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        internal RepositoryItemComboBox(ComboBox owner) : base(owner) { }

        public ComboBox.ObjectCollection Items { get { return ((ComboBox)Owner).Items; } }
        public bool ImmediatePopup { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        bool isFloatValue = true;

        internal RepositoryItemSpinEdit(NumericUpDown owner) : base(owner) { }

        /// <summary>False shows whole numbers only.</summary>
        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; ((NumericUpDown)Owner).DecimalPlaces = value ? 2 : 0; }
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        internal RepositoryItemTimeEdit(Control owner) : base(owner) { }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit(null);
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        CheckStyles checkStyle;
        bool allowGrayed;

        public RepositoryItemCheckEdit() { }
        internal RepositoryItemCheckEdit(CheckBox owner) : base(owner) { }

        public int RadioGroupIndex { get; set; } = -1;
        public StyleIndeterminate NullStyle { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureGrayed { get; set; }
        public Image PictureUnchecked { get; set; }
        public object ValueGrayed { get; set; }
        public object ValueUnchecked { get; set; } = false;

        public string Caption
        {
            get { return caption; }
            set { caption = value; if (Owner != null) Owner.Text = value; }
        }

        public CheckStyles CheckStyle
        {
            get { return checkStyle; }
            set { checkStyle = value; Owner?.Invalidate(); }
        }

        public bool AllowGrayed
        {
            get { return allowGrayed; }
            set { allowGrayed = value; var box = Owner as CheckBox; if (box != null) box.ThreeState = value; }
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        internal RepositoryItemRadioGroup(RadioGroup owner) : base(owner)
        {
            Items = new RadioGroupItemCollection(owner.ItemsChanged);
        }

        public RadioGroupItemCollection Items { get; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        internal RepositoryItemProgressBar(ProgressBar owner) : base(owner) { }

        ProgressBar Bar { get { return (ProgressBar)Owner; } }
        public int Maximum { get { return Bar.Maximum; } set { Bar.Maximum = value; } }
        public int Minimum { get { return Bar.Minimum; } set { Bar.Minimum = value; } }
        public int Step { get { return Bar.Step; } set { Bar.Step = value; } }
    }
}
