namespace DalnoLin.Feature.Forms
{
    partial class FormSpatialBodyStyleSetting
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
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEditTopVDistance = new DevExpress.XtraEditors.TextEdit();
            this.textEditTopHDistance = new DevExpress.XtraEditors.TextEdit();
            this.btnSelectTopPicture = new DevExpress.XtraEditors.SimpleButton();
            this.textEditSpatialName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEditFacadeHeight = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.btnSelectSidePicture = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.textEditSideVDistance = new DevExpress.XtraEditors.TextEdit();
            this.textEditSideHDistance = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit1 = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTopVDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTopHDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSpatialName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFacadeHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSideVDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSideHDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(325, 189);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 24;
            this.labelControl7.Text = "米";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(156, 189);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 23;
            this.labelControl6.Text = "米";
            // 
            // textEditTopVDistance
            // 
            this.textEditTopVDistance.Location = new System.Drawing.Point(251, 185);
            this.textEditTopVDistance.Name = "textEditTopVDistance";
            this.textEditTopVDistance.Size = new System.Drawing.Size(61, 20);
            this.textEditTopVDistance.TabIndex = 22;
            // 
            // textEditTopHDistance
            // 
            this.textEditTopHDistance.Location = new System.Drawing.Point(89, 185);
            this.textEditTopHDistance.Name = "textEditTopHDistance";
            this.textEditTopHDistance.Size = new System.Drawing.Size(61, 20);
            this.textEditTopHDistance.TabIndex = 21;
            // 
            // btnSelectTopPicture
            // 
            this.btnSelectTopPicture.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectTopPicture.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.btnSelectTopPicture.Appearance.Options.UseBackColor = true;
            this.btnSelectTopPicture.Location = new System.Drawing.Point(87, 90);
            this.btnSelectTopPicture.Name = "btnSelectTopPicture";
            this.btnSelectTopPicture.Size = new System.Drawing.Size(87, 84);
            this.btnSelectTopPicture.TabIndex = 20;
            this.btnSelectTopPicture.Text = "点击选择\r\n\r\n顶面贴图";
            this.btnSelectTopPicture.Click += new System.EventHandler(this.btnSelectTopPicture_Click);
            // 
            // textEditSpatialName
            // 
            this.textEditSpatialName.Location = new System.Drawing.Point(89, 24);
            this.textEditSpatialName.Name = "textEditSpatialName";
            this.textEditSpatialName.Size = new System.Drawing.Size(251, 20);
            this.textEditSpatialName.TabIndex = 19;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(188, 189);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 16;
            this.labelControl4.Text = "顶贴纵向";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(24, 189);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 14);
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = "顶贴横向";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(24, 119);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "选择贴图";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "对象名称";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(325, 62);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 27;
            this.labelControl5.Text = "米";
            // 
            // textEditFacadeHeight
            // 
            this.textEditFacadeHeight.Location = new System.Drawing.Point(87, 55);
            this.textEditFacadeHeight.Name = "textEditFacadeHeight";
            this.textEditFacadeHeight.Size = new System.Drawing.Size(224, 20);
            this.textEditFacadeHeight.TabIndex = 26;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(24, 58);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(48, 14);
            this.labelControl8.TabIndex = 25;
            this.labelControl8.Text = "空间高度";
            // 
            // btnSelectSidePicture
            // 
            this.btnSelectSidePicture.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectSidePicture.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.btnSelectSidePicture.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnSelectSidePicture.Appearance.Options.UseBackColor = true;
            this.btnSelectSidePicture.Appearance.Options.UseBorderColor = true;
            this.btnSelectSidePicture.Location = new System.Drawing.Point(188, 90);
            this.btnSelectSidePicture.Name = "btnSelectSidePicture";
            this.btnSelectSidePicture.Size = new System.Drawing.Size(87, 84);
            this.btnSelectSidePicture.TabIndex = 28;
            this.btnSelectSidePicture.Text = "点击选择\r\n\r\n侧面贴图";
            this.btnSelectSidePicture.Click += new System.EventHandler(this.btnSelectSidePicture_Click);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(325, 222);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(12, 14);
            this.labelControl9.TabIndex = 34;
            this.labelControl9.Text = "米";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(156, 222);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(12, 14);
            this.labelControl10.TabIndex = 33;
            this.labelControl10.Text = "米";
            // 
            // textEditSideVDistance
            // 
            this.textEditSideVDistance.Location = new System.Drawing.Point(251, 218);
            this.textEditSideVDistance.Name = "textEditSideVDistance";
            this.textEditSideVDistance.Size = new System.Drawing.Size(61, 20);
            this.textEditSideVDistance.TabIndex = 32;
            // 
            // textEditSideHDistance
            // 
            this.textEditSideHDistance.Location = new System.Drawing.Point(89, 218);
            this.textEditSideHDistance.Name = "textEditSideHDistance";
            this.textEditSideHDistance.Size = new System.Drawing.Size(61, 20);
            this.textEditSideHDistance.TabIndex = 31;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(188, 222);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(48, 14);
            this.labelControl11.TabIndex = 30;
            this.labelControl11.Text = "侧贴纵向";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(24, 222);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(48, 14);
            this.labelControl12.TabIndex = 29;
            this.labelControl12.Text = "侧贴横向";
            // 
            // textEdit1
            // 
            this.textEdit1.EditValue = "绘制空间工具：\r\n \r\n1、选择贴图图片；\r\n2、设置空间高度；\r\n3、贴图横向和贴图纵向为贴图重复的条件；\r\n4、直接在地图区左键绘制；\r\n5、双击左键结束绘制得到带贴图立面。\r\n \r\n注意：当前只有kml和lgd图层支持保存贴图。请在kml或者lgd图层下进行场景绘制。可以通过新建图层创建一个kml或者lgd图层。";
            this.textEdit1.Enabled = false;
            this.textEdit1.Location = new System.Drawing.Point(24, 261);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.textEdit1.Size = new System.Drawing.Size(313, 174);
            this.textEdit1.TabIndex = 35;
            // 
            // FormSpatialBodyStyleSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 462);
            this.Controls.Add(this.textEdit1);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.textEditSideVDistance);
            this.Controls.Add(this.textEditSideHDistance);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.btnSelectSidePicture);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.textEditFacadeHeight);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.textEditTopVDistance);
            this.Controls.Add(this.textEditTopHDistance);
            this.Controls.Add(this.btnSelectTopPicture);
            this.Controls.Add(this.textEditSpatialName);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormSpatialBodyStyleSetting";
            this.Text = "场景绘制";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpatialBodyStyleSetting_FormClosing);
            this.Load += new System.EventHandler(this.FormSpatialBodyStyleSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditTopVDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTopHDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSpatialName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFacadeHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSideVDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSideHDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit textEditTopVDistance;
        private DevExpress.XtraEditors.TextEdit textEditTopHDistance;
        private DevExpress.XtraEditors.SimpleButton btnSelectTopPicture;
        private DevExpress.XtraEditors.TextEdit textEditSpatialName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEditFacadeHeight;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.SimpleButton btnSelectSidePicture;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit textEditSideVDistance;
        private DevExpress.XtraEditors.TextEdit textEditSideHDistance;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.MemoEdit textEdit1;
    }
}
