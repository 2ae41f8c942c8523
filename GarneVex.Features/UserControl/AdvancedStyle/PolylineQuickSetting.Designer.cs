namespace GarneVex.Features.UserControl.AdvancedStyle
{
    partial class PolylineQuickSetting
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditLineWidth = new DevExpress.XtraEditors.SpinEdit();
            this.colorLinePickEdit = new CustomColorPickEdit();
            this.numFontsize = new DevExpress.XtraEditors.SpinEdit();
            this.colorBackPickEdit = new CustomColorPickEdit();
            this.checklabel = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorLinePickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorBackPickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checklabel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "颜色";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(86, 10);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "线宽";
            // 
            // spinEditLineWidth
            // 
            this.spinEditLineWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditLineWidth.Location = new System.Drawing.Point(120, 7);
            this.spinEditLineWidth.Name = "spinEditLineWidth";
            this.spinEditLineWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditLineWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.spinEditLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditLineWidth.Properties.IsFloatValue = false;
            this.spinEditLineWidth.Properties.MaskSettings.Set("mask", "N00");
            this.spinEditLineWidth.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinEditLineWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditLineWidth.Size = new System.Drawing.Size(54, 20);
            this.spinEditLineWidth.TabIndex = 5;
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorLinePickEdit.Location = new System.Drawing.Point(30, 7);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorLinePickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorLinePickEdit.Size = new System.Drawing.Size(48, 20);
            this.colorLinePickEdit.TabIndex = 8;
            // 
            // numFontsize
            // 
            this.numFontsize.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numFontsize.Location = new System.Drawing.Point(393, 7);
            this.numFontsize.Name = "numFontsize";
            this.numFontsize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numFontsize.Size = new System.Drawing.Size(56, 20);
            this.numFontsize.TabIndex = 11;
            // 
            // colorBackPickEdit
            // 
            this.colorBackPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorBackPickEdit.Location = new System.Drawing.Point(309, 7);
            this.colorBackPickEdit.Name = "colorBackPickEdit";
            this.colorBackPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorBackPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorBackPickEdit.Size = new System.Drawing.Size(47, 20);
            this.colorBackPickEdit.TabIndex = 12;
            // 
            // checklabel
            // 
            this.checklabel.Location = new System.Drawing.Point(259, 7);
            this.checklabel.Name = "checklabel";
            this.checklabel.Properties.Caption = "名称";
            this.checklabel.Size = new System.Drawing.Size(75, 20);
            this.checklabel.TabIndex = 15;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(361, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(24, 14);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "字号";
            // 
            // PolylineQuickSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorBackPickEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.checklabel);
            this.Controls.Add(this.numFontsize);
            this.Controls.Add(this.colorLinePickEdit);
            this.Controls.Add(this.spinEditLineWidth);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Name = "PolylineQuickSetting";
            this.Size = new System.Drawing.Size(487, 35);
            this.Load += new System.EventHandler(this.PntQuickSettingStylePnl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorLinePickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorBackPickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checklabel.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinEditLineWidth;
        private CustomColorPickEdit colorLinePickEdit;
        private DevExpress.XtraEditors.SpinEdit numFontsize;
        private CustomColorPickEdit colorBackPickEdit;
        private DevExpress.XtraEditors.CheckEdit checklabel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
