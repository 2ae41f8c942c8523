/*
 * Popup content that shows one panoramic image for a feature. AnalysisDescription reads the image
 * path from the img tag of the stored description; when that path is a known attachment, it copies
 * the file to the layer cache once. LoadDescription loads one of two configured panorama pages
 * into the bubble browser. BubbleLoaded then hands the image to that page through its c_showImg
 * script. OrginanizeDescription writes the chosen image back into the description and the
 * attachment list when it differs from the image originally read.
 */
using AngleSharp.Dom;
using CefSharp;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.UserControls;

namespace GarneVex.Features.Class.PopupContent
{
    public class SinglePanoramicView : BasePopUpContent
    {
        /// <summary>
        /// True while editing. BeforePopUpShow sets it to false, and LoadDescription then loads the
        /// display page instead of the editing page.
        /// </summary>
        public bool IsEdit { get; set; } = true;
        private Control _topRightControl;

        public SinglePanoramicView(DalnoLin.Data.Feature feature) : base(feature) { }

        public override int Index => 5;
        public override string Name => "单个全景";
        public override string Identificatiom => "SinglePanoramicView";
        /// <summary>
        /// <img src="{0}" width='100%' height='100%'/>
        /// </summary>
        public override string HtmlStr => "<html><body style='margin:0;padding:0;'><img src=\"{0}\" width='100%' height='100%'/></body></html>";
        /// <summary>
        /// Path of a cached copy of an attached image. When set, it takes priority over ImgUrl for
        /// display. It is reset whenever an image is picked or the description is parsed again.
        /// </summary>
        public string wirtePath = null;
        public string ImageUrlTemp => wirtePath;
        public string ImgUrl { get; set; }
        /// <summary>
        /// Image path as read from the description. Comparing it with ImgUrl tells
        /// OrginanizeDescription whether the user picked a different image.
        /// </summary>
        public string OriginalImgUrl { get; set; }

        public override bool HasContent => !string.IsNullOrEmpty(ImgUrl);

        public override Control TopRightControl
        {
            get
            {
                // The button is built once and cached. Its size is multiplied by the screen scale
                // truncated to an integer: a scale of 1.5 gives 1 and a button of 80 by 24, while
                // 2.0 gives 160 by 48.
                if (_topRightControl == null)
                {
                    int rate = (int)WinFormCommonHelper.GetComputerScreenScale();

                    SimpleButton btn = new SimpleButton()
                    {
                        Text = "选择文件",
                        Size = new Size(80 * rate, 24 * rate),
                    };
                    btn.Click += Btn_Click;

                    _topRightControl = btn;
                }

                return _topRightControl;
            }
        }
        //设置图片文件
        private void Btn_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Title = "选择图片文件";
            openFile.Filter = "图片文件|*.jpg;*.jpeg;*.png";
            openFile.Multiselect = false;//只能选择一个文件
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                string imagePath = openFile.FileName;
                ImgUrl = imagePath;
                // Clearing the cache path makes the newly chosen local file, not an earlier
                // attachment copy, the image sent to the page. LoadDescription then reloads the
                // page so BubbleLoaded runs again.
                wirtePath = null;
                LoadDescription();
            }

        }
        public override void AnalysisDescription()
        {
            wirtePath = null;
            var img = HtmlDoc.QuerySelector("img");
            var url = img?.Attributes["src"]?.Value;
            // Both fields get the same full path, so a later OrginanizeDescription treats the
            // image as unchanged until the user picks another one.
            OriginalImgUrl = ImgUrl = GetFullName(url);

            // An attachment is exported to the layer cache under its file name, and only when that
            // cache file does not already exist. Repeated calls therefore reuse the first copy.
            if (TxAttachmentFiles.ContainsKey(ImgUrl))
            {
                wirtePath = Path.Combine(LayerCachPath, Path.GetFileName(ImgUrl));
                if (!File.Exists(wirtePath))
                {
                    ExportFile(ImgUrl, wirtePath, true);
                }
            }
        }

        public override void LoadDescription()
        {
            // Only the page file is chosen here. The image itself is passed later from
            // BubbleLoaded, after the page has finished loading.
            string src_file = ConfigPathCommon.PanoramaFilePath;
            if (!IsEdit)
            {
                src_file = ConfigPathCommon.PanoramashowFilePath;
            }
        
                        bubbleBrowser.Load(src_file);
        }

        public override void BubbleLoaded()
        {
            // The image is sent only when the loaded address is one of the two configured panorama
            // pages, compared by local file path.
            if (bubbleBrowser != null && new Uri(bubbleBrowser.Address).LocalPath.Equals(new System.Uri(ConfigPathCommon.PanoramaFilePath).LocalPath) || new Uri(bubbleBrowser.Address).LocalPath.Equals(new System.Uri(ConfigPathCommon.PanoramashowFilePath).LocalPath))
            {
                // The cached copy wins over ImgUrl. The path is encoded before it is placed inside
                // the single-quoted script argument.
                var src = EncodeFilePath(wirtePath ?? ImgUrl);
                bubbleBrowser.GetBrowser().MainFrame.ExecuteJavaScriptAsync("c_showImg('" + src + "')");
            }
        }

        public override void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            // An unchanged image keeps the existing description and attachments; only the window
            // parameters are updated.
            if (ImgUrl == OriginalImgUrl)
            {
                SetWindowParams(width, height, windowSizeName);
                return;
            }

            if (!string.IsNullOrEmpty(ImgUrl))
            {
                // The img tag receives the path relative to the panoramic folder. If that comes
                // back empty, Description and the window parameters stay as they were, but the
                // attachment list below is still reset.
                string relPath = GetRelPath(ImgUrl, "panoramic");

                if (!string.IsNullOrEmpty(relPath))
                {
                    Description = string.Format(HtmlStr, relPath);
                    SetWindowParams(width, height, windowSizeName);
                }

                // The attachment list is replaced so it holds only the current image, with its
                // full path as both key and value.
                TxAttachmentFiles.Clear();
                TxAttachmentFiles.Add(ImgUrl, ImgUrl);
            }
            else
            {
                Description = string.Empty;
            }

        }
        public override void BeforePopUpShow()
        {
            // The description is parsed only when no image is set yet, so an image already picked
            // in the editor is not overwritten.
            if (string.IsNullOrEmpty(ImgUrl))
            {
                AnalysisDescription();
            }
            IsEdit = false;
            LoadDescription();
        }
        /// <summary>
        /// After the base Clear runs, ImgUrl becomes empty, so HasContent reports false.
        /// </summary>
        public void clearPic() {
            Clear();
            ImgUrl = "";
        }
        /// <summary>
        /// 打包描述
        /// </summary>
        /// <param name="url"></param>
        internal void PackageDesc(string url)
        {
            // The given url goes into the img tag as it is, without computing a relative path. The
            // window is fixed at 800 by 450, and the result is also stored on the feature.
            ImgUrl = url;
            Description = string.Format(HtmlStr, url);
            SetWindowParams(800, 450, "中窗口(800*450)");
            Fture.Description = Description;
        }
    }
}
