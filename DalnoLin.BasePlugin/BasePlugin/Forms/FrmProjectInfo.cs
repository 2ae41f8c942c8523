/*
 * Lets the user edit the open project's name, preview picture and default camera view, writing
 * them into the workspace's project and base setting objects. Load reads both settings from the
 * main form's workspace manager, fills the fields and remembers the starting camera state. While
 * the form is open, each globe render refreshes the camera text boxes from the live camera.
 * Confirm stores the name, the picture and the globe's current camera, then marks the workspace
 * edited; cancel, or any close without an OK result, puts the remembered camera state back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Forms.Builder;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using GeoScene.Globe;///地理场景核心引擎

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmProjectInfo : XtraFormBase
    {

        /// <summary>
        /// Shared workspace setting objects, assigned in Load; edits go straight into them, and
        /// they stay null if Load stopped early.
        /// </summary>
        private ProjectSetting projectSettingConfig;
        private BaseSetting baseSettingConfig;

        //相机初始状态，用来回复默认视角
        private GSOCameraState oldCameraState;

        public FrmProjectInfo()
        {
            InitializeComponent();
            // Assigning an empty strip takes the place of the picture editor's own right-click
            // menu, so pictures change only through the handlers below.
            globepic.ContextMenuStrip = new ContextMenuStrip();
        }

        private void FrmProjectInfo_Load(object sender, EventArgs e)
        {
            // Everything is disabled first so that a missing setting object leaves the form inert
            // instead of letting handlers touch null settings.
            foreach (Control c in this.Controls)
            {
                c.Enabled = false;
            }
            projectSettingConfig = GarneVex.Instance.MainForm.WorkSpaceMgr.ProjectSettingConfig;
            baseSettingConfig = GarneVex.Instance.MainForm.WorkSpaceMgr.BaseSettingConfig;
            if (projectSettingConfig == null || baseSettingConfig == null) { return; }
            // This also enables the camera text boxes that the designer disabled, but anything
            // typed there is overwritten on the next render and never saved.
            foreach (Control c in this.Controls)
            {
                c.Enabled = true;
            }
            var globeControl = GarneVex.Instance.MainForm.GlobeControl;
            // Subscribed only after the settings check passes; FormClosing removes it so the globe
            // stops calling into this form.
            globeControl.AfterSceneRenderEvent += Globe_AfterSceneRenderEvent;
            if (projectSettingConfig != null)
            {
                projecttxt.Text = projectSettingConfig.ProjectName;
                if (projectSettingConfig.GlobeImage != null)
                {
                    globepic.Image = projectSettingConfig.GlobeImage;
                }
                else
                {
                    // With no stored picture, a snapshot of the globe at the control's current
                    // pixel size serves as the default preview.
                    var currentImg = globeControl.Globe.OutputHighPicToImage2(globeControl.Width, globeControl.Height);

                    globepic.Image = currentImg;
                }
            }
            if (baseSettingConfig.CameraState == null)
            {
                // On first use there is no saved view, so the globe's current camera becomes the
                // default.
                baseSettingConfig.CameraState = globeControl.Globe.CameraState;
            }
            // Kept so that cancel, a close without OK, and the restore button can all return to
            // the view as it was when the form opened.
            oldCameraState = baseSettingConfig.CameraState;
            SetOldCameraState();


        }

        /// <summary>
        /// 更新系统的相机状态信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Globe_AfterSceneRenderEvent(object sender, AfterSceneRenderEventArgs e)
        {
            UpdateCameraState();
        }

        private void UpdateCameraState()
        {
            var globeControl = GarneVex.Instance.MainForm.GlobeControl;
            var state = globeControl.Globe.CameraState;

            txtLongtitude.Text = StringHelper.ToFormatDegree(state.Longitude);
            txtLatitude.Text = StringHelper.ToFormatDegree(state.Latitude);
            txtHeight.Text = StringHelper.ToFormatMetre(state.Distance);
            // Heading and tilt go through the same formatter as distance, not the degree
            // formatter.
            txtNortherly.Text = StringHelper.ToFormatMetre(state.Heading);
            txtBias.Text = StringHelper.ToFormatMetre(state.Tilt);
        }



        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                // Only null or empty names are rejected; a name of spaces passes.
                if (string.IsNullOrEmpty(projecttxt.Text))
                {
                    XtraMessageBox.Show(this, "请输入项目名称", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                var globeControl = GarneVex.Instance.MainForm.GlobeControl;
                var state = globeControl.Globe.CameraState;

                projectSettingConfig.ProjectName = projecttxt.Text;
                GarneVex.Instance.MainForm.SetProjectCaption(projectSettingConfig.ProjectName);
                projectSettingConfig.GlobeImage = globepic.Image;

                // The saved view is the globe's live camera at the moment of confirming, not the
                // values shown in the text boxes.
                baseSettingConfig.CameraState = state;
                var workspacemg = GarneVex.Instance.MainForm.WorkSpaceMgr;
                workspacemg.SetWorKSpaceStatusEdit();
                XtraMessageBox.Show(this, "保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting OK before Close tells FormClosing not to roll the camera state back.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception)
            {
                // Any failure leaves the form open, and settings changed before the failure stay
                // changed.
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
        /// Shared by clicks on the picture and on the upload button; only one jpg or png is picked.
        /// </summary>
        private void UpPic()
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "图片(*.jpg,*.png)|*.jpg;*.png";
            openfile.Title = "选择图片";
            openfile.Multiselect = false;
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                string F = openfile.FileName;
                try
                {
                    // If the file cannot be loaded, the previous picture stays in place and a
                    // message is shown.
                    globepic.Image = Image.FromFile(F);
                }
                catch (Exception)
                {
                    XtraMessageBox.Show(this, "图片文件已损坏, 请重新选择！");
                }

            }
        }

        private void btndefault_Click(object sender, EventArgs e)
        {
            var globeControl = GarneVex.Instance.MainForm.GlobeControl;
            // Moves the globe back to the remembered view and makes that view the saved one again.
            globeControl.SetCameraState(oldCameraState);
            baseSettingConfig.CameraState = oldCameraState;
            SetOldCameraState();
        }

        /// <summary>
        /// 设置原始默认视角
        /// </summary>
        private void SetOldCameraState()
        {
            txtLongtitude.Text = StringHelper.ToFormatDegree(oldCameraState.Longitude);
            txtLatitude.Text = StringHelper.ToFormatDegree(oldCameraState.Latitude);
            txtHeight.Text = StringHelper.ToFormatMetre(oldCameraState.Distance);
            txtNortherly.Text = StringHelper.ToFormatMetre(oldCameraState.Heading);
            txtBias.Text = StringHelper.ToFormatMetre(oldCameraState.Tilt);
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // 关闭窗口不保存视角，reset状态
            baseSettingConfig.CameraState = oldCameraState;
            // FormClosing restores the same state again, since DialogResult is not OK here.
            this.Close();
        }



        private void btnCameraPic_Click(object sender, EventArgs e)
        {
            var globeControl = GarneVex.Instance.MainForm.GlobeControl;
            var currentImg = globeControl.Globe.OutputHighPicToImage2(globeControl.Width, globeControl.Height); 
            globepic.Image = currentImg;
        }

        private void btnUpdatelogopic_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "图片(*.png)|*.png";
            openfile.Title = "选择图片";
            openfile.Multiselect = false;
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                string F = openfile.FileName;
                try
                {
                    var globeControl = GarneVex.Instance.MainForm.GlobeControl;
                }
                catch (Exception)
                {
                    XtraMessageBox.Show(this, "图片文件已损坏, 请重新选择！");
                }

            }
        }
        private void btnSetCoordinate_Click(object sender, EventArgs e)
        {
            FormCoordinateSetting frmMtsc = new FormCoordinateSetting();
            frmMtsc.StartPosition = FormStartPosition.CenterScreen;
            frmMtsc.HideUserCoordBtn = true;
            // The dialog starts from the workspace's current coordinate info and is shown against
            // the main globe control.
            CoordinateEntity entity = GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo.toCoordinateEntity();
            frmMtsc.CurrentCoordinateEntity = entity;
            frmMtsc.FrmShow(GarneVex.Instance.MainForm.GlobeControl);
        }
        private void checkEditLogoPicVisible_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void FrmProjectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            var globeControl = GarneVex.Instance.MainForm.GlobeControl;
            globeControl.AfterSceneRenderEvent -= Globe_AfterSceneRenderEvent;
            // oldCameraState is set only after both settings were found, so this check also keeps
            // the code away from a null baseSettingConfig when Load stopped early.
            if (this.DialogResult != DialogResult.OK && oldCameraState != null)
            {
                baseSettingConfig.CameraState = oldCameraState;
            }


        }

        /// <summary>
        /// 防止流域场景输入非法字符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLfpName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace and the Ctrl+A, Ctrl+C, Ctrl+V and Ctrl+X control codes (1, 3, 22, 24)
            // pass unchecked, so pasted text bypasses this filter.
            if (!(e.KeyChar != '\b' && e.KeyChar != 22 && e.KeyChar != 3 && e.KeyChar != 24) || e.KeyChar == 1)
            {
                return;
            }
            char c = e.KeyChar;
            var result = IsValidFileNameChar(c);
            if (!result)
            {
                // Marking the key handled drops it; for example, typing '?' on Windows leaves the
                // name unchanged.
                e.Handled = true;
            }
        }
        private bool IsValidFileNameChar(char inputChar)
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();
            int index = Array.IndexOf(invalidChars, inputChar);
            // A character is valid only when it is absent from the platform's invalid file name
            // list.
            return index < 0;
        }

    }
}
