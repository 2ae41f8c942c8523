namespace GarneVex.Features.UserControl.AdvancedStyle.Point
{
    partial class PntQuickSettingStylePnl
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
            this.chkImageVisible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelIconControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkImageVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelIconControl)).BeginInit();
            this.SuspendLayout();
            // 
            // chkImageVisible
            // 
            this.chkImageVisible.Location = new System.Drawing.Point(0, 10);
            this.chkImageVisible.Name = "chkImageVisible";
            this.chkImageVisible.Properties.Caption = "显示图标";
            this.chkImageVisible.Size = new System.Drawing.Size(93, 20);
            this.chkImageVisible.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(104, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "图标路径：";
            // 
            // panelIconControl
            // 
            this.panelIconControl.Location = new System.Drawing.Point(174, 10);
            this.panelIconControl.Name = "panelIconControl";
            this.panelIconControl.Size = new System.Drawing.Size(48, 24);
            this.panelIconControl.TabIndex = 3;
            // 
            // PntQuickSettingStylePnl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelIconControl);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.chkImageVisible);
            this.Name = "PntQuickSettingStylePnl";
            this.Size = new System.Drawing.Size(390, 40);
            this.Load += new System.EventHandler(this.PntQuickSettingStylePnl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkImageVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelIconControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.CheckEdit chkImageVisible;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelIconControl;
    }
}
