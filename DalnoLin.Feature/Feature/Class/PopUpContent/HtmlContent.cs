/*
 * Lets the user edit and display an HTML description attached to a map feature in a popup. A
 * RichTextBox holds the raw HTML, and AngleSharp parses the description to find img, video, audio
 * and iframe elements whose src points at a local file. GetHtmlNodesAndResourceFiles, reached
 * through AnalysisDescription or GetResources, fills the cached element and file lists and builds
 * showDescription with absolute paths; BeforePopUpShow writes that text to a temp file for the
 * browser. The update methods walk the same cached elements to list or copy resource files into a
 * target folder and rewrite each src inside Description, so the description must have been
 * analyzed first.
 */
using AngleSharp.Dom;
using IElement = AngleSharp.Dom.IElement;
using AngleSharp.Html.Parser;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Feature.Class.PopupContent;
using DalnoLin.Feature.Class.PopupContent.Class;

namespace DalnoLin.Feature.Class.PopUpContent
{
    /// <summary>
    /// Keeps three texts apart: description is the working copy rewritten with absolute paths on
    /// analysis, htmlContent mirrors the editor, and showDescription is the display version with
    /// encoded paths.
    /// </summary>
    public class HtmlContent : BasePopUpContent
    {
        /// <summary>
        /// Html内容文本控件
        /// </summary>
        private RichTextBox contentCtrl;

        /// <summary>
        /// 要素中哦描述
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// 气泡中显示的文本
        /// </summary>
        private string showDescription = string.Empty;
        /// <summary>
        /// 要素Html内容中的资源
        /// </summary>
        private List<string> htmlContentFiles = new List<string>();

        /// <summary>
        /// Latest editor text, refreshed by TextChanged and by HasContent; OrginanizeDescription
        /// copies it back into Description.
        /// </summary>
        private string htmlContent = string.Empty;

        /// <summary>
        /// Elements found by the last parse, in the order img, video, audio, iframe. Elements with
        /// an http or https src stay in this list but are not added to htmlContentFiles, so the two
        /// lists can differ in length.
        /// </summary>
        private List<IElement> htmlChildNodes = new List<IElement>();

        /// <summary>
        /// Set to true only while AnalysisDescription runs, and reset on both the normal and the
        /// exception path.
        /// </summary>
        private bool isLoading = false;

        public HtmlContent(GeoScene.Data.GSOFeature feature) : base(feature) 
        {
        }

        public override int Index => 7;

        public override string Name => "HTML编辑";

        /// <summary>
        /// 编辑页面唯一标识
        /// </summary>
        public override string Identificatiom => "HtmlContent";

        /// <summary>
        /// 是否有内容
        /// </summary>
        public override bool HasContent
        {
            // contentCtrl must already exist through BubbleControl, otherwise reading Text throws.
            // Reading this property also refreshes htmlContent.
            get
            {
                htmlContent = contentCtrl.Text;
                return !string.IsNullOrEmpty(htmlContent);
            }
        }

        /// <summary>
        /// 气泡中内容显示控件
        /// </summary>
        public override Control BubbleControl
        {
            get
            {
                // The control is created once and reused, so the TextChanged handler is attached
                // only once.
                if (contentCtrl == null)
                {
                    contentCtrl = new RichTextBox();
                    contentCtrl.Dock = DockStyle.Fill;
                    contentCtrl.TextChanged += ContentCtrl_TextChanged;
                }

                return contentCtrl;
            }
        }

        /// <summary>
        /// Keeps htmlContent equal to the editor text, so OrginanizeDescription saves the latest
        /// edits.
        /// </summary>
        private void ContentCtrl_TextChanged(object sender, EventArgs e)
        {
            htmlContent = contentCtrl.Text;
        }

        /// <summary>
        /// 解析描述，加载描述中的资源文件
        /// </summary>
        public override void AnalysisDescription()
        {
            try
            {
                // An empty Description skips the parse, so the cached lists and showDescription
                // keep their values from the previous analysis.
                isLoading = true;
                if (!string.IsNullOrEmpty( this.Description))
                { 
                    // Clear runs before the parse so no elements or files remain from an earlier
                    // description.
                    Clear();
                    description = this.Description;
                    // description is passed by ref and gets the absolute paths, while Description
                    // keeps the stored text. A null Feature passes a null layer, and the name then
                    // falls back to GsoLayerPath or FeatureDataset.
                    GetHtmlNodesAndResourceFiles(this.Feature?.Layer, ref description);
                }
                isLoading = false;
            }
            catch (Exception)
            {
                isLoading = false;
            }

        }

