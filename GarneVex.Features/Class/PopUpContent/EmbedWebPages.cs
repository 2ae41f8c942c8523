/*
 * Embeds one web page or attached HTML file in the popup through an iframe. AnalysisDescription
 * reads the iframe src from HtmlDoc. For a non-absolute src that is listed in TxAttachmentFiles,
 * it exports the attachment once into LayerCachPath. LoadDescription and BeforePopUpShow put the
 * cached path, or else the address, into HtmlStr, write the result to a fixed temp HTML file and
 * load that file into bubbleBrowser. The address box in TopRightControl previews on Enter, and
 * OrginanizeDescription turns its text back into Description.
 */
using AngleSharp.Dom;
using CefSharp;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.Core;
using Path = System.IO.Path;

namespace GarneVex.Features.Class.PopupContent
{
    public class EmbedWebPages : BasePopUpContent
    {
        private Control _topRightControl;
        private DevExpress.XtraEditors.TextEdit txtUrl;
        /// <summary>
        /// Local copy of an attached page in the layer cache; when it is null, previews point
        /// straight at HttpUrl.
        /// </summary>
        private string wirtePath = null;

        public EmbedWebPages(Feature feature) : base(feature)
        {
        }

        public override int Index => 4;

        public override string Name => "单个网页";

        public override string Identificatiom => "EmbedWebPages";

        public string HttpUrl
        {
            get;
            set;
        }

        public string OrginHttpUrl
        {
            get;
            set;
        }

        public override bool HasContent => !string.IsNullOrEmpty(txtUrl.Text);

        /// <summary>
        /// Compared against the src parsed by AnalysisDescription, so a typed edit counts as a
        /// change even before Enter is pressed.
        /// </summary>
        public override bool ContentChanged => txtUrl.Text != this.OrginHttpUrl;

        public override Control TopRightControl
        {
            get
            {
                if (this._topRightControl == null)
                {
                    this.InitTopControl();
                }

                return this._topRightControl;
            }
        }

        public void InitTopControl()
        {
            this.txtUrl = new DevExpress.XtraEditors.TextEdit();
            this.txtUrl.Dock = DockStyle.Fill;
            this.txtUrl.Properties.NullValuePrompt = "请输入网页地址...(回车预览)";
            this.txtUrl.KeyDown += this.Txt_KeyDown;

            this._topRightControl = this.txtUrl;
        }

        private void Txt_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter copies the typed text into HttpUrl and drops wirtePath, so the preview shows
            // the typed address instead of a previously cached attachment.
            if (e.KeyCode == Keys.Return)
            {
                this.HttpUrl = this.txtUrl.Text;
                this.wirtePath = null;
                this.LoadDescription();
            }
        }

        public override string HtmlStr
        {
            get
            {
                // The {0} slot receives the page source. The iframe fills the whole body without a
                // border, and the sandbox list sets what the embedded page may do.
                return @"<html><body style='margin:0;padding:0;' width='100%' height='100%'><iframe style='border:none' src='{0}' width='100%' height='100%' sandbox='allow-scripts allow-same-origin allow-forms allow-popups allow-modals allow-top-navigation'></iframe></body></html>";
            }
        }

        public override void AnalysisDescription()
        {
            wirtePath = null;
            var node = this.HtmlDoc.QuerySelector("iframe");
            string str = node?.Attributes["src"]?.Value;
            this.OrginHttpUrl = str;
            this.HttpUrl = str;
            // Absolute URIs are used as they are; only relative or local paths are looked up as
            // attachments. For example, src "pages/a.html" found in TxAttachmentFiles gives
            // wirtePath LayerCachPath\a.html, which is exported only when that file is not already
            // cached.
            if (!Uri.IsWellFormedUriString(this.HttpUrl, UriKind.Absolute))
            {
                if (this.TxAttachmentFiles.ContainsKey(this.HttpUrl))
                {
                    wirtePath = Path.Combine(LayerCachPath, Path.GetFileName(this.HttpUrl));
                    if (!File.Exists(wirtePath))
                    {
                        this.ExportFile(this.HttpUrl, wirtePath, true);
                    }
                }
            }
        }

        public override void LoadDescription()
        {
            if (this._topRightControl == null)
            {
                this.InitTopControl();
            }

            this.txtUrl.Text = this.HttpUrl;

            // The source is HTML-encoded because it lands inside a quoted attribute, where a quote
            // or ampersand would otherwise break the markup. The same temp file is overwritten on
            // every preview.
            var tempStr = string.Format(this.HtmlStr, System.Net.WebUtility.HtmlEncode(wirtePath ?? HttpUrl));
            var tempPath = System.IO.Path.Combine(ConfigPath.ConifgTempDirPath, "EmbedWebPages.html");
            System.IO.File.WriteAllText(tempPath, tempStr);
            if (bubbleBrowser == null)
            {
                this.BubbleCtl();
            }
            this.bubbleBrowser.Load(tempPath);
        }

        public override void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            this.HttpUrl = this.txtUrl.Text;
            // An unchanged address keeps the existing Description and attachments, and only the
            // window settings are updated.
            if (this.HttpUrl == this.OrginHttpUrl)
            {
                this.SetWindowParams(width, height, windowSizeName);
                return;
            }

            if (!string.IsNullOrEmpty(this.HttpUrl))
            {
                // A non-absolute address is stored in the form GetRelPath returns and becomes the
                // only entry of TxAttachmentFiles, replacing any earlier attachment.
                if (!Uri.IsWellFormedUriString(this.HttpUrl, UriKind.Absolute))
                {
                    HttpUrl = this.GetRelPath(this.HttpUrl, "html");
                    this.TxAttachmentFiles.Clear();
                    this.TxAttachmentFiles.Add(HttpUrl, HttpUrl);
                }

                // If GetRelPath returns empty, Description and the window settings stay as they
                // were.
                if (!string.IsNullOrEmpty(HttpUrl))
                {
                    this.Description = string.Format(HtmlStr, HttpUrl);
                    this.SetWindowParams(width, height, windowSizeName);
                }
            }
            else
            {
                this.Description = string.Empty;
            }
        }

        public override void Clear()
        {
            // Restores the parsed address but empties the box, before the base class clears its
            // own state.
            this.HttpUrl = this.OrginHttpUrl;
            this.txtUrl.Text = string.Empty;
            base.Clear();
        }

        public override void BeforePopUpShow()
        {
            // Reparses on every show, so this displays the stored description rather than unsaved
            // edits. Unlike LoadDescription, it does not call BubbleCtl, so bubbleBrowser must
            // already exist.
            AnalysisDescription();
            var htmlTemp = string.Format(this.HtmlStr, System.Net.WebUtility.HtmlEncode(wirtePath ?? HttpUrl));
            var tempPath = System.IO.Path.Combine(ConfigPath.ConifgTempDirPath, "EmbedWebPages.html");
            System.IO.File.WriteAllText(tempPath, htmlTemp);
            this.bubbleBrowser.Load(tempPath);
        }
    }
}
