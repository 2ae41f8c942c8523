namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon.Material
{
    partial class TxWaterMaterialCtrl
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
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
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.spinDirection = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(237, 15);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(6, 14);
            this.labelControl21.TabIndex = 96;
            this.labelControl21.Text = "°";
            // 
            // spinDirection
            // 
            this.spinDirection.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinDirection.Location = new System.Drawing.Point(87, 12);
            this.spinDirection.Name = "spinDirection";
            this.spinDirection.Properties.Appearance.Options.UseTextOptions = true;
            this.spinDirection.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinDirection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinDirection.Properties.EditValueChangedDelay = 10;
            this.spinDirection.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spinDirection.Properties.MaskSettings.Set("mask", "d");
            this.spinDirection.Properties.MaxLength = 3;
            this.spinDirection.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinDirection.Size = new System.Drawing.Size(145, 20);
            this.spinDirection.TabIndex = 95;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(23, 15);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(60, 14);
            this.labelControl20.TabIndex = 94;
            this.labelControl20.Text = "水流方向：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(473, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 99;
            this.labelControl1.Text = "米";
            // 
            // spinSize
            // 
            this.spinSize.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinSize.Location = new System.Drawing.Point(325, 12);
            this.spinSize.Name = "spinSize";
            this.spinSize.Properties.Appearance.Options.UseTextOptions = true;
            this.spinSize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSize.Properties.EditValueChangedDelay = 10;
            this.spinSize.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spinSize.Properties.MaskSettings.Set("mask", "d");
            this.spinSize.Properties.MaxLength = 3;
            this.spinSize.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinSize.Size = new System.Drawing.Size(145, 20);
            this.spinSize.TabIndex = 98;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(261, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 97;
            this.labelControl2.Text = "波纹宽度：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(210, 48);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(29, 14);
            this.labelControl3.TabIndex = 102;
            this.labelControl3.Text = "Km/h";
            // 
            // spinSpeed
            // 
            this.spinSpeed.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinSpeed.Location = new System.Drawing.Point(87, 45);
            this.spinSpeed.Name = "spinSpeed";
            this.spinSpeed.Properties.Appearance.Options.UseTextOptions = true;
            this.spinSpeed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSpeed.Properties.EditValueChangedDelay = 10;
            this.spinSpeed.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spinSpeed.Properties.MaskSettings.Set("mask", "d");
            this.spinSpeed.Properties.MaxLength = 3;
            this.spinSpeed.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinSpeed.Size = new System.Drawing.Size(120, 20);
            this.spinSpeed.TabIndex = 101;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(23, 48);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 100;
            this.labelControl4.Text = "波纹速度：";
            // 
            // TxWaterMaterialCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.spinSpeed);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.spinSize);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl21);
            this.Controls.Add(this.spinDirection);
            this.Controls.Add(this.labelControl20);
            this.Name = "WaterMaterialCtrl";
            this.Size = new System.Drawing.Size(500, 72);
            ((System.ComponentModel.ISupportInitialize)(this.spinDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeed.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.SpinEdit spinDirection;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spinSize;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
