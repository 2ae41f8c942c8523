
namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.StrokePolyline
{
    partial class StrokePolylineQuickSettingStylePnl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.colorLinePickEdit = new CustomColorPickEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.colorOutLinePickEdit = new CustomColorPickEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtlineW = new DevExpress.XtraEditors.SpinEdit();
            this.txtOutlineW = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.colorLinePickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorOutLinePickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlineW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutlineW.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorLinePickEdit.Location = new System.Drawing.Point(63, 13);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorLinePickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorLinePickEdit.Size = new System.Drawing.Size(48, 20);
            this.colorLinePickEdit.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(4, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "标线颜色：";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(119, 15);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(60, 14);
            this.labelControl18.TabIndex = 34;
            this.labelControl18.Text = "标线线宽：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(349, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 38;
            this.labelControl2.Text = "轮廓宽度：";
            // 
            // colorOutLinePickEdit
            // 
            this.colorOutLinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorOutLinePickEdit.Location = new System.Drawing.Point(293, 13);
            this.colorOutLinePickEdit.Name = "colorOutLinePickEdit";
            this.colorOutLinePickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorOutLinePickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorOutLinePickEdit.Size = new System.Drawing.Size(48, 20);
            this.colorOutLinePickEdit.TabIndex = 37;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(234, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 36;
            this.labelControl3.Text = "轮廓颜色：";
            // 
            // txtlineW
            // 
            this.txtlineW.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtlineW.Location = new System.Drawing.Point(173, 13);
            this.txtlineW.Name = "txtlineW";
            this.txtlineW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtlineW.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.txtlineW.Size = new System.Drawing.Size(46, 20);
            this.txtlineW.TabIndex = 39;
            // 
            // txtOutlineW
            // 
            this.txtOutlineW.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtOutlineW.Location = new System.Drawing.Point(415, 13);
            this.txtOutlineW.Name = "txtOutlineW";
            this.txtOutlineW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtOutlineW.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.txtOutlineW.Size = new System.Drawing.Size(46, 20);
            this.txtOutlineW.TabIndex = 40;
            // 
            // StrokePolylineQuickSettingStylePnl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtOutlineW);
            this.Controls.Add(this.txtlineW);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.colorOutLinePickEdit);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl18);
            this.Controls.Add(this.colorLinePickEdit);
            this.Controls.Add(this.labelControl1);
            this.Name = "StrokePolylineQuickSettingStylePnl";
            this.Size = new System.Drawing.Size(480, 43);
            this.Load += new System.EventHandler(this.StrokePolylineQuickSettingStylePnl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.colorLinePickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorOutLinePickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlineW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutlineW.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CustomColorPickEdit colorLinePickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private CustomColorPickEdit colorOutLinePickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit txtlineW;
        private DevExpress.XtraEditors.SpinEdit txtOutlineW;
    }
}
