namespace GarneVex.DataImport.Forms
{
    partial class FrmLasMessageBox
    {
        /// <summary>
        /// 设计器所需的变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改此方法中的内容。
        /// </summary>
        private void InitializeComponent()
        {
            lblMessage = new DevExpress.XtraEditors.LabelControl();
            btnCustom = new DevExpress.XtraEditors.SimpleButton();
            btnRepross = new DevExpress.XtraEditors.SimpleButton();
            btnloadAll = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Appearance.Options.UseTextOptions = true;
            lblMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            lblMessage.Location = new System.Drawing.Point(22, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new System.Drawing.Size(218, 41);
            lblMessage.TabIndex = 0;
            lblMessage.Text = "已选择的数据中，包含5个数据处理结果已存在，是否直接加载？";
            // 
            // btnCustom
            // 
            btnCustom.ImageOptions.Image = Properties.Resources.help_circle;
            btnCustom.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightTop;
            btnCustom.Location = new System.Drawing.Point(22, 131);
            btnCustom.Name = "btnCustom";
            btnCustom.Size = new System.Drawing.Size(211, 23);
            btnCustom.TabIndex = 1;
            btnCustom.Text = "让我决定每个文件";
            btnCustom.ToolTip = "决定每个文件已存在的数据结果是否需要直接加载";
            btnCustom.Click += btnCustom_Click;
            // 
            // btnRepross
            // 
            btnRepross.Location = new System.Drawing.Point(22, 100);
            btnRepross.Name = "btnRepross";
            btnRepross.Size = new System.Drawing.Size(211, 23);
            btnRepross.TabIndex = 2;
            btnRepross.Text = "全部重新处理";
            btnRepross.Click += btnRepross_Click;
            // 
            // btnloadAll
            // 
            btnloadAll.Location = new System.Drawing.Point(22, 69);
            btnloadAll.Name = "btnloadAll";
            btnloadAll.Size = new System.Drawing.Size(211, 23);
            btnloadAll.TabIndex = 3;
            btnloadAll.Text = "全部直接加载";
            btnloadAll.Click += btnloadAll_Click;
            // 
            // FrmLasMessageBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(255, 178);
            Controls.Add(btnloadAll);
            Controls.Add(btnRepross);
            Controls.Add(btnCustom);
            Controls.Add(lblMessage);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            IconOptions.ShowIcon = false;
            Name = "FrmLasMessageBox";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "点云数据导入";
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraEditors.SimpleButton btnCustom;
        private DevExpress.XtraEditors.SimpleButton btnRepross;
        private DevExpress.XtraEditors.SimpleButton btnloadAll;
    }
}
