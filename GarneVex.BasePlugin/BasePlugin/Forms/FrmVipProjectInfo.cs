/*
 * Edits the current project's settings in a dialog: its name, the corner logo image and whether it
 * is shown, a preview picture, and the default globe viewpoint. On load the stored settings are
 * copied into the controls, and the form then subscribes to the globe's viewpoint changes so the
 * read-only coordinate boxes follow the camera. Replacing or hiding the logo depends on the
 * license's VIP level; lower levels get a purchase prompt instead. Confirming writes every field
 * back, applies the logo to the globe and marks the workspace as edited. Closing by any route
 * unsubscribes, and closing without OK restores the stored logo visibility.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Scene;
using GarneVex.Controls.Forms;
using GarneVex.Core.Interface.Authority;
using Path = System.IO.Path;

namespace GarneVex.BasePlugin.Forms
{
    /// <summary>
    /// 项目信息
    /// </summary>
    public partial class FrmVipProjectInfo : GarneVex.Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// This is evaluated again on every access. The as cast gives null when the main form's
        /// manager is not a WorkSpace.
        /// </summary>
        private WorkSpace workSpace => VelviVio.Instance.MainForm.WorkSpaceMgr as WorkSpace;
        /// <summary>
        /// This is looked up by the type's name on every access. Load skips filling the controls
        /// when it returns null.
        /// </summary>
        private ProjectSetting projectSetting => workSpace.ProjectMgr.GetXmlConfig<ProjectSetting>(typeof(ProjectSetting).Name);

        /// <summary>
        /// The globe control is captured once, when the form is constructed, unlike the two
        /// properties above.
        /// </summary>
        private TxSceneControl globe = VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// This is set only after a new logo file loads without error. It is reported as
        /// changeLogoPic on confirm.
        /// </summary>
        private bool changeIcon = false;

        //忽略选中切换事件
        private bool ignoreChanged = false;

        public FrmVipProjectInfo()
        {
            InitializeComponent();
        }

        private void FrmProjectInfo_Load(object sender, EventArgs e)
        {
            var vipType = VelviVio.Instance.MainForm.Authority.UserLicense.VipType;
            // A VipType above zero unlocks logo editing, so the lock images are removed from the
            // button and the label.
            if (vipType > 0)
            {
                this.btnUpdatelogopic.ImageOptions.Image = null;
                this.labelControlLogoPicVisible.ImageOptions.Image = null;
            }

            if (projectSetting != null)
            {
                this.projecttxt.Text = projectSetting.ProjectName;
                // The check box means "hide", so it holds the inverse of SceneImageVisible. The
                // replace-logo button is enabled only while the logo is shown.
                checkEditLogoPicVisible.Checked = !projectSetting.SceneImageVisible;
                btnUpdatelogopic.Enabled = !checkEditLogoPicVisible.Checked;
                this.logopic.Image = projectSetting.SceneImage;
                // When no project picture is stored, a snapshot of the globe at the control's full
                // size becomes the preview.
                if (projectSetting.ProjectImage == null)
                {
                    globepic.Image = globe.Scene.OutputImage(globe.Width,globe.Height);
                }
                else
                {
                    globepic.Image = projectSetting.ProjectImage;
                }
                SetViewPoint();
            }
            // The handlers are attached after the controls are filled, so setting Checked above
            // neither opens the purchase prompt nor changes the globe's logo.
            this.globe.GlobeManipulator.ViewpointChangedEvent += GlobeManipulator_ViewpointChangedEvent;
            checkEditLogoPicVisible.CheckedChanged += checkEditLogoPicVisible_CheckedChanged;
        }

        private void GlobeManipulator_ViewpointChangedEvent(ViewpointChangedEventArgs e)
        {
            // BeginInvoke queues the update on the form's thread and returns without waiting for
            // it.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                var viewpoint = e.Viewpoint.ToTxViewpoint();
                // These use the same formatting as SetViewPoint, so stored and live values read
                // alike.
                txtLongtitude.Text = StringHelper.ToFormatDegree(viewpoint.Longitude);
                txtLatitude.Text = StringHelper.ToFormatDegree(viewpoint.Latitude);
                txtHeight.Text = StringHelper.ToFormatMetre(viewpoint.Altitude);
                txtNortherly.Text = StringHelper.ToFormatMetre(viewpoint.Heading);
                txtBias.Text = StringHelper.ToFormatMetre(viewpoint.Pitch);
            }));
        }

        /// <summary>
        /// This fills the boxes from the stored viewpoint, not from the globe's current one.
        /// </summary>
        private void SetViewPoint()
        {
            var viewpoint = projectSetting.ViewPoint;
            // A project gets its viewpoint only when this form is confirmed; until then the fields stay empty.
            if (viewpoint == null)
                return;
            txtLongtitude.Text = StringHelper.ToFormatDegree(viewpoint.Longitude);
            txtLatitude.Text = StringHelper.ToFormatDegree(viewpoint.Latitude);
            txtHeight.Text = StringHelper.ToFormatMetre(viewpoint.Altitude);
            txtNortherly.Text = StringHelper.ToFormatMetre(viewpoint.Heading);
            txtBias.Text = StringHelper.ToFormatMetre(viewpoint.Pitch);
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
        /// Only the preview picture changes here. A file that fails to load keeps the previous
        /// image and shows a message.
        /// </summary>
        private void UpPic()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "图片(*.jpg,*.png)|*.jpg;*.png";
            ofd.Title = "选择图片";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string fileName = ofd.FileName;
                try
                {
                    this.globepic.Image = ImgHelper.FromFile(fileName);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(this, "图片文件已损坏, 请重新选择！", "提示");
                }
            }
        }

        private void btndefault_Click(object sender, EventArgs e)
        {
            // This moves the globe back to the stored viewpoint and then refills the boxes from
            // the stored values. The viewpoint event refills them again once it fires.
            var newVp = projectSetting.ViewPoint?.ToViewpoint();
            globe.SetViewPoint(newVp, 0.001);
            SetViewPoint();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // Because the result is Cancel, FormClosing puts the logo visibility back to its
            // stored value.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnCameraPic_Click(object sender, EventArgs e)
        {
            // This takes the same snapshot as Load, but resolves the control from the main form
            // again instead of using the globe field.
            TxSceneControl scene = VelviVio.Instance.MainForm.GlobeControl;
            Image image = scene.Scene.OutputImage(scene.Width, scene.Height);
            globepic.Image = image;
        }

        private void btnUpdatelogopic_Click(object sender, EventArgs e)
        {
            var vipType = VelviVio.Instance.MainForm.Authority.UserLicense.VipType;
            // VIP users pick a PNG file. changeIcon is set only if the file loads.
            if (vipType > 0)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "图片(*.png)|*.png";
                ofd.Title = "选择图片";
                ofd.Multiselect = false;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string fileName = ofd.FileName;
                    try
                    {
                        this.logopic.Image = ImgHelper.FromFile(fileName);
                        changeIcon = true;
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(this, "图片文件已损坏, 请重新选择！", "提示");
                    }
                }
            }
            else
            {
                // Other users get the purchase form. An OK result only removes the lock images.
                // VipType is read again on each click, so the file picker opens only once the
                // license reports a value above zero.
                var frm = VelviVio.Instance.MainForm.Authority.GetFormLogoPurchaseMsg();
                frm.Enabled = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.btnUpdatelogopic.ImageOptions.Image = null;
                    this.labelControlLogoPicVisible.ImageOptions.Image = null;
                }
            }
        }

        /// <summary>
        /// For VIP users the toggle shows or hides the logo on the globe at once, which FormClosing
        /// reverts unless the dialog is confirmed. It also disables the replace button while the
        /// logo is hidden.
        /// </summary>
        private void checkEditLogoPicVisible_CheckedChanged(object sender, EventArgs e)
        {
            var vipType = VelviVio.Instance.MainForm.Authority.UserLicense.VipType;
            if (vipType > 0)
            {
                btnUpdatelogopic.Enabled = !checkEditLogoPicVisible.Checked;
                globe.SetSceneImageVisible(!checkEditLogoPicVisible.Checked);
            }
            else
            {
                // The revert below sets Checked again, which re-enters this handler. This flag
                // stops it from prompting a second time.
                if (ignoreChanged) return;

                var frm = VelviVio.Instance.MainForm.Authority.GetFormLogoPurchaseMsg();
                frm.Enabled = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.btnUpdatelogopic.ImageOptions.Image = null;
                    this.labelControlLogoPicVisible.ImageOptions.Image = null;
                }
                else
                {
                    ignoreChanged = true;
                    // The replace button's Enabled state still reflects the last accepted value,
                    // so its inverse is the previous check state. For example, if the box was
                    // unchecked (button enabled) and the user checks it and cancels the prompt,
                    // Checked becomes !true, which is false.
                    checkEditLogoPicVisible.Checked = !btnUpdatelogopic.Enabled;
                    ignoreChanged = false;
                }
            }
        }

        /// <summary>
        /// Clicking the label toggles the box, so it runs the same CheckedChanged path, including
        /// any prompt.
        /// </summary>
        private void labelControlLogoPicVisible_Click(object sender, EventArgs e)
        {
            checkEditLogoPicVisible.Checked = !checkEditLogoPicVisible.Checked;
        }

        private void FrmProjectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This unsubscribes first, so the globe's event no longer holds this form once it has
            // closed.
            globe.GlobeManipulator.ViewpointChangedEvent -= GlobeManipulator_ViewpointChangedEvent;
            if (this.DialogResult != DialogResult.OK)
            {
                globe.SetSceneImageVisible(projectSetting.SceneImageVisible);
            }
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                // Only empty text is rejected; a name made only of spaces passes. The KeyPress
                // filter keeps file-name-invalid characters out.
                if (string.IsNullOrEmpty(this.projecttxt.Text))
                {
                    XtraMessageBox.Show(this,"请输入项目名称", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                projectSetting.ProjectName = this.projecttxt.Text;
                base.Main.SetProjectCaption(projectSetting.ProjectName);


                projectSetting.SceneImage = this.logopic.Image;
                projectSetting.SceneImageVisible = !checkEditLogoPicVisible.Checked;
                projectSetting.ProjectImage = this.globepic.Image;
                // This stores the globe's current viewpoint, not the text boxes, which are
                // display-only.
                projectSetting.ViewPoint = globe.GlobeManipulator.Viewpoint.ToTxViewpoint();
                globe.SetSceneImage(projectSetting.SceneImage);

                workSpace.Status = WorKSpaceStatus.Edit;

                XtraMessageBox.Show(this,"保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The usage record is built after the success message. isHideLogoPic is the check
                // state, so it is true when the logo is hidden.
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
                dict.Add("projectName", this.projecttxt.Text);
                dict.Add("isHideLogoPic", checkEditLogoPicVisible.Checked.ToString());
                dict.Add("changeLogoPic", changeIcon.ToString());
                // The ?. skips reporting entirely when the manager is null.
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5049, false, dict);
                });

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception)
            {
                // Any exception above shows a generic message and leaves the dialog open. Settings
                // assigned before the failing step keep their new values.
                XtraMessageBox.Show(this,"保存异常", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtLfpName_KeyPress(object sender, KeyPressEventArgs e)
        {
            //取消不合法字符
            if ((KeyChar)e.KeyChar == KeyChar.Backspace || e.KeyChar == 22 || e.KeyChar == 3 || e.KeyChar == 24 || (KeyChar)e.KeyChar == KeyChar.CtrlA)
            {
            }

            else
            {
                // Backspace, Ctrl+A and the three listed control codes reach this point skipped;
                // any other key is blocked when it is not allowed in a file name.
                var key = e.KeyChar;
                var isValid = IsValidFileNameChar(key);
                if (!isValid)
                {
                    e.Handled = true;
                }
            }
        }
        private Boolean IsValidFileNameChar(Char inputChar)
        {
            // Array.IndexOf returns -1 when the character is absent, so the method returns true
            // only for characters outside the platform's invalid set. For example, '/' is in that
            // set, so it gives false.
            char[] invalidChars = Path.GetInvalidFileNameChars();
            Int32 charIndex = Array.IndexOf(invalidChars, inputChar);
            return charIndex < 0;
        }
    }
}
