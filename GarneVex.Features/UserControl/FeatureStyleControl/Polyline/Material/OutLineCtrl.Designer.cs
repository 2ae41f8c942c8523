namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    partial class OutLineCtrl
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
            this.colorOutLinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtOutlineW = new DevExpress.XtraEditors.SpinEdit();
            this.colorLinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinLIneWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutlineW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // colorOutLinePickEdit
            // 
            this.colorOutLinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorOutLinePickEdit.Location = new System.Drawing.Point(326, 38);
            this.colorOutLinePickEdit.Name = "colorOutLinePickEdit";
            this.colorOutLinePickEdit.Size = new System.Drawing.Size(154, 24);
            this.colorOutLinePickEdit.TabIndex = 58;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(261, 40);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 56;
            this.labelControl3.Text = "描边颜色：";
            // 
            // txtOutlineW
            // 
            this.txtOutlineW.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtOutlineW.Location = new System.Drawing.Point(87, 38);
            this.txtOutlineW.Name = "txtOutlineW";
            this.txtOutlineW.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOutlineW.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtOutlineW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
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
            this.txtOutlineW.TabIndex = 59;
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorLinePickEdit.Location = new System.Drawing.Point(326, 5);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorLinePickEdit.TabIndex = 55;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(23, 40);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 57;
            this.labelControl2.Text = "描边宽度：";
            // 
            // spinLIneWidthEdit
            // 
            this.spinLIneWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Location = new System.Drawing.Point(87, 5);
            this.spinLIneWidthEdit.Name = "spinLIneWidthEdit";
            this.spinLIneWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinLIneWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.spinLIneWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.spinLIneWidthEdit.Properties.IsFloatValue = false;
            this.spinLIneWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinLIneWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Size = new System.Drawing.Size(154, 20);
            this.spinLIneWidthEdit.TabIndex = 53;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(47, 7);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 14);
            this.labelControl7.TabIndex = 54;
            this.labelControl7.Text = "线宽：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(273, 7);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 52;
            this.labelControl4.Text = "线颜色：";
            // 
            // OutLineCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorOutLinePickEdit);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtOutlineW);
            this.Controls.Add(this.colorLinePickEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spinLIneWidthEdit);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl4);
            this.Name = "OutLineCtrl";
            this.Size = new System.Drawing.Size(500, 65);
            ((System.ComponentModel.ISupportInitialize)(this.txtOutlineW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarneVex.Features.UserControl.CustomColorPickControl colorOutLinePickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit txtOutlineW;
        private GarneVex.Features.UserControl.CustomColorPickControl colorLinePickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinLIneWidthEdit;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