        public override void LoadDescription()
        {
            // The prefix test is case-sensitive, so text starting with "<HTML" goes to the else
            // branch unchanged. Both branches write contentCtrl, which BubbleControl must have
            // created.
            if (description.StartsWith("<html"))
            {
                // IsNotConsumingCharacterReferences keeps entities such as &amp; as written, so
                // the editor shows the same text that was stored.
                var parser = new HtmlParser(new HtmlParserOptions() { IsNotConsumingCharacterReferences = true });
                var document = parser.ParseDocument(description);
                // InnerHtml drops the outer html tag but keeps what the parser built inside it;
                // "<html><body><p>a</p></body></html>" becomes
                // "<head></head><body><p>a</p></body>".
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
        /// Saves the editor text back into Description. Window parameters are set only for
        /// non-empty content; empty content clears Description and leaves the parameters as they
        /// are.
        /// </summary>
        public override void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            if (!string.IsNullOrEmpty(htmlContent))
            {
                this.Description = htmlContent;
                SetWindowParams(width, height, windowSizeName);
            }
            else
            {
                this.Description = string.Empty;
            }
           
        }

        /// <summary>
        /// Sets both description copies and replaces DicParams with new values. It does not parse,
        /// so the cached elements still belong to the last analysis.
        /// </summary>
        public void PackageDesc(int width, int height, string content, string windowSizeName)
        {
            Description = content;
            description = content;
            DicParams = new DescriptionParams()
            {
                Width = width,
                Height = height,
                Identificatiom = this.Identificatiom,
                WindowSizeName = windowSizeName,
            };
        }

        /// <summary>
        /// The browser control is created on first use. The description is then re-analyzed so that
        /// showDescription has resolved paths before it is shown.
        /// </summary>
        public override void BeforePopUpShow()
        {
            if (bubbleBrowser == null)
            {
                this.BubbleCtl();
            }
            AnalysisDescription();
            // Every popup writes to the same temp file name, so each call overwrites the previous
            // file before the browser loads it.
            string path = Path.Combine( DalnoLin.Core.ConfigPath.ConifgTempDirPath, "htmlContent.html");
            File.WriteAllText(path, showDescription,Encoding.UTF8);
            bubbleBrowser.Load(path);
        }

        public override void BubbleLoaded()
        {
        }

        /// <summary>
        /// 获取当前弹出框中所有的资源文件
        /// </summary>
        /// <returns></returns>
        public override List<string> GetResources()
        {
            // Parses only when no file is cached. A description without local resources is
            // therefore parsed again on every call.
            if (htmlContentFiles.Count == 0)
            {
                AnalysisDescription();
            }
            return htmlContentFiles;
        }

        /// <summary>
        /// 更新资源路径
        /// </summary>
        /// <param name="descresources"></param>
        public override void UpdateDescWithOutCopy(List<string> descresources)
        {
            // descresources is paired with htmlChildNodes by index. Nothing happens when either
            // list is empty, and Feature.Description is left unchanged.
            if (descresources.Count > 0 && htmlChildNodes.Count > 0)
            {
                // Records each src already replaced in Description. Replace changes every
                // occurrence at once, so a second pass could rewrite text inside a path that was
                // already replaced.
                var replacedSrcs = new HashSet<string>();
                for(int i = 0; i < htmlChildNodes.Count; i++)
                {
                    IElement element = htmlChildNodes[i];
                    IElement childElement = element;
                    // For video or audio with source children, the first source element carries
                    // the src instead of the element itself.
                    if (element.QuerySelectorAll("source").Count() != 0)
                    {
                        childElement = element.QuerySelectorAll("source").ElementAt(0);


                    }
                    // GetAttribute returns null when the attribute is missing, and the src != null
                    // check below then skips the element.
                    string src = childElement.GetAttribute("src");
                    if (!string.IsNullOrEmpty(src))
                    {
                        if (src.StartsWith("file:"))
                        {
                            Uri uri = new Uri(src);
                            if (element.QuerySelectorAll("source").Count() != 0)
                            {
                                element.QuerySelectorAll("source").ElementAt(0).SetAttribute("src", uri.LocalPath);
                            }
                            else
                            {
                                element.SetAttribute("src", uri.LocalPath);
                            }
                           
                            this.Description = this.Description.Replace(src, uri.LocalPath);
                            src = uri.LocalPath;
                        }
                    }
                    if (src != null)
                    {
                        if (descresources.Count > i)
                        {
                            string newPath = descresources[i];
                            if (!string.IsNullOrEmpty(newPath))
                            {
                                // The ordinal, case-sensitive file-name test only accepts a new
                                // path for the same file. For example, "img/a.png" pairs with
                                // "D:\out\a.png" but not with "D:\out\A.PNG", and a mismatch
                                // leaves the element unchanged.
                                if (!Path.GetFileName(newPath).Equals(Path.GetFileName(src)))
                                {
                                    continue;
                                }

                                childElement.SetAttribute("src", newPath);
                                if (replacedSrcs.Add(src))
                                    this.Description = this.Description.Replace(src, newPath);
                            }
                        }
                    }
                }
                var parser = new HtmlParser();
                var document = parser.ParseDocument(this.Description);
                var node = document.QuerySelector("html");
                // When no window parameters are known, they are read from the feature if the
                // description starts exactly with "<html>", otherwise 480 by 440 with the "自定义"
                // size name is used. A tag such as "<html lang=...>" fails this prefix test.
                if (this.DicParams == null)
                {
                    if (this.Description.StartsWith("<html>"))
                    {
                        this.DicParams = PopUpContentFactory.AnalzeHtml(Feature);
                    }

                    if (this.DicParams == null)
                    {
                        this.DicParams = new DescriptionParams()
                        {
                            Width = 480,
                            Height = 440,
                            Identificatiom = this.Identificatiom,
                            WindowSizeName = "自定义",
                        };
                    }
                }
                if (node != null)
                {
                    this.SetWindowParams(this.DicParams.Width, this.DicParams.Height, this.DicParams.WindowSizeName);
                }
                // Writes the rewritten text to the feature itself, so the path changes stay on the
                // feature.
                this.Feature.Description = this.Description;
            }
        }

        /// <summary>
        /// 更新资源文件
        /// </summary>
        /// <param name="layerpath"></param>
        /// <param name="targetDir"></param>
        /// <returns>需更新资源文件路径</returns>
        public override List<FeatureArchiveFile> GetUpdateDescResource(string layerPath, string targetDir)
        {
            // Plans the copies without making them. Each entry pairs a source file (ResourcePath)
            // with its target (NewPath), while Description is rewritten as if the copies were
            // already made.
            List<FeatureArchiveFile> updateResources = new List<FeatureArchiveFile>();
            if (htmlChildNodes.Count > 0)
            {
                if (this.DicParams == null)
                {
                    if (this.Description.StartsWith("<html>"))
                    {
                        this.DicParams = PopUpContentFactory.AnalzeHtml(Feature);
                    }

                    if (this.DicParams == null)
                    {
                        this.DicParams = new DescriptionParams()
                        {
                            Width = 480,
                            Height = 440,
                            Identificatiom = this.Identificatiom,
                            WindowSizeName = "自定义",
                        };
                    }
                }

                // The default target folder sits next to the layer file, so "D:\data\roads.lgd"
                // gives "D:\data\roads_Resc". This needs a non-empty layerPath when targetDir is
                // empty.
                if (string.IsNullOrEmpty(targetDir))
                    targetDir = Path.Combine(Path.GetDirectoryName(layerPath), $"{Path.GetFileNameWithoutExtension(layerPath)}_Resc");
                if (!Directory.Exists(targetDir))
                {
                    // The folder is created even in this planning method, before any file is
                    // copied.
                    Directory.CreateDirectory(targetDir);
                }

                
                foreach (IElement element in htmlChildNodes)
                {
                    IElement childElement = element;
                    if (element.QuerySelectorAll("source").Count() != 0)
                    {
                        childElement = element.QuerySelectorAll("source").ElementAt(0);


                    }
                    string src = childElement.GetAttribute("src");
                    if (!string.IsNullOrEmpty(src))
                    {
                        if (src.StartsWith("file:"))
                        {
                            Uri uri = new Uri(src);
                            if (element.QuerySelectorAll("source").Count() != 0)
                            {
                                element.QuerySelectorAll("source").ElementAt(0).SetAttribute("src", uri.LocalPath);
                            }
                            else
                            {
                                element.SetAttribute("src", uri.LocalPath);
                            }

                            this.Description = this.Description.Replace(src, uri.LocalPath);
                            src = uri.LocalPath;
                        }
                    }
                    string src2 = src;
                    if (!string.IsNullOrEmpty(src))
                    {
                        // A relative src is resolved against the directory of GsoLayerPath, or the
                        // layer name, for ordinary layers, and against KmzCatchPath for KMZ
                        // content. A rooted src is used as it is.
                        if (!IsKmz)
                        {
                            string gsoLayerPath = this.GsoLayerPath ?? this.Feature?.Layer?.Name;

                            if (!string.IsNullOrEmpty(gsoLayerPath) && !Path.IsPathRooted(src))
                            {
                                src2 = global::GarneVex.CommonTools.PathWrap.GetFullPathName(Path.GetDirectoryName(gsoLayerPath), src);
                            }
                        }
                        else
                        {
                            if (!Path.IsPathRooted(src))
                            {
                                src2 = global::GarneVex.CommonTools.PathWrap.GetFullPathName(KmzCatchPath,src);
                            }
                        }
                        

                        // A src whose resolved file does not exist adds no entry, and its text in
                        // Description stays as it was.
                        if (File.Exists(src2))
                        {
                             // The target keeps the source file name. If a file with that name is
                             // already there, identical MD5 hashes mean it is reused without a new
                             // entry; different hashes take a new name from GetReNmae.
                             string srcPath = Path.Combine(targetDir, Path.GetFileName(src));

                            if (File.Exists(srcPath))
                            {
                                string md5 = global::GarneVex.CommonTools.FileHelper.GetMD5HashFromFile(src2);
                                string md52 = global::GarneVex.CommonTools.FileHelper.GetMD5HashFromFile(srcPath);
                                if (md5 != md52)
                                {
                                    srcPath = GetReNmae(srcPath, 1);
                                    updateResources.Add(new FeatureArchiveFile() { NewPath = srcPath, ResourcePath = src2 });
                                }
                            }
                            else
                            {
                                updateResources.Add(new FeatureArchiveFile() { NewPath = srcPath, ResourcePath = src2 });
                            }

                            // With a layerPath, the stored path is made relative to the layer's
                            // directory, so the description still resolves if the layer and its
                            // _Resc folder move together.
                            string recordPath = srcPath;
                            if (!string.IsNullOrEmpty(layerPath))
                            {
                                recordPath = global::GarneVex.CommonTools.PathWrap.GetRelativePath(Path.GetDirectoryName(layerPath), srcPath);
                            }
                            // If the exact src text is not in Description, the slash form is
                            // tried, so "img\a.png" becomes "img/a.png". If neither form occurs,
                            // the Replace below changes nothing.
                            if (!this.Description.Contains(src))
                            {
                                src = src.Replace("\\", "/");
                            }
                            // Replace rewrites every occurrence of the src text in the
                            // description, including repeated references to the same file.
                            Description = Description.Replace(src, recordPath);
                        }
                    }
                }
                var parser = new HtmlParser();
               var document = parser.ParseDocument(this.Description);
                var node = document.QuerySelector("html");
                if (node != null)
                {
                    this.SetWindowParams(this.DicParams.Width, this.DicParams.Height, this.DicParams.WindowSizeName);
                }
                this.Feature.Description = Description;
            }
            // Returns an empty list when no elements were cached.
            return updateResources;; 
        }

        /// <summary>
        /// 更新描述中的资源路径
        /// </summary>
        /// <param name="layerpath"></param>
        public override void UpdateDescResource(string layerPath, string targetDir)
        {
            // Follows the same steps as GetUpdateDescResource but copies the files. The copy
            // overwrites an existing target, or goes to a renamed target when the hashes differ.
            if (htmlChildNodes.Count > 0)
            {
                if (this.DicParams == null)
                {
                    if (this.Description.StartsWith("<html>"))
                    {
                        this.DicParams = PopUpContentFactory.AnalzeHtml(Feature);
                    }

                    if(this.DicParams == null)
                    {
                        this.DicParams = new DescriptionParams()
                        {
                            Width = 480,
                            Height = 440,
                            Identificatiom = this.Identificatiom,
                            WindowSizeName = "自定义",
                        };
                    }
                }

                if (string.IsNullOrEmpty(targetDir))
                    targetDir = Path.Combine(Path.GetDirectoryName(layerPath), $"{Path.GetFileNameWithoutExtension(layerPath)}_Resc");
                if (!Directory.Exists(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }

                foreach (IElement element in htmlChildNodes)
                {
                    IElement childElement = element;
                    if (element.QuerySelectorAll("source").Count() != 0)
                    {
                        childElement = element.QuerySelectorAll("source").ElementAt(0);


                    }
                    string src = childElement.GetAttribute("src");
                    // Elements without a src are skipped before any path handling.
                    if (string.IsNullOrEmpty(src))
                    {
                        continue;
                    }
                    if (src.StartsWith("file:"))
                    {
                        Uri uri = new Uri(src);
                        if (element.QuerySelectorAll("source").Count() != 0)
                        {
                            element.QuerySelectorAll("source").ElementAt(0).SetAttribute("src", uri.LocalPath);
                        }
                        else
                        {
                            element.SetAttribute("src", uri.LocalPath);
                        }

                        this.Description = this.Description.Replace(src, uri.LocalPath);
                        src = uri.LocalPath;
                    }
                    string src2 = src;
                    if (!string.IsNullOrEmpty(src))
                    {
                        if (!IsKmz)
                        {
                            string gsoLayerPath = this.GsoLayerPath ?? this.Feature?.Layer?.Name;

                            if (!string.IsNullOrEmpty(gsoLayerPath) && !Path.IsPathRooted(src))
                            {
                                src2 = global::GarneVex.CommonTools.PathWrap.GetFullPathName(Path.GetDirectoryName(gsoLayerPath), src);
                            }
                        }
                        else
                        {
                            if (!Path.IsPathRooted(src))
                            {
                                src2 = global::GarneVex.CommonTools.PathWrap.GetFullPathName(KmzCatchPath, src);
                            }
                        }

                        if (File.Exists(src2))
                        {
                            string srcPath = Path.Combine(targetDir, Path.GetFileName(src));
                            if(File.Exists(srcPath))
                            {
                                string md5 = global::GarneVex.CommonTools.FileHelper.GetMD5HashFromFile(src2);
                                string md52 = global::GarneVex.CommonTools.FileHelper.GetMD5HashFromFile(srcPath);
                                if (md5 != md52)
                                {
                                    srcPath = GetReNmae(srcPath, 1);
                                    // A target with the same name but different content is kept,
                                    // and the source is copied to the renamed path.
                                    File.Copy(src2, srcPath, true);
                                }
                            }
                            else
                            {
                                File.Copy(src2, srcPath, true);
                            }

                            string recordPath = srcPath;
                            if (!string.IsNullOrEmpty(layerPath))
                            {
                                recordPath = global::GarneVex.CommonTools.PathWrap.GetRelativePath(Path.GetDirectoryName(layerPath), srcPath);
                            }
                            if (!this.Description.Contains(src))
                            {
                                src = src.Replace("\\", "/");
                            }
                            Description = Description.Replace(src, recordPath);
                        }
                    }
                }
                var parser = new HtmlParser();
                var document = parser.ParseDocument(this.Description);
                var node = document.QuerySelector("html");
                if (node != null)
                {
                    this.SetWindowParams(this.DicParams.Width, this.DicParams.Height, this.DicParams.WindowSizeName);
                }
                this.Feature.Description = Description;
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Dispoise()
        {
            // Clears the cached lists and editor text after the base cleanup. description and
            // showDescription keep their values.
            base.Dispoise();
           
            htmlContentFiles.Clear();
            htmlChildNodes.Clear();
          
            htmlContent = string.Empty;
        }

        /// <summary>
        /// 清空已加载的资源文件
        /// </summary>
        public override void Clear()
        {
            // Empties the same caches as Dispoise without the base cleanup. The description texts
            // are kept, so a later analysis can rebuild the lists.
            htmlContentFiles.Clear();
            htmlChildNodes.Clear();
            htmlContent = string.Empty;
        }

        /// <summary>
        /// 更新资源文件
        /// </summary>
        /// <param name="func"></param>
        public override void UpdateDescResource(Func<string, string> func)
        {
        }

        /// <summary>
        /// 获取要素HTML中的资源文件
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public bool GetHtmlNodesAndResourceFiles(GSOLayer layer, ref string content)
        {
            // Parses content, caches the media elements, and rewrites content and showDescription
            // so each local src becomes absolute. On any exception, content is restored and both
            // lists are emptied.
            bool analyzed = false;
            string oriContent = content;
            try
            {
                var parser = new HtmlParser(new HtmlParserOptions() { IsNotConsumingCharacterReferences = true });
                // Paths are resolved against GsoLayerPath first, then the layer name, and only
                // when there is no layer, the dataset name.
                string name = layer?.Name;
                if (!string.IsNullOrEmpty(this.GsoLayerPath))
                    name = this.GsoLayerPath;
                else if (layer == null && FeatureDataset != null)
                    name = FeatureDataset.Name;

                var document = parser.ParseDocument(content);
                htmlChildNodes = new List<IElement>();
                htmlContentFiles = new List<string>();
                // This order sets the element indexes that UpdateDescWithOutCopy pairs with its
                // descresources list.
                htmlChildNodes = document.QuerySelectorAll("img").ToList();
                htmlChildNodes.AddRange(document.QuerySelectorAll("video"));
                htmlChildNodes.AddRange(document.QuerySelectorAll("audio"));
                htmlChildNodes.AddRange(document.QuerySelectorAll("iframe"));
                // showDescription starts from the text before any change; it then gets encoded
                // paths, while content gets plain paths.
                showDescription = content;
                if (htmlChildNodes.Count != 0)
                {
                    var replacedSrcs = new HashSet<string>();
                    foreach(IElement element in htmlChildNodes)
                    {
                        IElement childElement = element;
                        if(element.QuerySelectorAll("source").Count() != 0)
                        {
                            childElement = element.QuerySelectorAll("source").ElementAt(0);
                           

                        }
                         string src = childElement.GetAttribute("src");
                        string oriSrc = src;
                        if (!string.IsNullOrEmpty(src) )
                        {
                            // Web resources are left as written and are not collected as files.
                            if (src.StartsWith("http:") || src.StartsWith("https:"))
                            {
                                continue;
                            }
                            if (oriSrc.StartsWith("file:"))
                            {
                                Uri uri = new Uri(oriSrc);
                                if (element.QuerySelectorAll("source").Count() != 0)
                                {
                                    element.QuerySelectorAll("source").ElementAt(0).SetAttribute("src", uri.LocalPath);
                                }
                                else
                                {
                                    element.SetAttribute("src", uri.LocalPath);
                                }
                                // In content the file URI becomes the path encoded by
                                // EncodeFilePath, while the DOM attribute gets the plain local
                                // path.
                                content = content.Replace(oriSrc, PopUpContentFactory.EncodeFilePath(uri.LocalPath));
                                oriSrc = uri.LocalPath;
                                src = oriSrc;
                            }
                            // If name is null, GetExtension returns null and ToLower throws. The
                            // catch block then restores content and empties the lists.
                            if(Path.GetExtension(name).ToLower().Equals(".kmz"))
                            {
                                if (!Path.IsPathRooted(src))
                                {
                                    // A relative src inside a KMZ resolves against the KMZ's temp
                                    // folder. Only the first occurrence of each distinct src
                                    // triggers the replacement, which already covers every copy of
                                    // it in the text.
                                    oriSrc = PathWrap.GetFullPathName(GeoScene.Data.GSOUtility.GetKMZFileTempDir(name), src);
                                    if (replacedSrcs.Add(src))
                                    {
                                        content = content.Replace(src, oriSrc);
                                        showDescription = showDescription.Replace(src, PopUpContentFactory.EncodeFilePath(oriSrc));
                                    }
                                }
                                else
                                {
                                    content = content.Replace(src, src);
                                    showDescription = showDescription.Replace(src, PopUpContentFactory.EncodeFilePath(src));
                                }
                            }
                            else
                            {
                                // For other layers, a relative src resolves against the directory
                                // of name. A rooted src only gets its encoded form in
                                // showDescription. With no name, the text is not rewritten, but
                                // the path is still collected.
                                if (!string.IsNullOrEmpty(name) && !Path.IsPathRooted(src))
                                {
                                    oriSrc = PathWrap.GetFullPathName(Path.GetDirectoryName(name), src);
                                    if (replacedSrcs.Add(src))
                                    {
                                        content = content.Replace(src, oriSrc);
                                        showDescription = showDescription.Replace(src, PopUpContentFactory.EncodeFilePath(oriSrc));
                                    }
                                }
                                else if(!string.IsNullOrEmpty(name))
                                {
                                    content = content.Replace(src, src);
                                    showDescription = showDescription.Replace(src, PopUpContentFactory.EncodeFilePath(src));
                                }
                            }

                            // The collected path is absolute when it could be resolved, otherwise
                            // the src as written.
                            htmlContentFiles.Add(oriSrc);
                        }
                    }
                }
            }
            catch(Exception ex) 
            {
                // The error is logged, content goes back to its input value and both lists are
                // emptied. showDescription keeps whatever was set before the failure.
                GarneVex.Instance.LogManager.Logger.Error(ex);
                content = oriContent;
                htmlContentFiles = new System.Collections.Generic.List<string>();
                htmlChildNodes = new System.Collections.Generic.List<IElement>();
                analyzed = false;
            }

            return analyzed;
        }
    }
}
