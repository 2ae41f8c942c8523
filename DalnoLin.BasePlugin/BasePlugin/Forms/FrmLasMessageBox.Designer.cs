namespace DalnoLin.BasePlugin.Forms
{
	partial class FrmLasMessageBox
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
			this.lblMessage = new DevExpress.XtraEditors.LabelControl();
			this.btnCustom = new DevExpress.XtraEditors.SimpleButton();
			this.btnRepross = new DevExpress.XtraEditors.SimpleButton();
			this.btnloadAll = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Appearance.Options.UseTextOptions = true;
			this.lblMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblMessage.Location = new System.Drawing.Point(22, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(218, 41);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "已选择的数据中，包含5个数据处理结果已存在，是否直接加载？";
			// 
			// btnCustom
			// 
			this.btnCustom.ImageOptions.Image = global::DalnoLin.BasePlugin.Properties.Resources.help_circle;
			this.btnCustom.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.btnCustom.Location = new System.Drawing.Point(22, 131);
			this.btnCustom.Name = "btnCustom";
			this.btnCustom.Size = new System.Drawing.Size(211, 23);
			this.btnCustom.TabIndex = 1;
			this.btnCustom.Text = "让我决定每个文件";
			this.btnCustom.ToolTip = "决定每个文件已存在的数据结果是否需要直接加载";
			this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
			// 
			// btnRepross
			// 
			this.btnRepross.Location = new System.Drawing.Point(22, 100);
			this.btnRepross.Name = "btnRepross";
			this.btnRepross.Size = new System.Drawing.Size(211, 23);
			this.btnRepross.TabIndex = 2;
			this.btnRepross.Text = "全部重新处理";
			this.btnRepross.Click += new System.EventHandler(this.btnRepross_Click);
			// 
			// btnloadAll
			// 
			this.btnloadAll.Location = new System.Drawing.Point(22, 69);
			this.btnloadAll.Name = "btnloadAll";
			this.btnloadAll.Size = new System.Drawing.Size(211, 23);
			this.btnloadAll.TabIndex = 3;
			this.btnloadAll.Text = "全部直接加载";
			this.btnloadAll.Click += new System.EventHandler(this.btnloadAll_Click);
			// 
			// FrmLasMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(255, 178);
			this.Controls.Add(this.btnloadAll);
			this.Controls.Add(this.btnRepross);
			this.Controls.Add(this.btnCustom);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.IconOptions.ShowIcon = false;
			this.Name = "FrmLasMessageBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "点云数据导入";
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.LabelControl lblMessage;
		private DevExpress.XtraEditors.SimpleButton btnCustom;
		private DevExpress.XtraEditors.SimpleButton btnRepross;
		private DevExpress.XtraEditors.SimpleButton btnloadAll;

	}
}
