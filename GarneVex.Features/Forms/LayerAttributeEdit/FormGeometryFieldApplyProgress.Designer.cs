namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    partial class FormGeometryFieldApplyProgress
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.PanelControl panelStatusRow;
        private DevExpress.XtraEditors.PanelControl panelSpinnerHost;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanelSpinner;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private DevExpress.XtraEditors.PanelControl panelEtaHost;
        private DevExpress.XtraEditors.LabelControl labelEta;
        private DevExpress.XtraEditors.PanelControl panelControlFooter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutFooter;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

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
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelStatusRow = new DevExpress.XtraEditors.PanelControl();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.panelSpinnerHost = new DevExpress.XtraEditors.PanelControl();
            this.progressPanelSpinner = new DevExpress.XtraWaitForm.ProgressPanel();
            this.panelEtaHost = new DevExpress.XtraEditors.PanelControl();
            this.labelEta = new DevExpress.XtraEditors.LabelControl();
            this.panelControlFooter = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutFooter = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelStatusRow)).BeginInit();
            this.panelStatusRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSpinnerHost)).BeginInit();
            this.panelSpinnerHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelEtaHost)).BeginInit();
            this.panelEtaHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.panelControlFooter.SuspendLayout();
            this.tableLayoutFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutMain
            // 
            this.tableLayoutMain.ColumnCount = 1;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.Controls.Add(this.progressBarControl, 0, 0);
            this.tableLayoutMain.Controls.Add(this.panelStatusRow, 0, 1);
            this.tableLayoutMain.Controls.Add(this.panelControlFooter, 0, 2);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.Padding = new System.Windows.Forms.Padding(16, 10, 16, 8);
            this.tableLayoutMain.RowCount = 3;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutMain.Size = new System.Drawing.Size(384, 142);
            this.tableLayoutMain.TabIndex = 0;
            // 
            // progressBarControl
            // 
            this.progressBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarControl.Location = new System.Drawing.Point(19, 13);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Size = new System.Drawing.Size(346, 18);
            this.progressBarControl.TabIndex = 0;
            this.progressBarControl.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl_CustomDisplayText);
            // 
            // panelStatusRow
            // 
            this.panelStatusRow.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelStatusRow.Controls.Add(this.labelStatus);
            this.panelStatusRow.Controls.Add(this.panelSpinnerHost);
            this.panelStatusRow.Controls.Add(this.panelEtaHost);
            this.panelStatusRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStatusRow.Location = new System.Drawing.Point(19, 37);
            this.panelStatusRow.Name = "panelStatusRow";
            this.panelStatusRow.Size = new System.Drawing.Size(346, 44);
            this.panelStatusRow.TabIndex = 1;
            // 
            // labelStatus
            // 
            this.labelStatus.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelStatus.Appearance.Options.UseForeColor = true;
            this.labelStatus.Appearance.Options.UseTextOptions = true;
            this.labelStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.Location = new System.Drawing.Point(50, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.labelStatus.Size = new System.Drawing.Size(66, 44);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.Text = "正在计算...";
            // 
            // panelSpinnerHost
            // 
            this.panelSpinnerHost.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSpinnerHost.Controls.Add(this.progressPanelSpinner);
            this.panelSpinnerHost.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSpinnerHost.Location = new System.Drawing.Point(0, 0);
            this.panelSpinnerHost.Name = "panelSpinnerHost";
            this.panelSpinnerHost.Size = new System.Drawing.Size(50, 44);
            this.panelSpinnerHost.TabIndex = 0;
            // 
            // progressPanelSpinner
            // 
            this.progressPanelSpinner.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanelSpinner.Appearance.Options.UseBackColor = true;
            this.progressPanelSpinner.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressPanelSpinner.Caption = "";
            this.progressPanelSpinner.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressPanelSpinner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressPanelSpinner.Location = new System.Drawing.Point(0, 0);
            this.progressPanelSpinner.Name = "progressPanelSpinner";
            this.progressPanelSpinner.ShowCaption = false;
            this.progressPanelSpinner.ShowDescription = false;
            this.progressPanelSpinner.Size = new System.Drawing.Size(50, 44);
            this.progressPanelSpinner.TabIndex = 0;
            this.progressPanelSpinner.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
            // 
            // panelEtaHost
            // 
            this.panelEtaHost.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelEtaHost.Controls.Add(this.labelEta);
            this.panelEtaHost.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEtaHost.Location = new System.Drawing.Point(116, 0);
            this.panelEtaHost.MinimumSize = new System.Drawing.Size(230, 0);
            this.panelEtaHost.Name = "panelEtaHost";
            this.panelEtaHost.Size = new System.Drawing.Size(230, 44);
            this.panelEtaHost.TabIndex = 2;
            // 
            // labelEta
            // 
            this.labelEta.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelEta.Appearance.Options.UseForeColor = true;
            this.labelEta.Appearance.Options.UseTextOptions = true;
            this.labelEta.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelEta.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelEta.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelEta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEta.Location = new System.Drawing.Point(0, 0);
            this.labelEta.Name = "labelEta";
            this.labelEta.Size = new System.Drawing.Size(230, 44);
            this.labelEta.TabIndex = 0;
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFooter.Controls.Add(this.tableLayoutFooter);
            this.panelControlFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlFooter.Location = new System.Drawing.Point(19, 87);
            this.panelControlFooter.Name = "panelControlFooter";
            this.panelControlFooter.Size = new System.Drawing.Size(346, 47);
            this.panelControlFooter.TabIndex = 2;
            // 
            // tableLayoutFooter
            // 
            this.tableLayoutFooter.ColumnCount = 3;
            this.tableLayoutFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutFooter.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutFooter.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutFooter.Name = "tableLayoutFooter";
            this.tableLayoutFooter.RowCount = 1;
            this.tableLayoutFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutFooter.Size = new System.Drawing.Size(346, 47);
            this.tableLayoutFooter.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.AutoSize = false;
            this.btnCancel.Location = new System.Drawing.Point(123, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.btnCancel.MinimumSize = new System.Drawing.Size(100, 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 26);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormGeometryFieldApplyProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 142);
            this.Controls.Add(this.tableLayoutMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGeometryFieldApplyProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "正在执行...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGeometryFieldApplyProgress_FormClosing);
            this.tableLayoutMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelStatusRow)).EndInit();
            this.panelStatusRow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSpinnerHost)).EndInit();
            this.panelSpinnerHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelEtaHost)).EndInit();
            this.panelEtaHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.panelControlFooter.ResumeLayout(false);
            this.tableLayoutFooter.ResumeLayout(false);
            this.tableLayoutFooter.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
