namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmExtractPoint
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtKml = new DevExpress.XtraEditors.TextEdit();
            this.txtLfp = new DevExpress.XtraEditors.TextEdit();
            this.btnKml = new DevExpress.XtraEditors.SimpleButton();
            this.btnLfp = new DevExpress.XtraEditors.SimpleButton();
            this.btncancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnsure = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.txtSavePath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtKml.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLfp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSavePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(58, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "图层KML：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 66);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "提取模型：";
            // 
            // txtKml
            // 
            this.txtKml.Location = new System.Drawing.Point(80, 24);
            this.txtKml.Name = "txtKml";
            this.txtKml.Properties.ReadOnly = true;
            this.txtKml.Size = new System.Drawing.Size(329, 20);
            this.txtKml.TabIndex = 2;
            // 
            // txtLfp
            // 
            this.txtLfp.Location = new System.Drawing.Point(80, 60);
            this.txtLfp.Name = "txtLfp";
            this.txtLfp.Properties.ReadOnly = true;
            this.txtLfp.Size = new System.Drawing.Size(329, 20);
            this.txtLfp.TabIndex = 3;
            // 
            // btnKml
            // 
            this.btnKml.Location = new System.Drawing.Point(424, 23);
            this.btnKml.Name = "btnKml";
            this.btnKml.Size = new System.Drawing.Size(60, 23);
            this.btnKml.TabIndex = 4;
            this.btnKml.Text = "选择";
            this.btnKml.Click += new System.EventHandler(this.btnKml_Click);
            // 
            // btnLfp
            // 
            this.btnLfp.Location = new System.Drawing.Point(424, 59);
            this.btnLfp.Name = "btnLfp";
            this.btnLfp.Size = new System.Drawing.Size(60, 23);
            this.btnLfp.TabIndex = 5;
            this.btnLfp.Text = "选择";
            this.btnLfp.Click += new System.EventHandler(this.btnLfp_Click);
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(424, 128);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(60, 23);
            this.btncancel.TabIndex = 8;
            this.btncancel.Text = "取消";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnsure
            // 
            this.btnsure.Location = new System.Drawing.Point(349, 128);
            this.btnsure.Name = "btnsure";
            this.btnsure.Size = new System.Drawing.Size(60, 23);
            this.btnsure.TabIndex = 7;
            this.btnsure.Text = "确定";
            this.btnsure.Click += new System.EventHandler(this.btnsure_Click);
            // 
            // progressBarControl
            // 
            this.progressBarControl.Location = new System.Drawing.Point(16, 130);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new System.Drawing.Size(310, 21);
            this.progressBarControl.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(424, 95);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "选择";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtSavePath
            // 
            this.txtSavePath.Location = new System.Drawing.Point(80, 96);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Properties.ReadOnly = true;
            this.txtSavePath.Size = new System.Drawing.Size(329, 20);
            this.txtSavePath.TabIndex = 11;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 102);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "保存地址：";
            // 
            // FrmExtractPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(498, 160);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtSavePath);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnsure);
            this.Controls.Add(this.btnLfp);
            this.Controls.Add(this.btnKml);
            this.Controls.Add(this.txtLfp);
            this.Controls.Add(this.txtKml);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmExtractPoint";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "提取高程点";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmExtractPoint_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtKml.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLfp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSavePath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtKml;
        private DevExpress.XtraEditors.TextEdit txtLfp;
        private DevExpress.XtraEditors.SimpleButton btnKml;
        private DevExpress.XtraEditors.SimpleButton btnLfp;
        private DevExpress.XtraEditors.SimpleButton btncancel;
        private DevExpress.XtraEditors.SimpleButton btnsure;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.TextEdit txtSavePath;
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
