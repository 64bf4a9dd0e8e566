// Stand-in for DevExpress XtraEditors (not available here): thin WinForms subclasses with the members
// this program uses. Each editor keeps its settings in Properties and applies what WinForms can show.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Vertical }
    public enum ImageLocation { Default, MiddleLeft, TopCenter }

    public class XtraForm : Form
    {
        public XtraForm() { Appearance = new AppearanceObject(this); }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>A label; AutoSizeMode Default/Horizontal sizes to the text, Vertical grows in height only.</summary>
    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
            Appearance.Changed += FitSize;
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public LabelLineOrientation LineOrientation { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; FitSize(); }
        }

        void FitSize()
        {
            TextOptions o = Appearance.TextOptions;
            AutoSize = autoSizeMode == LabelAutoSizeMode.Horizontal
                || (autoSizeMode == LabelAutoSizeMode.Default && o.WordWrap != WordWrap.Wrap);
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
                Height = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitSize(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitSize(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (autoSizeMode == LabelAutoSizeMode.Vertical) FitSize(); }

        // Sized to its text and anchored right only, the label keeps its right edge (the one asked for, or its own as it grows).
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (AutoSize && (Anchor & (AnchorStyles.Left | AnchorStyles.Right)) == AnchorStyles.Right)
                x = (x == Left && width == PreferredWidth ? Right : x + width) - PreferredWidth;
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }

    public class SimpleButton : Button
    {
        bool allowFocus = true;
        ImageLocation imageLocation;
        string toolTip;
        SuperToolTip superTip;

        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool AllowFocus
        {
            get { return allowFocus; }
            set { allowFocus = value; SetStyle(ControlStyles.Selectable, value); TabStop = value; }
        }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                ImageAlign = value == ImageLocation.TopCenter ? ContentAlignment.TopCenter : ContentAlignment.MiddleLeft;
                TextImageRelation = value == ImageLocation.TopCenter ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; DefaultToolTipController.Show(this, value); }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            // The super tip is shown as plain text taken from its ToString, whereas DevExpress
            // renders a SuperToolTip's own title and items in its tip window.
            set { superTip = value; DefaultToolTipController.Show(this, value == null ? null : value.ToString()); }
        }
    }

    /// <summary>A panel; ContentImage is drawn at ContentImageAlignment.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;
        Image contentImage;

        public PanelControl()
        {
            Appearance = new AppearanceObject(this);
            ResizeRedraw = true;
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public ContentAlignment ContentImageAlignment { get; set; } = ContentAlignment.MiddleCenter;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = BorderMap.ToWinForms(value); }
        }

        public Image ContentImage
        {
            get { return contentImage; }
            set { contentImage = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (contentImage == null)
                return;
            Size c = ClientSize, s = contentImage.Size;
            int a = (int)ContentImageAlignment;
            int x = (a & 0x111) != 0 ? 0 : (a & 0x222) != 0 ? (c.Width - s.Width) / 2 : c.Width - s.Width;
            int y = a < 0x10 ? 0 : a < 0x100 ? (c.Height - s.Height) / 2 : c.Height - s.Height;
            e.Graphics.DrawImage(contentImage, x, y, s.Width, s.Height);
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so properties set between them apply at
        /// once, unlike DevExpress controls, which hold back updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A group box; ShowCaption false hides the caption but keeps Text.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        string caption = "";
        bool showCaption = true;

        public GroupControl() { Appearance = new AppearanceObject(this); }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; base.Text = value ? caption : ""; }
        }

        // Mono's GroupBox paints Text: a hidden caption reads as empty.
        public override string Text
        {
            get { return showCaption ? caption : ""; }
            set { caption = value ?? ""; base.Text = showCaption ? caption : ""; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit(this); }

        public RepositoryItemTextEdit Properties { get; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            // EditValue always reads back as the Text string here, whatever type was assigned,
            // unlike DevExpress TextEdit, which returns the object that was set.
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>A check box; with CheckStyle Radio it is drawn as a radio button and unchecks the
    /// CheckEdits of its parent that share its RadioGroupIndex.</summary>
    public class CheckEdit : CheckBox
    {
        SuperToolTip superTip;

        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }

        public RepositoryItemCheckEdit Properties { get; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            // As in SimpleButton, the super tip is reduced to its ToString text here rather than
            // drawn as a DevExpress super tip.
            set { superTip = value; DefaultToolTipController.Show(this, value == null ? null : value.ToString()); }
        }

        public object EditValue
        {
            // A checked box always reads as true in this stub, since there is no ValueChecked
            // setting; DevExpress returns Properties.ValueChecked, which can be set to another
            // value.
            get { return CheckState == CheckState.Indeterminate ? Properties.ValueGrayed : Checked ? (object)true : Properties.ValueUnchecked; }
            set
            {
                CheckState = Properties.AllowGrayed && Equals(value, Properties.ValueGrayed) ? CheckState.Indeterminate
                    : Equals(value, true) ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        bool IsRadio { get { return Properties.CheckStyle == CheckStyles.Radio; } }

        protected override void OnClick(EventArgs e)
        {
            if (IsRadio && Checked)
                return;
            var args = new ChangingEventArgs(EditValue, Checked ? Properties.ValueUnchecked : (object)true);
            EditValueChanging?.Invoke(this, args);
            if (!args.Cancel)
                base.OnClick(e);
        }

        // CheckedChanged rather than CheckStateChanged: Mono raises only the former when Checked is set.
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Checked && IsRadio && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (CheckEdit other in Parent.Controls.OfType<CheckEdit>().ToList())
                    if (other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                        other.Checked = false;
            }
            EditValueChanged?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsRadio)
            {
                base.OnPaint(e);
                return;
            }
            Size glyph = RadioButtonRenderer.GetGlyphSize(e.Graphics, System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal);
            RadioButtonRenderer.DrawRadioButton(e.Graphics, new Point(0, (Height - glyph.Height) / 2),
                new Rectangle(glyph.Width + 3, 0, Width - glyph.Width - 3, Height), Text, Font,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter, Focused,
                Checked ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal : System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal);
        }
    }

    /// <summary>A combo box; EditValue is the current item. A value set before the items exist is
    /// selected once they do, and from then on the selection is the value.</summary>
    public class ComboBoxEdit : ComboBox
    {
        object editValue;

        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); }

        public RepositoryItemComboBox Properties { get; }

        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : DropDownStyle == ComboBoxStyle.DropDownList ? editValue : Text; }
            set { editValue = value; SyncEditValue(); }
        }

        internal void SyncEditValue()
        {
            if (editValue == null)
                return;
            int i = Items.IndexOf(editValue);
            if (i >= 0)
            {
                SelectedIndex = i;
                editValue = null;
            }
            else if (DropDownStyle != ComboBoxStyle.DropDownList)
                Text = Convert.ToString(editValue);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SyncEditValue();
        }
    }

    /// <summary>A numeric up-down with no limits unless set.</summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit(this);
            Maximum = decimal.MaxValue;
            Minimum = decimal.MinValue;
        }

        public RepositoryItemSpinEdit Properties { get; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value); }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>A date-time picker showing the time with up-down buttons.</summary>
    public class TimeEdit : DateTimePicker
    {
        public TimeEdit()
        {
            Properties = new RepositoryItemTimeEdit(this);
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
        }

        public RepositoryItemTimeEdit Properties { get; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDateTime(value); }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>A panel of radio buttons, one per item of Properties.Items, stacked evenly. EditValue is the
    /// Value of the checked item; a value that no item has leaves none checked.</summary>
    public class RadioGroup : Panel
    {
        int selectedIndex = -1;
        object editValue;

        public RadioGroup()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Properties = new RepositoryItemRadioGroup(this);
        }

        public RepositoryItemRadioGroup Properties { get; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                SetIndex(IndexOf(value));
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        int IndexOf(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Equals(Properties.Items[i].Value, value))
                    return i;
            return -1;
        }

        void SetIndex(int index)
        {
            if (index == selectedIndex)
                return;
            selectedIndex = index;
            for (int i = 0; i < Controls.Count; i++)
                ((RadioButton)Controls[i]).Checked = i == index;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void ItemsChanged()
        {
            Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var button = new RadioButton { Text = Properties.Items[i].Description };
                button.CheckedChanged += (s, e) => { if (button.Checked) SelectedIndex = index; };
                Controls.Add(button);
            }
            selectedIndex = -1;
            SetIndex(IndexOf(editValue));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle r = ClientRectangle;
            int n = Controls.Count;
            for (int i = 0; i < n; i++)
                Controls[i].SetBounds(r.X + 4, r.Y + i * r.Height / n, r.Width - 8, r.Height / n);
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItemProgressBar(this); }

        public RepositoryItemProgressBar Properties { get; }

        public int Position
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, HotFlat }
    public enum ButtonPredefines { Combo, DropDown }
    public enum CheckStyles { Standard, Radio, UserDefined, Style16 }
    public enum StyleIndeterminate { Unchecked, Inactive }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>An editor button: kept only, WinForms draws its own buttons.</summary>
    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons)
                Add(b);
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        readonly Action changed;

        internal RadioGroupItemCollection(Action changed) { this.changed = changed; }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
                Items.Add(item);
            changed();
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            changed();
        }
    }

    static class BorderMap
    {
        internal static BorderStyle ToWinForms(BorderStyles style)
        {
            return style == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
        }
    }
}
