// Stand-in for onlyconnect.HtmlEditor (not available here): a control that shows the text of the HTML it
// is given (tags stripped, line breaks kept) in a read-only rich text box, with the members this program uses.
// Editing, scripts and images are not supported.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace onlyconnect
{
    public enum EncodingType { Unspecified, UTF8, UTF8NoBOM, Unicode, WindowsCurrent }

    public delegate void ReadyStateChangedHandler(object sender, ReadyStateChangedEventArgs e);

    public class ReadyStateChangedEventArgs : EventArgs
    {
        public ReadyStateChangedEventArgs(string readyState) { ReadyState = readyState; }

        /// <summary>"complete" once a document has been loaded.</summary>
        public string ReadyState { get; }
    }

    /// <summary>Colours and font the document is shown with, when Enabled.</summary>
    public class ComposeSettings
    {
        public bool Enabled { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font DefaultFont { get; set; }
    }

    public class HtmlEditor : Control
    {
        // A RichTextBox because Mono does not stretch a docked multi-line TextBox.
        readonly RichTextBox view = new RichTextBox { ReadOnly = true, BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };

        public HtmlEditor()
        {
            Controls.Add(view);
        }

        public event ReadyStateChangedHandler ReadyStateChanged;

        public ComposeSettings DefaultComposeSettings { get; } = new ComposeSettings();
        public EncodingType DefaultPreamble { get; set; }
        public EncodingType DocumentEncoding { get; set; }
        public bool IsActivationEnabled { get; set; }
        public bool IsActiveContentEnabled { get; set; }
        public bool IsContextMenuEnabled { get; set; }
        public HorizontalAlignment SelectionAlignment { get; set; }
        public Color SelectionBackColor { get; set; }
        public bool SelectionBullets { get; set; }
        public Font SelectionFont { get; set; }
        public Color SelectionForeColor { get; set; }
        public bool SelectionNumbering { get; set; }

        /// <summary>Shows the document's text and raises ReadyStateChanged with "complete".</summary>
        public void LoadDocument(string html)
        {
            ComposeSettings s = DefaultComposeSettings;
            view.BackColor = s.Enabled && !s.BackColor.IsEmpty ? s.BackColor : BackColor;
            view.ForeColor = s.Enabled && !s.ForeColor.IsEmpty ? s.ForeColor : ForeColor;
            view.Font = s.Enabled && s.DefaultFont != null ? s.DefaultFont : Font;
            view.Text = ToText(html ?? "");
            ReadyStateChanged?.Invoke(this, new ReadyStateChangedEventArgs("complete"));
        }

        static string ToText(string html)
        {
            const RegexOptions ic = RegexOptions.IgnoreCase;
            string s = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", "", ic | RegexOptions.Singleline);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>|</(p|div|tr|li|table|h\d)\s*>", "\r\n", ic);
            s = Regex.Replace(s, @"</t[dh]\s*>", "\t", ic);
            s = WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", ""));
            s = Regex.Replace(s, @"[ \t]*\r\n[ \t]*", "\r\n");
            return Regex.Replace(s, @"(\r\n){3,}", "\r\n\r\n").Trim();
        }
    }
}
