// Missing from program G's feature plug-in: the "save as template" dialog (name and picture of the template),
// written from FormFeatureAdvancedStyle.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// Asks for the template name (at most 10 characters) and picture (click the picture to choose an image file),
    /// and whether the template is kept with the project. OK needs a name.
    /// </summary>
    public class FrmChangeTemplateNameImg : XtraFormBase
    {
        private readonly TextEdit txtName = new TextEdit();
        private readonly PictureBox pictureImg = new PictureBox();
        private readonly CheckEdit checkProject = new CheckEdit();
        private readonly SimpleButton btnOk = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();

        public FrmChangeTemplateNameImg()
        {
            Text = "保存为模板";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 190);
            Controls.Add(new LabelControl { Text = "模板名称：", Location = new System.Drawing.Point(16, 18) });
            txtName.Location = new System.Drawing.Point(96, 15);
            txtName.Size = new Size(208, 20);
            txtName.Properties.MaxLength = 10;
            Controls.Add(new LabelControl { Text = "模板图片：", Location = new System.Drawing.Point(16, 50) });
            pictureImg.Location = new System.Drawing.Point(96, 48);
            pictureImg.Size = new Size(64, 64);
            pictureImg.SizeMode = PictureBoxSizeMode.Zoom;
            pictureImg.BorderStyle = BorderStyle.FixedSingle;
            pictureImg.Cursor = Cursors.Hand;
            checkProject.Text = "保存到当前工程";
            checkProject.Location = new System.Drawing.Point(94, 120);
            checkProject.Size = new Size(200, 20);
            btnOk.Text = "确定";
            btnOk.Location = new System.Drawing.Point(150, 152);
            btnOk.Size = new Size(72, 24);
            btnCancel.Text = "取消";
            btnCancel.Location = new System.Drawing.Point(232, 152);
            btnCancel.Size = new Size(72, 24);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtName, pictureImg, checkProject, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            pictureImg.Click += PictureImg_Click;
            btnOk.Click += BtnOk_Click;
        }

        public string TemplateName
        {
            get { return txtName.Text; }
            set { txtName.Text = value ?? string.Empty; }
        }

        public Image TemplateImg
        {
            get { return pictureImg.Image; }
            set { pictureImg.Image = value; }
        }

        /// <summary>Whether the template is kept with the project.</summary>
        public bool IsProjrct => checkProject.Checked;

        private void PictureImg_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { Filter = "图片|*.png;*.jpg;*.jpeg;*.bmp;*.gif", Multiselect = false })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    TemplateImg = ImgHelper.FromFile(dlg.FileName);
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                XtraMessageBox.Show(this, "请输入模板名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
