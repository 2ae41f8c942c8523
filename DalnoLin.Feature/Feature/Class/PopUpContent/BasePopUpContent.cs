// Program D's base of the feature pop-up contents (missing from the tree): written from its subclasses (HtmlContent,
// EmbedWebPages, MultipleImages, ExternalLinkFile), the balloon window and the core's IBaseDescContent; program G's
// twin is GarneVex.Features.Class.PopupContent.BasePopUpContent.
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using CefSharp;
using CefSharp.WinForms;
using GeoScene.Data;
using GeoScene.Engine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.Scene.Description.DescContent;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Feature.Class.PopupContent.Class;
using DalnoLin.Feature.Forms.Balloon;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.Class.PopupContent
{
    /// <summary>
    /// A kind of bubble content of a feature: it reads itself from the feature's description (an html document whose
    /// html element carries the window parameters as JSON in its "params" attribute), edits it, and writes it back.
    /// </summary>
    public abstract class BasePopUpContent : IBaseDescContent
    {
        private string _parsedDescription;
        private IHtmlDocument _htmlDoc;
        private DescriptionParams _dicParams;
        private Control _bubbleControl;

        public BasePopUpContent(GSOFeature feature)
        {
            Feature = feature;
            Description = feature?.Description;
        }

        /// <summary>Position of the content in the content-kind list.</summary>
        public abstract int Index { get; }

        public abstract string Name { get; }

        public abstract string Identificatiom { get; }

        public virtual bool HasContent { get { return false; } }

        public string Description { get; set; }

        public GSOFeature Feature { get; set; }

        public GSOFeatureDataset FeatureDataset { get; set; }

        public string GsoLayerPath { get; set; }

        public bool IsKmz { get; set; }

        /// <summary>The folder a .kmz layer is unpacked to, against which the description's relative paths resolve.</summary>
        public string KmzCatchPath
        {
            get
            {
                string layerPath = LayerPath;
                return string.IsNullOrEmpty(layerPath) ? string.Empty : GSOUtility.GetKMZFileTempDir(layerPath);
            }
        }

        public List<string> Files
        {
            get { return GetResources(); }
        }

        /// <summary>The description parsed as html; parsed again whenever the description has changed.</summary>
        public IHtmlDocument HtmlDoc
        {
            get
            {
                if (_htmlDoc == null || _parsedDescription != Description)
                {
                    _parsedDescription = Description;
                    _htmlDoc = new HtmlParser().ParseDocument(Description ?? string.Empty);
                }
                return _htmlDoc;
            }
        }

        public DescriptionParams DicParams
        {
            get
            {
                if (_dicParams == null)
                {
                    _dicParams = GetDescriptionParams();
                }
                return _dicParams;
            }
            set { _dicParams = value; }
        }

        public virtual List<WindowSize> WindowSizes
        {
            get
            {
                return new List<WindowSize>
                {
                    new WindowSize { Name = "小窗口(480*270)", Height = 270, Width = 480 },
                    new WindowSize { Name = "中窗口(800*450)", Height = 450, Width = 800 },
                    new WindowSize { Name = "大窗口(1200*675)", Height = 675, Width = 1200 },
                    new WindowSize { Name = "自定义", Height = 0, Width = 0 },
                };
            }
        }

        /// <summary>Whether the window size settings are shown for this content.</summary>
        public virtual bool WindowsSetShow
        {
            get { return true; }
        }

        /// <summary>The html page the content's markup is put into.</summary>
        public virtual string HtmlStr
        {
            get { return @"<html><body style='margin:0;padding:0;'>{0}</body></html>"; }
        }

        /// <summary>The control shown at the top right of the content editor (a file picker, an address box), if any.</summary>
        public virtual Control TopRightControl
        {
            get { return null; }
        }

        /// <summary>The control that edits the content.</summary>
        public virtual Control BubbleControl
        {
            get
            {
                if (_bubbleControl == null)
                {
                    BubbleCtl();
                }
                return _bubbleControl;
            }
        }

        /// <summary>The control the balloon window shows.</summary>
        public virtual Control PopUpControl
        {
            get
            {
                if (_bubbleControl == null)
                {
                    BubbleCtl();
                }
                return _bubbleControl;
            }
        }

        public ChromiumWebBrowser bubbleBrowser { get; set; }

        /// <summary>Creates the browser the content is shown in.</summary>
        protected void BubbleCtl()
        {
            if (bubbleBrowser != null)
                return;
            bubbleBrowser = new ChromiumWebBrowser("");
            bubbleBrowser.MenuHandler = new MenuHandler();
            bubbleBrowser.Dock = DockStyle.Fill;
            bubbleBrowser.LoadingStateChanged += BubbleBrowser_LoadingStateChanged;
            _bubbleControl = bubbleBrowser;
        }

        private void BubbleBrowser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (!e.IsLoading)
            {
                BubbleLoaded();
            }
        }

        public virtual void BubbleLoaded()
        {
        }

        public abstract void AnalysisDescription();

        public abstract void LoadDescription();

        /// <summary>Builds the description from the edited content, with the chosen window size.</summary>
        public abstract void OrginanizeDescription(int width, int height, string windowSizeName);

        /// <summary>Writes the edited content into the feature's description; an empty content clears it.</summary>
        public void SetDescription(int width, int height, string windowSizeName)
        {
            OrginanizeDescription(width, height, windowSizeName);
            Feature.Description = string.IsNullOrEmpty(Description) ? string.Empty : Description;
        }

        public virtual void Clear()
        {
            bubbleBrowser?.Load("about:blank");
        }

        /// <summary>The files the description refers to.</summary>
        public virtual List<string> GetResources()
        {
            return new List<string>();
        }

        public virtual void UpdateDescResource(Func<string, string> func)
        {
        }

        public virtual void UpdateDescResource(string layerPath, string targetDir)
        {
        }

        public virtual List<FeatureArchiveFile> GetUpdateDescResource(string layerPath, string targetDir)
        {
            return new List<FeatureArchiveFile>();
        }

        public virtual void UpdateDescWithOutCopy(List<string> descresources)
        {
        }

        /// <summary>The path of the layer file the feature belongs to (the one given, else the layer's name).</summary>
        private string LayerPath
        {
            get
            {
                if (!string.IsNullOrEmpty(GsoLayerPath))
                    return GsoLayerPath;
                if (Feature?.Layer != null)
                    return Feature.Layer.Name;
                return FeatureDataset?.Name;
            }
        }

        /// <summary>
        /// The full path of a path written in the description: web addresses and rooted paths stay; a relative path
        /// resolves against the unpacked folder of a .kmz layer, or else against the layer file's folder.
        /// </summary>
        public string GetFullName(string url)
        {
            if (string.IsNullOrEmpty(url) || Uri.IsWellFormedUriString(url, UriKind.Absolute) || Path.IsPathRooted(url))
                return url;
            // The description keeps the project's form (..\photos\a.png); it resolves with this system's separator.
            url = url.Replace('\\', Path.DirectorySeparatorChar);
            string layerPath = LayerPath;
            // A .kmz layer read back (添加图层) holds its pictures in its unpacked folder, as one being copied does.
            if (IsKmz || string.Equals(Path.GetExtension(layerPath), ".kmz", StringComparison.OrdinalIgnoreCase))
                return PathWrap.GetFullPathName(KmzCatchPath, url);
            if (string.IsNullOrEmpty(layerPath) || !Path.IsPathRooted(layerPath))
                return url;
            // Resolved by name: the layer's folder need not exist yet (a cache project's layer file before it is written).
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(layerPath), url));
        }

        /// <summary>
        /// The path to write into the description for a chosen file: relative to the layer file's folder (a .kmz
        /// layer's unpacked folder) when the layer is saved as a file, else the full path; empty when the file does
        /// not exist. kind is the resource kind (pic, html, exter).
        /// </summary>
        public string GetRelPath(string path, string kind)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            if (!File.Exists(path))
                return string.Empty;
            string layerPath = LayerPath;
            // A .kmz layer's paths are read back against its unpacked folder (GetFullName), so they are written so too.
            if (IsKmz || string.Equals(Path.GetExtension(layerPath), ".kmz", StringComparison.OrdinalIgnoreCase))
                return PathWrap.GetRelativePath(KmzCatchPath, path);
            if (string.IsNullOrEmpty(layerPath) || !Path.IsPathRooted(layerPath))
                return path;
            return PathWrap.GetRelativePath(Path.GetDirectoryName(layerPath), path);
        }

        /// <summary>Writes the window parameters into the description's html element.</summary>
        public string SetWindowParams(int width, int height, string windowSizeName)
        {
            if (string.IsNullOrEmpty(Description))
                return string.Empty;
            IHtmlDocument doc = new HtmlParser().ParseDocument(Description);
            var htmlEle = doc.QuerySelector("html");

            DicParams = new DescriptionParams { Width = width, Height = height, Identificatiom = Identificatiom, WindowSizeName = windowSizeName };
            htmlEle.SetAttribute("params", JsonHelp.ObjectToJson(DicParams));

            Description = doc.DocumentElement.OuterHtml.Replace("&amp;", "&");
            return Description;
        }

        /// <summary>The window parameters read from the description, or null when it carries none.</summary>
        public DescriptionParams GetDescriptionParams()
        {
            var htmlEle = HtmlDoc.QuerySelector("html");
            var str = htmlEle?.Attributes["params"]?.Value;
            if (str == null)
                return null;
            return JsonHelp.JsonToObject<DescriptionParams>(WebUtility.HtmlDecode(str));
        }

        /// <summary>A free name beside fullPath: name_1.ext, name_2.ext, ...</summary>
        public string GetReNmae(string fullPath, int index = 1)
        {
            string path = Path.GetDirectoryName(fullPath);
            string name = Path.GetFileNameWithoutExtension(fullPath);
            string extension = Path.GetExtension(fullPath);

            string newFileName = Path.Combine(path, $"{name}_{index}{extension}");
            if (File.Exists(newFileName))
            {
                newFileName = GetReNmae(fullPath, index + 1);
            }
            return newFileName;
        }

        /// <summary>Releases the content's controls.</summary>
        public virtual void Dispoise()
        {
            if (bubbleBrowser != null)
            {
                try
                {
                    bubbleBrowser.Load("about:blank");
                }
                catch
                {
                }
                bubbleBrowser.Dispose();
                bubbleBrowser = null;
            }
            if (_bubbleControl != null)
            {
                if (!_bubbleControl.IsDisposed)
                    _bubbleControl.Dispose();
                _bubbleControl = null;
            }
        }

        /// <summary>Shows the content in the balloon window over the globe.</summary>
        public virtual void PopUpShow()
        {
            if (DicParams == null)
                return;
            var frm = FrmCustomBalloon.GetFrmCustomBalloon();
            frm.Init(this);
            BeforePopUpShow();
            if (!frm.Visible)
            {
                Control parent = GarneVex.Instance.MainForm as Control;
                if (GarneVex.Instance.MainForm.IsFullScreen)
                    parent = GarneVex.Instance.MainForm.GlobeControl;
                frm.FrmShow(parent, EnumLocation.Centre);
            }
            else
            {
                frm.BringToFront();
            }
            if (frm.WindowState == FormWindowState.Minimized)
                frm.WindowState = FormWindowState.Normal;
        }

        public virtual void BeforePopUpShow()
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
