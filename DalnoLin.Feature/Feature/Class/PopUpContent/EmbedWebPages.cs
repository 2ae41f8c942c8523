/*
 * Implements a popup content type whose body is a single web page or local HTML file shown in an
 * iframe. The URL comes from the feature's description (AnalysisDescription) or from the top-right
 * text box, where pressing Enter previews it. The text box, HttpUrl and OrginHttpUrl together hold
 * the current and originally parsed address. OrginanizeDescription, the UpdateDesc methods and
 * GetUpdateDescResource write the iframe markup back into Description, keep the stored window
 * size, and for non-absolute paths copy or plan copies of the file into a resource folder next to
 * the layer.
 */
using AngleSharp.Dom;
using CefSharp;
using CefSharp.WinForms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Feature.Class.PopupContent.Class;

namespace DalnoLin.Feature.Class.PopupContent
{
    /// <summary>
    /// 嵌入网页
    /// </summary>
    public class EmbedWebPages:BasePopUpContent
    {
        #region 字段
        /// <summary>
        /// Created lazily by InitTopControl and holds the same object as txtUrl, so the two are
        /// null or set together.
        /// </summary>
        private System.Windows.Forms.Control _topRightControl;
        /// <summary>
        /// Members that read txtUrl.Text (HasContent, OrginanizeDescription, Clear) need the box to
        /// exist first, through TopRightControl or LoadDescription.
        /// </summary>
        private TextEdit txtUrl;
        #endregion

        #region 构造
        public EmbedWebPages(GSOFeature feature) : base(feature)
        {

        }
        #endregion

        #region 属性

        public override int Index => 4;

        public override string Name => "单个网页";

        public override string Identificatiom => "EmbedWebPages";

        /// <summary>
        /// 网页Url
        /// </summary>
        public string HttpUrl { get; set; }

        /// <summary>
        /// 从描述中分析出来的Url
        /// </summary>
        public string OrginHttpUrl { get; set; }

        /// <summary>
        /// 是否有内容
        /// </summary>
        public override bool HasContent
        {
            get
            {
                // Reads the text box rather than HttpUrl, so an address typed but not yet
                // confirmed with Enter already counts as content.
                return !string.IsNullOrEmpty(txtUrl.Text);
            }
        }

        /// <summary>
        /// 右上角控件
        /// </summary>
        public override System.Windows.Forms.Control TopRightControl
        {
            get
            {
                if (_topRightControl == null)
                {
                    // Building on first access means the box and its Enter handler are wired only
                    // once per instance.
                    InitTopControl();
                }
                return _topRightControl;
            }
        }

        /// <summary>
        /// 初始化右上角控件
        /// </summary>
        public void InitTopControl()
        {
            txtUrl = new TextEdit() { Dock = DockStyle.Fill };
            txtUrl.Properties.NullValuePrompt = "请输入网页地址...(回车预览)";

            txtUrl.KeyDown += Txt_KeyDown;
            _topRightControl = txtUrl;
        }

        private void Txt_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter commits the typed text to HttpUrl and refreshes the preview; other keys
            // just edit the box.
            if (e.KeyCode == Keys.Return)
            {
                HttpUrl = txtUrl.Text;
                LoadDescription();
            }
        }

        /// <summary>
        /// 解析前的Html
        /// </summary>
        public override string HtmlStr => "<html><body style='margin:0;padding:0;' width='100%' height='100%'><iframe style='border:none' src='{0}' width='100%' height='100%' sandbox='allow-scripts allow-same-origin allow-forms allow-popups allow-modals allow-top-navigation'></iframe></body></html>";

        #endregion

        #region 方法

        /// <summary>
        /// 将网页地址填入Html模板
        /// </summary>
        private string FormatHtml(string url)
        {
            // The URL is HTML-encoded before being placed in the src attribute, so for example
            // "a&b.html" becomes "a&amp;b.html" and a quote in the URL cannot close the attribute
            // early.
            return string.Format(HtmlStr, WebUtility.HtmlEncode(url));
        }

