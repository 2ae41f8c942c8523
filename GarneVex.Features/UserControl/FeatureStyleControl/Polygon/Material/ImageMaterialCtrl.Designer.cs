namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon.Material
{
    partial class ImageMaterialCtrl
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
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinMoveAngle = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.chkMoving = new DevExpress.XtraEditors.CheckEdit();
            this.panelRepeatControl = new DevExpress.XtraEditors.PanelControl();
            this.labelFillUnit = new DevExpress.XtraEditors.LabelControl();
            this.txtHorizentalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelFill = new DevExpress.XtraEditors.LabelControl();
            this.txtVerticalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.pictureFillImgEdit = new DevExpress.XtraEditors.PictureEdit();
            this.cbxFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.spinMovRate = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinMoveAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoving.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRepeatControl)).BeginInit();
            this.panelRepeatControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHorizentalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVerticalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFillImgEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMovRate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(229, 69);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(6, 14);
            this.labelControl2.TabIndex = 105;
            this.labelControl2.Text = "°";
            // 
            // spinMoveAngle
            // 
            this.spinMoveAngle.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMoveAngle.Location = new System.Drawing.Point(154, 66);
            this.spinMoveAngle.Name = "spinMoveAngle";
            this.spinMoveAngle.Properties.Appearance.Options.UseTextOptions = true;
            this.spinMoveAngle.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinMoveAngle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMoveAngle.Properties.EditValueChangedDelay = 10;
            this.spinMoveAngle.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spinMoveAngle.Properties.MaskSettings.Set("mask", "d");
            this.spinMoveAngle.Properties.MaxLength = 3;
            this.spinMoveAngle.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinMoveAngle.Size = new System.Drawing.Size(70, 20);
            this.spinMoveAngle.TabIndex = 104;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(115, 68);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(36, 14);
            this.labelControl13.TabIndex = 103;
            this.labelControl13.Text = "方向：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(261, 71);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 14);
            this.labelControl10.TabIndex = 99;
            this.labelControl10.Text = "流动周期：";
            // 
            // chkMoving
            // 
            this.chkMoving.Location = new System.Drawing.Point(11, 66);
            this.chkMoving.Name = "chkMoving";
            this.chkMoving.Properties.Caption = "启用流动效果";
            this.chkMoving.Size = new System.Drawing.Size(97, 20);
            this.chkMoving.TabIndex = 98;
            // 
            // panelRepeatControl
            // 
            this.panelRepeatControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRepeatControl.Controls.Add(this.labelFillUnit);
            this.panelRepeatControl.Controls.Add(this.txtHorizentalRepeatCount);
            this.panelRepeatControl.Controls.Add(this.labelControl5);
            this.panelRepeatControl.Controls.Add(this.labelFill);
            this.panelRepeatControl.Controls.Add(this.txtVerticalRepeatCount);
            this.panelRepeatControl.Location = new System.Drawing.Point(17, 31);
            this.panelRepeatControl.Name = "panelRepeatControl";
            this.panelRepeatControl.Size = new System.Drawing.Size(232, 31);
            this.panelRepeatControl.TabIndex = 97;
            this.panelRepeatControl.Visible = false;
            // 
            // labelFillUnit
            // 
            this.labelFillUnit.Location = new System.Drawing.Point(211, 8);
            this.labelFillUnit.Name = "labelFillUnit";
            this.labelFillUnit.Size = new System.Drawing.Size(12, 14);
            this.labelFillUnit.TabIndex = 76;
            this.labelFillUnit.Text = "米";
            // 
            // txtHorizentalRepeatCount
            // 
            this.txtHorizentalRepeatCount.EditValue = "1";
            this.txtHorizentalRepeatCount.Location = new System.Drawing.Point(70, 6);
            this.txtHorizentalRepeatCount.Name = "txtHorizentalRepeatCount";
            this.txtHorizentalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtHorizentalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtHorizentalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtHorizentalRepeatCount.Size = new System.Drawing.Size(54, 20);
            this.txtHorizentalRepeatCount.TabIndex = 64;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(134, 11);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(7, 14);
            this.labelControl5.TabIndex = 66;
            this.labelControl5.Text = "*";
            // 
            // labelFill
            // 
            this.labelFill.Location = new System.Drawing.Point(7, 8);
            this.labelFill.Name = "labelFill";
            this.labelFill.Size = new System.Drawing.Size(60, 14);
            this.labelFill.TabIndex = 63;
            this.labelFill.Text = "横纵次数：";
            // 
            // txtVerticalRepeatCount
            // 
            this.txtVerticalRepeatCount.EditValue = "1";
            this.txtVerticalRepeatCount.Location = new System.Drawing.Point(151, 6);
            this.txtVerticalRepeatCount.Name = "txtVerticalRepeatCount";
            this.txtVerticalRepeatCount.Properties.EditFormat.FormatString = "f";
            this.txtVerticalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtVerticalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtVerticalRepeatCount.Size = new System.Drawing.Size(54, 20);
            this.txtVerticalRepeatCount.TabIndex = 65;
            // 
            // pictureFillImgEdit
            // 
            this.pictureFillImgEdit.EditValue = global::GarneVex.Features.Properties.Resources.PolygonDefault;
            this.pictureFillImgEdit.Location = new System.Drawing.Point(325, 10);
            this.pictureFillImgEdit.Name = "pictureFillImgEdit";
            this.pictureFillImgEdit.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.pictureFillImgEdit.Properties.Appearance.Options.UseBackColor = true;
            this.pictureFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureFillImgEdit.Size = new System.Drawing.Size(154, 49);
            this.pictureFillImgEdit.TabIndex = 96;
            // 
            // cbxFillMode
            // 
            this.cbxFillMode.EditValue = "拉伸";
            this.cbxFillMode.Location = new System.Drawing.Point(87, 7);
            this.cbxFillMode.Name = "cbxFillMode";
            this.cbxFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFillMode.Properties.Items.AddRange(new object[] {
            "拉伸",
            "平铺",
            "填充"});
            this.cbxFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxFillMode.TabIndex = 95;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(261, 10);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 14);
            this.labelControl14.TabIndex = 94;
            this.labelControl14.Text = "填充图片：";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(23, 9);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(60, 14);
            this.labelControl15.TabIndex = 93;
            this.labelControl15.Text = "填充类型：";
            // 
            // spinMovRate
            // 
            this.spinMovRate.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinMovRate.Location = new System.Drawing.Point(327, 68);
            this.spinMovRate.Name = "spinMovRate";
            this.spinMovRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMovRate.Properties.MaskSettings.Set("mask", "f1");
            this.spinMovRate.Properties.MaxValue = new decimal(new int[] {
            36000,
            0,
            0,
            65536});
            this.spinMovRate.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinMovRate.Size = new System.Drawing.Size(134, 20);
            this.spinMovRate.TabIndex = 106;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(467, 71);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 107;
            this.labelControl1.Text = "秒";
            // 
            // ImageMaterialCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.spinMovRate);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spinMoveAngle);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.chkMoving);
            this.Controls.Add(this.panelRepeatControl);
            this.Controls.Add(this.pictureFillImgEdit);
            this.Controls.Add(this.cbxFillMode);
            this.Controls.Add(this.labelControl14);
            this.Controls.Add(this.labelControl15);
            this.Name = "ImageMaterialCtrl";
            this.Size = new System.Drawing.Size(500, 97);
            ((System.ComponentModel.ISupportInitialize)(this.spinMoveAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoving.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRepeatControl)).EndInit();
            this.panelRepeatControl.ResumeLayout(false);
            this.panelRepeatControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHorizentalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVerticalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFillImgEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMovRate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinMoveAngle;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.CheckEdit chkMoving;
        private DevExpress.XtraEditors.PanelControl panelRepeatControl;
        private DevExpress.XtraEditors.LabelControl labelFillUnit;
        private DevExpress.XtraEditors.TextEdit txtHorizentalRepeatCount;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelFill;
        private DevExpress.XtraEditors.TextEdit txtVerticalRepeatCount;
        private DevExpress.XtraEditors.PictureEdit pictureFillImgEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.SpinEdit spinMovRate;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
