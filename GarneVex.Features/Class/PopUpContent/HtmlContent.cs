/*
 * Backs an HTML editing popup tab: the raw HTML sits in a RichTextBox, is stored through
 * Description, and is turned into a browser page when the popup opens. AnalysisHtml parses the
 * description with AngleSharp and walks its media elements. With isReplace false it resolves local
 * paths into Description and htmlFiles for saving; with isReplace true it exports attachment files
 * to the layer cache and builds showDescription with cache paths for display. BeforePopUpShow then
 * runs HandlePopShowDescription, which strips some text nodes, wires images to a carousel, injects
 * helper scripts and a video rotate button, and writes the page to a temp file for the browser.
 * BubbleControl must be read before LoadDescription, HasContent, ContentChanged or
 * OrginanizeDescription, since they use the editor without a null check.
 */
using AngleSharp.Dom;
using IElement = AngleSharp.Dom.IElement;
using AngleSharp.Html.Parser;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Features.Class.PopupContent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using Path = System.IO.Path;

namespace GarneVex.Features.Class.PopUpContent
{
    public class HtmlContent : BasePopUpContent
    {
        /// <summary>
        /// Editor holding the raw HTML text; created on the first read of BubbleControl and null
        /// until then.
        /// </summary>
        private RichTextBox contentCtrl;
        /// <summary>
        /// Private copy of Description, taken at the start of AnalysisHtml or set by PackageDesc;
        /// LoadDescription shows it in the editor.
        /// </summary>
        private string description = string.Empty;
        /// <summary>
        /// HTML for the popup browser. It starts as the description, gets cache and local path
        /// substitutions in a replacing analysis, then gets the injected scripts. It is also the
        /// baseline that ContentChanged compares the editor text against.
        /// </summary>
        private string showDescription = string.Empty;
        private string htmlContent = string.Empty;
        /// <summary>
        /// Media elements from the last parse, in selector order: all img first, then video, audio,
        /// iframe, embed and object.
        /// </summary>
        private List<IElement> htmlChildNodes = new List<IElement>();

        public HtmlContent(Feature feature) : base(feature)
        {
            // Filled only by the non-replacing pass of AnalysisHtml and read by
            // OrginanizeDescription to rebuild the attachment table.
            htmlFiles = new List<string>();
        }

        /// <summary>
        /// 按顺序第几个Tag
        /// </summary>
        public override int Index => 7;

        /// <summary>
        /// 名称
        /// </summary>
        public override string Name => "HTML编辑";

        /// <summary>
        /// 唯一标识
        /// </summary>
        public override string Identificatiom => "HtmlContent";


        public override bool HasContent
        {
            get
            {
                // Reading this property also refreshes htmlContent from the editor, so it has a
                // side effect.
                htmlContent = contentCtrl.Text;
                return !string.IsNullOrEmpty(htmlContent);
            }
        }

        public override bool ContentChanged
        {
            get
            {
                // Compares with showDescription, which a replacing analysis and
                // HandlePopShowDescription rewrite, so the result depends on which of them ran
                // last.
                return contentCtrl.Text != showDescription;
            }
        }

        public override Control BubbleControl
        {
            get
            {
                // Created once and reused; later reads return the same control.
                if (contentCtrl == null)
                {
                    contentCtrl = new RichTextBox();
                    contentCtrl.Dock = DockStyle.Fill;
                }
                return contentCtrl;
            }
        }

        private void ContentCtrl_TextChanged(object sender, EventArgs e)
        {
        }

        public override void AnalysisDescription()
        {
            AnalysisHtml(false);
        }

