namespace DalnoLin.Feature.UserControl.AdvancedStyle
{
    partial class PolygonQuickSettingStylePnl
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
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.colorOutlinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickEdit();
            this.colorFillPickEdit = new DalnoLin.Feature.UserControl.CustomColorPickEdit();
            ((System.ComponentModel.ISupportInitialize)(this.colorOutlinePickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorFillPickEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "填充色：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(182, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "轮廓色：";
            // 
            // colorOutlinePickEdit
            // 
            this.colorOutlinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorOutlinePickEdit.Location = new System.Drawing.Point(238, 10);
            this.colorOutlinePickEdit.Name = "colorOutlinePickEdit";
            this.colorOutlinePickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorOutlinePickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorOutlinePickEdit.Size = new System.Drawing.Size(102, 20);
            this.colorOutlinePickEdit.TabIndex = 2;
            this.colorOutlinePickEdit.EditValueChanged += new System.EventHandler(this.colorPickEdit_EditValueChanged);
            // 
            // colorFillPickEdit
            // 
            this.colorFillPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorFillPickEdit.Location = new System.Drawing.Point(56, 10);
            this.colorFillPickEdit.Name = "colorFillPickEdit";
            this.colorFillPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorFillPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorFillPickEdit.Size = new System.Drawing.Size(102, 20);
            this.colorFillPickEdit.TabIndex = 3;
            this.colorFillPickEdit.EditValueChanged += new System.EventHandler(this.colorPickEdit_EditValueChanged);
            // 
            // PolygonQuickSettingStylePnl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorFillPickEdit);
            this.Controls.Add(this.colorOutlinePickEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "PolygonQuickSettingStylePnl";
            this.Size = new System.Drawing.Size(390, 43);
            this.Load += new System.EventHandler(this.PntQuickSettingStylePnl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.colorOutlinePickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorFillPickEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private CustomColorPickEdit colorOutlinePickEdit;
        private CustomColorPickEdit colorFillPickEdit;
    }
}
