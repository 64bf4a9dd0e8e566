// Stand-in for DevExpress Utils, LookAndFeel and Data (not available here): appearance, tool tips,
// look-and-feel settings and enums, with the members this program uses. Values set are kept, and
// appearance values that WinForms has (font, colours, text alignment) are applied to the owning control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    /// <summary>
    /// HorzAlignment lacks the Near member that DevExpress has between Default and Center, so these
    /// members' numeric values differ from the library's.
    /// </summary>
    public enum HorzAlignment { Default, Center, Far }
    public enum Trimming { Default, EllipsisCharacter }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, DateTime }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        HorzAlignment hAlignment;
        Trimming trimming;
        WordWrap wordWrap;
        internal event Action Changed;

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; Changed?.Invoke(); } }
        public Trimming Trimming { get { return trimming; } set { trimming = value; Changed?.Invoke(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; Changed?.Invoke(); } }
    }

    /// <summary>Appearance settings; with an owner control, font, colours and text options are applied to it.</summary>
    public class AppearanceObject
    {
        readonly Control owner;
        Font font;
        Color foreColor, backColor;

        public AppearanceObject() { TextOptions.Changed += ApplyTextOptions; }
        public AppearanceObject(Control owner) : this() { this.owner = owner; }

        /// <summary>Raised after the text options change, so the owner can refit itself.</summary>
        internal event Action Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor2 { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }

        public Font Font
        {
            get { return font; }
            // Font, ForeColor and BackColor are applied to the owner whatever Options says, and
            // setting them leaves the matching Use flag false, whereas DevExpress turns that flag
            // on when the value is set.
            set { font = value; if (owner != null && value != null) owner.Font = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; if (owner != null) owner.ForeColor = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; if (owner != null) owner.BackColor = value; }
        }

        void ApplyTextOptions()
        {
            bool ellipsis = TextOptions.Trimming == Trimming.EllipsisCharacter;
            var label = owner as Label;
            if (label != null)
            {
                label.TextAlign = Align(label.TextAlign);
                label.AutoEllipsis = ellipsis;
            }
            var button = owner as ButtonBase;
            if (button != null)
            {
                button.TextAlign = Align(button.TextAlign);
                button.AutoEllipsis = ellipsis;
            }
            Changed?.Invoke();
        }

        // Keeps the row (top/middle/bottom) of the current alignment and sets the column.
        ContentAlignment Align(ContentAlignment current)
        {
            int v = (int)current;
            int row = (v & 0x7) != 0 ? 0x1 : (v & 0x70) != 0 ? 0x10 : 0x100;
            HorzAlignment h = TextOptions.HAlignment;
            return (ContentAlignment)(row * (h == HorzAlignment.Far ? 4 : h == HorzAlignment.Center ? 2 : 1));
        }
    }

    public class ToolTipItem
    {
        public string Text { get; set; } = "";
        public int LeftIndent { get; set; }
        public Image Image { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    /// <summary>A title and text items; shown as a plain tool tip, one item a line.</summary>
    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;

        public override string ToString()
        {
            return string.Join(Environment.NewLine, Items.Select(i => i.Text));
        }
    }

    /// <summary>Shows tool tips through one shared WinForms tool tip.</summary>
    public class DefaultToolTipController : Component
    {
        static System.Windows.Forms.ToolTip tip;
        readonly Dictionary<Control, DefaultBoolean> allowHtmlText = new Dictionary<Control, DefaultBoolean>();

        public DefaultToolTipController()
        {
        }

        public DefaultToolTipController(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// The value is only stored and the tip is always shown as plain text, whereas DevExpress
        /// renders HTML formatting in a control's tip when this allows it.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value)
        {
            allowHtmlText[control] = value;
        }

        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            Show(control, superTip == null ? null : superTip.ToString());
        }

        internal static void Show(Control control, string text)
        {
            if (tip == null)
                tip = new System.Windows.Forms.ToolTip { AutoPopDelay = 20000 };
            tip.SetToolTip(control, text);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// There are only two styles here; DevExpress also has Flat, Style3D and Office2003, so numeric
    /// values differ from the library's.
    /// </summary>
    public enum LookAndFeelStyle { Skin, UltraFlat }

    /// <summary>Skin settings: kept only, nothing is skinned.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = "";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public LookAndFeelStyle Style { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending }
    public enum UnboundColumnType { Bound, DateTime }
}
