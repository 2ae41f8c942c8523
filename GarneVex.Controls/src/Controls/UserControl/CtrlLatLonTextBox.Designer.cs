namespace GarneVex.Controls.UserControl
{
    partial class CtrlLatLonTextBox
    {
        private System.ComponentModel.IContainer components = null;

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
            this.texttwoDu = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.texttwoFen = new DevExpress.XtraEditors.TextEdit();
            this.textthreeFen = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textthreeMiao = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textthreeDu = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.textPlane = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtOneDu = new DevExpress.XtraEditors.TextEdit();
            this.panelPlane = new DevExpress.XtraEditors.PanelControl();
            this.panelDuFenMiao = new DevExpress.XtraEditors.PanelControl();
            this.panelDuFen = new DevExpress.XtraEditors.PanelControl();
            this.panelSmallNumber = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.texttwoDu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.texttwoFen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textthreeFen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textthreeMiao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textthreeDu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPlane.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOneDu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPlane)).BeginInit();
            this.panelPlane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDuFenMiao)).BeginInit();
            this.panelDuFenMiao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDuFen)).BeginInit();
            this.panelDuFen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSmallNumber)).BeginInit();
            this.panelSmallNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // texttwoDu
            // 
            this.texttwoDu.Location = new System.Drawing.Point(1, 3);
            this.texttwoDu.Margin = new System.Windows.Forms.Padding(4);
            this.texttwoDu.Name = "texttwoDu";
            this.texttwoDu.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.texttwoDu.Properties.MaskSettings.Set("mask", "d");
            this.texttwoDu.Size = new System.Drawing.Size(60, 20);
            this.texttwoDu.TabIndex = 0;
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl6.Location = new System.Drawing.Point(232, 4);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(6, 14);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "°";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Location = new System.Drawing.Point(232, 5);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(4, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "′";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(62, 2);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(7, 24);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "°";
            // 
            // texttwoFen
            // 
            this.texttwoFen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.texttwoFen.Location = new System.Drawing.Point(74, 3);
            this.texttwoFen.Margin = new System.Windows.Forms.Padding(4);
            this.texttwoFen.Name = "texttwoFen";
            this.texttwoFen.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.texttwoFen.Properties.MaskSettings.Set("mask", "f7");
            this.texttwoFen.Size = new System.Drawing.Size(154, 20);
            this.texttwoFen.TabIndex = 1;
            // 
            // textthreeFen
            // 
            this.textthreeFen.Location = new System.Drawing.Point(74, 4);
            this.textthreeFen.Margin = new System.Windows.Forms.Padding(4);
            this.textthreeFen.Name = "textthreeFen";
            this.textthreeFen.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textthreeFen.Properties.MaskSettings.Set("mask", "d");
            this.textthreeFen.Size = new System.Drawing.Size(60, 20);
            this.textthreeFen.TabIndex = 10;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl5.Location = new System.Drawing.Point(231, 2);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(6, 14);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "″";
            // 
            // textthreeMiao
            // 
            this.textthreeMiao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textthreeMiao.Location = new System.Drawing.Point(150, 4);
            this.textthreeMiao.Margin = new System.Windows.Forms.Padding(4);
            this.textthreeMiao.Name = "textthreeMiao";
            this.textthreeMiao.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textthreeMiao.Properties.MaskSettings.Set("mask", "f6");
            this.textthreeMiao.Size = new System.Drawing.Size(78, 20);
            this.textthreeMiao.TabIndex = 8;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Location = new System.Drawing.Point(62, 2);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(14, 24);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "°";
            // 
            // textthreeDu
            // 
            this.textthreeDu.Location = new System.Drawing.Point(1, 4);
            this.textthreeDu.Margin = new System.Windows.Forms.Padding(4);
            this.textthreeDu.Name = "textthreeDu";
            this.textthreeDu.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textthreeDu.Properties.MaskSettings.Set("mask", "d");
            this.textthreeDu.Size = new System.Drawing.Size(60, 20);
            this.textthreeDu.TabIndex = 4;
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Location = new System.Drawing.Point(233, 6);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 3;
            this.labelControl7.Text = "米";
            // 
            // textPlane
            // 
            this.textPlane.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textPlane.Location = new System.Drawing.Point(0, 3);
            this.textPlane.Margin = new System.Windows.Forms.Padding(4);
            this.textPlane.Name = "textPlane";
            this.textPlane.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textPlane.Properties.MaskSettings.Set("mask", "f3");
            this.textPlane.Size = new System.Drawing.Size(227, 20);
            this.textPlane.TabIndex = 2;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(138, 4);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(4, 14);
            this.labelControl8.TabIndex = 11;
            this.labelControl8.Text = "′";
            // 
            // txtOneDu
            // 
            this.txtOneDu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOneDu.Location = new System.Drawing.Point(0, 4);
            this.txtOneDu.Margin = new System.Windows.Forms.Padding(4);
            this.txtOneDu.Name = "txtOneDu";
            this.txtOneDu.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtOneDu.Properties.MaskSettings.Set("mask", "f9");
            this.txtOneDu.Size = new System.Drawing.Size(228, 20);
            this.txtOneDu.TabIndex = 2;
            // 
            // panelPlane
            // 
            this.panelPlane.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPlane.Controls.Add(this.labelControl7);
            this.panelPlane.Controls.Add(this.textPlane);
            this.panelPlane.Location = new System.Drawing.Point(15, 135);
            this.panelPlane.Margin = new System.Windows.Forms.Padding(4);
            this.panelPlane.Name = "panelPlane";
            this.panelPlane.Size = new System.Drawing.Size(247, 28);
            this.panelPlane.TabIndex = 9;
            // 
            // panelDuFenMiao
            // 
            this.panelDuFenMiao.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDuFenMiao.Controls.Add(this.labelControl8);
            this.panelDuFenMiao.Controls.Add(this.textthreeFen);
            this.panelDuFenMiao.Controls.Add(this.labelControl5);
            this.panelDuFenMiao.Controls.Add(this.textthreeMiao);
            this.panelDuFenMiao.Controls.Add(this.labelControl4);
            this.panelDuFenMiao.Controls.Add(this.textthreeDu);
            this.panelDuFenMiao.Location = new System.Drawing.Point(14, 94);
            this.panelDuFenMiao.Margin = new System.Windows.Forms.Padding(4);
            this.panelDuFenMiao.Name = "panelDuFenMiao";
            this.panelDuFenMiao.Size = new System.Drawing.Size(247, 28);
            this.panelDuFenMiao.TabIndex = 8;
            // 
            // panelDuFen
            // 
            this.panelDuFen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDuFen.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDuFen.Controls.Add(this.labelControl2);
            this.panelDuFen.Controls.Add(this.labelControl1);
            this.panelDuFen.Controls.Add(this.texttwoFen);
            this.panelDuFen.Controls.Add(this.texttwoDu);
            this.panelDuFen.Location = new System.Drawing.Point(14, 54);
            this.panelDuFen.Margin = new System.Windows.Forms.Padding(4);
            this.panelDuFen.Name = "panelDuFen";
            this.panelDuFen.Size = new System.Drawing.Size(247, 28);
            this.panelDuFen.TabIndex = 7;
            // 
            // panelSmallNumber
            // 
            this.panelSmallNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelSmallNumber.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSmallNumber.Controls.Add(this.labelControl6);
            this.panelSmallNumber.Controls.Add(this.txtOneDu);
            this.panelSmallNumber.Location = new System.Drawing.Point(14, 14);
            this.panelSmallNumber.Margin = new System.Windows.Forms.Padding(4);
            this.panelSmallNumber.Name = "panelSmallNumber";
            this.panelSmallNumber.Size = new System.Drawing.Size(247, 28);
            this.panelSmallNumber.TabIndex = 6;
            // 
            // CtrlLatLonTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPlane);
            this.Controls.Add(this.panelDuFenMiao);
            this.Controls.Add(this.panelDuFen);
            this.Controls.Add(this.panelSmallNumber);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlLatLonTextBox";
            this.Size = new System.Drawing.Size(281, 184);
            ((System.ComponentModel.ISupportInitialize)(this.texttwoDu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.texttwoFen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textthreeFen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textthreeMiao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textthreeDu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPlane.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOneDu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPlane)).EndInit();
            this.panelPlane.ResumeLayout(false);
            this.panelPlane.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDuFenMiao)).EndInit();
            this.panelDuFenMiao.ResumeLayout(false);
            this.panelDuFenMiao.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDuFen)).EndInit();
            this.panelDuFen.ResumeLayout(false);
            this.panelDuFen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSmallNumber)).EndInit();
            this.panelSmallNumber.ResumeLayout(false);
            this.panelSmallNumber.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.TextEdit texttwoDu;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit texttwoFen;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textthreeDu;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textthreeMiao;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit textPlane;
        private DevExpress.XtraEditors.TextEdit textthreeFen;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtOneDu;
        private DevExpress.XtraEditors.PanelControl panelPlane;
        private DevExpress.XtraEditors.PanelControl panelDuFenMiao;
        private DevExpress.XtraEditors.PanelControl panelDuFen;
        private DevExpress.XtraEditors.PanelControl panelSmallNumber;
    }
}
