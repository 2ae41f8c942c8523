namespace GarneVex.Authentication
{
    partial class FrmAddDataMsg
    {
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
            this.btnContract = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnBuy = new GarneVex.Controls.UserControl.CustomColorButton();
            this.SuspendLayout();
            // 
            // btnContract
            // 
            this.btnContract.Location = new System.Drawing.Point(111, 44);
            this.btnContract.Name = "btnContract";
            this.btnContract.Size = new System.Drawing.Size(71, 24);
            this.btnContract.TabIndex = 7;
            this.btnContract.Text = "联系客服";
            this.btnContract.Click += new System.EventHandler(this.btnContract_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(28, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(143, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "如需加载CAD数据请点击：";
            // 
            // btnBuy
            // 
            this.btnBuy.Location = new System.Drawing.Point(38, 44);
            this.btnBuy.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(65, 24);
            this.btnBuy.TabIndex = 6;
            this.btnBuy.Text = "购买会员";
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            // 
            // FrmAddDataMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(221, 94);
            this.Controls.Add(this.btnContract);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmAddDataMsg";
            this.ShowInTaskbar = false;
            this.Text = "提示";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnContract;
        private GarneVex.Controls.UserControl.CustomColorButton btnBuy;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
