/*
 * Popup content for rich text with images and tables, edited in a CtrlRichTextBox that also serves
 * as the bubble control. AnalysisDescription copies the inner HTML of the stored description's
 * body into Content. LoadDescription puts Content into the editor, decoding it first when it was
 * stored encoded. OrginanizeDescription and SetHtmlEncode go the other way: they wrap the editor's
 * HTML in HtmlStr, and SetHtmlEncode HTML-encodes it first. BeforePopUpShow writes the
 * description, decoded if needed, to wordimg.html and loads that file into the bubble browser.
 */
using AngleSharp.Dom;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.UserControl;

namespace GarneVex.Features.Class.PopupContent
{
    public class WordImage : BasePopUpContent
    {
        public WordImage(DalnoLin.Data.Feature feature) : base(feature) { }

        public override int Index => 2;

        public override string Name => "图文表格";

        public override string Identificatiom => "WordImage";

        private CtrlRichTextBox _control;

        public string Content { get; set; }
        /// <summary>
        /// The template is filled with Replace instead of string.Format, so its CSS braces need no
        /// escaping and any braces in the content are kept.
        /// </summary>
        public override string HtmlStr => "<html><style>table th,table td{border-bottom: 1px solid #ccc;border-right: 1px solid #ccc;   padding: 3px 5px;}</style> <body style='margin:0;padding:0;'>{0}</body></html>";

        /// <summary>
        /// The editor is created on first access and then reused. HasContent, OrginanizeDescription
        /// and SetHtmlEncode use _control directly, so they rely on this property having been read
        /// first.
        /// </summary>
        public override Control BubbleControl => _control ?? (_control = new CtrlRichTextBox());

        public override bool HasContent => _control.HasContent();

        public override void AnalysisDescription()
        {
            var body = HtmlDoc.QuerySelector("body");

            // Content is overwritten only when a body with inner HTML is found. A description
            // without a body leaves the previous content.
            if (body?.InnerHtml != null) Content = body?.InnerHtml;
        }

        public override void LoadDescription()
        {
            if (!string.IsNullOrEmpty(Content))
            {
                // Decoding first lets the editor show stored encoded content as markup rather than
                // as escaped tags.
                var content = DecodeIfEncoded(Content);
                _control?.SetHtmlText(content);
            }
        }

        override public void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            // An empty editor clears the description instead of wrapping it, and the window
            // parameters are not updated.
            bool isHasContent = _control.HasContent();

            if (isHasContent)
            {
                string htmlText = _control.GetHtmlText();
                Description = HtmlStr.Replace("{0}", htmlText);
                SetWindowParams(width, height, windowSizeName);
            }
            else
            {
                Description = string.Empty;
            }
        }
        /// <summary>
        /// 为WebGlobe解析气泡编码
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="windowSizeName"></param>
        public override void SetHtmlEncode(int width, int height, string windowSizeName)
        {
            string htmlText = _control.GetHtmlText();
            // Encoding turns markup into text, so <b> becomes &lt;b&gt;. Because the resulting
            // body has no '<', DecodeIfEncoded later treats it as encoded.
            Description = HtmlStr.Replace("{0}", WebUtility.HtmlEncode(htmlText));
            SetWindowParams(width, height, windowSizeName);
        }
        /// <summary>
        /// 打包描述
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="val"></param>
        /// <param name="windowSizeName"></param>
        public void PackageDesc(int width, int height, string val, string windowSizeName = null)
        {
            // Content is set even when the value is empty. The resulting description, possibly
            // empty, is also written to the feature.
            Content = val;
            if (!string.IsNullOrEmpty(val))
            {
                Description = HtmlStr.Replace("{0}", val);
                SetWindowParams(width, height, windowSizeName);
            }
            else
            {
                Description = string.Empty;
            }
            Fture.Description = Description;
        }
        public void PackageHtmlDesc(int width, int height, string content, string windowSizeName)
        {
            // Replaces DicParams with the given size and window name, plus this content's
            // identifier; Description is left as it is.
            DicParams = new DescriptionParams() { Width = width, Height = height, Identificatiom = Identificatiom, WindowSizeName = windowSizeName };
        }

        public override void BeforePopUpShow()
        {
            string fileName = Path.Combine(GarneVex.Core.ConfigPath.ConifgTempDirPath, "wordimg.html");
            // The temp directory is created if missing, so the write below has a folder to write
            // into.
            if (!Directory.Exists(GarneVex.Core.ConfigPath.ConifgTempDirPath))
            {
                Directory.CreateDirectory(GarneVex.Core.ConfigPath.ConifgTempDirPath);
            }
            // Encoded descriptions are decoded so they render as HTML; plain ones are written as
            // they are. UTF-8 keeps Chinese text readable.
            File.WriteAllText(fileName, DecodeIfEncoded(Description), System.Text.Encoding.UTF8);
            bubbleBrowser.Load(fileName);
        }

        /// <summary>
        /// Decodes the html only when its body holds no markup, i.e. it was stored encoded.
        /// </summary>
        private static string DecodeIfEncoded(string html)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(html)) return html;
            int start = html.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
            // Without a body tag, the whole string is examined. Otherwise the search starts just
            // past the '>' that closes the opening body tag.
            start = start < 0 ? 0 : html.IndexOf('>', start) + 1;
            int end = html.IndexOf("</body", start, StringComparison.OrdinalIgnoreCase);
            // Without a closing body tag, the body is taken to run to the end of the string.
            string body = end < 0 ? html.Substring(start) : html.Substring(start, end - start);
            // For <body>&lt;p&gt;hi&lt;/p&gt;</body> the body holds no '<', so the whole string is
            // decoded. For <body><p>hi</p></body> it is returned unchanged. A body of plain text
            // with no tags is also decoded.
            return body.Contains("<") ? html : WebUtility.HtmlDecode(html);
        }
    }
}
