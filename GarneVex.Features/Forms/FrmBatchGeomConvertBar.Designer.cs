namespace GarneVex.Features.Forms
{
    partial class FrmBatchGeomConvertBar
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblFeatures = new DevExpress.XtraEditors.LabelControl();
            this.progressFeatures = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressFeatures.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFeatures
            // 
            this.lblFeatures.Appearance.Options.UseTextOptions = true;
            this.lblFeatures.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblFeatures.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFeatures.Location = new System.Drawing.Point(105, 12);
            this.lblFeatures.Name = "lblFeatures";
            this.lblFeatures.Size = new System.Drawing.Size(236, 14);
            this.lblFeatures.TabIndex = 5;
            this.lblFeatures.Text = "0/0";
            // 
            // progressFeatures
            // 
            this.progressFeatures.Location = new System.Drawing.Point(22, 32);
            this.progressFeatures.Name = "progressFeatures";
            this.progressFeatures.Size = new System.Drawing.Size(319, 18);
            this.progressFeatures.TabIndex = 4;
            // 
            // FrmBatchGeomConvertBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 75);
            this.Controls.Add(this.lblFeatures);
            this.Controls.Add(this.progressFeatures);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBatchGeomConvertBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "转换中";
            this.Load += new System.EventHandler(this.FrmBatchGeomConvertBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressFeatures.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblFeatures;
        private DevExpress.XtraEditors.ProgressBarControl progressFeatures;
    }
}
