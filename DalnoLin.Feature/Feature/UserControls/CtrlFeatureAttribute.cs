/*
 * Edits a map feature's Description, which holds a "[Content]", "[Picture]" or "[Panorama]" tag
 * followed by text, a picture path or a panorama image path. The constructor reads the tag to
 * choose the page for the embedded Chromium browser. Build then creates the controls and the
 * browser once, fills them from Description and sets which controls are visible. ExchangeData
 * writes the chosen mode and value back as tag plus value. The radio group's index (0 text, 1
 * picture, 2 panorama) is the shared state that every handler branches on; Build must run before
 * any method that touches the controls.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using GeoScene.Data;
using GeoScene.Globe;

using CefSharp;
using CefSharp.WinForms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using GarneVex.CommonTools;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// 矢量要素属性面板
    /// </summary>
    public class CtrlFeatureAttribute : UCBase
    {
        #region 类变量

        private ILog logger;
        /// <summary>
        /// One-shot timer that sends ballonContent to the page. It is created only after the
        /// browser reports it is initialized, and Build enables it again on each call.
        /// </summary>
        private System.Timers.Timer timer;
        //网页浏览器
        private ChromiumWebBrowser chromeBrowser;
        /// <summary>
        /// Static, so it is shared by every panel. Build clears it on the first build of any
        /// instance.
        /// </summary>
        public static bool isBtnPanorama = false;
        public GeoScene.Globe.GSOGlobeControl m_GlobeControl = null;
        public GeoScene.Data.GSOFeature m_Feature = null;
        /// <summary>
        /// Set only in the constructor, from the Description as it was then. Load restores the
        /// panorama page only when this is true.
        /// </summary>
        private bool isPanorama = false;
        /// <summary>
        /// Rich editor page by default. The constructor switches it to the panorama page before
        /// Build passes it to InitializeChromium.
        /// </summary>
        private string browserURL = ConfigPathCommon.RichEditorFilePath;
        /// <summary>
        /// Picture path relative to the layer's directory. ExchangeData stores it after the
        /// "[Picture]" tag in picture mode.
        /// </summary>
        private string imgPath = string.Empty;
        /// <summary>
        /// Kept in step with the textbox by its TextChanged handler, and read by ExchangeData in
        /// text mode.
        /// </summary>
        private string textContent = string.Empty;
        /// <summary>
        /// Text placed inside single quotes in the setHtml call that the timer runs.
        /// </summary>
        private string ballonContent = "";
        private System.ComponentModel.IContainer components = null;
        #endregion


        /// <summary>
        /// 矢量要素属性面板
        /// </summary>
        /// <param name="feature">矢量要素</param>
        /// <param name="globeControl">三维球地图显示控件</param>
        public CtrlFeatureAttribute(GSOFeature feature, GSOGlobeControl globeControl)
        {
            logger = GarneVex.Instance.LogManager.CreateLog(this.GetType());

            m_GlobeControl = globeControl;
            m_Feature = feature;
            // The feature is used without a null check here, so it must not be null. Only a
            // panorama description changes the browser page, and this has to happen before Build.
            if (m_Feature.Description != null && !string.IsNullOrWhiteSpace(m_Feature.Description))
            {
                if (m_Feature.Description.StartsWith("[Panorama]"))
                {
                    isPanorama = true;
                    browserURL = ConfigPathCommon.PanoramaFilePath;
                }
            }
        }
        /// <summary>
        /// 矢量泡泡编辑，信息変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxAttribute_EditValueChanging(object sender, EventArgs e)
        {
            // Copies the text so that ExchangeData still has it after the textbox is hidden by a
            // mode switch.
            this.textContent = this.textBoxAttribute.Text;
        }
        /// <summary>
        /// 构建面板
        /// </summary>
        public override void Build()
        {
            // Controls and the browser are created only on the first call. Later calls only
            // re-enable the timer.
            if (this.m_isLoaded == false)
            {
                InitializeComponent();
                InitializeChromium(browserURL);
                m_isLoaded = true;
                // Load is also attached to the control's Load event in InitializeComponent, so the
                // fields are filled here and again when the control is loaded.
                CtrlFeatureAttribute_Load(null, null);
                if (isBtnPanorama)
                {
                    isBtnPanorama = false;
                }
                // Must follow Load, because visibility depends on the mode index that Load chose
                // from Description.
                CheckBallonSetingEnable();
            }
            if (this.timer != null)
            {
                this.timer.Enabled = true;
            }
        }

        /// <summary>
        /// 设置气泡内容计时器
        /// </summary>
        private void initTimer(int interval = 1000)
        {
            try
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread. With the default of
                // 1000 ms, the script runs about one second after the browser is initialized.
                timer = new System.Timers.Timer(interval);
                System.Timers.ElapsedEventHandler tickEvent = new System.Timers.ElapsedEventHandler((sender1, e1) =>
                {
                    // Disabled first so each enable gives a single tick. The handler then blocks
                    // until the script evaluation finishes.
                    timer.Enabled = false;
                    var task = chromeBrowser.GetBrowser().MainFrame.EvaluateScriptAsync("setHtml('" + ballonContent + "')");
                    task?.Wait();
                });
                timer.Elapsed += tickEvent;
                timer.Enabled = true;
            }
            catch (Exception ex)
            {
                // Failures while creating the timer are logged and not rethrown, so the panel
                // works without the bubble content push.
                logger.Error(ex);
            }
        }

        /// <summary>
        /// 重新构建界面。如果子类重新意见界面，那么不能通过修改控件属性来修改界面，而应该通过重新创建现有控件，并添加到界面上，再实现Reload功能。这样的好处是界面不会重复，不会丢失焦点信息。
        /// </summary>
        public override void Reload()
        {
            // Only re-reads Description into the controls. It does not rerun the visibility check
            // that Build performs.
            this.CtrlFeatureAttribute_Load(null, null);
        }

        //界面加载事件
        private void CtrlFeatureAttribute_Load(object sender, EventArgs e)
        {
            this.textBoxAttribute.TextChanged += new EventHandler(this.TextBoxAttribute_EditValueChanging);
            if (m_Feature != null)
            {
                // Replace removes every occurrence of the tag, not only the leading one; for
                // example, "[Content]Hello" gives "Hello". A description with no known tag leaves
                // the selected index as it was.
                if (m_Feature.Description != null && !string.IsNullOrWhiteSpace(m_Feature.Description))
                {
                    if (m_Feature.Description.StartsWith("[Content]"))
                    {
                        this.radioContenTypeGroup.SelectedIndex = 0;
                        this.textBoxAttribute.Text = m_Feature.Description.Replace("[Content]", "");
                        this.textContent = m_Feature.Description.Replace("[Content]", "");
                    }
                    else
                    {
                        if (m_Feature.Description.StartsWith("[Picture]"))
                        {
                            this.radioContenTypeGroup.SelectedIndex = 1;
                            // The field keeps the relative path for ExchangeData. The local
                            // variable below holds the resolved path used to load the image.
                            this.imgPath = m_Feature.Description.Replace("[Picture]", "");
                            // Picture paths are stored relative to the directory of the layer's
                            // Name and are resolved against it here. A missing file leaves the
                            // picture empty.
                            string imgPath = Path.Combine(Path.GetDirectoryName(m_Feature.Layer.Name), m_Feature.Description.Replace("[Picture]", ""));
                            if (File.Exists(imgPath))
                            {
                                this.pictureDisplayEdit.Image = new Bitmap(imgPath);
                            }
                        }
                        else
                        {
                            if (m_Feature.Description.StartsWith("[Panorama]"))
                            {
                                // A panorama tag added to Description after construction is not
                                // restored here, because isPanorama was fixed in the constructor.
                                if (isPanorama)
                                {
                                    this.radioContenTypeGroup.SelectedIndex = 2;
                                    this.textBoxAttribute.Text = m_Feature.Description.Replace("[Panorama]", string.Empty);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A null or whitespace description falls back to text mode.
                    this.radioContenTypeGroup.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// 初始化Chromium浏览器
        /// </summary>
        public void InitializeChromium(string url)
        {
            // Must run after InitializeComponent, because the browser is added to groupBox5.
            chromeBrowser = new ChromiumWebBrowser(url);
            CefSharp.BrowserSettings browserSettings = new CefSharp.BrowserSettings();
            // Plugins and file access from file URLs are enabled so that local pages can load
            // local images.
            browserSettings.Plugins = CefState.Enabled;
            //允许访问本地文件
            browserSettings.FileAccessFromFileUrls = CefSharp.CefState.Enabled;
            chromeBrowser.BrowserSettings = browserSettings;
            //允许js访问C#
            CefSharp.CefSharpSettings.LegacyJavascriptBindingEnabled = true;
            // MenuHandler empties the right-click menu, so no context menu appears.
            chromeBrowser.MenuHandler = new MenuHandler();//右键菜单禁用
            // The timer is created only when this event reports the browser as initialized.
            chromeBrowser.IsBrowserInitializedChanged += ChromeBrowser_IsBrowserInitializedChanged;
            chromeBrowser.Dock = DockStyle.Fill;
            chromeBrowser.Location = new Point(2, 21);
            chromeBrowser.MinimumSize = new Size(20, 20);
            chromeBrowser.Name = "chromeBrowser";
            chromeBrowser.TabIndex = 5;
            chromeBrowser.LoadingStateChanged += ChromeBrowser_LoadingStateChanged;
            this.groupBox5.Controls.Add(chromeBrowser);
        }

        private void ChromeBrowser_IsBrowserInitializedChanged(object sender, EventArgs e)
        {
            if (chromeBrowser.IsBrowserInitialized)
            {
                initTimer();
            }
        }

        /// <summary>
        /// chromBrowser加载状态变更事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChromeBrowser_LoadingStateChanged(object sender, CefSharp.LoadingStateChangedEventArgs e)
        {
            // Acts only in panorama mode and only once a page has finished loading, which is when
            // c_showImg can be called.
            if (radioContenTypeGroup.SelectedIndex == 2 && !e.IsLoading)
            {
                if (!string.IsNullOrEmpty(textBoxAttribute.Text))
                {
                    if (m_Feature.Description.StartsWith("[Panorama]") || string.IsNullOrEmpty(m_Feature.Description))
                    {
                        var filepath = textBoxAttribute.Text;
                        // Relative paths, as stored by the file chooser, are resolved against the
                        // directory of the layer's Name.
                        if (!Path.IsPathRooted(textBoxAttribute.Text))
                        {
                            filepath = global::GarneVex.CommonTools.PathWrap.GetFullPathName(Path.GetDirectoryName(m_Feature.Layer.Name), filepath);
                        }
                        // Each path segment after the first is URL-encoded, and the "+" that
                        // UrlEncode produces for a space becomes %20. For example, "D:\data\my
                        // pic.jpg" splits to "D:", "data" and "my pic.jpg", and rejoins as
                        // "D:/data/my%20pic.jpg" with the drive segment left as is.
                        filepath = filepath.Replace("\\", "/");
                        string[] array = filepath.Split('/');
                        for (int i = 1; i < array.Length; i++)
                        {
                            array[i] = System.Web.HttpUtility.UrlEncode(array[i]).Replace("+", "%20");
                        }
                        filepath = array[0];
                        for (int i = 1; i < array.Length; i++)
                        {
                            filepath += "/" + array[i];
                        }
                        // Runs the script without waiting for a result. The path is embedded in
                        // single quotes.
                        chromeBrowser.GetBrowser().MainFrame.ExecuteJavaScriptAsync("c_showImg('" + filepath + "')");
                    }
                }
            }
        }
        /// <summary>
        /// 检测气泡选择类型
        /// </summary>
        private void CheckBallonSetingEnable()
        {
            // Sets which controls are visible for the current mode index. Index 1 shows the
            // picture editor, and the other branches leave it as it is.
            if (this.radioContenTypeGroup.SelectedIndex == 0)
            {
                this.btnChooseFile.Visible = false;
                this.chromeBrowser.Visible = false;
                this.textBoxAttribute.Visible = true;
                this.textBoxAttribute.Enabled = true;
                this.labImgPath.Visible = false;
            }
            else if (this.radioContenTypeGroup.SelectedIndex == 1)
            {
                this.chromeBrowser.Visible = false;
                this.textBoxAttribute.Visible = false;
                this.btnChooseFile.Visible = true;
                this.pictureDisplayEdit.Visible = true;
                this.labImgPath.Visible = true;
            }
            else if (this.radioContenTypeGroup.SelectedIndex == 2)
            {
                // In panorama mode, the browser shows when a description exists; otherwise the
                // textbox shows, read-only.
                this.chromeBrowser.Visible = (!string.IsNullOrEmpty(m_Feature.Description));
                this.textBoxAttribute.Visible = (string.IsNullOrEmpty(m_Feature.Description));
                this.textBoxAttribute.Enabled = false;
                this.btnChooseFile.Visible = true;
                this.btnChooseFile.Focus();
                if (!string.IsNullOrEmpty(m_Feature.Description))
                {
                    // A panorama description reloads the panorama page, which raises
                    // LoadingStateChanged and displays the image. Any other description empties
                    // the textbox and shows it instead of the browser.
                    if (this.isLoaded)
                    {
                        if (m_Feature.Description.StartsWith("[Panorama]"))
                        {
                            this.chromeBrowser.Load(ConfigPathCommon.PanoramaFilePath);
                        }
                        else
                        {
                            this.textBoxAttribute.Text = "";
                            this.textBoxAttribute.Visible = true;
                            this.chromeBrowser.Visible = false;
                        }
                    }
                }
            }
            else
            {
                this.chromeBrowser.Visible = false;
                this.textBoxAttribute.Visible = true;
                this.textBoxAttribute.Enabled = true;
            }
        }
        /// <summary>
        /// 气泡属性交换  正在使用 别删
        /// </summary>
        public void ExchangeData()
        {
            // Builds the Description as tag plus value. For example, mode 0 with textContent "Hi"
            // gives "[Content]Hi". An empty text or picture path leaves both parts empty, so
            // Description becomes an empty string. Panorama mode always writes its tag, giving
            // "[Panorama]" when no path is set.
            string text = "";
            string attributeText = String.Empty;
            if (this.radioContenTypeGroup.SelectedIndex == 0)
            {
                if (!string.IsNullOrEmpty(textContent))
                {
                    text = "[Content]";
                    attributeText = textContent;
                }
            }
            else if (this.radioContenTypeGroup.SelectedIndex == 1)
            {
                if (!string.IsNullOrEmpty(imgPath))
                {
                    text = "[Picture]";
                    attributeText = imgPath;
                }
            }
            else if (this.radioContenTypeGroup.SelectedIndex == 2)
            {
                text = "[Panorama]";
                attributeText = textBoxAttribute.Text;
            }
            if (m_Feature != null)
            {
                m_Feature.Description = text + attributeText;
            }
        }
        /// <summary>
        /// 图片选择事件
        /// </summary>
        private void BtnChooseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            //是否是图片模式
            if (this.radioContenTypeGroup.SelectedIndex == 1)
            {
                openFileDialog.Filter = "图片|*.jpg;*.jpeg;*.png;*.bmp";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The stored path is relative to the layer's directory, while the label,
                    // tooltip and Tag keep the full path. Load later resolves the relative path
                    // back to load the picture.
                    imgPath = PathWrap.GetRelativePath(Path.GetDirectoryName(m_Feature.Layer.Name), openFileDialog.FileName);
                    this.pictureDisplayEdit.Image = new Bitmap(openFileDialog.FileName);
                    // Setting Text raises labImgPath_TextChanged, which may shorten the shown
                    // text. The tooltip and Tag keep the whole path.
                    this.labImgPath.Text = openFileDialog.FileName;
                    this.labImgPath.ToolTip = openFileDialog.FileName;
                    this.labImgPath.Tag = openFileDialog.FileName;
                }
            }
            else if (this.radioContenTypeGroup.SelectedIndex == 2)
            {
                openFileDialog.Filter = "全景照片|*.jpg;*.jpeg;*.png;*.bmp";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxAttribute.Visible = false;
                    // The panorama path is kept relative in the textbox. Loading the page raises
                    // LoadingStateChanged, which resolves the path and shows the image.
                    string path = PathWrap.GetRelativePath(Path.GetDirectoryName(m_Feature.Layer.Name), openFileDialog.FileName);
                    textBoxAttribute.Text = path;
                    chromeBrowser.Visible = true;
                    chromeBrowser.Load(ConfigPathCommon.PanoramaFilePath);
                }
            }
        }

        /// <summary>
        /// 气泡选择类型
        /// </summary>
        private void radioContenTypeGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In modes 0 and 1, sizes are scaled by the screen scale; for example, a scale of 1.5
            // gives a height of (int)310.5 = 310 and y = 105 in mode 0. Mode 2 uses a fixed 172
            // and 100.
            switch (this.radioContenTypeGroup.SelectedIndex)
            {
                case 0:
                    {
                        this.textBoxAttribute.Visible = true;
                        this.chromeBrowser.Visible = false;
                        this.pictureDisplayEdit.Visible = false;
                        this.btnChooseFile.Visible = false;
                        this.btnClearImg.Visible = false;
                        this.labImgPath.Visible = false;
                        this.groupBox5.Height = (int)(207 * WinFormCommonHelper.GetComputerScreenScale());
                        this.groupBox5.Location = new Point(0, (int)(70 * WinFormCommonHelper.GetComputerScreenScale()));
                        break;
                    }
                case 1:
                    {
                        this.textBoxAttribute.Visible = false;
                        this.chromeBrowser.Visible = false;
                        this.pictureDisplayEdit.Visible = true;
                        this.btnChooseFile.Visible = true;
                        this.labImgPath.Visible = true;
                        if (this.pictureDisplayEdit.Image != null)
                        {
                            this.btnClearImg.Visible = true;
                        }
                        this.groupBox5.Height = (int)(172 * WinFormCommonHelper.GetComputerScreenScale());
                        this.groupBox5.Location = new Point(0, (int)(100 * WinFormCommonHelper.GetComputerScreenScale()));
                        break;
                    }
                case 2:
                    {
                        this.textBoxAttribute.Visible = false;
                        this.chromeBrowser.Visible = true;
                        this.pictureDisplayEdit.Visible = false;
                        this.btnChooseFile.Visible = true;
                        this.groupBox5.Height = 172;
                        this.groupBox5.Location = new Point(0, 100);
                        break;
                    }
            }
        }
        /// <summary>
        /// pictureEdit信息填写覆盖
        /// </summary>
        private void labImgPath_TextChanged(object sender, EventArgs e)
        {
            // The byte length comes from Encoding.Default. Text over 36 bytes is cut when its
            // width reaches 33, counting characters below code 255 as one unit and others as two,
            // and then "..." is added. For example, 40 ASCII characters become the first 33 plus
            // "...". That assignment raises this handler again, and text of 36 bytes or fewer is
            // left as it is.
            int length = System.Text.Encoding.Default.GetBytes(this.labImgPath.Text.ToCharArray()).Length;
            if (length > 36)
            {
                char[] charArray = this.labImgPath.Text.ToCharArray();
                int displayWidth = 0;
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < charArray.Length; i++)
                {
                    if (displayWidth >= 33)
                    {
                        break;
                    }
                    if ((int)charArray[i] < 255)
                    {
                        displayWidth++;
                    }
                    else
                    {
                        displayWidth += 2;
                    }
                    stringBuilder.Append(charArray[i]);
                }
                stringBuilder.Append("...");
                this.labImgPath.Text = stringBuilder.ToString();
            }
        }
        /// <summary>
        /// 清除图片选择
        /// </summary>
        private void btnClearImg_Click(object sender, EventArgs e)
        {
            this.pictureDisplayEdit.Image = null;
            this.labImgPath.ToolTip = string.Empty;
            this.labImgPath.Tag = string.Empty;
            this.labImgPath.Text = string.Empty;
            // Emptying imgPath means ExchangeData writes an empty Description while in picture
            // mode.
            this.imgPath = string.Empty;
        }
        /// <summary>
        /// 图片状态检测，省事走
        /// </summary>
        private void pictureDisplayEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The clear button shows only in picture mode while an image is loaded.
            if (this.pictureDisplayEdit.Image != null && this.radioContenTypeGroup.SelectedIndex == 1)
            {
                this.btnClearImg.Visible = true;
            }
            else
            {
                this.btnClearImg.Visible = false;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the components container, then lets the base class finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox5 = new DevExpress.XtraEditors.GroupControl();
            this.pictureDisplayEdit = new DevExpress.XtraEditors.PictureEdit();
            this.textBoxAttribute = new System.Windows.Forms.RichTextBox();
            this.btnChooseFile = new DevExpress.XtraEditors.SimpleButton();
            this.radioContenTypeGroup = new DevExpress.XtraEditors.RadioGroup();
            this.btnClearImg = new DevExpress.XtraEditors.SimpleButton();
            this.labImgPath = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDisplayEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioContenTypeGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.groupBox5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox5.Controls.Add(this.pictureDisplayEdit);
            this.groupBox5.Controls.Add(this.textBoxAttribute);
            this.groupBox5.Location = new System.Drawing.Point(0, 70);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.ShowCaption = false;
            this.groupBox5.Size = new System.Drawing.Size(386, 207);
            this.groupBox5.TabIndex = 12;
            this.groupBox5.Text = "内容";
            // 
            // pictureDisplayEdit
            // 
            this.pictureDisplayEdit.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pictureDisplayEdit.Location = new System.Drawing.Point(0, 0);
            this.pictureDisplayEdit.Name = "pictureDisplayEdit";
            this.pictureDisplayEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureDisplayEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureDisplayEdit.Size = new System.Drawing.Size(386, 207);
            this.pictureDisplayEdit.TabIndex = 5;
            this.pictureDisplayEdit.Visible = false;
            this.pictureDisplayEdit.EditValueChanged += new System.EventHandler(this.pictureDisplayEdit_EditValueChanged);
            // 
            // textBoxAttribute
            // 
            this.textBoxAttribute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAttribute.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAttribute.Location = new System.Drawing.Point(0, 0);
            this.textBoxAttribute.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAttribute.Name = "textBoxAttribute";
            this.textBoxAttribute.Size = new System.Drawing.Size(386, 207);
            this.textBoxAttribute.TabIndex = 4;
            this.textBoxAttribute.Text = "";
            this.textBoxAttribute.Visible = false;
            // 
            // btnChooseFile
            // 
            this.btnChooseFile.Location = new System.Drawing.Point(310, 68);
            this.btnChooseFile.Margin = new System.Windows.Forms.Padding(4);
            this.btnChooseFile.Name = "btnChooseFile";
            this.btnChooseFile.Size = new System.Drawing.Size(76, 24);
            this.btnChooseFile.TabIndex = 15;
            this.btnChooseFile.Text = "选择文件";
            this.btnChooseFile.Visible = false;
            this.btnChooseFile.Click += new System.EventHandler(this.BtnChooseFile_Click);
            // 
            // radioContenTypeGroup
            // 
            this.radioContenTypeGroup.Location = new System.Drawing.Point(0, 8);
            this.radioContenTypeGroup.Name = "radioContenTypeGroup";
            this.radioContenTypeGroup.Properties.Columns = 3;
            this.radioContenTypeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "文字", true, null, "rbtnTextContent"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "图片", true, null, "rbtnImageContent"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "全景", true, null, "rbtnPanoramaContent")});
            this.radioContenTypeGroup.Size = new System.Drawing.Size(386, 50);
            this.radioContenTypeGroup.TabIndex = 16;
            this.radioContenTypeGroup.SelectedIndexChanged += new System.EventHandler(this.radioContenTypeGroup_SelectedIndexChanged);
            // 
            // btnClearImg
            // 
            this.btnClearImg.Location = new System.Drawing.Point(258, 68);
            this.btnClearImg.Margin = new System.Windows.Forms.Padding(4);
            this.btnClearImg.Name = "btnClearImg";
            this.btnClearImg.Size = new System.Drawing.Size(44, 23);
            this.btnClearImg.TabIndex = 17;
            this.btnClearImg.Text = "清除";
            this.btnClearImg.Visible = false;
            this.btnClearImg.Click += new System.EventHandler(this.btnClearImg_Click);
            // 
            // labImgPath
            // 
            this.labImgPath.Location = new System.Drawing.Point(0, 72);
            this.labImgPath.Name = "labImgPath";
            this.labImgPath.Size = new System.Drawing.Size(0, 14);
            this.labImgPath.TabIndex = 18;
            this.labImgPath.TextChanged += new System.EventHandler(this.labImgPath_TextChanged);
            // 
            // CtrlFeatureAttribute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this.labImgPath);
            this.Controls.Add(this.btnClearImg);
            this.Controls.Add(this.radioContenTypeGroup);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.btnChooseFile);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlFeatureAttribute";
            this.Size = new System.Drawing.Size(386, 327);
            this.Load += new System.EventHandler(this.CtrlFeatureAttribute_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).EndInit();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureDisplayEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioContenTypeGroup.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //实例化控件
        private DevExpress.XtraEditors.GroupControl groupBox5;
        private DevExpress.XtraEditors.SimpleButton btnChooseFile;
        private System.Windows.Forms.RichTextBox textBoxAttribute;
        private DevExpress.XtraEditors.RadioGroup radioContenTypeGroup;
        private DevExpress.XtraEditors.PictureEdit pictureDisplayEdit;
        private DevExpress.XtraEditors.SimpleButton btnClearImg;
        private DevExpress.XtraEditors.LabelControl labImgPath;
        
    }

    /// <summary>
    /// Context-menu handler for the browser. It removes every item so that right-click shows
    /// nothing.
    /// </summary>
    internal class MenuHandler : IContextMenuHandler
    {
        public void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            // Emptying the model before display leaves the browser no menu entries to show.
            model.Clear();
        }

        public bool OnContextMenuCommand(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            return false;
        }

        public void OnContextMenuDismissed(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame)
        {
        }

        /// <summary>
        /// Returning false leaves the menu to the browser's default handling, which then has an
        /// empty model.
        /// </summary>
        public bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return false;
        }
    }
}
