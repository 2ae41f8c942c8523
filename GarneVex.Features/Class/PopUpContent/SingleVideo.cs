/*
 * Popup content that plays one MP4 video for a feature. AnalysisDescription takes the video path
 * from the source element inside the description's video tag, and copies an attached video to the
 * layer cache once. LoadDescription fills the HTML template with the chosen path, writes it to
 * Video.html in the temp folder and loads that file into the bubble browser. BubbleLoaded hooks
 * the page's close icon to a script call. OrginanizeDescription writes a changed video back into
 * the description and the attachment list.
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
    public class SingleVideo : BasePopUpContent
    {
        public bool IsEdit { get; set; } = true;
        private Control _topRightControl;
        /// <summary>
        /// Cached copy of an attached video. When set, it is played instead of Video. It is cleared
        /// when a file is picked or the description is parsed again.
        /// </summary>
        private string wirtePath = null;
        public SingleVideo(DalnoLin.Data.Feature feature) : base(feature) { }
        public override int Index => 3;
        public override string Name => "单个视频";
        public override string Identificatiom => "SingleVideo";
        /// <summary>
        /// The template is filled with string.Format, so its CSS braces are doubled to stay
        /// literal, and {0} is the video source. It hides the fullscreen button, disables
        /// picture-in-picture and adds an inline close icon positioned at the top right.
        /// </summary>
        public override string HtmlStr => @"<html><head><style>video::-webkit-media-controls-fullscreen-button{{display: none;}}</style></head><body style='margin:0;padding:0;'><video width='100%' height='100%' controls disablepictureinpicture  style='background:black' id='myVideo'><source src=""{0}"" type='video/mp4' ></video><div id='close' style='position: absolute;top: -15px; height: 16px;width: 16px;right: 5px;'><h1><img src='data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAABHNCSVQICAgIfAhkiAAAATBJREFUOE9jZKAQMKLr7+/vF/j79288UDwAiA2g8heA9AZmZuaFhYWFH5D1oBjQ3d3twMjIOB+oQAGHwx78//8/sbS09ABMHm4AVPN+YnwENMQRZgjYAKizz8NsZmdnZ/j58yeKWWhiD4DeMQR5B2wA0PYCoNP7QWw+Pj6G6OhohvPnzzOcOHECbIiFhQWDoaEhw9KlSxk+ffoEFgO6ohDoigkwAw4ADbCHWenk5ATWcPz4cbCQpaUl2MB9+/bBXQU04CDQAAeYAR+ABvAjuxlmCEgMXTNU3YeSkhJBsg0AuuAj0AUCVPMCZYEIjUZQapMH+Y+IaHwIjEYDeDRCoxKUCslLSLDQh6bGBTCXYEmVD4GBl4A1KcMUg7zz58+fBCAfIzOxsLAswJuZsNhIUAgACaC3EfBhUQ8AAAAASUVORK5CYII='></h1></div></body></html>";

        public string Video { get; set; }
        /// <summary>
        /// Path as read from the description. OrginanizeDescription compares it with Video to
        /// detect a newly picked file.
        /// </summary>
        public string OriginalVideo { get; set; }

        public override Control TopRightControl
        {
            get
            {
                if (_topRightControl == null)
                {
                    // The button is created once and cached. Its size scales with the integer part
                    // of the screen scale, for example 80 by 24 at 1.0 and 160 by 48 at 2.0.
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

        //设置视频文件
        private void Btn_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Title = "选择视频文件";
            openFile.Filter = "视频文件|*.mp4";
            openFile.Multiselect = false;//只能选择一个文件

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                string videoPath = openFile.FileName;
                FileInfo fileInfo = new FileInfo(videoPath);
                // The limit is 2^31 bytes. A file of exactly 2147483648 bytes or more is refused
                // with a warning before any state changes.
                long fileSizelimit = (long)Math.Pow(2, 31); // 2G
                if (fileInfo.Length >= fileSizelimit)
                {
                    XtraMessageBox.Show("请选择小于2G的视频", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // Dropping the cached copy makes the newly chosen file the one that plays after
                // the reload.
                wirtePath = null;
                Video = videoPath;
                LoadDescription();
            }
        }


        public override void AnalysisDescription()
        {
            wirtePath = null;
            // Expects the description to contain a video element whose source child carries a src
            // attribute.
            var source = HtmlDoc.QuerySelector("video").QuerySelector("source");
            var url = source.Attributes["src"].Value;
            OriginalVideo = Video = GetFullName(url);
            // Only a path that is a known attachment is exported to the cache, and only if the
            // cache file is not already there.
            if (TxAttachmentFiles.ContainsKey(Video))
            {
                wirtePath = Path.Combine(LayerCachPath, Path.GetFileName(Video));
                if (!File.Exists(wirtePath))
                {
                    ExportFile(Video, wirtePath, true);
                }
            }
        }

        public override void LoadDescription()
        {
            // The cached copy takes priority over Video. The path is encoded before it is placed
            // in the source src attribute.
            var src = string.Format(HtmlStr, EncodeFilePath(wirtePath ?? Video));
            var src_file = Path.Combine(GarneVex.Core.ConfigPath.ConifgTempDirPath, "Video.html");

            // In display mode, an extra style rule appended to the end of the page hides the close
            // icon.
            if(!IsEdit)
            {              
                src +="<style>#close{display: none;}</style>";
            }
            
            // The same temp file is rewritten on every call, so each load shows the latest
            // content.
            File.WriteAllText(src_file, src);
            bubbleBrowser.Load(src_file);
        }
        public override void BubbleLoaded()
        {
            // The click handler is attached only when a video is set. When the close icon is
            // clicked, the script calls clearVideo on window.PopUpContent.
            if (!string.IsNullOrEmpty(Video))
                 bubbleBrowser.GetMainFrame().ExecuteJavaScriptAsync(" var myDiv = document.getElementById('close');myDiv.addEventListener('click', function() {window.PopUpContent.clearVideo(); });");     
        }

        override public void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            // An unchanged video keeps the existing description and attachments; only the window
            // parameters are refreshed.
            if (Video == OriginalVideo)
            {
                SetWindowParams(width, height, windowSizeName);
                return;
            }

            if (!string.IsNullOrEmpty(Video))
            {
                // Here the description, the window parameters and the attachment list change only
                // when a relative path under the videos folder is found.
                string relPath = GetRelPath(Video, "videos");

                if (!string.IsNullOrEmpty(relPath))
                {
                    Description = string.Format(HtmlStr, relPath);
                    SetWindowParams(width, height, windowSizeName);
                    TxAttachmentFiles.Clear();
                    TxAttachmentFiles.Add(Video, Video);
                }
            }
            else
            {
                Description = string.Empty;
            }
        }

        public override void BeforePopUpShow()
        {
            // The description is parsed only when no video is set yet, so a file picked in the
            // editor survives. The display page is then loaded with the close icon hidden.
            if (string.IsNullOrEmpty(Video))
            {
                AnalysisDescription();
            }
            IsEdit = false;
            LoadDescription();
        }

        /// <summary>
        /// Empties Video after the base Clear, so the next BubbleLoaded does not attach the close
        /// handler.
        /// </summary>
        public void clearVideo()
        {
            Clear();
            Video = "";
        }
    }
}
