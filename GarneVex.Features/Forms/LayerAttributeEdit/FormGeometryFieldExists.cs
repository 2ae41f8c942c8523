/*
 * A dialog that asks whether to overwrite a field that already exists or to create a new field
 * under a suggested name. The constructor puts both names into HTML-formatted labels and
 * preselects overwrite. The caller shows the dialog, checks for DialogResult.OK and then reads
 * CreateNewField.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using GarneVex.Controls.FormBase;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// 字段已存在时的提示对话框
    /// </summary>
    public class FormGeometryFieldExists : XtraFormBase
    {
        /// <summary>
        /// Both check edits share RadioGroupIndex 1, so only one is checked at a time; false means
        /// overwrite.
        /// </summary>
        public bool CreateNewField => rdoCreateNewField.Checked;

        public FormGeometryFieldExists(string existingFieldName, string suggestedNewFieldName)
        {
            RestoreRibbonTreeOnClose = false;
            // Controls only exist after this call, so every assignment below must follow it; they
            // replace the designer's placeholder texts.
            InitializeComponent();
            Text = "字段已存在";
            pictureEditWarning.Image = SystemIcons.Warning.ToBitmap();
            lblMessage.AllowHtmlString = true;
            // Names are escaped because AllowHtmlString makes the label parse tags, and a name
            // containing "<" would otherwise be read as markup.
            lblMessage.Text = $"检测到字段 <color=#0066CC><b>{EscapeHtml(existingFieldName)}</b></color> 已存在当前属性表中。";
            rdoOverwriteField.EditValue = true;
            rdoCreateNewField.Properties.Caption = $"创建新字段（{suggestedNewFieldName}）";
            lblCreateNewDesc.AllowHtmlString = true;
            lblCreateNewDesc.Text = $"自动创建新字段: <color=#0066CC><b>{EscapeHtml(suggestedNewFieldName)}</b></color>";
        }

        private static string EscapeHtml(string text)
        {
            // For example, "A&B" becomes "A&amp;B".
            if (string.IsNullOrEmpty(text)) return string.Empty;
            // "&" must be replaced first; doing it after "<" would turn "&lt;" into "&amp;lt;".
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The message panel is docked to the top and the footer to the bottom, and the options
        /// group sits at a fixed point between them. AcceptButton makes Enter act as OK, and
        /// CancelButton makes Escape act as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControlMessage = new DevExpress.XtraEditors.PanelControl();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.pictureEditWarning = new DevExpress.XtraEditors.PictureEdit();
            this.groupControlOptions = new DevExpress.XtraEditors.GroupControl();
            this.lblCreateNewDesc = new DevExpress.XtraEditors.LabelControl();
            this.rdoCreateNewField = new DevExpress.XtraEditors.CheckEdit();
            this.lblOverwriteDesc = new DevExpress.XtraEditors.LabelControl();
            this.rdoOverwriteField = new DevExpress.XtraEditors.CheckEdit();
            this.panelControlFooter = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();

            ((System.ComponentModel.ISupportInitialize)(this.panelControlMessage)).BeginInit();
            this.panelControlMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditWarning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlOptions)).BeginInit();
            this.groupControlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoCreateNewField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoOverwriteField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.panelControlFooter.SuspendLayout();
            this.SuspendLayout();

            // panelControlMessage
            this.panelControlMessage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMessage.Controls.Add(this.lblMessage);
            this.panelControlMessage.Controls.Add(this.pictureEditWarning);
            this.panelControlMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlMessage.Location = new Point(0, 0);
            this.panelControlMessage.Name = "panelControlMessage";
            this.panelControlMessage.Padding = new System.Windows.Forms.Padding(16, 16, 16, 8);
            this.panelControlMessage.Size = new Size(440, 56);
            this.panelControlMessage.TabIndex = 0;

            // lblMessage
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMessage.Location = new Point(52, 23);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(372, 14);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "检测到字段已存在当前属性表中。";

            // pictureEditWarning
            this.pictureEditWarning.Location = new Point(16, 14);
            this.pictureEditWarning.Name = "pictureEditWarning";
            this.pictureEditWarning.Properties.Appearance.BackColor = Color.Transparent;
            this.pictureEditWarning.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditWarning.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditWarning.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEditWarning.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEditWarning.Size = new Size(32, 32);
            this.pictureEditWarning.TabIndex = 0;

            // groupControlOptions
            this.groupControlOptions.Controls.Add(this.lblCreateNewDesc);
            this.groupControlOptions.Controls.Add(this.rdoCreateNewField);
            this.groupControlOptions.Controls.Add(this.lblOverwriteDesc);
            this.groupControlOptions.Controls.Add(this.rdoOverwriteField);
            this.groupControlOptions.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControlOptions.Location = new Point(16, 56);
            this.groupControlOptions.Name = "groupControlOptions";
            this.groupControlOptions.Padding = new System.Windows.Forms.Padding(8, 24, 8, 8);
            this.groupControlOptions.Size = new Size(408, 150);
            this.groupControlOptions.TabIndex = 1;
            this.groupControlOptions.Text = "请选择处理方式";

            // lblCreateNewDesc
            this.lblCreateNewDesc.Appearance.ForeColor = SystemColors.GrayText;
            this.lblCreateNewDesc.Appearance.Options.UseForeColor = true;
            this.lblCreateNewDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCreateNewDesc.Location = new Point(36, 118);
            this.lblCreateNewDesc.Name = "lblCreateNewDesc";
            this.lblCreateNewDesc.Size = new Size(388, 14);
            this.lblCreateNewDesc.TabIndex = 3;
            this.lblCreateNewDesc.Text = "自动创建新字段";

            // rdoCreateNewField
            this.rdoCreateNewField.Location = new Point(16, 92);
            this.rdoCreateNewField.Name = "rdoCreateNewField";
            this.rdoCreateNewField.Properties.Caption = "创建新字段";
            this.rdoCreateNewField.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoCreateNewField.Properties.RadioGroupIndex = 1;
            this.rdoCreateNewField.Size = new Size(400, 20);
            this.rdoCreateNewField.TabIndex = 2;
            this.rdoCreateNewField.TabStop = false;

            // lblOverwriteDesc
            this.lblOverwriteDesc.Appearance.ForeColor = SystemColors.GrayText;
            this.lblOverwriteDesc.Appearance.Options.UseForeColor = true;
            this.lblOverwriteDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblOverwriteDesc.Location = new Point(36, 58);
            this.lblOverwriteDesc.Name = "lblOverwriteDesc";
            this.lblOverwriteDesc.Size = new Size(388, 14);
            this.lblOverwriteDesc.TabIndex = 1;
            this.lblOverwriteDesc.Text = "将使用新的计算结果替换原字段中的数据。";

            // rdoOverwriteField
            this.rdoOverwriteField.EditValue = true;
            this.rdoOverwriteField.Location = new Point(16, 32);
            this.rdoOverwriteField.Name = "rdoOverwriteField";
            this.rdoOverwriteField.Properties.Caption = "覆盖原字段值";
            this.rdoOverwriteField.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoOverwriteField.Properties.RadioGroupIndex = 1;
            this.rdoOverwriteField.Size = new Size(400, 20);
            this.rdoOverwriteField.TabIndex = 0;

            // panelControlFooter
            this.panelControlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFooter.Controls.Add(this.btnCancel);
            this.panelControlFooter.Controls.Add(this.btnOk);
            this.panelControlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlFooter.Location = new Point(0, 206);
            this.panelControlFooter.Name = "panelControlFooter";
            this.panelControlFooter.Padding = new System.Windows.Forms.Padding(0, 4, 16, 8);
            this.panelControlFooter.Size = new Size(440, 40);
            this.panelControlFooter.TabIndex = 2;

            // btnCancel
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new Point(348, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            // btnOk
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new Point(267, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);

            // FormGeometryFieldExists
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(440, 246);
            this.Controls.Add(this.groupControlOptions);
            this.Controls.Add(this.panelControlFooter);
            this.Controls.Add(this.panelControlMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormGeometryFieldExists";
            this.PointLocation = new Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "字段已存在";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMessage)).EndInit();
            this.panelControlMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditWarning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlOptions)).EndInit();
            this.groupControlOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdoCreateNewField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoOverwriteField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.panelControlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region 设计器变量

        private DevExpress.XtraEditors.PanelControl panelControlMessage;
        private DevExpress.XtraEditors.PictureEdit pictureEditWarning;
        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraEditors.GroupControl groupControlOptions;
        private DevExpress.XtraEditors.CheckEdit rdoOverwriteField;
        private DevExpress.XtraEditors.LabelControl lblOverwriteDesc;
        private DevExpress.XtraEditors.CheckEdit rdoCreateNewField;
        private DevExpress.XtraEditors.LabelControl lblCreateNewDesc;
        private DevExpress.XtraEditors.PanelControl panelControlFooter;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