        /// <summary>
        /// 解析描述
        /// </summary>
        public override void AnalysisDescription()
        {
            // Only the first iframe in the parsed description is used; when there is none, or it
            // has no src, HttpUrl becomes null.
            var img = HtmlDoc.QuerySelector("iframe");
            HttpUrl = img?.Attributes["src"]?.Value;

            // Absolute URLs are kept as written; anything else, including null, goes through
            // GetFullName, and only then is OrginHttpUrl recorded, so for an absolute URL
            // OrginHttpUrl keeps its earlier value.
            if (!Uri.IsWellFormedUriString(HttpUrl, UriKind.Absolute))
            {
                OrginHttpUrl = HttpUrl = GetFullName(HttpUrl);
            }
        }

        /// <summary>
        /// 加载描述
        /// </summary>
        public override void LoadDescription()
        {
            if (_topRightControl == null)
            {
                InitTopControl();
            }

            // The box is refilled from HttpUrl, so callers set HttpUrl before calling this, as
            // Txt_KeyDown does.
            txtUrl.Text = HttpUrl;

            var webContent = FormatHtml(txtUrl.Text);

            // The preview always goes to the same file in the config temp folder, so each preview
            // overwrites the previous one.
            var tempFile = System.IO.Path.Combine(ConfigPath.ConifgTempDirPath, "EmbedWebPages.html");
            System.IO.File.WriteAllText(tempFile, webContent);

            if (bubbleBrowser == null)
            {
                // The browser control is created on demand, here and in BeforePopUpShow, before
                // anything is loaded into it.
                BubbleCtl();
            }
            bubbleBrowser.Load(tempFile);
        }

        /// <summary>
        /// 整理气泡内容
        /// </summary>
        public override void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            // The text box is the source of truth when saving; whatever is in it overrides the
            // address parsed earlier.
            HttpUrl = txtUrl.Text;
            // If the text still equals the page read from the description, the stored description
            // is kept rather than rewritten with a relative path again; only the window size is
            // written into it.
            if (HttpUrl == OrginHttpUrl)
            {
                SetWindowParams(width, height, windowSizeName);
                return;
            }

