/*
 * Builds the pop-up content for a map feature from the feature's HTML description and shows it in
 * a shared balloon form. It also writes the content back to the feature. BasePopUpContent keeps
 * the working description, which subclasses rebuild through OrginanizeDescription. It also keeps a
 * lazily parsed HtmlDoc and the window parameters that are stored as JSON in the html element's
 * params attribute. A single lazily created ChromiumWebBrowser serves as both the bubble and the
 * pop-up control. Its LoadingStateChanged handlers call the BubbleLoaded hook and bind a limited
 * script object. PopUpShow runs the BeforePopUpShow hook first and stops if ExportFile has
 * reported a failed attachment export in the meantime.
 */
using AngleSharp;
using AngleSharp.Dom;
using IElement = AngleSharp.Dom.IElement;
using AngleSharp.Html.Parser;
using AngleSharp.Html;

using CefSharp;
using CefSharp.WinForms;

using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.CommonTools;

using DalnoLin.Data;
using DalnoLin.Utility;

using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.PopupContent;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;

using AngleSharp.Html.Dom;
using Path = System.IO.Path;

namespace GarneVex.Features.Class.PopupContent
{
    public abstract class BasePopUpContent : IPopUpContent
    {
      

        /// <summary>
        /// Backing store for Description. The constructor seeds it from the feature, and
        /// SetWindowParams and subclasses replace it.
        /// </summary>
        protected string _description;
        /// <summary>
        /// Parsed once from Description on first HtmlDoc access and never refreshed, so later edits
        /// to Description are not seen through HtmlDoc.
        /// </summary>
        IHtmlDocument _htmlDoc;
        /// <summary>
        /// Cache for DicParams. It stays null while the description has no params attribute, so
        /// every read of DicParams retries the parse.
        /// </summary>
        DescriptionParams _dicParams;

        public abstract int Index { get; }
   
        public abstract string Name { get; }

        public abstract string Identificatiom { get; }




        public virtual bool HasContent { get; } = false;
        public virtual bool ContentChanged { get; } = false;

        public abstract void AnalysisDescription();

        public abstract void LoadDescription();

        /// <summary>
        /// Reset to true by PopUpShow before BeforePopUpShow runs and set to false by ExportFile on
        /// any failure. PopUpShow reads it to decide whether to show the form.
        /// </summary>
        protected bool ExportAttachmentFileUsscee = true;
        /// <summary>
        /// Copies the feature's description and maps each attachment file name to itself. A name
        /// that appears twice in Fture.AttachmentFiles makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public BasePopUpContent(Feature feature) 
        {
            Fture = feature;
            _description = feature.Description;
            TxAttachmentFiles = new Dictionary<string, string>();
            if (Fture.AttachmentFiles.Length > 0)
            {
                foreach (string file in Fture.AttachmentFiles)
                {
                    TxAttachmentFiles.Add(file, file);
                }
            }
           
        }

        /// <summary>
        /// Maps attachment keys to file paths. SaveDescription writes only the values back to the
        /// feature.
        /// </summary>
        public Dictionary<string, string> TxAttachmentFiles { get; private set; }

        public Feature Fture { get; set; }
        public string Description
        {
            get
            {
                return _description;
            }
            set { _description = value; }
        }

        public IHtmlDocument HtmlDoc
        {
            get
            {
                if (_htmlDoc == null)
                {
                    HtmlParser parser = new HtmlParser();
                    _htmlDoc = parser.ParseDocument(Description);
                }
                return _htmlDoc;
            }
        }
        /// <summary>
        /// Plain auto-property with no use in this class.
        /// </summary>
        public string e { get; set; }

        /// <summary>
        /// Lazily read from the params attribute of the description's html element by
        /// GetDescriptionParams. The factory and SetWindowParams assign it directly.
        /// </summary>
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

        public abstract void OrginanizeDescription(int width, int height, string windowSizeName);


        /// <summary>
        /// Returns a new list on each read. The last entry, with 0 width and 0 height, stands for a
        /// custom size. The first three pair their pixel size with their name, for example 480 by
        /// 270.
        /// </summary>
        public virtual List<WindowSize> WindowSizes
        {
            get
            {
                return new List<WindowSize>
                {
                    new WindowSize{ Name="小窗口(480*270)",Height=270,Width=480},
                    new WindowSize{ Name="中窗口(800*450)",Height=450,Width=800},
                    new WindowSize{ Name="大窗口(1200*675)",Height=675,Width=1200},
                    new WindowSize{ Name="自定义",Height=0,Width=0},
                };
            }

        }
        public virtual bool WindowSizeSetShow
        {
            get
            {
                return true;
            }
        }

