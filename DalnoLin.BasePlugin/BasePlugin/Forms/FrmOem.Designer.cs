namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmOem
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
            this.piclogo = new DevExpress.XtraEditors.PictureEdit();
            this.picglobelogo = new DevExpress.XtraEditors.PictureEdit();
            this.txtSoftwareName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.piclogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picglobelogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoftwareName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // piclogo
            // 
            this.piclogo.Location = new System.Drawing.Point(29, 67);
            this.piclogo.Name = "piclogo";
            this.piclogo.Properties.Caption.Appearance.BackColor = System.Drawing.Color.Black;
            this.piclogo.Properties.Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.piclogo.Properties.Caption.Appearance.Options.UseBackColor = true;
            this.piclogo.Properties.Caption.Appearance.Options.UseFont = true;
            this.piclogo.Properties.Caption.Text = "点击设置Logo";
            this.piclogo.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.piclogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.piclogo.Size = new System.Drawing.Size(113, 96);
            this.piclogo.TabIndex = 0;
            this.piclogo.Click += new System.EventHandler(this.piclogo_Click);
            // 
            // picglobelogo
            // 
            this.picglobelogo.Location = new System.Drawing.Point(167, 67);
            this.picglobelogo.Name = "picglobelogo";
            this.picglobelogo.Properties.Caption.Appearance.BackColor = System.Drawing.Color.Black;
            this.picglobelogo.Properties.Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.picglobelogo.Properties.Caption.Appearance.Options.UseBackColor = true;
            this.picglobelogo.Properties.Caption.Appearance.Options.UseFont = true;
            this.picglobelogo.Properties.Caption.Text = "点击设置球Logo";
            this.picglobelogo.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picglobelogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picglobelogo.Size = new System.Drawing.Size(113, 96);
            this.picglobelogo.TabIndex = 1;
            this.picglobelogo.Click += new System.EventHandler(this.picglobelogo_Click);
            // 
            // txtSoftwareName
            // 
            this.txtSoftwareName.Location = new System.Drawing.Point(70, 25);
            this.txtSoftwareName.Name = "txtSoftwareName";
            this.txtSoftwareName.Size = new System.Drawing.Size(210, 20);
            this.txtSoftwareName.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 26);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "名称：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(205, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(113, 186);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "确定";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmOem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(307, 223);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSoftwareName);
            this.Controls.Add(this.picglobelogo);
            this.Controls.Add(this.piclogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmOem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Oem";
            this.Load += new System.EventHandler(this.FrmOem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.piclogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picglobelogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoftwareName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.PictureEdit piclogo;
        private DevExpress.XtraEditors.PictureEdit picglobelogo;
        private DevExpress.XtraEditors.TextEdit txtSoftwareName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
    }
}
