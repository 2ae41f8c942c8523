namespace DalnoLin.Feature.UserControl.AdvancedStyle
{
    partial class PolylineQuickSettingStylePnl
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
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cbxLineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colorLinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorLinePickEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "颜色：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(168, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "线宽：";
            // 
            // spinEditLineWidth
            // 
            this.spinEditLineWidth.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditLineWidth.Location = new System.Drawing.Point(210, 10);
            this.spinEditLineWidth.Name = "spinEditLineWidth";
            this.spinEditLineWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditLineWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditLineWidth.Properties.IsFloatValue = false;
            this.spinEditLineWidth.Properties.MaskSettings.Set("mask", "N00");
            this.spinEditLineWidth.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinEditLineWidth.Size = new System.Drawing.Size(102, 20);
            this.spinEditLineWidth.TabIndex = 5;
            this.spinEditLineWidth.EditValueChanged += new System.EventHandler(this.spinEditOutlineWidth_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(336, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "线型：";
            // 
            // cbxLineType
            // 
            this.cbxLineType.EditValue = "实线";
            this.cbxLineType.Location = new System.Drawing.Point(378, 10);
            this.cbxLineType.Name = "cbxLineType";
            this.cbxLineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxLineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.cbxLineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbxLineType.Size = new System.Drawing.Size(102, 20);
            this.cbxLineType.TabIndex = 7;
            this.cbxLineType.SelectedIndexChanged += new System.EventHandler(this.cbxLineType_SelectedIndexChanged);
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorLinePickEdit.Location = new System.Drawing.Point(42, 10);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorLinePickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorLinePickEdit.Size = new System.Drawing.Size(102, 20);
            this.colorLinePickEdit.TabIndex = 8;
            this.colorLinePickEdit.EditValueChanged += new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            // 
            // PolylineQuickSettingStylePnl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorLinePickEdit);
            this.Controls.Add(this.cbxLineType);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spinEditLineWidth);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Name = "PolylineQuickSettingStylePnl";
            this.Size = new System.Drawing.Size(487, 43);
            this.Load += new System.EventHandler(this.PntQuickSettingStylePnl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorLinePickEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinEditLineWidth;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cbxLineType;
        private CustomColorPickEdit colorLinePickEdit;
    }
}
