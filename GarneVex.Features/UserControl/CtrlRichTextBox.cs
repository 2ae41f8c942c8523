// Missing from program G's feature plug-in: the rich-text editor of the "图文表格" pop-up content, written from
// WordImage. The page is edited as HTML text (there is no browser editor here).
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GarneVex.Features.UserControl
{
    /// <summary>
    /// Holds the HTML body of a rich-text pop-up. The HTML is shown and edited as text; plain text typed without any
    /// tag is turned into paragraphs when read back.
    /// </summary>
    public class CtrlRichTextBox : XtraUserControl
    {
        private readonly TextBox txtHtml = new TextBox();

        public CtrlRichTextBox()
        {
            txtHtml.Multiline = true;
            txtHtml.ScrollBars = ScrollBars.Both;
            txtHtml.WordWrap = true;
            txtHtml.AcceptsReturn = true;
            txtHtml.AcceptsTab = true;
            txtHtml.Dock = DockStyle.Fill;
            Controls.Add(txtHtml);
            Size = new Size(400, 300);
        }

        /// <summary>Shows <paramref name="html"/> for editing.</summary>
        public void SetHtmlText(string html)
        {
            txtHtml.Text = html ?? string.Empty;
        }

        /// <summary>
        /// The edited HTML; text without any tag is HTML-encoded and each line becomes a paragraph.
        /// </summary>
        public string GetHtmlText()
        {
            string text = txtHtml.Text;
            if (string.IsNullOrWhiteSpace(text))
                return string.Empty;
            if (Regex.IsMatch(text, "<[A-Za-z!/][^>]*>"))
                return text;
            var lines = text.Replace("\r\n", "\n").Split('\n');
            var html = new System.Text.StringBuilder();
            foreach (string line in lines)
            {
                html.Append("<p>").Append(WebUtility.HtmlEncode(line)).Append("</p>");
            }
            return html.ToString();
        }

        /// <summary>True when the page holds visible text or an image/table/media element.</summary>
        public bool HasContent()
        {
            string html = txtHtml.Text;
            if (string.IsNullOrWhiteSpace(html))
                return false;
            if (Regex.IsMatch(html, "<(img|table|video|audio|iframe|embed|object)\\b", RegexOptions.IgnoreCase))
                return true;
            string visible = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty));
            return !string.IsNullOrWhiteSpace(visible);
        }
    }
}
