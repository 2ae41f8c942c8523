namespace DalnoLin.Feature.UserControl.FeatureStyleControl.Label
{
    partial class CtrlLabelBackgroundImgStyle
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.checkKeepRatio = new DevExpress.XtraEditors.CheckEdit();
            this.txtImgHeight = new DevExpress.XtraEditors.TextEdit();
            this.txtImgWidth = new DevExpress.XtraEditors.TextEdit();
            this.trackBarImgOffsetY = new DevExpress.XtraEditors.TrackBarControl();
            this.trackBarImgOffsetX = new DevExpress.XtraEditors.TrackBarControl();
            this.picEditBackImg = new DevExpress.XtraEditors.PictureEdit();
            this.cbxFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.popupContainerEdit1 = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupBKImageContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            this.pcbg3 = new DevExpress.XtraEditors.PictureEdit();
            this.pcbg4 = new DevExpress.XtraEditors.PictureEdit();
            this.pcbg6 = new DevExpress.XtraEditors.PictureEdit();
            this.pcbg5 = new DevExpress.XtraEditors.PictureEdit();
            this.pcbg2 = new DevExpress.XtraEditors.PictureEdit();
            this.pcbg1 = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkKeepRatio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImgHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImgWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImgOffsetY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImgOffsetY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImgOffsetX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImgOffsetX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEditBackImg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBKImageContainerControl)).BeginInit();
            this.popupBKImageContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(0, 4);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 52;
            this.labelControl16.Text = "填充方式：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(248, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 53;
            this.labelControl1.Text = "背景图片：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(248, 24);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(55, 24);
            this.labelControl2.TabIndex = 54;
            this.labelControl2.Text = "(最大尺寸为 256*256)";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(263, 93);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 14);
            this.labelControl3.TabIndex = 58;
            this.labelControl3.Text = "偏移量：";
            this.labelControl3.Visible = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(0, 36);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 59;
            this.labelControl4.Text = "图片像素：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(144, 39);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(7, 14);
            this.labelControl5.TabIndex = 62;
            this.labelControl5.Text = "*";
            // 
            // checkKeepRatio
            // 
            this.checkKeepRatio.EditValue = true;
            this.checkKeepRatio.Location = new System.Drawing.Point(0, 68);
            this.checkKeepRatio.Name = "checkKeepRatio";
            this.checkKeepRatio.Properties.Caption = "保持纵横比";
            this.checkKeepRatio.Size = new System.Drawing.Size(97, 20);
            this.checkKeepRatio.TabIndex = 63;
            // 
            // txtImgHeight
            // 
            this.txtImgHeight.Location = new System.Drawing.Point(154, 34);
            this.txtImgHeight.Name = "txtImgHeight";
            this.txtImgHeight.Properties.EditFormat.FormatString = "d";
            this.txtImgHeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtImgHeight.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtImgHeight.Properties.MaskSettings.Set("mask", "d");
            this.txtImgHeight.Size = new System.Drawing.Size(70, 20);
            this.txtImgHeight.TabIndex = 61;
            this.txtImgHeight.EditValueChanged += new System.EventHandler(this.txtImgHeight_EditValueChanged);
            // 
            // txtImgWidth
            // 
            this.txtImgWidth.Location = new System.Drawing.Point(70, 34);
            this.txtImgWidth.Name = "txtImgWidth";
            this.txtImgWidth.Properties.EditFormat.FormatString = "d";
            this.txtImgWidth.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtImgWidth.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtImgWidth.Properties.MaskSettings.Set("mask", "d");
            this.txtImgWidth.Size = new System.Drawing.Size(70, 20);
            this.txtImgWidth.TabIndex = 60;
            this.txtImgWidth.EditValueChanged += new System.EventHandler(this.txtImgWidth_EditValueChanged);
            // 
            // trackBarImgOffsetY
            // 
            this.trackBarImgOffsetY.EditValue = null;
            this.trackBarImgOffsetY.Location = new System.Drawing.Point(230, 18);
            this.trackBarImgOffsetY.Name = "trackBarImgOffsetY";
            this.trackBarImgOffsetY.Properties.AutoSizeMode = DevExpress.XtraEditors.Repository.TrackBarAutoSizeMode.Horizontal;
            this.trackBarImgOffsetY.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarImgOffsetY.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarImgOffsetY.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarImgOffsetY.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarImgOffsetY.Size = new System.Drawing.Size(20, 104);
            this.trackBarImgOffsetY.TabIndex = 57;
            this.trackBarImgOffsetY.Visible = false;
            // 
            // trackBarImgOffsetX
            // 
            this.trackBarImgOffsetX.EditValue = null;
            this.trackBarImgOffsetX.Location = new System.Drawing.Point(317, 89);
            this.trackBarImgOffsetX.Name = "trackBarImgOffsetX";
            this.trackBarImgOffsetX.Properties.AutoSizeMode = DevExpress.XtraEditors.Repository.TrackBarAutoSizeMode.Horizontal;
            this.trackBarImgOffsetX.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarImgOffsetX.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarImgOffsetX.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarImgOffsetX.Size = new System.Drawing.Size(104, 20);
            this.trackBarImgOffsetX.TabIndex = 56;
            this.trackBarImgOffsetX.Visible = false;
            // 
            // picEditBackImg
            // 
            this.picEditBackImg.EditValue = global::DalnoLin.Feature.Properties.Resources.标签背景默认图;
            this.picEditBackImg.Location = new System.Drawing.Point(318, 2);
            this.picEditBackImg.Name = "picEditBackImg";
            this.picEditBackImg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picEditBackImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.picEditBackImg.Size = new System.Drawing.Size(122, 56);
            this.picEditBackImg.TabIndex = 55;
            this.picEditBackImg.EditValueChanged += new System.EventHandler(this.picEditBackImg_EditValueChanged);
            this.picEditBackImg.Click += new System.EventHandler(this.picEditBackImg_Click);
            // 
            // cbxFillMode
            // 
            this.cbxFillMode.EditValue = "图片填充";
            this.cbxFillMode.Location = new System.Drawing.Point(70, 2);
            this.cbxFillMode.Name = "cbxFillMode";
            this.cbxFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFillMode.Properties.Items.AddRange(new object[] {
            "纯色填充",
            "渐变色填充",
            "图片填充"});
            this.cbxFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxFillMode.TabIndex = 51;
            this.cbxFillMode.EditValueChanged += new System.EventHandler(this.cbxFillMode_EditValueChanged);
            // 
            // popupContainerEdit1
            // 
            this.popupContainerEdit1.Location = new System.Drawing.Point(440, 34);
            this.popupContainerEdit1.Name = "popupContainerEdit1";
            this.popupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEdit1.Properties.PopupControl = this.popupBKImageContainerControl;
            this.popupContainerEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.popupContainerEdit1.Size = new System.Drawing.Size(28, 20);
            this.popupContainerEdit1.TabIndex = 64;
            // 
            // popupBKImageContainerControl
            // 
            this.popupBKImageContainerControl.Controls.Add(this.pcbg3);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg4);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg6);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg5);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg2);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg1);
            this.popupBKImageContainerControl.Location = new System.Drawing.Point(325, 116);
            this.popupBKImageContainerControl.Name = "popupBKImageContainerControl";
            this.popupBKImageContainerControl.Size = new System.Drawing.Size(331, 219);
            this.popupBKImageContainerControl.TabIndex = 65;
            // 
            // pcbg3
            // 
            this.pcbg3.EditValue = global::DalnoLin.Feature.Properties.Resources.bg3;
            this.pcbg3.Location = new System.Drawing.Point(224, 4);
            this.pcbg3.Name = "pcbg3";
            this.pcbg3.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg3.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg3.Size = new System.Drawing.Size(100, 100);
            this.pcbg3.TabIndex = 11;
            this.pcbg3.Tag = "3.png";
            this.pcbg3.Click += new System.EventHandler(this.BackImgGallery_Click);
            // 
            // pcbg4
            // 
            this.pcbg4.EditValue = global::DalnoLin.Feature.Properties.Resources.bg4;
            this.pcbg4.Location = new System.Drawing.Point(7, 112);
            this.pcbg4.Name = "pcbg4";
            this.pcbg4.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg4.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg4.Size = new System.Drawing.Size(100, 100);
            this.pcbg4.TabIndex = 10;
            this.pcbg4.Tag = "4.png";
            this.pcbg4.Click += new System.EventHandler(this.BackImgGallery_Click);
            // 
            // pcbg6
            // 
            this.pcbg6.EditValue = global::DalnoLin.Feature.Properties.Resources.bg6;
            this.pcbg6.Location = new System.Drawing.Point(224, 112);
            this.pcbg6.Name = "pcbg6";
            this.pcbg6.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg6.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg6.Size = new System.Drawing.Size(100, 100);
            this.pcbg6.TabIndex = 9;
            this.pcbg6.Tag = "6.png";
            this.pcbg6.Click += new System.EventHandler(this.BackImgGallery_Click);
            // 
            // pcbg5
            // 
            this.pcbg5.EditValue = global::DalnoLin.Feature.Properties.Resources.bg5;
            this.pcbg5.Location = new System.Drawing.Point(115, 112);
            this.pcbg5.Name = "pcbg5";
            this.pcbg5.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg5.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg5.Size = new System.Drawing.Size(100, 100);
            this.pcbg5.TabIndex = 8;
            this.pcbg5.Tag = "5.png";
            this.pcbg5.Click += new System.EventHandler(this.BackImgGallery_Click);
            // 
            // pcbg2
            // 
            this.pcbg2.EditValue = global::DalnoLin.Feature.Properties.Resources.bg2;
            this.pcbg2.Location = new System.Drawing.Point(115, 4);
            this.pcbg2.Name = "pcbg2";
            this.pcbg2.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg2.Size = new System.Drawing.Size(100, 100);
            this.pcbg2.TabIndex = 7;
            this.pcbg2.Tag = "2.png";
            this.pcbg2.Click += new System.EventHandler(this.BackImgGallery_Click);
            // 
            // pcbg1
            // 
            this.pcbg1.EditValue = global::DalnoLin.Feature.Properties.Resources.bg1;
            this.pcbg1.Location = new System.Drawing.Point(7, 4);
            this.pcbg1.Name = "pcbg1";
            this.pcbg1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg1.Size = new System.Drawing.Size(100, 100);
            this.pcbg1.TabIndex = 6;
            this.pcbg1.Tag = "1.png";
            this.pcbg1.Click += new System.EventHandler(this.BackImgGallery_Click);
            // 
            // CtrlLabelBackgroundImgStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupBKImageContainerControl);
            this.Controls.Add(this.popupContainerEdit1);
            this.Controls.Add(this.checkKeepRatio);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtImgHeight);
            this.Controls.Add(this.txtImgWidth);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.trackBarImgOffsetY);
            this.Controls.Add(this.trackBarImgOffsetX);
            this.Controls.Add(this.picEditBackImg);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cbxFillMode);
            this.Controls.Add(this.labelControl16);
            this.Name = "CtrlLabelBackgroundImgStyle";
            this.Size = new System.Drawing.Size(472, 99);
            this.Load += new System.EventHandler(this.CtrlLabelBackgroundImgStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkKeepRatio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImgHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImgWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImgOffsetY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImgOffsetY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImgOffsetX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImgOffsetX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEditBackImg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBKImageContainerControl)).EndInit();
            this.popupBKImageContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcbg3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbg1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit cbxFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PictureEdit picEditBackImg;
        private DevExpress.XtraEditors.TrackBarControl trackBarImgOffsetX;
        private DevExpress.XtraEditors.TrackBarControl trackBarImgOffsetY;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtImgWidth;
        private DevExpress.XtraEditors.TextEdit txtImgHeight;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit checkKeepRatio;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit1;
        private DevExpress.XtraEditors.PopupContainerControl popupBKImageContainerControl;
        private DevExpress.XtraEditors.PictureEdit pcbg3;
        private DevExpress.XtraEditors.PictureEdit pcbg4;
        private DevExpress.XtraEditors.PictureEdit pcbg6;
        private DevExpress.XtraEditors.PictureEdit pcbg5;
        private DevExpress.XtraEditors.PictureEdit pcbg2;
        private DevExpress.XtraEditors.PictureEdit pcbg1;
    }
}
