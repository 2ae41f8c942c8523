namespace DalnoLin.Feature.UserControl.AdvancedStyle
{
    partial class DynamicPolylineQuickSettingStylePnl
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
            this.colorLinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickEdit();
            this.colorArrowPickEdit = new DalnoLin.Feature.UserControl.CustomColorPickEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.colorLinePickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorArrowPickEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "线颜色：";
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorLinePickEdit.Location = new System.Drawing.Point(56, 10);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorLinePickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorLinePickEdit.Size = new System.Drawing.Size(110, 20);
            this.colorLinePickEdit.TabIndex = 1;
            this.colorLinePickEdit.EditValueChanged += new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            // 
            // colorArrowPickEdit
            // 
            this.colorArrowPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorArrowPickEdit.Location = new System.Drawing.Point(260, 10);
            this.colorArrowPickEdit.Name = "colorArrowPickEdit";
            this.colorArrowPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorArrowPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorArrowPickEdit.Size = new System.Drawing.Size(110, 20);
            this.colorArrowPickEdit.TabIndex = 2;
            this.colorArrowPickEdit.EditValueChanged += new System.EventHandler(this.colorArrowPickEdit_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(190, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "箭头颜色：";
            // 
            // DynamicPolylineQuickSettingStylePnl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.colorArrowPickEdit);
            this.Controls.Add(this.colorLinePickEdit);
            this.Controls.Add(this.labelControl1);
            this.Name = "DynamicPolylineQuickSettingStylePnl";
            this.Size = new System.Drawing.Size(390, 43);
            this.Load += new System.EventHandler(this.PntQuickSettingStylePnl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.colorLinePickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorArrowPickEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private CustomColorPickEdit colorLinePickEdit;
        private CustomColorPickEdit colorArrowPickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
