/*
 * Lets the user edit the application caption, the desktop logo and the globe logo. On load it
 * fills the name box and both picture editors from the FrameElement returned by the main form's
 * config handle. Clicking a picture editor opens a file picker that replaces its image. Saving
 * writes the caption back to that configuration, saves it, and pushes the caption and any present
 * images to the main form and its globe control. Load and save both do nothing when the parsed
 * configuration is not a FrameElement.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// Oem设置
    /// </summary>
    public partial class FrmOem : XtraForm
    {
        /// <summary>
        /// Read on every access, so the dialog always acts on whatever main form GarneVex
        /// currently holds.
        /// </summary>
        private IFormMain main => GarneVex.Instance.MainForm;

        public FrmOem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmOem_Load(object sender, EventArgs e)
        {
            // A configuration of any other type leaves the name box and both pictures empty.
            if (main.ConfigHandle.AnalysisConfig() is FrameElement frameElement)// 基础框架配置
            {
                Image img = ICONHelper.FindImage(frameElement.Image);
                Image globelogo = ICONHelper.FindImage(frameElement.GlobeImage);
                piclogo.EditValue = img;
                picglobelogo.EditValue = globelogo;
                txtSoftwareName.Text = frameElement.Caption;
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (main.ConfigHandle.AnalysisConfig() is FrameElement frameElement)// 基础框架配置
                {
                    // 名称
                    frameElement.Caption = txtSoftwareName.Text;
                    // The caption is saved before any image step, so it stays saved even if a
                    // later image step throws and the error message is shown.
                    main.ConfigHandle.Save();
                    // 设置顶部框名称
                    main.SetApplicationCaption(frameElement.Caption);
                    // 设置桌面LOGO
                    if (piclogo.EditValue != null)
                    {
                        // Image.FromFile yields a Bitmap for the jpg and png files the picker
                        // offers; an image that is not a Bitmap makes the cast null, and the
                        // GetHicon call then throws into the catch below.
                        Icon icon = Icon.FromHandle((piclogo.Image as Bitmap).GetHicon());
                        // The configuration's Image value is passed as it stands, so only the
                        // stored image changes, not the configuration entry.
                        ICONHelper.UpdateSystemIcon(frameElement.Image, piclogo.Image);
                        main.SetApplicationIcon(icon);
                    }
                    // 设置球Logo
                    if (picglobelogo.EditValue != null)
                    {
                        ICONHelper.UpdateGlobaImage(frameElement.GlobeImage, picglobelogo.Image);
                        main.GlobeControl.SetGlobeLogo(picglobelogo.Image);
                    }
                    // Shown only when the configuration is a FrameElement; otherwise a click on
                    // save gives no feedback.
                    XtraMessageBox.Show(this, "设置成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception)
            {
                XtraMessageBox.Show(this, "设置异常!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 选择桌面图标
        /// </summary>
        private void piclogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片(*.jpg,*.png)|*.jpg;*.png";
            dialog.Title = "选择图片";
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string filename = dialog.FileName;
                try
                {
                    // Image.FromFile throws on a file it cannot decode; the catch keeps the
                    // previous picture and asks for another file.
                    piclogo.Image = Image.FromFile(filename);
                }
                catch (Exception)
                {
                    XtraMessageBox.Show(this, "图片文件已损坏, 请重新选择！");
                }
            }
        }
        /// <summary>
        /// 设置球logo图片
        /// </summary>
        private void picglobelogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片(*.jpg,*.png)|*.jpg;*.png";
            dialog.Title = "选择图片";
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string filename = dialog.FileName;
                try
                {
                    // Same selection steps as the desktop logo, but the chosen picture goes to the
                    // globe editor.
                    picglobelogo.Image = Image.FromFile(filename);
                }
                catch (Exception)
                {
                    XtraMessageBox.Show(this, "图片文件已损坏, 请重新选择！");
                }
            }
        }
    }
}
