/*
 * Edits a project's name, corner logo image and visibility, preview picture and default camera
 * view, and writes them into the workspace's project and base settings when the user confirms. On
 * load every control is disabled, and only re-enabled if both settings objects exist; then the
 * globe's after-render event keeps the read-only camera boxes in step with the live camera.
 * Changing or hiding the logo is gated on the license VIP level, and lower levels get a purchase
 * dialog instead. On close the render handler is removed, and unless the result is OK the globe's
 * logo visibility and the stored camera state are put back to their load-time values. The
 * igoreChanged flag stops purchase prompts when code, not the user, sets the check box.
 */
using DevExpress.XtraEditors;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.Interface;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmVipProjectInfo : XtraFormBase
    {
        public FrmVipProjectInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so the globe is taken from the
        /// main form when the dialog is built. Load, the render handler, the check box handler and
        /// closing share it.
        /// </summary>
        private SceneControl globe = GarneVex.Instance.MainForm.GlobeControl;
        private ProjectSetting projectSettingConfig;
        private BaseSetting baseSettingConfig;
        /// <summary>
        /// The camera state held in the settings at load, or the globe's current state if none was
        /// stored. The restore button uses it, and so does closing without OK.
        /// </summary>
        private GSOCameraState oldCameraState;
        /// <summary>
        /// True only while code changes the check box, so the non-VIP branch of the CheckedChanged
        /// handler returns without showing the purchase dialog.
        /// </summary>
        private bool igoreChanged = false;
        private void FrmProjectInfo_Load(object sender, EventArgs e)
        {
            // Everything starts disabled so that, if either settings object is missing, the dialog
            // stays inert and the render handler is never attached.
            foreach (Control item in this.Controls)
            {
                item.Enabled = false;
            }
            projectSettingConfig = GarneVex.Instance.MainForm.WorkSpaceMgr.ProjectSettingConfig;
            baseSettingConfig = GarneVex.Instance.MainForm.WorkSpaceMgr.BaseSettingConfig;
            if (projectSettingConfig == null || baseSettingConfig == null)
            {
                return;
            }

            // This also enables the camera text boxes and hint label that the designer created
            // disabled.
            foreach (Control item in this.Controls)
            {
                item.Enabled = true;
            }

            EnumVipType enumVipType = GarneVex.Instance.MainForm.Authority.UserLicense.VipType;
            // This compares enum values, so SuperVip and any higher level lose the badge images on
            // the logo button and label.
            if (enumVipType >= EnumVipType.SuperVip)
            {
                this.btnUpdatelogopic.ImageOptions.Image = null;
                this.labelControlLogoPicVisible.ImageOptions.Image = null;
            }

            globe.AfterSceneRenderEvent += Globe_AfterSceneRenderEvent;
     
            //设置原始值
            if (projectSettingConfig != null)
            {
                projecttxt.Text = projectSettingConfig.ProjectName;

                // A ticked box means the logo is hidden, the inverse of LogoImageVisible. The flag
                // keeps this assignment from opening the purchase dialog.
                igoreChanged = true;
                checkEditLogoPicVisible.Checked = !projectSettingConfig.LogoImageVisible;
                igoreChanged = false;
                // The replace-logo button is usable only while the logo is shown.
                btnUpdatelogopic.Enabled = !checkEditLogoPicVisible.Checked;

                globe.SetGlobeLogoVisible(!checkEditLogoPicVisible.Checked);

                if (projectSettingConfig.LogoImage != null)
                {
                    this.logopic.Image = projectSettingConfig.LogoImage;
                }
                if (projectSettingConfig.GlobeImage != null)
                {
                    this.globepic.Image = projectSettingConfig.GlobeImage;
                }
                else
                {
                    // With no stored preview, a snapshot of the globe at its current pixel size is
                    // used.
                    var img = globe.Globe.OutputHighPicToImage2(globe.Width, globe.Height);
                    this.globepic.Image = img;
                }
            }

            // If there is no saved camera yet, the globe's current camera is adopted and saved, so
            // oldCameraState is never null after this.
            if (baseSettingConfig.CameraState == null)
            {
                baseSettingConfig.CameraState = globe.Globe.CameraState;
            }
            oldCameraState = baseSettingConfig.CameraState;

            // These values only show until the next rendered frame, when UpdateCameraState
            // overwrites them with the live camera.
            SetOldCameraState();
        }
		/// <summary>
		/// This runs after each rendered frame while the dialog is open, so the camera boxes follow
		/// the view as the user moves it.
		/// </summary>
		private void Globe_AfterSceneRenderEvent(object sender, AfterSceneRenderEventArgs e)
        {
            UpdateCameraState();
        }
        
        private void UpdateCameraState()
        {
            var state = globe.Globe.CameraState;
            this.txtLongtitude.Text = StringHelper.ToFormatDegree(state.Longitude);
            this.txtLatitude.Text = StringHelper.ToFormatDegree(state.Latitude);
            this.txtHeight.Text = StringHelper.ToFormatMetre(state.Distance);
            this.txtNortherly.Text = StringHelper.ToFormatMetre(state.Heading);
            this.txtBias.Text = StringHelper.ToFormatMetre(state.Tilt);
        }

        /// <summary>
        /// An empty name shows a warning and keeps the dialog open. Otherwise the settings, the
        /// main window caption and the globe logo are updated, and the workspace is marked as
        /// edited. If an exception occurs, values assigned before it stay in place and the dialog
        /// stays open.
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(projecttxt.Text))
                {
                    XtraMessageBox.Show(this, "请输入项目名称", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var globe = GarneVex.Instance.MainForm.GlobeControl;
                var cameraState = globe.Globe.CameraState;

                //设置全局变量的值
                projectSettingConfig.ProjectName = projecttxt.Text;
                GarneVex.Instance.MainForm.SetProjectCaption(this.projecttxt.Text);
                projectSettingConfig.LogoImage = this.logopic.Image;
                projectSettingConfig.LogoImageVisible = !checkEditLogoPicVisible.Checked;
                projectSettingConfig.GlobeImage = this.globepic.Image;

                // The live camera at the moment of saving becomes the new default view, not
                // oldCameraState.
                baseSettingConfig.CameraState = cameraState;

                globe.SetGlobeLogoBase64(projectSettingConfig.LogoImageBase64);
                globe.SetGlobeLogoVisible(projectSettingConfig.LogoImageVisible);
                var mgr = GarneVex.Instance.MainForm.WorkSpaceMgr;
                mgr.SetWorKSpaceStatusEdit();
                XtraMessageBox.Show(this, "保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception)
            {
                XtraMessageBox.Show(this, "保存异常", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void globepic_Click(object sender, EventArgs e)
        {
            UpPic();
        }

        private void btnUpPic_Click(object sender, EventArgs e)
        {
            UpPic();
        }

        /// <summary>
        /// Picks one jpg or png file. Cancelling changes nothing, and a file that fails to load
        /// shows a message and keeps the previous picture.
        /// </summary>
        private void UpPic()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片(*.jpg,*.png)|*.jpg;*.png";
            dialog.Title = "选择图片";
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var path = dialog.FileName;
                try
                {
                    this.globepic.Image = ImgHelper.FromFile(path);
                }
                catch (Exception)
                {
                    XtraMessageBox.Show(this, "图片文件已损坏, 请重新选择！");
                    return;
                }
            }
        }

        /// <summary>
        /// Moves the globe back to the load-time camera and stores that camera as the default
        /// again.
        /// </summary>
        private void btndefault_Click(object sender, EventArgs e)
        {
            var globe = GarneVex.Instance.MainForm.GlobeControl;
            globe.SetCameraState(oldCameraState);
            baseSettingConfig.CameraState = oldCameraState;
            SetOldCameraState();
        }

        private void SetOldCameraState()
        {
            this.txtLongtitude.Text = StringHelper.ToFormatDegree(oldCameraState.Longitude);
            this.txtLatitude.Text = StringHelper.ToFormatDegree(oldCameraState.Latitude);
            this.txtHeight.Text = StringHelper.ToFormatMetre(oldCameraState.Distance);
            this.txtNortherly.Text = StringHelper.ToFormatMetre(oldCameraState.Heading);
            this.txtBias.Text = StringHelper.ToFormatMetre(oldCameraState.Tilt);
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Replaces the preview with a snapshot of the current view at the globe control's size.
        /// </summary>
        private void btnCameraPic_Click(object sender, EventArgs e)
        {
            var globe = GarneVex.Instance.MainForm.GlobeControl;
            var img = globe.Globe.OutputHighPicToImage2(globe.Width, globe.Height);
            this.globepic.Image = img;
        }

        /// <summary>
        /// SuperVip and above may pick a png logo. Lower levels see the purchase dialog; OK there
        /// only removes the badge images, and the license level is read again on the next click.
        /// </summary>
        private void btnUpdatelogopic_Click(object sender, EventArgs e)
        {
            EnumVipType license = GarneVex.Instance.MainForm.Authority.UserLicense.VipType;
            if (license >= EnumVipType.SuperVip)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "图片(*.png)|*.png";
                dialog.Title = "选择图片";
                dialog.Multiselect = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var path = dialog.FileName;
                    try
                    {
                        this.logopic.Image = ImgHelper.FromFile(path);
                    }
                    catch (Exception)
                    {
                        XtraMessageBox.Show(this, "图片文件已损坏, 请重新选择！");
                        return;
                    }
                }
            }
            else
            {
                Form form = GarneVex.Instance.MainForm.Authority.GetFormLogoPurchaseMsg();
                form.Enabled = true;
                form.StartPosition = FormStartPosition.CenterScreen;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.btnUpdatelogopic.ImageOptions.Image = null;
                    this.labelControlLogoPicVisible.ImageOptions.Image = null;
                }

            }
        }

        /// <summary>
        /// For SuperVip and above the change is applied to the globe at once. For other levels a
        /// user change opens the purchase dialog, and cancelling reverts the box. Example: the logo
        /// is shown, so the button is enabled; the user ticks the box and cancels, and Checked
        /// becomes !true, which is false.
        /// </summary>
        private void checkEditLogoPicVisible_CheckedChanged(object sender, EventArgs e)
        {
            EnumVipType license = GarneVex.Instance.MainForm.Authority.UserLicense.VipType;
            if (license >= EnumVipType.SuperVip)
            {
                btnUpdatelogopic.Enabled = !checkEditLogoPicVisible.Checked;
                globe.SetGlobeLogoVisible(!checkEditLogoPicVisible.Checked);
            }
            else
            {
                if (igoreChanged)
                    return;

                Form form = GarneVex.Instance.MainForm.Authority.GetFormLogoPurchaseMsg();
                form.Enabled = true;
                form.StartPosition = FormStartPosition.CenterScreen;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.btnUpdatelogopic.ImageOptions.Image = null;
                    this.labelControlLogoPicVisible.ImageOptions.Image = null;
                }
                else
                {
                    // The flag stops the revert from running this handler's prompt a second time.
                    igoreChanged = true;
                    checkEditLogoPicVisible.Checked = !btnUpdatelogopic.Enabled;
                    igoreChanged = false;
                }
            }
        }

        /// <summary>
        /// Clicking the label toggles the box as if it were its caption. The flag silences the
        /// event that the assignment raises, then the handler is called directly so the prompt
        /// appears once. For VIP users the handler runs both times with the same outcome.
        /// </summary>
        private void labelControlLogoPicVisible_Click(object sender,EventArgs e)
        {
            igoreChanged = true;
            checkEditLogoPicVisible.Checked =! checkEditLogoPicVisible.Checked;
            igoreChanged = false;
            checkEditLogoPicVisible_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Unsubscribing stops a closed form from receiving render callbacks.
        /// </summary>
        private void FrmProjectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            globe.AfterSceneRenderEvent -= Globe_AfterSceneRenderEvent;
            // Cancelling restores the saved logo visibility on the globe and the stored camera
            // state. The globe's camera itself is not moved back.
            if (this.DialogResult != DialogResult.OK && projectSettingConfig != null && baseSettingConfig != null)
            {
                globe.SetGlobeLogoVisible(projectSettingConfig.LogoImageVisible);
                baseSettingConfig.CameraState = oldCameraState;
            }
        }

        #region 限制输入
        /// <summary>
        /// 方案名称中无法输入的字符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLfpName_KeyPress(object sender, KeyPressEventArgs e)
        {
            //退格、全选、复制、粘贴、剪切时不作限制 
            if (e.KeyChar == 8 ||
                e.KeyChar == 22 ||
                e.KeyChar == 3 ||
                e.KeyChar == 24 ||
                e.KeyChar == 1)
            {
                return;
            }
            char c = e.KeyChar;
            // 判断输入的字符是否可以作为文件名的一部分
            bool isValidChar = IsValidFileNameChar(c);

            // 如果输入的字符不可以作为文件名的一部分，则阻止输入
            if (!isValidChar)
            {
                // Setting Handled drops the typed character. For example, a character that
                // Path.GetInvalidFileNameChars reports, such as '?' on Windows, never reaches the
                // text box.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// 判断输入的字符是否可以作为文件名的一部分
        /// </summary>
        /// <param name="inputChar"></param>
        /// <returns></returns>
        private bool IsValidFileNameChar(char inputChar)
        {
            // 获取系统禁用的文件名字符列表
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();

            // 判断输入的字符是否在系统禁用的文件名字符列表中
            int index = Array.IndexOf(invalidChars, inputChar);

            // 如果输入的字符在系统禁用的文件名字符列表中，则返回false
            return index < 0;
        }


        #endregion

    }
}
