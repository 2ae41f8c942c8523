namespace DalnoLin.Feature.Forms
{
    partial class FrmIconSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIconSelect));
            this.txtIconPath = new DevExpress.XtraEditors.TextEdit();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.AddAutoMarker = new DevExpress.XtraEditors.SimpleButton();
            this.btnNoMarker = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.btnAddKind = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtIconPath
            // 
            this.txtIconPath.Location = new System.Drawing.Point(96, 27);
            this.txtIconPath.Name = "txtIconPath";
            this.txtIconPath.Size = new System.Drawing.Size(428, 22);
            this.txtIconPath.TabIndex = 1;
            this.txtIconPath.TextChanged += new System.EventHandler(this.TxtIconPathOnTextChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(7, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // AddAutoMarker
            // 
            this.AddAutoMarker.Location = new System.Drawing.Point(6, 406);
            this.AddAutoMarker.Name = "AddAutoMarker";
            this.AddAutoMarker.Size = new System.Drawing.Size(101, 27);
            this.AddAutoMarker.TabIndex = 4;
            this.AddAutoMarker.Text = "添加自定义图标";
            this.AddAutoMarker.Click += new System.EventHandler(this.AddAutoMarker_Click);
            // 
            // btnNoMarker
            // 
            this.btnNoMarker.Location = new System.Drawing.Point(191, 406);
            this.btnNoMarker.Name = "btnNoMarker";
            this.btnNoMarker.Size = new System.Drawing.Size(70, 27);
            this.btnNoMarker.TabIndex = 5;
            this.btnNoMarker.Text = "无图标";
            this.btnNoMarker.Click += new System.EventHandler(this.btnNoMarker_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(378, 406);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 27);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(454, 406);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 27);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(5, 77);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(521, 323);
            this.tabControl1.TabIndex = 8;
            this.tabControl1.Visible = false;
            // 
            // btnAddKind
            // 
            this.btnAddKind.Location = new System.Drawing.Point(267, 406);
            this.btnAddKind.Name = "btnAddKind";
            this.btnAddKind.Size = new System.Drawing.Size(70, 27);
            this.btnAddKind.TabIndex = 4;
            this.btnAddKind.Text = "添加分类";
            this.btnAddKind.Visible = false;
            this.btnAddKind.Click += new System.EventHandler(this.btnAddKind_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(115, 406);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(70, 27);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除图标";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(513, 296);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常用";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // FrmIconSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 440);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnNoMarker);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAddKind);
            this.Controls.Add(this.AddAutoMarker);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txtIconPath);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmIconSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "图标";
            this.Load += new System.EventHandler(this.FrmIconSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.TextEdit txtIconPath;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.SimpleButton AddAutoMarker;
        private DevExpress.XtraEditors.SimpleButton btnNoMarker;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private DevExpress.XtraEditors.SimpleButton btnAddKind;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private System.Windows.Forms.TabPage tabPage1;
    }
}
