namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmProjectInfo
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
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCameraPic = new DevExpress.XtraEditors.SimpleButton();
            this.btncancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpPic = new DevExpress.XtraEditors.SimpleButton();
            this.btndefault = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnSure = new DevExpress.XtraEditors.SimpleButton();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.txtHeight = new DevExpress.XtraEditors.TextEdit();
            this.txtBias = new DevExpress.XtraEditors.TextEdit();
            this.txtLatitude = new DevExpress.XtraEditors.TextEdit();
            this.txtNortherly = new DevExpress.XtraEditors.TextEdit();
            this.txtLongtitude = new DevExpress.XtraEditors.TextEdit();
            this.globepic = new DevExpress.XtraEditors.PictureEdit();
            this.projecttxt = new DevExpress.XtraEditors.TextEdit();
            this.btnSetCoordinate = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLatitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNortherly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLongtitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.globepic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projecttxt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(258, 81);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(36, 14);
            this.labelControl12.TabIndex = 46;
            this.labelControl12.Text = "倾斜：";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(258, 49);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(36, 14);
            this.labelControl14.TabIndex = 44;
            this.labelControl14.Text = "偏北：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(77, 113);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(36, 14);
            this.labelControl10.TabIndex = 42;
            this.labelControl10.Text = "高度：";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(77, 81);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(36, 14);
            this.labelControl8.TabIndex = 40;
            this.labelControl8.Text = "纬度：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(77, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 38;
            this.labelControl1.Text = "经度：";
            // 
            // btnCameraPic
            // 
            this.btnCameraPic.Location = new System.Drawing.Point(157, 345);
            this.btnCameraPic.Name = "btnCameraPic";
            this.btnCameraPic.Size = new System.Drawing.Size(100, 24);
            this.btnCameraPic.TabIndex = 37;
            this.btnCameraPic.Text = "使用视角图片";
            this.btnCameraPic.Click += new System.EventHandler(this.btnCameraPic_Click);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btncancel.Location = new System.Drawing.Point(290, 393);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(58, 24);
            this.btncancel.TabIndex = 36;
            this.btncancel.Text = "取消";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnUpPic
            // 
            this.btnUpPic.Location = new System.Drawing.Point(77, 345);
            this.btnUpPic.Name = "btnUpPic";
            this.btnUpPic.Size = new System.Drawing.Size(72, 24);
            this.btnUpPic.TabIndex = 35;
            this.btnUpPic.Text = "上传图片";
            this.btnUpPic.Click += new System.EventHandler(this.btnUpPic_Click);
            // 
            // btndefault
            // 
            this.btndefault.Location = new System.Drawing.Point(351, 109);
            this.btndefault.Name = "btndefault";
            this.btndefault.Size = new System.Drawing.Size(72, 24);
            this.btndefault.TabIndex = 34;
            this.btndefault.Text = "恢复视角";
            this.btndefault.Click += new System.EventHandler(this.btndefault_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(16, 149);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 32;
            this.labelControl5.Text = "项目图片：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(16, 49);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 31;
            this.labelControl4.Text = "默认视角：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(1, 272);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 29;
            this.labelControl3.Text = "场景图标：";
            this.labelControl3.Visible = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(16, 18);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 27;
            this.labelControl2.Text = "项目名称：";
            // 
            // btnSure
            // 
            this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSure.Location = new System.Drawing.Point(363, 393);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(58, 24);
            this.btnSure.TabIndex = 26;
            this.btnSure.Text = "确定";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // separatorControl1
            // 
            this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl1.BackColor = System.Drawing.Color.Transparent;
            this.separatorControl1.Location = new System.Drawing.Point(1, 372);
            this.separatorControl1.Margin = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(440, 18);
            this.separatorControl1.TabIndex = 55;
            // 
            // txtHeight
            // 
            this.txtHeight.Enabled = false;
            this.txtHeight.Location = new System.Drawing.Point(110, 109);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(132, 20);
            this.txtHeight.TabIndex = 54;
            // 
            // txtBias
            // 
            this.txtBias.Enabled = false;
            this.txtBias.Location = new System.Drawing.Point(291, 77);
            this.txtBias.Name = "txtBias";
            this.txtBias.Size = new System.Drawing.Size(132, 20);
            this.txtBias.TabIndex = 53;
            // 
            // txtLatitude
            // 
            this.txtLatitude.Enabled = false;
            this.txtLatitude.Location = new System.Drawing.Point(110, 77);
            this.txtLatitude.Name = "txtLatitude";
            this.txtLatitude.Size = new System.Drawing.Size(132, 20);
            this.txtLatitude.TabIndex = 52;
            // 
            // txtNortherly
            // 
            this.txtNortherly.Enabled = false;
            this.txtNortherly.Location = new System.Drawing.Point(291, 47);
            this.txtNortherly.Name = "txtNortherly";
            this.txtNortherly.Size = new System.Drawing.Size(132, 20);
            this.txtNortherly.TabIndex = 51;
            // 
            // txtLongtitude
            // 
            this.txtLongtitude.Enabled = false;
            this.txtLongtitude.Location = new System.Drawing.Point(110, 47);
            this.txtLongtitude.Name = "txtLongtitude";
            this.txtLongtitude.Size = new System.Drawing.Size(132, 20);
            this.txtLongtitude.TabIndex = 50;
            // 
            // globepic
            // 
            this.globepic.Location = new System.Drawing.Point(77, 141);
            this.globepic.Name = "globepic";
            this.globepic.Properties.NullText = "点击上传图片";
            this.globepic.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.globepic.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.globepic.Size = new System.Drawing.Size(346, 190);
            this.globepic.TabIndex = 33;
            this.globepic.Click += new System.EventHandler(this.globepic_Click);
            // 
            // projecttxt
            // 
            this.projecttxt.Location = new System.Drawing.Point(77, 16);
            this.projecttxt.Name = "projecttxt";
            this.projecttxt.Properties.MaxLength = 20;
            this.projecttxt.Size = new System.Drawing.Size(346, 20);
            this.projecttxt.TabIndex = 28;
            this.projecttxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLfpName_KeyPress);
            // 
            // btnSetCoordinate
            // 
            this.btnSetCoordinate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetCoordinate.Location = new System.Drawing.Point(204, 393);
            this.btnSetCoordinate.Name = "btnSetCoordinate";
            this.btnSetCoordinate.Size = new System.Drawing.Size(69, 24);
            this.btnSetCoordinate.TabIndex = 56;
            this.btnSetCoordinate.Text = "坐标系设置";
            this.btnSetCoordinate.Click += new System.EventHandler(this.btnSetCoordinate_Click);
            // 
            // FrmProjectInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(441, 423);
            this.Controls.Add(this.btnSetCoordinate);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.txtBias);
            this.Controls.Add(this.txtLatitude);
            this.Controls.Add(this.txtNortherly);
            this.Controls.Add(this.txtLongtitude);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.labelControl14);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnCameraPic);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnUpPic);
            this.Controls.Add(this.btndefault);
            this.Controls.Add(this.globepic);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.projecttxt);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnSure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmProjectInfo";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "项目信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmProjectInfo_FormClosing);
            this.Load += new System.EventHandler(this.FrmProjectInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLatitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNortherly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLongtitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.globepic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projecttxt.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCameraPic;
        private DevExpress.XtraEditors.SimpleButton btncancel;
        private DevExpress.XtraEditors.SimpleButton btnUpPic;
        private DevExpress.XtraEditors.SimpleButton btndefault;
        private DevExpress.XtraEditors.PictureEdit globepic;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit projecttxt;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnSure;
        private DevExpress.XtraEditors.TextEdit txtLongtitude;
        private DevExpress.XtraEditors.TextEdit txtNortherly;
        private DevExpress.XtraEditors.TextEdit txtLatitude;
        private DevExpress.XtraEditors.TextEdit txtBias;
        private DevExpress.XtraEditors.TextEdit txtHeight;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SimpleButton btnSetCoordinate;
    }
}
