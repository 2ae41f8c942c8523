namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    partial class PointRoute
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
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.numUpDownRouteSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.btnSelectLine = new DevExpress.XtraEditors.PictureEdit();
            this.btnDrawLine = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtTime = new DevExpress.XtraEditors.SpinEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.checkclosed = new DevExpress.XtraEditors.CheckEdit();
            this.checkReversed = new DevExpress.XtraEditors.CheckEdit();
            this.checkloop = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownRouteSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDrawLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkclosed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkReversed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkloop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(19, 39);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 14);
            this.label8.TabIndex = 22;
            this.label8.Text = "运动速度:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(153, 39);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(29, 14);
            this.labelControl1.TabIndex = 68;
            this.labelControl1.Text = "Km/h";
            // 
            // numUpDownRouteSpeed
            // 
            this.numUpDownRouteSpeed.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numUpDownRouteSpeed.Location = new System.Drawing.Point(79, 36);
            this.numUpDownRouteSpeed.Name = "numUpDownRouteSpeed";
            this.numUpDownRouteSpeed.Properties.Appearance.Options.UseTextOptions = true;
            this.numUpDownRouteSpeed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numUpDownRouteSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numUpDownRouteSpeed.Properties.IsFloatValue = false;
            this.numUpDownRouteSpeed.Properties.MaskSettings.Set("mask", "N00");
            this.numUpDownRouteSpeed.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numUpDownRouteSpeed.Size = new System.Drawing.Size(68, 20);
            this.numUpDownRouteSpeed.TabIndex = 19;
            // 
            // btnSelectLine
            // 
            this.btnSelectLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectLine.EditValue = global::GarneVex.Features.Properties.Resources.选择线生成动态线;
            this.btnSelectLine.Location = new System.Drawing.Point(408, 36);
            this.btnSelectLine.Name = "btnSelectLine";
            this.btnSelectLine.Properties.AllowFocused = false;
            this.btnSelectLine.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectLine.Properties.Appearance.Options.UseBackColor = true;
            this.btnSelectLine.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSelectLine.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.btnSelectLine.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.btnSelectLine.Size = new System.Drawing.Size(24, 24);
            this.btnSelectLine.TabIndex = 76;
            this.btnSelectLine.ToolTip = "选择轨迹线";
            this.btnSelectLine.Click += new System.EventHandler(this.btnSelectLine_Click);
            // 
            // btnDrawLine
            // 
            this.btnDrawLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrawLine.EditValue = global::GarneVex.Features.Properties.Resources.jixuhuizhi;
            this.btnDrawLine.Location = new System.Drawing.Point(378, 36);
            this.btnDrawLine.Name = "btnDrawLine";
            this.btnDrawLine.Properties.AllowFocused = false;
            this.btnDrawLine.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.btnDrawLine.Properties.Appearance.Options.UseBackColor = true;
            this.btnDrawLine.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnDrawLine.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.btnDrawLine.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.btnDrawLine.Size = new System.Drawing.Size(24, 24);
            this.btnDrawLine.TabIndex = 75;
            this.btnDrawLine.ToolTip = "绘制轨迹线";
            this.btnDrawLine.Click += new System.EventHandler(this.btnDrawLine_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(267, 39);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 74;
            this.labelControl2.Text = "秒";
            // 
            // txtTime
            // 
            this.txtTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtTime.Location = new System.Drawing.Point(191, 36);
            this.txtTime.Name = "txtTime";
            this.txtTime.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtTime.Properties.IsFloatValue = false;
            this.txtTime.Properties.MaskSettings.Set("mask", "d");
            this.txtTime.Properties.MaxValue = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.txtTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtTime.Size = new System.Drawing.Size(70, 20);
            this.txtTime.TabIndex = 73;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.checkclosed);
            this.panelControl1.Controls.Add(this.checkReversed);
            this.panelControl1.Controls.Add(this.checkloop);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.btnSelectLine);
            this.panelControl1.Controls.Add(this.txtTime);
            this.panelControl1.Controls.Add(this.btnDrawLine);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.numUpDownRouteSpeed);
            this.panelControl1.Controls.Add(this.label8);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(443, 64);
            this.panelControl1.TabIndex = 76;
            // 
            // checkclosed
            // 
            this.checkclosed.Location = new System.Drawing.Point(299, 9);
            this.checkclosed.Name = "checkclosed";
            this.checkclosed.Properties.Caption = "闭合运动";
            this.checkclosed.Size = new System.Drawing.Size(70, 20);
            this.checkclosed.TabIndex = 82;
            // 
            // checkReversed
            // 
            this.checkReversed.Location = new System.Drawing.Point(191, 9);
            this.checkReversed.Name = "checkReversed";
            this.checkReversed.Properties.Caption = "反向运动";
            this.checkReversed.Size = new System.Drawing.Size(70, 20);
            this.checkReversed.TabIndex = 81;
            // 
            // checkloop
            // 
            this.checkloop.Location = new System.Drawing.Point(77, 10);
            this.checkloop.Name = "checkloop";
            this.checkloop.Properties.Caption = "重复运动";
            this.checkloop.Size = new System.Drawing.Size(70, 20);
            this.checkloop.TabIndex = 80;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(19, 12);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(52, 14);
            this.labelControl4.TabIndex = 79;
            this.labelControl4.Text = "运动设置:";
            // 
            // panelControl
            // 
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 64);
            this.panelControl.Name = "panelControl";
            this.panelControl.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.panelControl.Size = new System.Drawing.Size(443, 286);
            this.panelControl.TabIndex = 77;
            // 
            // PointRoute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.panelControl1);
            this.Name = "PointRoute";
            this.Size = new System.Drawing.Size(443, 350);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownRouteSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDrawLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkclosed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkReversed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkloop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit numUpDownRouteSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit txtTime;
        private DevExpress.XtraEditors.PictureEdit btnDrawLine;
        private DevExpress.XtraEditors.PictureEdit btnSelectLine;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CheckEdit checkloop;
        private DevExpress.XtraEditors.CheckEdit checkReversed;
        private DevExpress.XtraEditors.CheckEdit checkclosed;
    }
}