        public virtual string HtmlStr
        {
            get
            {
                // Format template whose {0} takes the body markup, with zero margin and padding so
                // the content fills the browser.
                return @"<html><body style='margin:0;padding:0;'>{0}</body></html>";
            }
        }
        public virtual Control TopRightControl { get; }

        private Control _bubbleControl;
        /// <summary>
        /// Creates the browser on first access through BubbleCtl, so the first read must happen
        /// where a WinForms control can be created.
        /// </summary>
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

        /// <summary>
        /// Returns the same browser instance as BubbleControl, not a separate control.
        /// </summary>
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
        /// <summary>
        /// Runs only once per instance, while _bubbleControl is null. The browser starts with an
        /// empty address and gets a handler that empties the context menu and a keyboard handler
        /// for F5 and F12. It fills its parent.
        /// </summary>
        protected void BubbleCtl()
        {
            if (_bubbleControl == null)
            {
                
                bubbleBrowser = new ChromiumWebBrowser("");
                bubbleBrowser.MenuHandler = new MenuHandler();
                bubbleBrowser.KeyboardHandler=new CEFKeyBoardHander();

                bubbleBrowser.Dock = DockStyle.Fill;
                bubbleBrowser.LoadingStateChanged += BubbleBrowser_LoadingStateChanged;

                _bubbleControl = bubbleBrowser;

                string objectName = "PopUpContent";
                // 页面脚本（也包括要素描述里的脚本）只能调用弹窗页面关闭按钮所用的方法
                bubbleBrowser.JavascriptObjectRepository.Register(objectName, new PopUpContentForJs(this), true, BindingOptions.DefaultBinder);
                // The object was registered as asynchronous, so each page must bind it itself.
                // After every finished load the script calls CefSharp.BindObjectAsync unless
                // window.PopUpContent already exists.
                bubbleBrowser.LoadingStateChanged += (sender, e) =>
                {
                    if (!e.IsLoading)
                    {
                        var script = string.Format("if(window.{0}== undefined){{CefSharp.BindObjectAsync('{0}')}}", objectName);
                        bubbleBrowser.GetMainFrame().ExecuteJavaScriptAsync(script, "about:blank", 1);
                    }
                };
            }
        }
        /// <summary>
        /// Example: a layer URL of D:/data/roads.kml gives the cache root combined with "roads".
        /// </summary>
        public string LayerCachPath {
            get {
                return Path.Combine(ConfigPath.ConifgAttachmentCachePath, Path.GetFileNameWithoutExtension(Fture.Layer.Url));
            }
        }

        /// <summary>
        /// Calls the BubbleLoaded hook once per completed load, including loads of about:blank.
        /// </summary>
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


        /// <summary>
        /// Removes the layer's cached file for this feature, then lets the subclass rebuild
        /// Description for the chosen size. A non-empty result and the attachment list are copied
        /// to the feature. An empty result clears the feature's description and leaves its
        /// attachment files as they were.
        /// </summary>
        public void SaveDescription(int width,int height,string windowSizeName)
        {
            GarneVex.Core.Scene.TxLayer.Tools.RemoveFeatureCachFile(LayerCachPath, Fture);
            OrginanizeDescription(width,  height,  windowSizeName);
            if (!string.IsNullOrEmpty(Description))
            {
                Fture.Description = Description;
                if (string.IsNullOrEmpty(Fture.Description))
                {
                    SetHtmlEncode(width, height, windowSizeName);
                    Fture.Description = Description;
                }
                Fture.AttachmentFiles = TxAttachmentFiles.Select(o => o.Value).ToArray();
            }
            else
                Fture.Description = "";


        }

        public virtual void Clear()
        {
            // Does nothing if the browser was never created.
            bubbleBrowser?.Load("about:blank");
        }
        /// <summary>
        /// Returns the argument unchanged.
        /// </summary>
        public string GetFullName(string url)
        {
            return url;
        }

