namespace GarneVex.Features.Forms
{
    partial class FrmKmlToTpkg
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtImprot = new DevExpress.XtraEditors.TextEdit();
            this.txtTpkg = new DevExpress.XtraEditors.TextEdit();
            this.btnSelectkml = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelecttpkg = new DevExpress.XtraEditors.SimpleButton();
            this.btnexcute = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtImprot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTpkg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(43, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "要转换的矢量";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(43, 64);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "转换成的矢量";
            // 
            // txtImprot
            // 
            this.txtImprot.Location = new System.Drawing.Point(133, 22);
            this.txtImprot.Name = "txtImprot";
            this.txtImprot.Properties.ReadOnly = true;
            this.txtImprot.Size = new System.Drawing.Size(383, 20);
            this.txtImprot.TabIndex = 2;
            // 
            // txtTpkg
            // 
            this.txtTpkg.Location = new System.Drawing.Point(133, 61);
            this.txtTpkg.Name = "txtTpkg";
            this.txtTpkg.Properties.ReadOnly = true;
            this.txtTpkg.Size = new System.Drawing.Size(383, 20);
            this.txtTpkg.TabIndex = 3;
            // 
            // btnSelectkml
            // 
            this.btnSelectkml.Location = new System.Drawing.Point(522, 21);
            this.btnSelectkml.Name = "btnSelectkml";
            this.btnSelectkml.Size = new System.Drawing.Size(75, 23);
            this.btnSelectkml.TabIndex = 4;
            this.btnSelectkml.Text = "...";
            this.btnSelectkml.Click += new System.EventHandler(this.btnSelectkml_Click);
            // 
            // btnSelecttpkg
            // 
            this.btnSelecttpkg.Location = new System.Drawing.Point(522, 60);
            this.btnSelecttpkg.Name = "btnSelecttpkg";
            this.btnSelecttpkg.Size = new System.Drawing.Size(75, 23);
            this.btnSelecttpkg.TabIndex = 5;
            this.btnSelecttpkg.Text = "...";
            this.btnSelecttpkg.Click += new System.EventHandler(this.btnSelecttpkg_Click);
            // 
            // btnexcute
            // 
            this.btnexcute.Location = new System.Drawing.Point(441, 104);
            this.btnexcute.Name = "btnexcute";
            this.btnexcute.Size = new System.Drawing.Size(75, 23);
            this.btnexcute.TabIndex = 6;
            this.btnexcute.Text = "执行";
            this.btnexcute.Click += new System.EventHandler(this.btnexcute_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(522, 104);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(75, 23);
            this.simpleButton4.TabIndex = 7;
            this.simpleButton4.Text = "退出";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // progressBarControl
            // 
            this.progressBarControl.Location = new System.Drawing.Point(43, 107);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Size = new System.Drawing.Size(380, 18);
            this.progressBarControl.TabIndex = 8;
            // 
            // FrmKmlToTpkg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(637, 149);
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.btnexcute);
            this.Controls.Add(this.btnSelecttpkg);
            this.Controls.Add(this.btnSelectkml);
            this.Controls.Add(this.txtTpkg);
            this.Controls.Add(this.txtImprot);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmKmlToTpkg";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "矢量格式转换tpkg";
            this.Load += new System.EventHandler(this.FrmKmlToTpkg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtImprot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTpkg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtImprot;
        private DevExpress.XtraEditors.TextEdit txtTpkg;
        private DevExpress.XtraEditors.SimpleButton btnSelectkml;
        private DevExpress.XtraEditors.SimpleButton btnSelecttpkg;
        private DevExpress.XtraEditors.SimpleButton btnexcute;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
    }
}
