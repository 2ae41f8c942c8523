namespace DalnoLin.Feature.UserControl.Point
{
    partial class CtrlPictureMarkStyleInfo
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.numericUpDownIconScale = new DevExpress.XtraEditors.SpinEdit();
            this.pictureBoxOutlineColor = new DevExpress.XtraEditors.PictureEdit();
            this.pictureBoxTextColor = new DevExpress.XtraEditors.PictureEdit();
            this.comboxFontStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comBoxFontAlign = new DevExpress.XtraEditors.ComboBoxEdit();
            this.numericUpDownTextSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditOutlineWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.checkImgVisible = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabDeafultImgPage = new DevExpress.XtraTab.XtraTabPage();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutlineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTextColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxFontStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFontAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTextSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditOutlineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkImgVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "图标样式：";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(16, 258);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 14);
            this.label12.TabIndex = 24;
            this.label12.Text = "文字字体：";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(205, 258);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 14);
            this.label9.TabIndex = 23;
            this.label9.Text = "文字对齐：";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(205, 290);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 14);
            this.label8.TabIndex = 22;
            this.label8.Text = "文字大小：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 322);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 28;
            this.label3.Text = "轮廓颜色：";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 290);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 14);
            this.label6.TabIndex = 25;
            this.label6.Text = "文字颜色：";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 226);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 29;
            this.label5.Text = "图标大小：";
            // 
            // numericUpDownIconScale
            // 
            this.numericUpDownIconScale.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownIconScale.Location = new System.Drawing.Point(76, 223);
            this.numericUpDownIconScale.Name = "numericUpDownIconScale";
            this.numericUpDownIconScale.Properties.Appearance.Options.UseTextOptions = true;
            this.numericUpDownIconScale.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numericUpDownIconScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownIconScale.Properties.DisplayFormat.FormatString = "f1";
            this.numericUpDownIconScale.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numericUpDownIconScale.Properties.EditFormat.FormatString = "f1";
            this.numericUpDownIconScale.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numericUpDownIconScale.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownIconScale.Properties.MaskSettings.Set("mask", "f1");
            this.numericUpDownIconScale.Size = new System.Drawing.Size(87, 20);
            this.numericUpDownIconScale.TabIndex = 30;
            this.numericUpDownIconScale.ValueChanged += new System.EventHandler(this.numericUpDownIconScale_ValueChanged);
            this.numericUpDownIconScale.EditValueChanged += new System.EventHandler(this.numericUpDownIconScale_EditValueChanged);
            // 
            // pictureBoxOutlineColor
            // 
            this.pictureBoxOutlineColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxOutlineColor.Location = new System.Drawing.Point(76, 320);
            this.pictureBoxOutlineColor.Name = "pictureBoxOutlineColor";
            this.pictureBoxOutlineColor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxOutlineColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxOutlineColor.Properties.NullText = " ";
            this.pictureBoxOutlineColor.Properties.ShowMenu = false;
            this.pictureBoxOutlineColor.Size = new System.Drawing.Size(105, 24);
            this.pictureBoxOutlineColor.TabIndex = 27;
            this.pictureBoxOutlineColor.EditValueChanged += new System.EventHandler(this.pictureBoxOutlineColor_EditValueChanged);
            this.pictureBoxOutlineColor.Click += new System.EventHandler(this.pictureBoxOutlineColor_Click);
            // 
            // pictureBoxTextColor
            // 
            this.pictureBoxTextColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxTextColor.Location = new System.Drawing.Point(76, 288);
            this.pictureBoxTextColor.Name = "pictureBoxTextColor";
            this.pictureBoxTextColor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTextColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxTextColor.Properties.NullText = " ";
            this.pictureBoxTextColor.Properties.ShowMenu = false;
            this.pictureBoxTextColor.Size = new System.Drawing.Size(105, 24);
            this.pictureBoxTextColor.TabIndex = 26;
            this.pictureBoxTextColor.EditValueChanged += new System.EventHandler(this.pictureBoxTextColor_EditValueChanged);
            this.pictureBoxTextColor.Click += new System.EventHandler(this.pictureBoxTextColor_Click);
            // 
            // comboxFontStyle
            // 
            this.comboxFontStyle.Location = new System.Drawing.Point(76, 256);
            this.comboxFontStyle.Name = "comboxFontStyle";
            this.comboxFontStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboxFontStyle.Properties.Items.AddRange(new object[] {
            "黑体",
            "宋体",
            "楷体",
            "隶书",
            "华文仿宋"});
            this.comboxFontStyle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboxFontStyle.Size = new System.Drawing.Size(105, 20);
            this.comboxFontStyle.TabIndex = 21;
            this.comboxFontStyle.SelectedIndexChanged += new System.EventHandler(this.comboxFontStyle_SelectedIndexChanged);
            this.comboxFontStyle.EditValueChanged += new System.EventHandler(this.comboxFontStyle_EditValueChanged);
            // 
            // comBoxFontAlign
            // 
            this.comBoxFontAlign.Location = new System.Drawing.Point(264, 256);
            this.comBoxFontAlign.Name = "comBoxFontAlign";
            this.comBoxFontAlign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxFontAlign.Properties.Items.AddRange(new object[] {
            "左上",
            "中上",
            "右上",
            "左中",
            "中间",
            "右中",
            "左下",
            "中下",
            "右下"});
            this.comBoxFontAlign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxFontAlign.Size = new System.Drawing.Size(105, 20);
            this.comBoxFontAlign.TabIndex = 20;
            this.comBoxFontAlign.SelectedIndexChanged += new System.EventHandler(this.comBoxFontAlign_SelectedIndexChanged);
            // 
            // numericUpDownTextSize
            // 
            this.numericUpDownTextSize.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDownTextSize.Location = new System.Drawing.Point(265, 288);
            this.numericUpDownTextSize.Name = "numericUpDownTextSize";
            this.numericUpDownTextSize.Properties.Appearance.Options.UseTextOptions = true;
            this.numericUpDownTextSize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numericUpDownTextSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownTextSize.Properties.IsFloatValue = false;
            this.numericUpDownTextSize.Properties.MaskSettings.Set("mask", "N00");
            this.numericUpDownTextSize.Size = new System.Drawing.Size(105, 20);
            this.numericUpDownTextSize.TabIndex = 19;
            this.numericUpDownTextSize.ValueChanged += new System.EventHandler(this.numericUpDownTextSize_ValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(205, 322);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 31;
            this.labelControl2.Text = "轮廓宽度：";
            // 
            // spinEditOutlineWidth
            // 
            this.spinEditOutlineWidth.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.spinEditOutlineWidth.Location = new System.Drawing.Point(265, 320);
            this.spinEditOutlineWidth.Name = "spinEditOutlineWidth";
            this.spinEditOutlineWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditOutlineWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditOutlineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditOutlineWidth.Properties.IsFloatValue = false;
            this.spinEditOutlineWidth.Properties.MaskSettings.Set("mask", "N00");
            this.spinEditOutlineWidth.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinEditOutlineWidth.Size = new System.Drawing.Size(105, 20);
            this.spinEditOutlineWidth.TabIndex = 32;
            this.spinEditOutlineWidth.ValueChanged += new System.EventHandler(this.spinEditOutlineWidth_ValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(167, 226);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 33;
            this.labelControl3.Text = "倍";
            // 
            // checkImgVisible
            // 
            this.checkImgVisible.Location = new System.Drawing.Point(205, 226);
            this.checkImgVisible.Name = "checkImgVisible";
            this.checkImgVisible.Properties.Caption = "不显示图标";
            this.checkImgVisible.Size = new System.Drawing.Size(97, 20);
            this.checkImgVisible.TabIndex = 35;
            this.checkImgVisible.CheckedChanged += new System.EventHandler(this.checkImgVisible_CheckedChanged);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(76, 6);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabDeafultImgPage;
            this.xtraTabControl1.Size = new System.Drawing.Size(294, 202);
            this.xtraTabControl1.TabIndex = 36;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabDeafultImgPage});
            // 
            // xtraTabDeafultImgPage
            // 
            this.xtraTabDeafultImgPage.Name = "xtraTabDeafultImgPage";
            this.xtraTabDeafultImgPage.Size = new System.Drawing.Size(292, 176);
            this.xtraTabDeafultImgPage.Text = "默认图标";
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // CtrlPictureMarkStyleInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.checkImgVisible);
            this.Controls.Add(this.numericUpDownTextSize);
            this.Controls.Add(this.spinEditOutlineWidth);
            this.Controls.Add(this.numericUpDownIconScale);
            this.Controls.Add(this.pictureBoxOutlineColor);
            this.Controls.Add(this.pictureBoxTextColor);
            this.Controls.Add(this.comboxFontStyle);
            this.Controls.Add(this.comBoxFontAlign);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.labelControl1);
            this.Name = "CtrlPictureMarkStyleInfo";
            this.Size = new System.Drawing.Size(386, 354);
            this.Load += new System.EventHandler(this.CtrlMarkStyleInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutlineColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTextColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxFontStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFontAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTextSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditOutlineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkImgVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboxFontStyle;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.ComboBoxEdit comBoxFontAlign;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.SpinEdit numericUpDownTextSize;
        private DevExpress.XtraEditors.PictureEdit pictureBoxOutlineColor;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.PictureEdit pictureBoxTextColor;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.SpinEdit numericUpDownIconScale;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditOutlineWidth;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit checkImgVisible;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabDeafultImgPage;
        private DevExpress.Utils.ToolTipController toolTipController1;
    }
}
