namespace DalnoLin.Feature.Forms.AdvancedStyle
{
    partial class FrmChangeTemplateNameImg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtTemplateName = new DevExpress.XtraEditors.TextEdit();
            this.pictureTemplateImg = new DevExpress.XtraEditors.PictureEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTemplateImg.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(19, 21);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "模板名称：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(19, 70);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "模板图标：";
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.Location = new System.Drawing.Point(86, 19);
            this.txtTemplateName.Margin = new System.Windows.Forms.Padding(4);
            this.txtTemplateName.Name = "txtTemplateName";
            this.txtTemplateName.Properties.MaxLength = 10;
            this.txtTemplateName.Size = new System.Drawing.Size(410, 20);
            this.txtTemplateName.TabIndex = 2;
            this.txtTemplateName.EditValueChanged += new System.EventHandler(this.txtTemplateName_EditValueChanged);
            // 
            // pictureTemplateImg
            // 
            this.pictureTemplateImg.EditValue = global::DalnoLin.Feature.Properties.Resources.模板默认图;
            this.pictureTemplateImg.Location = new System.Drawing.Point(86, 56);
            this.pictureTemplateImg.Margin = new System.Windows.Forms.Padding(4);
            this.pictureTemplateImg.Name = "pictureTemplateImg";
            this.pictureTemplateImg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureTemplateImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureTemplateImg.Size = new System.Drawing.Size(40, 40);
            this.pictureTemplateImg.TabIndex = 3;
            this.pictureTemplateImg.Click += new System.EventHandler(this.pictureTemplateImg_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(376, 104);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(56, 24);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(440, 104);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmChangeTemplateNameImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 144);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pictureTemplateImg);
            this.Controls.Add(this.txtTemplateName);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.Image = global::DalnoLin.Feature.Properties.Resources.ico1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmChangeTemplateNameImg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模板保存";
            this.Load += new System.EventHandler(this.FrmChangeTemplateNameImg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTemplateImg.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtTemplateName;
        private DevExpress.XtraEditors.PictureEdit pictureTemplateImg;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
