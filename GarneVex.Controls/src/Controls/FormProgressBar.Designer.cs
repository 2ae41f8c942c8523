namespace GarneVex.Controls
{
    partial class FormProgressBar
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
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.labTitle = new DevExpress.XtraEditors.LabelControl();
            this.labStepInfo = new DevExpress.XtraEditors.LabelControl();
            this.labStep = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl
            // 
            this.progressBarControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarControl.Location = new System.Drawing.Point(10, 50);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.Maximum = 1000;
            this.progressBarControl.Size = new System.Drawing.Size(428, 18);
            this.progressBarControl.TabIndex = 0;
            // 
            // labTitle
            // 
            this.labTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labTitle.Location = new System.Drawing.Point(13, 9);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(24, 14);
            this.labTitle.TabIndex = 2;
            this.labTitle.Text = "Title";
            // 
            // labStepInfo
            // 
            this.labStepInfo.AutoEllipsis = true;
            this.labStepInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labStepInfo.Location = new System.Drawing.Point(12, 29);
            this.labStepInfo.Name = "labStepInfo";
            this.labStepInfo.Size = new System.Drawing.Size(48, 14);
            this.labStepInfo.TabIndex = 3;
            this.labStepInfo.Text = "StepInfo";
            // 
            // labStep
            // 
            this.labStep.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labStep.Location = new System.Drawing.Point(374, 29);
            this.labStep.Name = "labStep";
            this.labStep.Size = new System.Drawing.Size(26, 14);
            this.labStep.TabIndex = 4;
            this.labStep.Text = "Step";
            // 
            // FormProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 78);
            this.ControlBox = false;
            this.Controls.Add(this.labStep);
            this.Controls.Add(this.labStepInfo);
            this.Controls.Add(this.labTitle);
            this.Controls.Add(this.progressBarControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgressBar";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.LabelControl labTitle;
        private DevExpress.XtraEditors.LabelControl labStepInfo;
        private DevExpress.XtraEditors.LabelControl labStep;
    }
}
