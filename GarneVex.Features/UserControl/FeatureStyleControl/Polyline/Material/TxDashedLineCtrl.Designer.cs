namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
	partial class TxDashedLineCtrl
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
			this.colorLinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
			this.spinLIneWidthEdit = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.txtdashlength = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.dashTrueFalse = new GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material.TxDashTrueFalse();
			((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtdashlength.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// colorLinePickEdit
			// 
			this.colorLinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.colorLinePickEdit.Location = new System.Drawing.Point(326, 5);
			this.colorLinePickEdit.Name = "colorLinePickEdit";
			this.colorLinePickEdit.Size = new System.Drawing.Size(160, 24);
			this.colorLinePickEdit.TabIndex = 14;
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
			this.spinLIneWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.spinLIneWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinLIneWidthEdit.Properties.IsFloatValue = false;
			this.spinLIneWidthEdit.Properties.Mask.EditMask = "N00";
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
			this.spinLIneWidthEdit.TabIndex = 12;
			// 
			// labelControl7
			// 
			this.labelControl7.Location = new System.Drawing.Point(47, 7);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(36, 14);
			this.labelControl7.TabIndex = 13;
			this.labelControl7.Text = "线宽：";
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(273, 7);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(48, 14);
			this.labelControl4.TabIndex = 11;
			this.labelControl4.Text = "线颜色：";
			// 
			// txtdashlength
			// 
			this.txtdashlength.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtdashlength.Location = new System.Drawing.Point(87, 38);
			this.txtdashlength.Name = "txtdashlength";
			this.txtdashlength.Properties.Appearance.Options.UseTextOptions = true;
			this.txtdashlength.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtdashlength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.txtdashlength.Properties.IsFloatValue = false;
			this.txtdashlength.Properties.Mask.EditMask = "d";
			this.txtdashlength.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.txtdashlength.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtdashlength.Size = new System.Drawing.Size(155, 20);
			this.txtdashlength.TabIndex = 61;
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(23, 40);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(60, 14);
			this.labelControl2.TabIndex = 60;
			this.labelControl2.Text = "模板长度：";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(261, 40);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(60, 14);
			this.labelControl1.TabIndex = 62;
			this.labelControl1.Text = "虚线模板：";
			// 
			// dashTrueFalse
			// 
			this.dashTrueFalse.DashPattern = ((ushort)(0));
			this.dashTrueFalse.Location = new System.Drawing.Point(327, 43);
			this.dashTrueFalse.Name = "dashTrueFalse";
			this.dashTrueFalse.Size = new System.Drawing.Size(160, 10);
			this.dashTrueFalse.TabIndex = 63;
			// 
			// DashedLineCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dashTrueFalse);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.txtdashlength);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.colorLinePickEdit);
			this.Controls.Add(this.spinLIneWidthEdit);
			this.Controls.Add(this.labelControl7);
			this.Controls.Add(this.labelControl4);
			this.Name = "DashedLineCtrl";
			this.Size = new System.Drawing.Size(500, 65);
			((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtdashlength.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