        /// <summary>
        /// Returns the path unchanged and ignores model.
        /// </summary>
        public string GetRelPath(string path, string model)
        {
            return path;

        }
        public virtual void SetHtmlEncode(int width, int height, string windowSizeName)
        {
           
        }
        /// <summary>
        /// 将描述文档中的附件保存到指定路径
        /// </summary>
        /// <param name="key">附件标记名称</param>
        /// <param name="filePath">路径</param>
        /// <returns></returns>
        public bool ExportFile(string key, string filePath, bool isShowmessage = true)
        {
            // Success is judged only by whether the file exists afterwards. When the layer is not
            // a DalnoLin FeatureLayer, nothing is exported, and the result depends on a file that
            // is already there.
            try
            {
                if (Fture.Layer as DalnoLin.Scene.FeatureLayer != null)
                {
                    ((DalnoLin.Scene.FeatureLayer)Fture.Layer).ExportAttachmentFile(key, filePath);
                }
                if (!File.Exists(filePath))
                {
                    if (isShowmessage) XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "加载失败！请点击“帮助”--“联系我们”联系产品技术支持！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    // Tells PopUpShow, which checks the flag after BeforePopUpShow, not to open
                    // the form.
                    ExportAttachmentFileUsscee = false;
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                if (isShowmessage) XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "加载失败！请点击“帮助”--“联系我们”联系产品技术支持！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                VelviVio.Instance.LogManager.Logger.Error(err);
                ExportAttachmentFileUsscee = false;
                return false;
            }

        }


        /// <summary>
        /// Parses the current Description afresh rather than using HtmlDoc. It stores width,
        /// height, size name and type as JSON in the html element's params attribute and keeps the
        /// serialized document as the new Description. Returns an empty string and leaves DicParams
        /// untouched when Description is empty.
        /// </summary>
        public string SetWindowParams(int width, int height, string windowSizeName)
        {
            if (string.IsNullOrEmpty(Description)) return "";
            HtmlParser parser = new HtmlParser();
            IHtmlDocument doc = parser.ParseDocument(Description);
            var htmlEle = doc.QuerySelector("html");

            DicParams = new DescriptionParams { Width = width, Height = height ,Identificatiom=Identificatiom,WindowSizeName= windowSizeName };

            var str = JsonHelp.ObjectToJson(DicParams);
            htmlEle.SetAttribute("params", str);

            // Serialization escapes ampersands in text and attributes. Turning every "&amp;" back
            // into "&" restores them, so ampersands in URLs come back as written.
            Description= doc.DocumentElement.OuterHtml.Replace("&amp;","&");
            return Description;
        }

        /// <summary>
        /// Returns null when there is no html element or no params attribute. Entities are decoded
        /// before the JSON is read.
        /// </summary>
        public DescriptionParams GetDescriptionParams()
        {

            var htmlEle = HtmlDoc.QuerySelector("html");
            var str = htmlEle?.Attributes["params"]?.Value;
            if (str == null)
                return null;
            str = WebUtility.HtmlDecode(str);
            var dicParams = JsonHelp.JsonToObject<DescriptionParams>(str);

            return dicParams;
        }



        public long GetFileSize(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);

            return fileInfo.Length;
        }

        /// <summary>
        /// Example: C:\a\b.txt gives C:\a\b_1.txt. If that file exists, the method calls itself
        /// with index 2 and tries C:\a\b_2.txt, and so on until a free name is found.
        /// </summary>
        public string GetReNmae(string fullPath, int index = 1)
        {
            string path = Path.GetDirectoryName(fullPath);
            string name = Path.GetFileNameWithoutExtension(fullPath);
            string extension = Path.GetExtension(fullPath);

            string newFileName = Path.Combine(path, $"{name}_{index}{extension}");
            if (File.Exists(newFileName))
            {
                index++;
                newFileName = GetReNmae(fullPath, index);
            }

            return newFileName;
        }

        /// <summary>
        /// Example: C:\dir\my file.png becomes C:/dir/my%20file.png. The first segment, such as a
        /// drive, is kept as is, and every later segment is percent-escaped. Paths starting with
        /// http: or https: only get their backslashes turned into slashes.
        /// </summary>
        public string EncodeFilePath(string uri)
        {
            var path = uri.Replace("\\", "/");

            if (!path.StartsWith("http:") && !path.StartsWith("https:"))
            {
                var paths = path.Split('/');
                for (int i = 1; i < paths.Length; i++)
                {
                    paths[i] = Uri.EscapeDataString(paths[i]);
                }
                path = paths[0];
                for (int i = 1; i < paths.Length; i++)
                {
                    path = path + "/" + paths[i];
                }
            }


            return path;
        }

        /// <summary>
        /// 获取相对路径
        /// </summary>
        /// <param name="basePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        public string GetRelativePath(string basePath, string targetPath)
        {
            var res = GarneVex.CommonTools.PathWrap.GetRelativePath(basePath, targetPath);
            // The relative path comes back percent-encoded, so it is unescaped to give plain file
            // names.
            return Uri.UnescapeDataString(res.ToString());
        }



