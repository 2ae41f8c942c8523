
namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.StrokePolyline
{
    partial class CtrlStrokePolylineStylePage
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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtOutlineW = new DevExpress.XtraEditors.SpinEdit();
            this.txtlineW = new DevExpress.XtraEditors.SpinEdit();
            this.colorOutLinePickEdit = new CustomColorPickControl();
            this.colorLinePickEdit = new CustomColorPickControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutlineW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlineW.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.txtOutlineW);
            this.groupControl1.Controls.Add(this.txtlineW);
            this.groupControl1.Controls.Add(this.colorOutLinePickEdit);
            this.groupControl1.Controls.Add(this.colorLinePickEdit);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl18);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(10, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(496, 100);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "线样式";
            // 
            // txtOutlineW
            // 
            this.txtOutlineW.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtOutlineW.Location = new System.Drawing.Point(306, 65);
            this.txtOutlineW.Name = "txtOutlineW";
            this.txtOutlineW.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOutlineW.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOutlineW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtOutlineW.Properties.IsFloatValue = false;
            this.txtOutlineW.Properties.MaskSettings.Set("mask", "N00");
            this.txtOutlineW.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtOutlineW.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtOutlineW.Size = new System.Drawing.Size(155, 20);
            this.txtOutlineW.TabIndex = 51;
            // 
            // txtlineW
            // 
            this.txtlineW.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtlineW.Location = new System.Drawing.Point(306, 35);
            this.txtlineW.Name = "txtlineW";
            this.txtlineW.Properties.Appearance.Options.UseTextOptions = true;
            this.txtlineW.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtlineW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtlineW.Properties.IsFloatValue = false;
            this.txtlineW.Properties.MaskSettings.Set("mask", "N00");
            this.txtlineW.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtlineW.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtlineW.Size = new System.Drawing.Size(155, 20);
            this.txtlineW.TabIndex = 4;
            // 
            // colorOutLinePickEdit
            // 
            this.colorOutLinePickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorOutLinePickEdit.Location = new System.Drawing.Point(70, 68);
            this.colorOutLinePickEdit.Name = "colorOutLinePickEdit";
            this.colorOutLinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorOutLinePickEdit.TabIndex = 50;
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorLinePickEdit.Location = new System.Drawing.Point(70, 34);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorLinePickEdit.TabIndex = 49;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(245, 68);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 46;
            this.labelControl2.Text = "轮廓宽度：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(13, 68);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 44;
            this.labelControl3.Text = "轮廓颜色：";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(245, 38);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(60, 14);
            this.labelControl18.TabIndex = 43;
            this.labelControl18.Text = "标线线宽：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 41;
            this.labelControl1.Text = "标线颜色：";
            // 
            // CtrlStrokePolylineStylePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "CtrlStrokePolylineStylePage";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(516, 452);
            this.Load += new System.EventHandler(this.CtrlStrokePolylineStylePage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutlineW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlineW.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private CustomColorPickControl colorOutLinePickEdit;
        private CustomColorPickControl colorLinePickEdit;
        private DevExpress.XtraEditors.SpinEdit txtlineW;
        private DevExpress.XtraEditors.SpinEdit txtOutlineW;
    }
}