            if (!string.IsNullOrEmpty(HttpUrl))
            {
                //绝对路径转相对
                if (!Uri.IsWellFormedUriString(HttpUrl, UriKind.Absolute))
                {
                    // A non-absolute path is turned into a relative one by GetRelPath; if that
                    // yields an empty string, Description and window size are left unchanged.
                    HttpUrl = GetRelPath(HttpUrl, "html");
                }

                if (!string.IsNullOrEmpty(HttpUrl))
                {
                    Description = FormatHtml(HttpUrl);
                    SetWindowParams(width, height, windowSizeName);
                }
            }
            else
            {
                // An empty box clears the description entirely and skips SetWindowParams.
                Description = string.Empty;
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        public override void Clear()
        {
            // HttpUrl falls back to the parsed address, not to empty, so a later GetResources or
            // UpdateDescResource still sees the original page.
            HttpUrl = OrginHttpUrl;
            txtUrl.Text = string.Empty;
            base.Clear();
        }

        /// <summary>
        /// 获取资源
        /// </summary>
        /// <returns></returns>
        public override List<string> GetResources()
        {
            // When HttpUrl is empty the description is parsed again first, so this can be called
            // without a prior AnalysisDescription.
            if (string.IsNullOrEmpty(HttpUrl)) AnalysisDescription();
            if (!string.IsNullOrEmpty(HttpUrl))
            {
                // Only non-absolute paths are reported as resources; a web URL yields an empty
                // list because it has no file to copy.
                if (!Uri.IsWellFormedUriString(HttpUrl, UriKind.Absolute))
                {
                    return new List<string> { HttpUrl };
                }
            }
            return new List<string>();
        }

        /// <summary>
        /// 更新描述
        /// </summary>
        /// <param name="func"></param>
        public override void UpdateDescResource(Func<string, string> func)
        {
            if (string.IsNullOrEmpty(HttpUrl)) AnalysisDescription();
            // Absolute URLs are left untouched; for other paths func maps the old path to the new
            // one, and a null func gives a null path to FormatHtml.
            if (!Uri.IsWellFormedUriString(HttpUrl, UriKind.Absolute))
            {
                var newPath = func?.Invoke(HttpUrl);
                if (DicParams == null)
                {
                    // Width, height and window size name are parsed from the feature once and
                    // cached in DicParams, so rewriting the iframe does not lose the popup's size.
                    DicParams = PopUpContentFactory.AnalzeHtml(this.Feature);
                }
                var description = FormatHtml(newPath);
                Description = description;
                SetWindowParams(DicParams.Width, DicParams.Height, DicParams.WindowSizeName);
                // The new markup is pushed to the feature as well as to this object, so the change
                // is stored even if OrginanizeDescription is not called.
                this.Feature.Description = Description;
            }
        }

        /// <summary>
        /// 弹窗执行前
        /// </summary>
        public override void BeforePopUpShow()
        {
            if (bubbleBrowser == null)
            {
                BubbleCtl();
            }
            // Shows the stored Description markup directly rather than the temp file used by the
            // preview.
            bubbleBrowser.LoadHtml(Description, "http://example.com");
        }

        /// <summary>
        /// 更新描述，不拷贝资源
        /// </summary>
        /// <param name="descresources"></param>
        public override void UpdateDescWithOutCopy(List<string> descresources)
        {
            // Only the first entry is used; an empty list or an empty first entry leaves
            // everything unchanged.
            var newPath = descresources.FirstOrDefault();
            if (!string.IsNullOrEmpty(newPath))
            {
                if (DicParams == null)
                {
                    DicParams = PopUpContentFactory.AnalzeHtml(this.Feature);
                }

                HttpUrl = newPath;
                var description = FormatHtml(HttpUrl);
                Description = description;
                SetWindowParams(DicParams.Width, DicParams.Height, DicParams.WindowSizeName);
                this.Feature.Description = Description;
            }
        }

        /// <summary>
        /// 获取更新描述
        /// </summary>
        /// <param name="layerPath"></param>
        /// <param name="targetDir"></param>
        /// <returns></returns>
        public override List<FeatureArchiveFile> GetUpdateDescResource(string layerPath, string targetDir)
        {
            // Only records which file should go where; the copying itself is done by
            // UpdateDescResource(layerPath, targetDir), which repeats the same path decisions.
            var archiveFiles = new List<FeatureArchiveFile>();

            if (!string.IsNullOrEmpty(HttpUrl))
            {
                if (!Uri.IsWellFormedUriString(HttpUrl, UriKind.Absolute))
                {
                    // Without a target folder, a layer at layers/roads.shp gets the folder
                    // layers/roads_Resc.
                    if (string.IsNullOrEmpty(targetDir)) targetDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(layerPath), System.IO.Path.GetFileNameWithoutExtension(layerPath) + "_Resc");

                    if (!Directory.Exists(targetDir))
                    {
                        Directory.CreateDirectory(targetDir);
                    }

                    // A path that does not exist as a file yields no entry and leaves the
                    // description as it was.
                    if (File.Exists(HttpUrl))
                    {
                        var fileName = System.IO.Path.GetFileName(HttpUrl);
                        var newPath = System.IO.Path.Combine(targetDir, fileName);

                        // If a file of the same name is already in the target folder, MD5 hashes
                        // decide: equal content means the existing file is reused and nothing is
                        // added to the list, different content means GetReNmae picks another name.
                        if (File.Exists(newPath))
                        {
                            var srcMd5 = FileHelper.GetMD5HashFromFile(HttpUrl);
                            var targetMd5 = FileHelper.GetMD5HashFromFile(newPath);

                            if (srcMd5 != targetMd5)
                            {
                                newPath = GetReNmae(newPath, 1);
                                archiveFiles.Add(new FeatureArchiveFile
                                {
                                    ResourcePath = HttpUrl,
                                    NewPath = newPath
                                });
                            }
                        }
                        else
                        {
                            archiveFiles.Add(new FeatureArchiveFile
                            {
                                ResourcePath = HttpUrl,
                                NewPath = newPath
                            });
                        }

                        string path = newPath;
                        if (!string.IsNullOrEmpty(layerPath))
                        {
                            // The description stores the path relative to the layer's folder, so
                            // the layer and its resource folder can be moved together.
                            path = PathWrap.GetRelativePath(System.IO.Path.GetDirectoryName(layerPath), newPath);
                        }

                        if (DicParams == null)
                        {
                            DicParams = PopUpContentFactory.AnalzeHtml(this.Feature);
                        }

                        // The description is rewritten even when no entry was added, so it always
                        // points at the file chosen in the target folder.
                        var description = FormatHtml(path);
                        Description = description;
                        SetWindowParams(DicParams.Width, DicParams.Height, DicParams.WindowSizeName);

                        this.Feature.Description = Description;
                    }
                }
            }

            return archiveFiles;
        }