        /// <summary>
        /// 释放该对象
        /// </summary>
        public virtual void Dispoise()
        {
           
            // Loading about:blank first stops any playing page. Errors from it are ignored so that
            // the browser is still disposed.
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
            // When created by BubbleCtl this is the same object as bubbleBrowser, which is already
            // disposed, so the IsDisposed check avoids a second dispose.
            if (_bubbleControl != null)
            {
                if (!_bubbleControl.IsDisposed)
                    _bubbleControl.Dispose();
                _bubbleControl = null;
            }
        }
        /// <summary>
        /// Binds the balloon form to this content and its feature before running the hook. Any
        /// failed ExportFile call inside BeforePopUpShow cancels the display.
        /// </summary>
        public virtual void PopUpShow()
        {
            var frm = FrmCustomBalloon.GetFrmCustomBalloon();
            frm.Init(this, Fture);

            ExportAttachmentFileUsscee = true;
            BeforePopUpShow();
           
            if (!ExportAttachmentFileUsscee) return;
            if (!frm.Visible)
            {
                // In full screen the globe control is the parent, so the balloon appears over the
                // full-screen view.
                Control parent=VelviVio.Instance.MainForm as Control;
                if (VelviVio.Instance.MainForm.IsFullScreen)
                    parent = VelviVio.Instance.MainForm.GlobeControl;

                frm.FrmShow(parent, EnumLocation.Center);
            }
            else
            {
                // An already visible form is only resized and raised, not shown again.
                frm.SetSize();
                frm.BringToFront();

            }
            if (frm.WindowState== FormWindowState.Minimized) frm.WindowState = FormWindowState.Normal;


        }
        /// <summary>
        /// Hook for subclasses to prepare files before display. They can veto the display through
        /// ExportFile.
        /// </summary>
        public virtual void BeforePopUpShow() { }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// What the pop-up page's script reaches as window.PopUpContent: the calls of the close buttons of the video page and
    /// the panorama page, and nothing else of the content, its feature or its attachments.
    /// </summary>
    public class PopUpContentForJs
    {
        /// <summary>
        /// The only reference the page script can reach. Each call forwards to a subclass and is
        /// ignored when the content is of another type.
        /// </summary>
        private readonly BasePopUpContent _content;

        public PopUpContentForJs(BasePopUpContent content)
        {
            _content = content;
        }

        public void clearVideo()
        {
            (_content as SingleVideo)?.clearVideo();
        }

        public void clearPic()
        {
            (_content as SinglePanoramicView)?.clearPic();
        }
    }

    internal class MenuHandler : IContextMenuHandler
    {
        public void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            // Removing every item means no context menu is shown in the pop-up.
            model.Clear();
        }

        public bool OnContextMenuCommand(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            return false;
        }

        public void OnContextMenuDismissed(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame)
        {
        }

        public bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return false;
        }
    }

    /// <summary>
    /// Delegates to the standard HTML formatter, except that Text emits the text literally without
    /// escaping entities.
    /// </summary>
    class MyFormatter : IMarkupFormatter
    {
        public string CloseTag(IElement element, bool selfClosing) => HtmlMarkupFormatter.Instance.CloseTag(element, selfClosing);
        public string Comment(IComment comment) => HtmlMarkupFormatter.Instance.Comment(comment);
        public string Doctype(IDocumentType doctype) => HtmlMarkupFormatter.Instance.Doctype(doctype);
        public string LiteralText(ICharacterData text) => HtmlMarkupFormatter.Instance.LiteralText(text);
        public string OpenTag(IElement element, bool selfClosing) => HtmlMarkupFormatter.Instance.OpenTag(element, selfClosing);
        public string Processing(IProcessingInstruction processing) => HtmlMarkupFormatter.Instance.Processing(processing);
        public string Text(ICharacterData text) => HtmlMarkupFormatter.Instance.LiteralText(text);
    }


    internal class CEFKeyBoardHander : IKeyboardHandler
    {
        public bool OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey)
        {
            // Only key-up events with codes defined in Keys are handled, so the cast to Keys never
            // yields an unnamed value.
            if (type == KeyType.KeyUp && Enum.IsDefined(typeof(Keys), windowsKeyCode))
            {
                var key = (Keys)windowsKeyCode;
                switch (key)
                {
                    case Keys.F12:
                        browser.ShowDevTools();
                        break;
                    case Keys.F5:
                        // true if ctrl is pressed.
                        if (modifiers == CefEventFlags.ControlDown)
                        {
                            // Passing true reloads without using the cache.
                            browser.Reload(true);
                        }
                        else
                        {
                            browser.Reload();
                        }
                        break;
                }
            }
            // Returning false lets the browser handle every key as usual after these actions.
            return false;
        }

        public bool OnPreKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut)
        {
            return false;
        }
    }
}