        /// <summary>
        /// isReplace true prepares display: it exports attachments to the cache and edits
        /// showDescription. isReplace false prepares saving: it resolves relative paths, edits
        /// Description and fills htmlFiles. An empty Description returns before Clear, so earlier
        /// state is kept.
        /// </summary>
        public void AnalysisHtml(bool isReplace = true)
        {
            if (string.IsNullOrEmpty(Description)) return;
            // Clear empties htmlChildNodes and htmlContent but not htmlFiles, so callers clear
            // that list themselves, as OrginanizeDescription does.
            Clear();
            description = Description;

            // IsNotConsumingCharacterReferences keeps entities such as &amp; as written, so
            // OuterHtml of a parsed node can still be found verbatim in the raw description text.
            var parser = new HtmlParser(new HtmlParserOptions { IsNotConsumingCharacterReferences = true });
            var document = parser.ParseDocument(description);
            htmlChildNodes = new List<IElement>();
            // Each tag's matches are appended in turn, so nested media, such as an img inside an
            // object, appear as separate entries.
            htmlChildNodes = document.QuerySelectorAll("img").ToList();
            htmlChildNodes.AddRange(document.QuerySelectorAll("video"));
            htmlChildNodes.AddRange(document.QuerySelectorAll("audio"));
            htmlChildNodes.AddRange(document.QuerySelectorAll("iframe"));
            htmlChildNodes.AddRange(document.QuerySelectorAll("embed"));
            htmlChildNodes.AddRange(document.QuerySelectorAll("object"));

            // showDescription restarts from the raw text on each call, so replacements never stack
            // across calls; with no media it stays the raw text.
            showDescription = description;
            if (htmlChildNodes.Count == 0)
                return;

            var hasExportFailure = false;
            var replacedSrcs = new HashSet<string>();

            foreach (var node in htmlChildNodes)
            {
                var curNode = node;
                // For elements with source children, the first descendant source supplies the path
                // and later sources are ignored.
                if (node.QuerySelectorAll("source").Count() != 0)
                {
                    curNode = node.QuerySelectorAll("source").ElementAt(0);
                }

                var src = GetMediaSourcePath(curNode, node);
                // Elements with no src, and objects with neither src nor data, are skipped.
                if (string.IsNullOrEmpty(src)) continue;

                //本来就是在线资源
                if (src.StartsWith("http:") || src.StartsWith("https:") || src.StartsWith("data:"))
                {
                    continue;
                }

                //需要解析到缓存路径，再播放
                if (src.StartsWith("file:"))
                {
                    var uri = new Uri(src);
                    // Writes the local path back to where the value was read: the first source
                    // child, the object's data attribute, or src.
                    if (node.QuerySelectorAll("source").Count() != 0)
                    {
                        node.QuerySelectorAll("source").ElementAt(0).SetAttribute("src", uri.LocalPath);
                    }
                    else if (IsObjectTag(node) && string.IsNullOrEmpty(node.GetAttribute("src")))
                    {
                        // html5规范：<object data="">
                        node.SetAttribute("data", uri.LocalPath);
                    }
                    else
                    {
                        node.SetAttribute("src", uri.LocalPath);
                    }

                    // Only the display text is edited here; in the saving pass Description keeps
                    // the file: URI.
                    if (isReplace)
                        showDescription = showDescription.Replace(src, EncodeFilePath(uri.LocalPath));
                    src = uri.LocalPath;
                }

                if (isReplace)
                {
                    // Only paths registered as attachments are exported; other paths keep their
                    // text.
                    if (TxAttachmentFiles.ContainsKey(src))
                    {
                        var cashPath = Path.Combine(LayerCachPath, Path.GetFileName(src));
                        // An existing cache file is reused without a new export. Sources that
                        // share a file name therefore map to the same cache file.
                        if (!File.Exists(cashPath))
                        {
                            // A failure is only recorded; the src is still rewritten to the cache
                            // path and the loop goes on.
                            var exportRes = ExportFile(src, cashPath, false);
                            if (!exportRes)
                            {
                                hasExportFailure = true;
                            }
                        }

                        // string.Replace already changes every occurrence. A repeat could hit the
                        // text inside the inserted cache path: for src a.png and cache path
                        // C:\cache\a.png, a second pass would give C:\cache\C:\cache\a.png.
                        if (replacedSrcs.Add(src))
                            showDescription = showDescription.Replace(src, cashPath);
                        src = cashPath;
                    }

                    //外链视频（embed/object）统一转成 video 标签播放。
                    if (IsEmbedOrObjectTag(node) && IsVideoMediaPath(src))
                        showDescription = RewriteEmbedObjectToVideoHtml(showDescription, node, src);
                }
                else
                {
                    //绝对路径
                    if (!Path.IsPathRooted(src) && Fture.Layer != null)
                    {
                        var fullPath = PathWrap.GetFullPathName(Path.GetDirectoryName(Fture.Layer.Url), src);
                        if (File.Exists(fullPath))
                        {
                            if (replacedSrcs.Add(src))
                                Description = Description.Replace(src, fullPath);
                            src = fullPath;
                        }
                    }

                    // Every local src that reaches this point is collected, duplicates included;
                    // OrginanizeDescription drops duplicates when it builds the attachment table.
                    htmlFiles.Add(src);
                    if (IsEmbedOrObjectTag(node) && IsVideoMediaPath(src))
                        Description = RewriteEmbedObjectToVideoHtml(Description, node, src);
                }
            }

            // At most one message per call, however many exports failed.
            if (hasExportFailure)
            {
                XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "加载失败！请点击“帮助”--“联系我们”联系产品技术支持！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private string GetMediaSourcePath(IElement curNode, IElement mediaNode)
        {
            if (curNode == null) return null;

            var src = curNode.GetAttribute("src");
            // Objects may carry their file in data instead of src. mediaNode is checked because
            // curNode may be a source child.
            if (string.IsNullOrEmpty(src) && IsObjectTag(mediaNode))
                src = mediaNode.GetAttribute("data");

            return src;
        }

        private bool IsObjectTag(IElement node)
        {
            return node != null && string.Equals(node.LocalName, "object", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsEmbedOrObjectTag(IElement node)
        {
            if (node == null) return false;
            return string.Equals(node.LocalName, "embed", StringComparison.OrdinalIgnoreCase)
                || string.Equals(node.LocalName, "object", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsVideoMediaPath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return false;

            //去掉查询参数
            var normalizedPath = filePath;
            // For example, clip.MP4?t=3 becomes clip.MP4, whose extension lowercases to .mp4, so
            // the result is true; a path without an extension gives false.
            var queryIndex = normalizedPath.IndexOf('?');
            if (queryIndex >= 0) normalizedPath = normalizedPath.Substring(0, queryIndex);

            var extension = Path.GetExtension(normalizedPath);
            if (string.IsNullOrEmpty(extension)) return false;

            extension = extension.ToLowerInvariant();
            return extension == ".mp4"
                || extension == ".webm"
                || extension == ".ogg"
                || extension == ".ogv"
                || extension == ".mov";
        }

        private string RewriteEmbedObjectToVideoHtml(string html, IElement node, string filePath)
        {
            // Missing inputs return the HTML unchanged.
            if (string.IsNullOrEmpty(html) || node == null || string.IsNullOrEmpty(filePath))
                return html;

            var style = node.GetAttribute("style");
            // The default size applies only when the element has no style attribute.
            if (string.IsNullOrEmpty(style))
                style = "height:360px;width:100%;background:black";

            // html5 video 标签
            var replaceHtml = $"<video controls disablepictureinpicture style=\"{style}\"><source src=\"{filePath}\" type=\"video/mp4\"></video>";

            var nodeHtml = node.OuterHtml;
            // First tries the element's serialized markup, matched case-insensitively; only its
            // first occurrence is replaced.
            if (!string.IsNullOrEmpty(nodeHtml) && html.IndexOf(nodeHtml, StringComparison.OrdinalIgnoreCase) >= 0)
                return ReplaceFirstIgnoreCase(html, nodeHtml, replaceHtml);

            // 兜底：按标签内src/data转换，避免大小写和格式差异导致替换失败
            var pattern = "(?is)<(?:embed|object)\\b[^>]*?(?:src|data)\\s*=\\s*[\"']?" + Regex.Escape(filePath) + "[\"']?[^>]*/?>";
            var regex = new Regex(pattern);
            return regex.Replace(html, replaceHtml, 1);
        }

        private string ReplaceFirstIgnoreCase(string input, string oldValue, string newValue)
        {
            // Ordinal, case-insensitive search that splices newValue in place of the first hit;
            // with no hit the input is returned unchanged.
            var idx = input.IndexOf(oldValue, StringComparison.OrdinalIgnoreCase);
            if (idx < 0) return input;
            return input.Substring(0, idx) + newValue + input.Substring(idx + oldValue.Length);
        }

        public void HandlePopShowDescription()
        {
            // Expects showDescription to have been built by AnalysisHtml; blank text leaves it
            // unchanged.
            if (string.IsNullOrWhiteSpace(showDescription))
                return;
            // Default options decode character references, unlike the parsing in AnalysisHtml.
            var parser = new HtmlParser();
            var document = parser.ParseDocument(showDescription);
            if (document?.Body == null)
            {
                return;
            }

            // Strips matching text nodes before the scripts below are added, so the injected
            // scripts are never inspected.
            ow(document.Body);
            foreach (var element in document.QuerySelectorAll("a"))
            {
                // An empty target overwrites values such as _blank; browsers treat an empty target
                // as the current browsing context.
                element.SetAttribute("target", "");
            }

            foreach (var element in document.QuerySelectorAll("img"))
            {
                // Every image gets the carousel handler, overwriting any existing onclick. The
                // function comes from carousel-helper.js and the title from the base script.
                element.SetAttribute("onclick", "txOpenCarousel(this.src,window.TX_CAROUSEL_TITLE)");
            }

            // Both carousel files are referenced as file URIs built from CarouselFilePath, and the
            // helper is expected in the same folder.
            var carouselBase = new Uri(ConfigPathCommon.CarouselFilePath).AbsoluteUri;
            var carouselHelperFile = Path.Combine(Path.GetDirectoryName(ConfigPathCommon.CarouselFilePath) ?? string.Empty, "carousel-helper.js");
            var carouselHelper = new Uri(carouselHelperFile).AbsoluteUri;
            // Marker attributes keep each script to one copy if the HTML has already been through
            // this method.
            if (document.Body.QuerySelector("script[data-tx-carousel-base='1']") == null)
            {
                var scriptBase = document.CreateElement("script");
                scriptBase.SetAttribute("data-tx-carousel-base", "1");
                // JSON serialization yields a quoted, escaped JavaScript string literal; a null
                // result falls back to an empty literal.
                var jsTitle = JsonHelp.ObjectToJson(Fture?.Name ?? string.Empty) ?? "\"\"";
                scriptBase.TextContent = "window.TX_CAROUSEL_BASE=" + JsonHelp.ObjectToJson(carouselBase) + ";window.TX_CAROUSEL_TITLE=" + jsTitle + ";";
                document.Body.AppendChild(scriptBase);
            }

            if (document.Body.QuerySelector("script[data-tx-carousel-helper='1']") == null)
            {
                var scriptHelper = document.CreateElement("script");
                scriptHelper.SetAttribute("data-tx-carousel-helper", "1");
                scriptHelper.SetAttribute("src", carouselHelper);
                document.Body.AppendChild(scriptHelper);
            }

            InjectSessionVideoRotate(document);

            // showDescription becomes the full serialized document, with the html element
            // included.
            if (document.DocumentElement?.OuterHtml != null)
                showDescription = document.DocumentElement.OuterHtml;
        }

        private void InjectSessionVideoRotate(IDocument doc)
        {
            // Does nothing when there are no videos, or when a marker element shows the controls
            // were already added.
            if (doc?.Body == null) return;
            if (doc.QuerySelectorAll("video").Length == 0) return;
            if (doc.Body.QuerySelector("[data-tx-video-rotate='1']") != null) return;

            var style = doc.CreateElement("style");
            style.SetAttribute("data-tx-video-rotate", "1");
            // The styles pin the button to the top right and make each wrapper a black flex box
            // that centers its video and clips overflow.
            style.TextContent =
                "#txVideoRotateBtn{position:fixed;right:10px;top:10px;z-index:10000;padding:4px 10px;font-size:13px;cursor:pointer;" +
                "background:rgba(0,0,0,.65);color:#fff;border:1px solid rgba(255,255,255,.35);border-radius:4px;}" +
                "#txVideoRotateBtn:hover{background:rgba(0,0,0,.8);}" +
                ".tx-vwrap{width:100%;height:100%;min-height:200px;overflow:hidden;display:flex;align-items:center;justify-content:center;" +
                "background:#000;box-sizing:border-box;}" +
                ".tx-vwrap video{transform-origin:center center;}";

            var btn = doc.CreateElement("button");
            btn.SetAttribute("type", "button");
            btn.SetAttribute("id", "txVideoRotateBtn");
            btn.SetAttribute("data-tx-video-rotate", "1");
            btn.SetAttribute("title", "旋转90°（仅本次打开有效，关闭后不保存）");
            btn.TextContent = "旋转";

            var script = doc.CreateElement("script");
            script.SetAttribute("data-tx-video-rotate", "1");
            // Keeps the angle in window.__txVideoRot, wraps each video once in a tx-vwrap div, and
            // adds 90 modulo 360 per click. At 0 or 180 degrees the video fills its wrapper. At 90
            // or 270 width and height are swapped: a 400x360 wrapper gives a video 360px wide and
            // 400px tall, which shows as 400 by 360 after rotation. Sizes default to 400 and 360
            // when the wrapper reports 0, and the rotation is reapplied on loadedmetadata and on
            // window resize.
            script.TextContent =
                "(function(){" +
                "window.__txVideoRot=0;" +
                "function ensureWrap(v){" +
                "if(v.parentElement&&v.parentElement.classList&&v.parentElement.classList.contains('tx-vwrap'))return v.parentElement;" +
                "var w=document.createElement('div');w.className='tx-vwrap';" +
                "if(v.parentNode){v.parentNode.insertBefore(w,v);w.appendChild(v);}" +
                "return w;}" +
                "function applyRot(){var deg=window.__txVideoRot|0;var list=document.querySelectorAll('video');" +
                "for(var i=0;i<list.length;i++){" +
                "var v=list[i];var wrap=ensureWrap(v);" +
                "var aw=wrap.clientWidth||wrap.offsetWidth||400;var ah=wrap.clientHeight||wrap.offsetHeight||360;" +
                "v.style.transformOrigin='center center';" +
                "if(deg%180===0){v.style.width='100%';v.style.height='100%';v.style.maxWidth='100%';v.style.maxHeight='100%';v.style.transform='rotate('+deg+'deg)';}" +
                "else{v.style.width=ah+'px';v.style.height=aw+'px';v.style.maxWidth='none';v.style.maxHeight='none';v.style.transform='rotate('+deg+'deg)';}" +
                "}}" +
                "var btn=document.getElementById('txVideoRotateBtn');" +
                "if(btn){btn.onclick=function(){window.__txVideoRot=(window.__txVideoRot+90)%360;applyRot();};}" +
                "var vids=document.querySelectorAll('video');" +
                "for(var j=0;j<vids.length;j++){ensureWrap(vids[j]);vids[j].addEventListener('loadedmetadata',applyRot);}" +
                "window.addEventListener('resize',applyRot);applyRot();})();";

            doc.Body.AppendChild(style);
            doc.Body.AppendChild(btn);
            doc.Body.AppendChild(script);
        }

        public override void LoadDescription()
        {
            // The prefix test is case-sensitive. A full document is cut down to the html element's
            // inner markup (head and body) for editing; other text is shown as it is.
            if (description.StartsWith("<html"))
            {
                var parser = new HtmlParser(new HtmlParserOptions { IsNotConsumingCharacterReferences = true });
                var document = parser.ParseDocument(description);
                contentCtrl.Text = document.DocumentElement.InnerHtml;
                htmlContent = document.DocumentElement.InnerHtml;
            }
            else
            {
                contentCtrl.Text = description;
                htmlContent = description;
            }
        }

        /// <summary>
        /// 文件集合
        /// </summary>
        public List<string> htmlFiles { get; set; }

        /// <summary>
        /// Editor text becomes Description, and the non-replacing analysis resolves paths and
        /// collects htmlFiles. TxAttachmentFiles is then rebuilt, mapping each file to itself and
        /// skipping duplicates. An empty editor clears Description but leaves the attachments and
        /// window parameters untouched.
        /// </summary>
        public override void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            htmlContent = contentCtrl.Text;
            if (!string.IsNullOrEmpty(htmlContent))
            {
                htmlFiles.Clear();
                Description = htmlContent;
                AnalysisHtml(false);
                //重设下附件引用
                TxAttachmentFiles.Clear();
                foreach (var file in htmlFiles)
                {
                    if (!TxAttachmentFiles.ContainsKey(file))
                        TxAttachmentFiles.Add(file, file);
                }
                SetWindowParams(width, height, windowSizeName);
            }
            else
            {
                Description = string.Empty;
            }
        }

        public override void BeforePopUpShow()
        {
            // Order matters: AnalysisHtml builds showDescription with cache paths, and
            // HandlePopShowDescription parses that result.
            AnalysisHtml();
            HandlePopShowDescription();
            //将表述保存为html进行浏览
            var htmlPatch = Path.Combine(ConfigPath.ConifgTempDirPath, "htmlContent.html");
            File.WriteAllText(htmlPatch, showDescription, Encoding.UTF8);
            bubbleBrowser.Load(htmlPatch);
        }

        public override void BubbleLoaded()
        {
        }

        public override void Dispoise()
        {
            base.Dispoise();
            htmlChildNodes.Clear();
            htmlContent = string.Empty;
        }

        public override void Clear()
        {
            // Leaves description, showDescription and htmlFiles as they are.
            htmlChildNodes.Clear();
            htmlContent = string.Empty;
        }

        /// <summary>
        /// Sets Description and the private copy together without analysing the content, then
        /// pushes the text to the feature.
        /// </summary>
        public void PackageDesc(int width, int height, string content, string windowSizeName)
        {
            Description = content;
            description = content;
            SetWindowParams(width, height, windowSizeName);
            Fture.Description = Description;
        }

        internal static void ow(INode node)
        {
            if (node == null)
                return;

            // Children are copied first because RemoveChild changes node.ChildNodes during the
            // loop.
            var children = new List<INode>(node.ChildNodes);
            foreach (var child in children)
            {
                if (child.NodeType == NodeType.Text)
                {
                    var textContent = child.TextContent ?? string.Empty;
                    if (textContent.Contains("window.open(") || textContent.Contains("encodeURIComponent(JSON.stringify(")
                        || textContent.Contains("file:///"))
                    {
                        node.RemoveChild(child);
                        continue;
                    }
                }

                // Only nodes that were kept are descended into.
                ow(child);
            }
        }
    }
}
