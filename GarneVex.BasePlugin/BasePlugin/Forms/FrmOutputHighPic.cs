/*
 * Dialog that exports the current 3D scene view as a JPEG at a chosen multiple of the window size.
 * On load it proposes a timestamped path, reads the license entry to set the VIP panel and the
 * highest allowed multiple, and warns if shown layers use .lrc or .lra sources. Changing the
 * multiple recalculates the shared width and high fields and the size estimate. The OK button
 * hands those fields to Scene.OutputImage on a background task, with progress and results
 * marshalled back through BeginInvoke. Closing sets cancelOutput so the task stops touching the
 * form, and detaches the login and progress handlers.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Scene;
using GarneVex.GlobeEngineExtension;
using Path = System.IO.Path;
using MessageArgs = GarneVex.Controls.MessageArgs;

namespace GarneVex.BasePlugin.Forms
{
    /// <summary>
    /// Built on XtraFormBase; the layout comes from InitializeComponent near the end, which wires
    /// most of the handlers below.
    /// </summary>
    public class FrmOutputHighPic : XtraFormBase
    {
        private TxSceneControl globeconrol;
        /// <summary>
        /// Output pixel height and width: the constructor starts them at 1× the scene control's
        /// size, numericUpDownTimes_ValueChanged multiplies them, and the OK task reads them.
        /// </summary>
        private int high;
        private int width;
        private double imageFileSize = 0;
        /// <summary>
        /// Set only in FormClosing; the export task checks it before each UI step so nothing runs
        /// against a closing form.
        /// </summary>
        private bool cancelOutput = false;
        /// <summary>
        /// Holds the two DPI-scaled icons added on load; combo items 6–10 use image 0, items 11–20
        /// use image 1, and items 1–5 use none.
        /// </summary>
        ImageList smallImgList = new ImageList();

        /// <summary>
        /// 允许出图倍数（与授权有关，权限越高，出图倍数限制越大）
        /// </summary>
        int allowedMaxMultiple = 5;
        //当前选择导出倍数索引
        int curSelectIndex = 4;

        /// <summary>
        /// Keeps the scene control for rendering and size queries; width and high start at 1× until
        /// the multiple is applied on load.
        /// </summary>
        public FrmOutputHighPic(TxSceneControl globeconrol)
        {
            InitializeComponent();
            this.globeconrol = globeconrol;
            this.high = this.globeconrol.Height;
            this.width = this.globeconrol.Width;
        }

        private void FrmOutputHighPic_Load(object sender, EventArgs e)
        {
            this.progressBarControl1.Visible = false;
            this.progressBarControl1.Properties.Maximum = 100;
            // Default output is a timestamped .jpg beside the workspace path, e.g. D:\work\project
            // gives D:\work\<yyyyMMddHHmmss>.jpg.
            this.textEditImagePath.Text = Path.Combine(Path.GetDirectoryName(VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath),
                DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg");
            this.Shown += new EventHandler(FrmOutputHighPic_Shown);
            comboBoxEditScreenScale.SelectedIndex = 4;
            // Fills the size labels for multiple 5; it runs before the license check, so the
            // default limit of 5 applies here.
            numericUpDownTimes_ValueChanged(null, null);

            // Runs the license check once now and again on every login state change; the
            // subscription is removed in FormClosing.
            MainForm_AfterLoginOrRegisterLicEvent(null, null);
            VelviVio.Instance.MainForm.Authority.LoginStateChanged += MainForm_AfterLoginOrRegisterLicEvent;

            bool hasOnlineLayer = false;
            var layers = VelviVio.Instance.MainForm.GlobeControl.Scene.Layers;
            if (layers != null)
            {
                for (int i = 0; i < layers.Count; i++)
                {
                    string url = layers[i].Url;
                    // Only shown layers count; the extension test is an ordinal, case-sensitive
                    // match against .lrc and .lra, and the loop stops at the first hit.
                    if (layers[i].Show && !string.IsNullOrWhiteSpace(url) && (".lrc".Equals(Path.GetExtension(url)) || ".lra".Equals(Path.GetExtension(url))))
                    {
                        hasOnlineLayer = true;
                        break;
                    }
                }
            }

            //如果存在在线图层，出图速度慢，建议请先隐藏在线图源
            if (hasOnlineLayer)
            {
                VelviVio.Instance.MainForm.AlertMessage.AlertShow(VelviVio.Instance.MainForm.GlobeControl, "当前场景存在在线图源，出图速度受到网络环境影响较大。\n建议隐藏在线图源之后，再进行高清截图！", InfoType.Warning);
            }

            float computerScreenScaleByDpi = GarneVex.CommonTools.WinFormCommonHelper.GetComputerScreenScaleByDpi();

            // Both icons are resized by the DPI scale so they fit the combo at high DPI.
            Bitmap bitmap = ImgHelper.GetImageByScale(BasePlugin.Properties.Resources.vip简单2, computerScreenScaleByDpi);  //调整图标大小
            Bitmap bitmap2 = ImgHelper.GetImageByScale(BasePlugin.Properties.Resources.svip2, computerScreenScaleByDpi);  //调整图标大小

            smallImgList.Images.Add(bitmap);
            smallImgList.Images.Add(bitmap2);
            // ImageList defaults to 16×16 and stores every image at ImageSize, so it is set to the
            // scaled icon size.
            smallImgList.ImageSize = new Size(bitmap.Width, bitmap.Height); //重要
            comboBoxEditScreenScale.Properties.SmallImages = smallImgList;//为控件设置图片源
        }

        private void MainForm_AfterLoginOrRegisterLicEvent(object sender, EventArgs e)
        {
            // When the license entry is enabled, it may supply a control for the VIP panel and a
            // Multiple value that becomes the limit; otherwise the panel is hidden and the limit
            // is left as it is.
            IFuncitionDic funcitionDic = VelviVio.Instance.MainForm.Authority.FindByKey("OutPutHigPicAuth");

            // Base height of 277 scaled by DPI; at scale 1.5 it is 415, and hiding the panel sets
            // the form height to that minus the panel's height.
            int initiHeight = (int)(277 * WinFormCommonHelper.GetComputerScreenScaleByDpi());
            // Program G's authentication registers no "OutPutHigPicAuth": the VIP panel then stays hidden and the default limit applies.
            if (funcitionDic?.GetValueAsBool() == true)
            {
                // The panel is shown only when the entry returns a Control; any other result hides
                // it as in the disabled case.
                if (funcitionDic?.ExcuteMethodByMethodName("GetVipUserControl") is Control control)
                {
                    this.panelControlVip.Visible = true;
                    control.Dock = DockStyle.Fill;
                    this.panelControlVip.Controls.Add(control);
                }
                else
                {
                    this.panelControlVip.Visible = false;
                    this.Size = new System.Drawing.Size(this.Size.Width, initiHeight - this.panelControlVip.Height);
                }


                object maxMultiple = funcitionDic?.GetValueByPropertyName("Multiple");

                if (maxMultiple != null)
                {
                    // Unboxing cast: the property must hold a boxed int, otherwise an
                    // InvalidCastException is thrown here.
                    allowedMaxMultiple = (int)maxMultiple;
                }
            }
            else
            {
                this.panelControlVip.Visible = false;
                this.Size = new System.Drawing.Size(this.Size.Width, initiHeight - this.panelControlVip.Height);
            }
        }

        /// <summary>
        /// 初始化出图倍数列表
        /// </summary>
        /// <param name="index"></param>
        private void InitMultiple(int index = 5)
        {
            comboBoxEditScreenScale.Properties.Items.Clear();
            for (int i = 0; i < index; i++)
            {
                comboBoxEditScreenScale.Properties.Items.Add(i + 1);
            }
            comboBoxEditScreenScale.SelectedIndex = 4;
        }

        private void FrmOutputHighPic_Shown(object sender, EventArgs e)
        {
            // The path box is read-only, so the caret is moved to the end to keep the file name of
            // a long path in view.
            this.textEditImagePath.SelectionStart = this.textEditImagePath.Text.Length;
            this.textEditImagePath.SelectionLength = 0;
            this.textEditImagePath.ScrollToCaret();
        }

        private void buttonImagePath_Click(object sender, EventArgs e)
        {
            string path = this.textEditImagePath.Text;
            System.Windows.Forms.SaveFileDialog sd = new SaveFileDialog();
            // With an empty path the dialog opens in the workspace directory with a timestamp
            // name; otherwise it reuses the current folder and name, e.g. D:\maps\city.jpg gives
            // folder D:\maps and name city.
            sd.InitialDirectory = string.IsNullOrWhiteSpace(path)
                    ? Path.GetDirectoryName(VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath)
                    : Path.GetDirectoryName(path);
            sd.Filter = "图片(*.jpg)|*.jpg";
            sd.FileName = string.IsNullOrWhiteSpace(path)
                    ? DateTime.Now.ToString("yyyyMMddHHmmss")
                    : Path.GetFileNameWithoutExtension(path);
            if (sd.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result replaces the path.
                this.textEditImagePath.Text = sd.FileName;
            }
        }

        private void numericUpDownTimes_ValueChanged(object sender, EventArgs e)
        {
            // The multiple is the combo index plus one, so index 4 means 5×.
            int times = comboBoxEditScreenScale.SelectedIndex + 1;
            if (allowedMaxMultiple < times)
            {
                // The handler is detached while the index is reset to the last allowed one, so the
                // reset does not re-enter this method and show the limit dialog again; it is
                // reattached after the dialog closes.
                this.comboBoxEditScreenScale.SelectedIndexChanged -= numericUpDownTimes_ValueChanged;
                this.comboBoxEditScreenScale.SelectedIndex = this.curSelectIndex;
                FormLimitOutputPicMultiple form = new FormLimitOutputPicMultiple(times);
                form.ShowDialog();
                this.comboBoxEditScreenScale.SelectedIndexChanged += numericUpDownTimes_ValueChanged;
            }
            else
            {
                this.curSelectIndex = this.comboBoxEditScreenScale.SelectedIndex;
                // Example: a 1000×800 control at multiple 2 gives 2000 * 1600.
                this.high = times * this.globeconrol.Height;
                this.width = times * this.globeconrol.Width;

                this.labelImageSize.Text = this.width.ToString() + " * " + this.high.ToString();//高清图片大小

                long imgByteSize = 0;
                // The estimate renders the view once at window size and measures the raw bitmap,
                // not the JPEG that will be written.
                Image img = globeconrol.Scene.OutputImage(globeconrol.Width, globeconrol.Height, false, false);
                using (Bitmap bitmap = new Bitmap(img))
                {
                    // 获取图片宽度
                    int width = bitmap.Width;

                    // 获取图片高度
                    int height = bitmap.Height;

                    // 获取图片像素格式
                    PixelFormat pixelFormat = bitmap.PixelFormat;

                    // 计算图片像素大小（字节数）
                    int bytesPerPixel = Image.GetPixelFormatSize(pixelFormat);

                    // 计算图片总像素大小（字节数）
                    imgByteSize = width * height * bytesPerPixel / 8;
                }

                // GetPixelFormatSize returns bits, hence the division by 8 above; 1000×800 at 32
                // bits is 3,200,000 bytes, which times 2 and divided by 1024² shows 6.1MB.
                this.labelControlImageFileSize.Text = Math.Round(imgByteSize * times / 1024.0 / 1024, 2).ToString() + "MB";//高清图片预计大小
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            string filePath = this.textEditImagePath.Text;
            // An empty path stops here before any control is disabled.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                XtraMessageBox.Show("请选择出图路径!", "提示");
                return;
            }
            this.simpleButtonOK.Enabled = false;
            this.simpleButtonCancel.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            this.progressBarControl1.Visible = true;
            // Buttons and the whole form stay disabled during the export; the finally block
            // re-enables them.
            this.Enabled = false;

            // Removing before adding keeps a single subscription when OK is pressed more than
            // once.
            globeconrol.Scene.ImageOutputProgressEvent -= Scene_OutputImageProgressEvent;
            globeconrol.Scene.ImageOutputProgressEvent += Scene_OutputImageProgressEvent;

            // The task is created cold and started at the end; OutputImage writes the file on a
            // worker thread and reports through the progress event.
            Task task = new Task(() =>
            {
                try
                {
                    bool outputOk = globeconrol.Scene.OutputImage(filePath, this.width, this.high, true, this.checkEditFixed.Checked); //checkEditFixed 是否保持当前文字和线宽大小
                    if (this.cancelOutput)
                    {
                        return;
                    }
                    // All UI work goes through BeginInvoke because this runs on a worker thread.
                    this.BeginInvoke(new Action(() =>
                    {
                        // A false result from OutputImage is reported as a size the system does
                        // not support.
                        if (!outputOk)
                        {
                            XtraMessageBox.Show("系统暂不支持这么大的图!", "提示");
                            return;
                        }
                        if (this.cancelOutput)
                        {
                            return;
                        }
                        // Success is judged by the file existing at the path after the call.
                        if (File.Exists(filePath))
                        {
                            string str = $"高清图片保存成功！";
                            if (this.cancelOutput)
                            {
                                return;
                            }
                            XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this, "提示", str, MessageBoxIcon.None, " 打开所在文件夹 ", "确定");
                            DialogResult dialogResult = XtraMessageBox.Show(args);
                            if (dialogResult == DialogResult.Yes)
                            {
                                // Opens Explorer with the saved file selected.
                                System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + filePath.Replace("/", "\\").Replace("\\", "\\"));
                            }
                            if (this.cancelOutput)
                            {
                                return;
                            }
                            // Closing raises FormClosing, which sets cancelOutput and detaches the
                            // handlers.
                            this.Close();
                        }
                        else
                        {
                            if (this.cancelOutput)
                            {
                                return;
                            }
                            XtraMessageBox.Show("出图保存失败!", "提示");
                        }
                    }));
                }
                catch (Exception ex)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        XtraMessageBox.Show(ex.Message, "提示");
                    }));
                }
                finally
                {
                    // Queued in every outcome so the controls come back after success, failure or
                    // an exception.
                    this.BeginInvoke(new Action(() =>
                    {
                        this.progressBarControl1.Visible = false;
                        this.Cursor = Cursors.Default;
                        this.simpleButtonOK.Enabled = true;
                        this.simpleButtonCancel.Enabled = true;
                        this.Enabled = true;
                    }));
                }
            });
            task.Start();
        }

        private void Scene_OutputImageProgressEvent(ProgressEventArgs e)
        {
            // Updates are skipped when the window has no handle, since BeginInvoke needs one.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // The bar's maximum was set to 100 on load; a ratio of 0.375 becomes 37.5 and
                    // shows as 37.50% through CustomDisplayText.
                    this.progressBarControl1.EditValue = e.Ratio * 100;
                    this.progressBarControl1.Refresh();
                }));
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmOutputHighPic_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set first so a running task sees it; the flag only gates UI steps and does not stop
            // the render.
            this.cancelOutput = true;
            // Both publishers outlive the dialog, so their handlers are removed to stop calls into
            // a closed form and to release it.
            VelviVio.Instance.MainForm.Authority.LoginStateChanged -= MainForm_AfterLoginOrRegisterLicEvent;
            globeconrol.Scene.ImageOutputProgressEvent -= Scene_OutputImageProgressEvent;
        }

        private void progressBarControl1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Values that fail to parse keep the default text.
            if (double.TryParse(e.Value.ToString(), out double progress))
            {
                e.DisplayText = progress.ToString("f2") + "%";
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with font-based autoscaling and wires the click, change, closing and
        /// load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.labelImageSize = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlImageFileSize = new DevExpress.XtraEditors.LabelControl();
            this.panelControlVip = new DevExpress.XtraEditors.PanelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.checkEditFixed = new DevExpress.XtraEditors.CheckEdit();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.textEditImagePath = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditScreenScale = new DevExpress.XtraEditors.ImageComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFixed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditScreenScale.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "输出路径：";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(340, 53);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 24);
            this.button1.TabIndex = 5;
            this.button1.Text = "浏览";
            this.button1.Click += new System.EventHandler(this.buttonImagePath_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(168, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 14);
            this.label4.TabIndex = 9;
            this.label4.Text = "倍窗口";
            // 
            // labelImageSize
            // 
            this.labelImageSize.Location = new System.Drawing.Point(236, 21);
            this.labelImageSize.Name = "labelImageSize";
            this.labelImageSize.Size = new System.Drawing.Size(29, 14);
            this.labelImageSize.TabIndex = 11;
            this.labelImageSize.Text = "0 * 0";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(16, 18);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "图片大小：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(340, 21);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(36, 14);
            this.labelControl6.TabIndex = 19;
            this.labelControl6.Text = "分辨率";
            // 
            // labelControl2
            // 
            this.labelControl2.Enabled = false;
            this.labelControl2.Location = new System.Drawing.Point(86, 83);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 14);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "预计图片大小：";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(340, 208);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonCancel.TabIndex = 41;
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(276, 208);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonOK.TabIndex = 40;
            this.simpleButtonOK.Text = "确定";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // labelControlImageFileSize
            // 
            this.labelControlImageFileSize.Enabled = false;
            this.labelControlImageFileSize.Location = new System.Drawing.Point(181, 83);
            this.labelControlImageFileSize.Name = "labelControlImageFileSize";
            this.labelControlImageFileSize.Size = new System.Drawing.Size(23, 14);
            this.labelControlImageFileSize.TabIndex = 42;
            this.labelControlImageFileSize.Text = "0MB";
            // 
            // panelControlVip
            // 
            this.panelControlVip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlVip.Location = new System.Drawing.Point(16, 148);
            this.panelControlVip.Name = "panelControlVip";
            this.panelControlVip.Size = new System.Drawing.Size(379, 42);
            this.panelControlVip.TabIndex = 44;
            // 
            // separatorControl1
            // 
            this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl1.Location = new System.Drawing.Point(1, 195);
            this.separatorControl1.Margin = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(408, 10);
            this.separatorControl1.TabIndex = 45;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::GarneVex.BasePlugin.Properties.Resources.help_circle_2x;
            this.pictureEdit1.Location = new System.Drawing.Point(290, 115);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 47;
            this.pictureEdit1.ToolTip = "不勾选：文字和线宽随输出图片大小而变化，适合于出图打印\r\n勾选：文字和线宽保持当前窗口大小，适合于输出清晰资料图片";
            // 
            // checkEditFixed
            // 
            this.checkEditFixed.Location = new System.Drawing.Point(86, 113);
            this.checkEditFixed.Name = "checkEditFixed";
            this.checkEditFixed.Properties.AutoWidth = true;
            this.checkEditFixed.Properties.Caption = "保持当前标注标绘文字/线宽大小";
            this.checkEditFixed.Size = new System.Drawing.Size(196, 20);
            this.checkEditFixed.TabIndex = 46;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(16, 212);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.PercentView = false;
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(236, 18);
            this.progressBarControl1.TabIndex = 14;
            this.progressBarControl1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl1_CustomDisplayText);
            // 
            // textEditImagePath
            // 
            this.textEditImagePath.Location = new System.Drawing.Point(86, 53);
            this.textEditImagePath.Name = "textEditImagePath";
            this.textEditImagePath.Properties.ReadOnly = true;
            this.textEditImagePath.Size = new System.Drawing.Size(246, 20);
            this.textEditImagePath.TabIndex = 4;
            // 
            // comboBoxEditScreenScale
            // 
            this.comboBoxEditScreenScale.Location = new System.Drawing.Point(86, 15);
            this.comboBoxEditScreenScale.Name = "comboBoxEditScreenScale";
            this.comboBoxEditScreenScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditScreenScale.Properties.DropDownItemHeight = 20;
            this.comboBoxEditScreenScale.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("1", "1", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("2", "2", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("3", "3", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("4", "4", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("5", "5", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("6", "6", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("7", "7", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("8", "8", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("9", "9", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("10", "10", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("11", "11", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("12", "12", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("13", "13", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("14", "14", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("15", "15", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("16", "16", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("17", "17", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("18", "18", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("19", "19", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("20", "20", 1)});
            this.comboBoxEditScreenScale.Size = new System.Drawing.Size(72, 20);
            this.comboBoxEditScreenScale.TabIndex = 48;
            this.comboBoxEditScreenScale.SelectedIndexChanged += new System.EventHandler(this.numericUpDownTimes_ValueChanged);
            // 
            // FrmOutputHighPic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(410, 245);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.checkEditFixed);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.panelControlVip);
            this.Controls.Add(this.labelControlImageFileSize);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.labelImageSize);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textEditImagePath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxEditScreenScale);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmOutputHighPic";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "高清截图";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOutputHighPic_FormClosing);
            this.Load += new System.EventHandler(this.FrmOutputHighPic_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFixed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditScreenScale.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit textEditImagePath;
        private DevExpress.XtraEditors.SimpleButton button1;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl labelImageSize;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.LabelControl labelControlImageFileSize;
        /// <summary>
        /// Hosts the control supplied by the license entry; hidden and subtracted from the form
        /// height when there is none.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControlVip;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        /// <summary>
        /// Its Checked value is the last OutputImage argument; the tooltip on pictureEdit1
        /// describes both modes.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditFixed;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        /// <summary>
        /// Holds items 1 to 20 from the designer; SelectedIndexChanged runs
        /// numericUpDownTimes_ValueChanged.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit comboBoxEditScreenScale;
    }
}
