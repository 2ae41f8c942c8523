namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmCreateCADCmd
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

        #region 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCopyCmd = new DevExpress.XtraEditors.SimpleButton();
            this.txtCADCmd = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCADCmd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCopyCmd
            // 
            this.btnCopyCmd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyCmd.Location = new System.Drawing.Point(354, 443);
            this.btnCopyCmd.Name = "btnCopyCmd";
            this.btnCopyCmd.Size = new System.Drawing.Size(70, 27);
            this.btnCopyCmd.TabIndex = 44;
            this.btnCopyCmd.Text = "复制";
            this.btnCopyCmd.Click += new System.EventHandler(this.btnCopyCmd_Click);
            // 
            // txtCADCmd
            // 
            this.txtCADCmd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCADCmd.Location = new System.Drawing.Point(6, 7);
            this.txtCADCmd.Name = "txtCADCmd";
            this.txtCADCmd.Size = new System.Drawing.Size(418, 425);
            this.txtCADCmd.TabIndex = 52;
            // 
            // FrmCreateCADCmd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(430, 482);
            this.Controls.Add(this.btnCopyCmd);
            this.Controls.Add(this.txtCADCmd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmCreateCADCmd";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "生成CAD绘图命令";
            this.Load += new System.EventHandler(this.FrmCreateCADCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtCADCmd.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton btnCopyCmd;
        private DevExpress.XtraEditors.MemoEdit txtCADCmd;
    }
}
