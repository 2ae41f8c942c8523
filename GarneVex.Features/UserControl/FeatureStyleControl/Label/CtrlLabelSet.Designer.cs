namespace GarneVex.Features.UserControl.FeatureStyleControl.Label
{
    partial class CtrlLabelSet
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comBoxFontAlign = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboxFontStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.numYMargin = new DevExpress.XtraEditors.SpinEdit();
            this.numFontsize = new DevExpress.XtraEditors.SpinEdit();
            this.numXMargin = new DevExpress.XtraEditors.SpinEdit();
            this.cbxFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelBackColor = new DevExpress.XtraEditors.LabelControl();
            this.picEditBackImg = new DevExpress.XtraEditors.PictureEdit();
            this.colorBackColorPickEdit = new CustomColorPickControl();
            this.colorFontPickEdit = new CustomColorPickControl();
            this.popupContainerEdit1 = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFontAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxFontStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEditBackImg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(262, 43);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 62;
            this.labelControl1.Text = "对齐方式：";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(262, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 14);
            this.label12.TabIndex = 59;
            this.label12.Text = "文本字体：";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(262, 79);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 14);
            this.labelControl7.TabIndex = 54;
            this.labelControl7.Text = "上下边距：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(14, 79);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 53;
            this.labelControl5.Text = "左右边距：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 43);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 52;
            this.labelControl3.Text = "文字颜色：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 7);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 51;
            this.labelControl2.Text = "文字大小：";
            // 
            // comBoxFontAlign
            // 
            this.comBoxFontAlign.EditValue = "居中";
            this.comBoxFontAlign.Location = new System.Drawing.Point(332, 41);
            this.comBoxFontAlign.Name = "comBoxFontAlign";
            this.comBoxFontAlign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxFontAlign.Properties.Items.AddRange(new object[] {
            "左下",
            "左中",
            "左上",
            "中下",
            "居中",
            "中上",
            "右下",
            "右中",
            "右上"});
            this.comBoxFontAlign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxFontAlign.Size = new System.Drawing.Size(154, 20);
            this.comBoxFontAlign.TabIndex = 60;
            // 
            // comboxFontStyle
            // 
            this.comboxFontStyle.EditValue = "黑体";
            this.comboxFontStyle.Location = new System.Drawing.Point(332, 4);
            this.comboxFontStyle.Name = "comboxFontStyle";
            this.comboxFontStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboxFontStyle.Properties.Items.AddRange(new object[] {
            "雅黑",
            "新宋体",
            "黑体",
            "宋体",
            "楷体",
            "华文仿宋"});
            this.comboxFontStyle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboxFontStyle.Size = new System.Drawing.Size(154, 20);
            this.comboxFontStyle.TabIndex = 58;
            // 
            // numYMargin
            // 
            this.numYMargin.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numYMargin.Location = new System.Drawing.Point(332, 77);
            this.numYMargin.Margin = new System.Windows.Forms.Padding(4);
            this.numYMargin.Name = "numYMargin";
            this.numYMargin.Properties.Appearance.Options.UseTextOptions = true;
            this.numYMargin.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numYMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numYMargin.Properties.IsFloatValue = false;
            this.numYMargin.Properties.MaskSettings.Set("mask", "N00");
            this.numYMargin.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numYMargin.Size = new System.Drawing.Size(154, 20);
            this.numYMargin.TabIndex = 57;
            // 
            // numFontsize
            // 
            this.numFontsize.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numFontsize.Location = new System.Drawing.Point(84, 5);
            this.numFontsize.Margin = new System.Windows.Forms.Padding(4);
            this.numFontsize.Name = "numFontsize";
            this.numFontsize.Properties.Appearance.Options.UseTextOptions = true;
            this.numFontsize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numFontsize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numFontsize.Properties.IsFloatValue = false;
            this.numFontsize.Properties.MaskSettings.Set("mask", "N00");
            this.numFontsize.Properties.MaxValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numFontsize.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numFontsize.Size = new System.Drawing.Size(154, 20);
            this.numFontsize.TabIndex = 56;
            // 
            // numXMargin
            // 
            this.numXMargin.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numXMargin.Location = new System.Drawing.Point(84, 77);
            this.numXMargin.Margin = new System.Windows.Forms.Padding(4);
            this.numXMargin.Name = "numXMargin";
            this.numXMargin.Properties.Appearance.Options.UseTextOptions = true;
            this.numXMargin.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numXMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numXMargin.Properties.IsFloatValue = false;
            this.numXMargin.Properties.MaskSettings.Set("mask", "N00");
            this.numXMargin.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numXMargin.Size = new System.Drawing.Size(154, 20);
            this.numXMargin.TabIndex = 55;
            // 
            // cbxFillMode
            // 
            this.cbxFillMode.EditValue = "纯色填充";
            this.cbxFillMode.Location = new System.Drawing.Point(84, 113);
            this.cbxFillMode.Name = "cbxFillMode";
            this.cbxFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFillMode.Properties.Items.AddRange(new object[] {
            "纯色填充",
            "图片填充"});
            this.cbxFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxFillMode.TabIndex = 65;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(14, 115);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 66;
            this.labelControl16.Text = "填充方式：";
            // 
            // labelBackColor
            // 
            this.labelBackColor.Location = new System.Drawing.Point(262, 115);
            this.labelBackColor.Name = "labelBackColor";
            this.labelBackColor.Size = new System.Drawing.Size(60, 14);
            this.labelBackColor.TabIndex = 67;
            this.labelBackColor.Text = "背景颜色：";
            // 
            // picEditBackImg
            // 
            this.picEditBackImg.EditValue = global::GarneVex.Features.Properties.Resources.标签背景默认图;
            this.picEditBackImg.Location = new System.Drawing.Point(332, 116);
            this.picEditBackImg.Name = "picEditBackImg";
            this.picEditBackImg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picEditBackImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.picEditBackImg.Size = new System.Drawing.Size(122, 56);
            this.picEditBackImg.TabIndex = 69;
            this.picEditBackImg.Visible = false;
            // 
            // colorBackColorPickEdit
            // 
            this.colorBackColorPickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorBackColorPickEdit.Location = new System.Drawing.Point(332, 114);
            this.colorBackColorPickEdit.Name = "colorBackColorPickEdit";
            this.colorBackColorPickEdit.Size = new System.Drawing.Size(154, 24);
            this.colorBackColorPickEdit.TabIndex = 68;
            // 
            // colorFontPickEdit
            // 
            this.colorFontPickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorFontPickEdit.Location = new System.Drawing.Point(84, 40);
            this.colorFontPickEdit.Name = "colorFontPickEdit";
            this.colorFontPickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorFontPickEdit.TabIndex = 61;
            // 
            // popupContainerEdit1
            // 
            this.popupContainerEdit1.Location = new System.Drawing.Point(455, 148);
            this.popupContainerEdit1.Name = "popupContainerEdit1";
            this.popupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.popupContainerEdit1.Size = new System.Drawing.Size(28, 20);
            this.popupContainerEdit1.TabIndex = 70;
            this.popupContainerEdit1.Visible = false;
            // 
            // CtrlLabelSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerEdit1);
            this.Controls.Add(this.picEditBackImg);
            this.Controls.Add(this.colorBackColorPickEdit);
            this.Controls.Add(this.labelBackColor);
            this.Controls.Add(this.cbxFillMode);
            this.Controls.Add(this.labelControl16);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.colorFontPickEdit);
            this.Controls.Add(this.comBoxFontAlign);
            this.Controls.Add(this.comboxFontStyle);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.numYMargin);
            this.Controls.Add(this.numFontsize);
            this.Controls.Add(this.numXMargin);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Name = "CtrlLabelSet";
            this.Size = new System.Drawing.Size(500, 177);
            this.Load += new System.EventHandler(this.CtrlLabelSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFontAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxFontStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEditBackImg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private CustomColorPickControl colorFontPickEdit;
        private DevExpress.XtraEditors.ComboBoxEdit comBoxFontAlign;
        private DevExpress.XtraEditors.ComboBoxEdit comboxFontStyle;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.SpinEdit numYMargin;
        private DevExpress.XtraEditors.SpinEdit numFontsize;
        private DevExpress.XtraEditors.SpinEdit numXMargin;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cbxFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private CustomColorPickControl colorBackColorPickEdit;
        private DevExpress.XtraEditors.LabelControl labelBackColor;
        private DevExpress.XtraEditors.PictureEdit picEditBackImg;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit1;
    }
}
