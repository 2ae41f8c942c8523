/*
 * Dialog that collects a template name and an icon image before a template is saved. The caller
 * may preset TemplateName, TemplateImgPath or TemplateImg before showing it, and reads
 * TemplateName and TemplateImg back after DialogResult.OK. Each edit of the text box is copied
 * into TemplateName, and clicking the picture loads a replacement image from disk. OK is refused
 * while the name is empty.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using DalnoLin.Feature.Properties;
using Message = DalnoLin.Controls.MessageArgs;

namespace DalnoLin.Feature.Forms.AdvancedStyle
{
    public partial class FrmChangeTemplateNameImg : XtraForm
    {
        /// <summary>模板图片路径</summary>
        public string TemplateImgPath { get; set; }

        /// <summary>模板名称</summary>
        public string TemplateName { get; set; }

        /// <summary>模板图片</summary>
        public Image TemplateImg { get; set; }

        public FrmChangeTemplateNameImg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择图片
        /// </summary>
        private void pictureTemplateImg_Click(object sender, EventArgs e)
        {
            var ofDialog = new OpenFileDialog();
            ofDialog.Filter = "(图片)|*.png;*.jpg;*.jpeg";
            if (ofDialog.ShowDialog() == DialogResult.OK)
            {
                TemplateImg = ImgHelper.FromFile(ofDialog.FileName);
                pictureTemplateImg.Image = TemplateImg;
                // Only the Tag records the picked file path; TemplateImgPath keeps its old value.
                pictureTemplateImg.Tag = ofDialog.FileName;
            }
        }

        private void FrmChangeTemplateNameImg_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TemplateName))
            {
                // The handler is detached while the preset name is written, so loading it does not
                // fire the edit handler; TemplateName already holds that text.
                txtTemplateName.EditValueChanged -= txtTemplateName_EditValueChanged;
                txtTemplateName.Text = TemplateName;
                txtTemplateName.EditValueChanged += txtTemplateName_EditValueChanged;
            }

            // An existing file path takes priority over a preset TemplateImg. For example, a path
            // whose file has been deleted falls back to the in-memory image, and with neither set,
            // the designer's default image stays.
            if (!string.IsNullOrEmpty(TemplateImgPath) && File.Exists(TemplateImgPath))
            {
                TemplateImg = ImgHelper.FromFile(TemplateImgPath);
                pictureTemplateImg.Image = TemplateImg;
                pictureTemplateImg.Tag = TemplateImgPath;
            }
            else if (TemplateImg != null)
                pictureTemplateImg.Image = TemplateImg;
        }

        /// <summary>
        /// 模板名称修改事件
        /// </summary>
        private void txtTemplateName_EditValueChanged(object sender, EventArgs e)
        {
            TemplateName = txtTemplateName.Text;
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The name comes only from TemplateName, which is filled by the preset or by edits, so
            // a blank box with no preset blocks closing.
            if (string.IsNullOrEmpty(TemplateName))
            {
                XtraMessageBox.Show("请设置模板名称", "提示");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