        /// <summary>
        /// 更新描述
        /// </summary>
        /// <param name="layerPath"></param>
        /// <param name="targetDir"></param>
        /// <returns></returns>
        public override void UpdateDescResource(string layerPath, string targetDir)
        {
            if (!string.IsNullOrEmpty(HttpUrl))
            {
                if (!Uri.IsWellFormedUriString(HttpUrl, UriKind.Absolute))
                {
                    // Same default folder rule as GetUpdateDescResource: layer file name without
                    // extension plus "_Resc" beside the layer.
                    if (string.IsNullOrEmpty(targetDir)) targetDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(layerPath), System.IO.Path.GetFileNameWithoutExtension(layerPath) + "_Resc");

                    if (!Directory.Exists(targetDir))
                    {
                        Directory.CreateDirectory(targetDir);
                    }

                    if (File.Exists(HttpUrl))
                    {
                        var fileName = System.IO.Path.GetFileName(HttpUrl);
                        var newPath = System.IO.Path.Combine(targetDir, fileName);

                        if (File.Exists(newPath))
                        {
                            var srcMd5 = FileHelper.GetMD5HashFromFile(HttpUrl);
                            var targetMd5 = FileHelper.GetMD5HashFromFile(newPath);

                            // Identical content is not copied again; differing content is copied
                            // under the name from GetReNmae, so the existing file is not
                            // overwritten.
                            if (srcMd5 != targetMd5)
                            {
                                newPath = GetReNmae(newPath, 1);
                                File.Copy(HttpUrl, newPath, true);
                            }
                        }
                        else
                        {
                            // The overwrite flag only matters if the file appears between the
                            // existence check and the copy.
                            File.Copy(HttpUrl, newPath, true);
                        }

                        string path = newPath;
                        if (!string.IsNullOrEmpty(layerPath))
                        {
                            path = PathWrap.GetRelativePath(System.IO.Path.GetDirectoryName(layerPath), newPath);
                        }

                        if (DicParams == null)
                        {
                            DicParams = PopUpContentFactory.AnalzeHtml(this.Feature);
                        }

                        // The description is rewritten after the copy, so it never names a file
                        // that has not been placed yet, and it is stored in the feature straight
                        // away.
                        var description = FormatHtml(path);
                        Description = description;
                        SetWindowParams(DicParams.Width, DicParams.Height, DicParams.WindowSizeName);

                        this.Feature.Description = Description;
                    }
                }
            }
        }
        #endregion
    }
}
