/*
 * Exports the globe view as a high-resolution JPEG whose pixel size is a chosen multiple of the
 * globe control's current size. On load it renders a throwaway image at window size to learn its
 * file size. It then estimates each scale's output size as that size times the scale squared. The
 * scale handler keeps the width and high fields current, and the OK handler passes them to
 * OutputHighPic while a stepped event drives the progress bar. The authority login-state handler
 * is attached on load and detached on closing, and the checkbox writes export flags straight onto
 * the shared globe.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Properties;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmOutputHighPic : XtraFormBase
    {
        /// <summary>
        /// Width and height start at the control's 1x size; the scale handler run from Load
        /// overwrites them before any export.
        /// </summary>
        public FrmOutputHighPic(GSOGlobeControl globeconrol)
        {
            InitializeComponent();

            this.globeconrol = globeconrol;
            high = this.globeconrol.Height;
            width = this.globeconrol.Width;
        }

        /// <summary>
        /// high and width hold the output pixel size that simpleButtonOK_Click passes to
        /// OutputHighPic.
        /// </summary>
        GSOGlobeControl globeconrol;
        int high;
        int width;
        /// <summary>
        /// 影像文件大小，窗口1倍尺寸时。
        /// </summary>
        double imageFileSize = 0;

        private void FrmOutputHighPic_Load(object sender, EventArgs e)
        {
            this.progressBarControl1.Visible = false;
            this.textEditImagePath.Text = System.IO.Path.Combine(
                System.IO.Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath),
                DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg");

            this.Shown += FrmOutputHighPic_Shown;

            //计算出当前地图窗口大小图片大小。
            string tmpPic = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg");
            // If this trial render fails, imageFileSize stays 0 and the size label falls back to a
            // raw three-bytes-per-pixel estimate.
            if (this.globeconrol.Globe.OutputHighPic2(this.width, high, tmpPic))
            {
                imageFileSize = new FileInfo(tmpPic).Length / 1024.0 / 1024.0;
                File.Delete(tmpPic);
            }

                // Offers scales 1 to 10; index 4 selects 5x, so an 800 by 600 control yields 4000
                // * 3000.
                for (int i = 0; i < 10; i++)
            {
                comboBoxEditScreenScale.Properties.Items.Add(i + 1);
            }
            comboBoxEditScreenScale.SelectedIndex = 4;
            numericUpDownTimes_ValueChanged(null, null);

            //设置为图片大小随着窗口大小变化而变化的方式。
            checkEditFixed_CheckedChanged(null, null);

            // 根据用户授权状态隐藏或显示VIP会员限制
            MainForm_AfterLoginOrRegisterLicEvent(null, null);
            // Paired with the removal in FrmOutputHighPic_FormClosing so the authority object
            // stops calling into a closed form.
            GarneVex.Instance.MainForm.Authority.LoginStateChanged += new System.EventHandler(this.MainForm_AfterLoginOrRegisterLicEvent);

            // Scans visible layers, then terrains, for names ending in .lrc or .lra, which the
            // warning treats as online sources; the extension match is case-sensitive.
            bool hasInter = false;
            var layers = GarneVex.Instance.MainForm.GlobeControl.Globe.Layers;
            if (layers != null)
            {
                for(int i =0;i<layers.Count;i++)
                {
                    var name = layers[i].Name;
                    if(layers[i].Visible && !string.IsNullOrWhiteSpace(name) && (".lrc".Equals(System.IO.Path.GetExtension(name)) || ".lra".Equals(System.IO.Path.GetExtension(name))))
                    {
                        hasInter = true;
                        break;
                    }
                }
            }
            var terrains = GarneVex.Instance.MainForm.GlobeControl.Globe.Terrains;
            if (terrains != null)
            {
                for (int i = 0; i < terrains.Count; i++)
                {
                    var name = terrains[i].Name;
                    if (terrains[i].Visible && !string.IsNullOrWhiteSpace(name) && (".lrc".Equals(System.IO.Path.GetExtension(name)) || ".lra".Equals(System.IO.Path.GetExtension(name))))
                    {
                        hasInter = true;
                        break;
                    }
                }
            }
            if(hasInter)
            {
                GarneVex.Instance.MainForm.AlertMessage.AlertShow(GarneVex.Instance.MainForm.GlobeControl, "当前场景存在在线图源，出图速度受到网络环境影响较大。\n建议隐藏在线图源之后，再进行高清出图！", InfoType.Warning);
            }

        }


        /// <summary>
        /// With the "OutPutHigPicAuth" right granted and a control returned, that control fills
        /// panelControlVip; in every other case ResizeThis hides the panel instead.
        /// </summary>
        private void MainForm_AfterLoginOrRegisterLicEvent(object sender, EventArgs e)
        {
            IFuncitionDic fd =
               GarneVex.Instance.MainForm.Authority.FindByKey("OutPutHigPicAuth");
            if (fd.GetValueAsBool() == true)
            {
                // 将授权的会员专属用户控件内容嵌入到本窗口中
                Control uc = fd?.ExcuteMethodByMethodName("GetVipUserControl") as Control;
                if (uc == null)
                {
                    this.ResizeThis();
                }
                else
                {
                    this.panelControlVip.Visible = true;

                    uc.Dock = DockStyle.Fill;
                    this.panelControlVip.Controls.Add(uc);
                }
            }
            else
            {
                this.ResizeThis();
            }
        }

        /// <summary>
        /// Appends scales 11 to 20 and shrinks the form by the hidden panel's height, 42 pixels as
        /// designed.
        /// </summary>
        private void ResizeThis()
        {
            for (int i = 10; i < 20; i++)
            {
                comboBoxEditScreenScale.Properties.Items.Add(i + 1);
            }

            this.panelControlVip.Visible = false;
            this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - this.panelControlVip.Height);
        }

        /// <summary>
        /// Puts the caret at the end so the file name, not the folder, shows in the narrow
        /// read-only box.
        /// </summary>
        private void FrmOutputHighPic_Shown(object sender, System.EventArgs e)
        {
            textEditImagePath.SelectionStart = this.textEditImagePath.Text.Length;
            textEditImagePath.SelectionLength = 0;
            textEditImagePath.ScrollToCaret();
        }

        private void buttonImagePath_Click(object sender, EventArgs e)
        {
            var path = this.textEditImagePath.Text;
            System.Windows.Forms.SaveFileDialog sFileDlg = new System.Windows.Forms.SaveFileDialog();
            // An empty path falls back to the workspace folder and a timestamp name; the extension
            // is dropped because the .jpg filter supplies it.
            sFileDlg.InitialDirectory = string.IsNullOrWhiteSpace(path) ? Path.GetDirectoryName( GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath) : Path.GetDirectoryName(path);
            sFileDlg.Filter = "图片(*.jpg)|*.jpg";
            sFileDlg.FileName = string.IsNullOrWhiteSpace(path) ? DateTime.Now.ToString("yyyyMMddHHmmss") : Path.GetFileNameWithoutExtension(path);
            if (sFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.textEditImagePath.Text = sFileDlg.FileName;
            }
        }

        private void numericUpDownTimes_ValueChanged(object sender, EventArgs e)
        {
            // SelectedIndex -1 would give times 0 and a 0 * 0 size.
            int times = comboBoxEditScreenScale.SelectedIndex + 1;
            high = times * globeconrol.Height;
            width = times * globeconrol.Width;
            labelImageSize.Text = width.ToString() + " * " + high.ToString();
            // Fallback example: 4000 * 3000 * 3 / 1048576 rounds to 34.33MB. When a 1x size was
            // measured, say 0.5MB at 5x, the estimate becomes 0.5 * 25 = 12.5MB instead.
            this.labelControlImageFileSize.Text = Math.Round((double)width * (double)high *3 / 1024.0 / 1024, 2).ToString() + "MB";
            if (this.imageFileSize != 0)
            {
                this.labelControlImageFileSize.Text = Math.Round(this.imageFileSize * times * times, 2).ToString() + "MB";

            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            var path = this.textEditImagePath.Text;
            // Stops before any render when no output path is set.
            if(string.IsNullOrWhiteSpace( path))
            {
                XtraMessageBox.Show("请选择出图路径!");
                return;
            }

            int alpha = -1;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                progressBarControl1.Visible = true;

                // Removing before adding keeps exactly one subscription, however many times OK is
                // clicked.
                globeconrol.Globe.OutputHighPicStepped -= Globe_OutputHighPicStepped;
                globeconrol.Globe.OutputHighPicStepped += Globe_OutputHighPicStepped;

                bool reut = globeconrol.Globe.OutputHighPic(width, high, path, alpha);
                // A false result leaves the form open so a smaller scale can be chosen.
                if (!reut)
                {
                    XtraMessageBox.Show("系统暂不支持这么大的图!", "提示");
                }
                else
                {
                    var caption = GarneVex.Instance.MainForm.ApplicationCaption;
                    var message = "高清图片保存成功！";
                    DevExpress.XtraEditors.XtraMessageBoxArgs args =
                        MessageArgs.GetYesCancel(this, caption, message, MessageBoxIcon.None, " 打开所在文件夹 ", "确定");

                    DialogResult ret = XtraMessageBox.Show(args);
                    if (ret == DialogResult.Yes)
                    {
                        // explorer's /select argument opens the folder with the new file
                        // highlighted.
                        Process.Start("explorer.exe", "/select,\"" + path.Replace("/", @"\").Replace(@"\", @"\"));
                    }
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "提示");
            }
            finally
            {
                // Runs on success, failure and exception alike, so the wait cursor and progress
                // bar never stay on.
                progressBarControl1.Visible = false;
                this.Cursor = Cursors.Default;

            }

        }

        private void Globe_OutputHighPicStepped(object sender, SteppedEventArgs e)
        {
            // The reported value is multiplied by 100 before display, and Refresh repaints the bar
            // at once instead of waiting for the next message-loop pass.
            progressBarControl1.EditValue = e.Percent * 100.0;
            progressBarControl1.Refresh();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Detaching here keeps the authority object from holding a reference to this form after it
        /// closes.
        /// </summary>
        private void FrmOutputHighPic_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 注销授权状态变化事件
            GarneVex.Instance.MainForm.Authority.LoginStateChanged -= new System.EventHandler(this.MainForm_AfterLoginOrRegisterLicEvent);
        }

        private void checkEditFixed_CheckedChanged(object sender, EventArgs e)
        {
            // One Checked value drives all three flags on the globe itself, so the setting
            // outlasts the dialog. Unchecked lets text and line width grow with the output size;
            // checked keeps them at window size.
            globeconrol.Globe.OutputHighPicScaleVector = this.checkEditFixed.Checked;
            globeconrol.Globe.OutputHighPicScaleVector2D = this.checkEditFixed.Checked;
            globeconrol.Globe.OutputHighPicScaleIcon = this.checkEditFixed.Checked;
        }

        private void progressBarControl1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            double v;
            // For example, 37.5 shows as "37.50%"; a value that does not parse keeps the default
            // text.
            if (double.TryParse(e.Value.ToString(), out v))
            {
                e.DisplayText = v.ToString("f2") + "%";
            }
        }
    }
}
