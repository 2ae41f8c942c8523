using DevExpress.XtraEditors;

namespace GarneVex.BasePlugin.Forms
{
    partial class FrmVipProjectInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl6;
        private SimpleButton btnUpdatelogopic;
        private LabelControl labelControl12;
        private LabelControl labelControl14;
        private LabelControl labelControl10;
        private LabelControl labelControl8;
        private LabelControl labelControl1;
        private SimpleButton btnCameraPic;
        private SimpleButton btncancel;
        private SimpleButton btnUpPic;
        private SimpleButton btndefault;
        private DevExpress.XtraEditors.PictureEdit globepic;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private DevExpress.XtraEditors.PictureEdit logopic;
        private LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit projecttxt;
        private LabelControl labelControl2;
        private SimpleButton btnSure;
        private DevExpress.XtraEditors.TextEdit txtLongtitude;
        private DevExpress.XtraEditors.TextEdit txtNortherly;
        private DevExpress.XtraEditors.TextEdit txtLatitude;
        private DevExpress.XtraEditors.TextEdit txtBias;
        private DevExpress.XtraEditors.TextEdit txtHeight;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditLogoPicVisible;
        private LabelControl labelControlLogoPicVisible;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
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
            this.labelControlLogoPicVisible = new DevExpress.XtraEditors.LabelControl();
            this.checkEditLogoPicVisible = new DevExpress.XtraEditors.CheckEdit();
            this.txtHeight = new DevExpress.XtraEditors.TextEdit();
            this.txtBias = new DevExpress.XtraEditors.TextEdit();
            this.txtLatitude = new DevExpress.XtraEditors.TextEdit();
            this.txtNortherly = new DevExpress.XtraEditors.TextEdit();
            this.txtLongtitude = new DevExpress.XtraEditors.TextEdit();
            this.btnUpdatelogopic = new DevExpress.XtraEditors.SimpleButton();
            this.globepic = new DevExpress.XtraEditors.PictureEdit();
            this.logopic = new DevExpress.XtraEditors.PictureEdit();
            this.projecttxt = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLogoPicVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLatitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNortherly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLongtitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.globepic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logopic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projecttxt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl6
            // 
            this.labelControl6.Enabled = false;
            this.labelControl6.Location = new System.Drawing.Point(193, 161);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(193, 14);
            this.labelControl6.TabIndex = 49;
            this.labelControl6.Text = "请提供 220*64 尺寸的PNG格式图片";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(258, 227);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(36, 14);
            this.labelControl12.TabIndex = 46;
            this.labelControl12.Text = "倾斜：";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(258, 195);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(36, 14);
            this.labelControl14.TabIndex = 44;
            this.labelControl14.Text = "偏北：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(77, 259);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(36, 14);
            this.labelControl10.TabIndex = 42;
            this.labelControl10.Text = "高度：";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(77, 227);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(36, 14);
            this.labelControl8.TabIndex = 40;
            this.labelControl8.Text = "纬度：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(77, 195);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 38;
            this.labelControl1.Text = "经度：";
            // 
            // btnCameraPic
            // 
            this.btnCameraPic.Location = new System.Drawing.Point(157, 491);
            this.btnCameraPic.Name = "btnCameraPic";
            this.btnCameraPic.Size = new System.Drawing.Size(100, 24);
            this.btnCameraPic.TabIndex = 37;
            this.btnCameraPic.Text = "使用视角图片";
            this.btnCameraPic.Click += new System.EventHandler(this.btnCameraPic_Click);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btncancel.Location = new System.Drawing.Point(365, 542);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(58, 24);
            this.btncancel.TabIndex = 36;
            this.btncancel.Text = "取消";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnUpPic
            // 
            this.btnUpPic.Location = new System.Drawing.Point(77, 491);
            this.btnUpPic.Name = "btnUpPic";
            this.btnUpPic.Size = new System.Drawing.Size(72, 24);
            this.btnUpPic.TabIndex = 35;
            this.btnUpPic.Text = "上传图片";
            this.btnUpPic.Click += new System.EventHandler(this.btnUpPic_Click);
            // 
            // btndefault
            // 
            this.btndefault.Location = new System.Drawing.Point(351, 255);
            this.btndefault.Name = "btndefault";
            this.btndefault.Size = new System.Drawing.Size(72, 24);
            this.btndefault.TabIndex = 34;
            this.btndefault.Text = "恢复视角";
            this.btndefault.Click += new System.EventHandler(this.btndefault_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(10, 295);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 32;
            this.labelControl5.Text = "项目图片：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(10, 195);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 31;
            this.labelControl4.Text = "默认视角：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(10, 54);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(68, 14);
            this.labelControl3.TabIndex = 29;
            this.labelControl3.Text = "场景LOGO：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 19);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 27;
            this.labelControl2.Text = "项目名称：";
            // 
            // btnSure
            // 
            this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSure.Location = new System.Drawing.Point(292, 542);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(58, 24);
            this.btnSure.TabIndex = 26;
            this.btnSure.Text = "确定";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // separatorControl1
            // 
            this.separatorControl1.BackColor = System.Drawing.Color.Transparent;
            this.separatorControl1.Location = new System.Drawing.Point(0, 521);
            this.separatorControl1.Margin = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(441, 18);
            this.separatorControl1.TabIndex = 55;
            // 
            // labelControlLogoPicVisible
            // 
            this.labelControlLogoPicVisible.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlLogoPicVisible.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.labelControlLogoPicVisible.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControlLogoPicVisible.ImageOptions.Image = global::GarneVex.BasePlugin.Properties.Resources.vip简单2;
            this.labelControlLogoPicVisible.Location = new System.Drawing.Point(101, 126);
            this.labelControlLogoPicVisible.Margin = new System.Windows.Forms.Padding(0);
            this.labelControlLogoPicVisible.Name = "labelControlLogoPicVisible";
            this.labelControlLogoPicVisible.Size = new System.Drawing.Size(222, 19);
            this.labelControlLogoPicVisible.TabIndex = 57;
            this.labelControlLogoPicVisible.Text = "隐藏右下角场景LOGO";
            this.labelControlLogoPicVisible.Click += new System.EventHandler(this.labelControlLogoPicVisible_Click);
            // 
            // checkEditLogoPicVisible
            // 
            this.checkEditLogoPicVisible.Location = new System.Drawing.Point(77, 127);
            this.checkEditLogoPicVisible.Name = "checkEditLogoPicVisible";
            this.checkEditLogoPicVisible.Properties.AutoWidth = true;
            this.checkEditLogoPicVisible.Properties.Caption = "";
            this.checkEditLogoPicVisible.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.checkEditLogoPicVisible.Size = new System.Drawing.Size(20, 20);
            this.checkEditLogoPicVisible.TabIndex = 56;
            // 
            // txtHeight
            // 
            this.txtHeight.Enabled = false;
            this.txtHeight.Location = new System.Drawing.Point(110, 255);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(132, 20);
            this.txtHeight.TabIndex = 54;
            // 
            // txtBias
            // 
            this.txtBias.Enabled = false;
            this.txtBias.Location = new System.Drawing.Point(291, 223);
            this.txtBias.Name = "txtBias";
            this.txtBias.Size = new System.Drawing.Size(132, 20);
            this.txtBias.TabIndex = 53;
            // 
            // txtLatitude
            // 
            this.txtLatitude.Enabled = false;
            this.txtLatitude.Location = new System.Drawing.Point(110, 223);
            this.txtLatitude.Name = "txtLatitude";
            this.txtLatitude.Size = new System.Drawing.Size(132, 20);
            this.txtLatitude.TabIndex = 52;
            // 
            // txtNortherly
            // 
            this.txtNortherly.Enabled = false;
            this.txtNortherly.Location = new System.Drawing.Point(291, 193);
            this.txtNortherly.Name = "txtNortherly";
            this.txtNortherly.Size = new System.Drawing.Size(132, 20);
            this.txtNortherly.TabIndex = 51;
            // 
            // txtLongtitude
            // 
            this.txtLongtitude.Enabled = false;
            this.txtLongtitude.Location = new System.Drawing.Point(110, 193);
            this.txtLongtitude.Name = "txtLongtitude";
            this.txtLongtitude.Size = new System.Drawing.Size(132, 20);
            this.txtLongtitude.TabIndex = 50;
            // 
            // btnUpdatelogopic
            // 
            this.btnUpdatelogopic.ImageOptions.Image = global::GarneVex.BasePlugin.Properties.Resources.vip简单;
            this.btnUpdatelogopic.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnUpdatelogopic.Location = new System.Drawing.Point(77, 156);
            this.btnUpdatelogopic.Name = "btnUpdatelogopic";
            this.btnUpdatelogopic.Size = new System.Drawing.Size(74, 24);
            this.btnUpdatelogopic.TabIndex = 48;
            this.btnUpdatelogopic.Text = "更换";
            this.btnUpdatelogopic.Click += new System.EventHandler(this.btnUpdatelogopic_Click);
            // 
            // globepic
            // 
            this.globepic.Location = new System.Drawing.Point(77, 293);
            this.globepic.Name = "globepic";
            this.globepic.Properties.NullText = "点击上传图片";
            this.globepic.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.globepic.Properties.ShowEditMenuItem = DevExpress.Utils.DefaultBoolean.False;
            this.globepic.Properties.ShowMenu = false;
            this.globepic.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.globepic.Size = new System.Drawing.Size(346, 190);
            this.globepic.TabIndex = 33;
            this.globepic.Click += new System.EventHandler(this.globepic_Click);
            // 
            // logopic
            // 
            this.logopic.Location = new System.Drawing.Point(77, 52);
            this.logopic.Name = "logopic";
            this.logopic.Properties.Appearance.BackColor = System.Drawing.Color.Gray;
            this.logopic.Properties.Appearance.Options.UseBackColor = true;
            this.logopic.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.logopic.Properties.ShowMenu = false;
            this.logopic.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.logopic.Size = new System.Drawing.Size(346, 64);
            this.logopic.TabIndex = 30;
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
            // FrmVipProjectInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(441, 585);
            this.Controls.Add(this.labelControlLogoPicVisible);
            this.Controls.Add(this.checkEditLogoPicVisible);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.txtBias);
            this.Controls.Add(this.txtLatitude);
            this.Controls.Add(this.txtNortherly);
            this.Controls.Add(this.txtLongtitude);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.btnUpdatelogopic);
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
            this.Controls.Add(this.logopic);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.projecttxt);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnSure);
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmVipProjectInfo";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "项目信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmProjectInfo_FormClosing);
            this.Load += new System.EventHandler(this.FrmProjectInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLogoPicVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLatitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNortherly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLongtitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.globepic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logopic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projecttxt.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
