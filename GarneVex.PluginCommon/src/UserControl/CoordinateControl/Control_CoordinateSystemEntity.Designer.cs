namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    partial class Control_CoordinateSystemEntity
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
			this.groupControlDesc = new DevExpress.XtraEditors.GroupControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.memoEditDesc = new DevExpress.XtraEditors.MemoEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.textEditName = new DevExpress.XtraEditors.TextEdit();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.groupControlDesc)).BeginInit();
			this.groupControlDesc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEditDesc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControlDesc
			// 
			this.groupControlDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.groupControlDesc.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.groupControlDesc.Appearance.Options.UseBackColor = true;
			this.groupControlDesc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.groupControlDesc.Controls.Add(this.labelControl1);
			this.groupControlDesc.Controls.Add(this.memoEditDesc);
			this.groupControlDesc.Location = new System.Drawing.Point(0, 485);
			this.groupControlDesc.Name = "groupControlDesc";
			this.groupControlDesc.Size = new System.Drawing.Size(523, 115);
			this.groupControlDesc.TabIndex = 43;
			this.groupControlDesc.Text = "groupControl6";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(3, 4);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(72, 14);
			this.labelControl1.TabIndex = 5;
			this.labelControl1.Text = "坐标系描述：";
			// 
			// memoEditDesc
			// 
			this.memoEditDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.memoEditDesc.Location = new System.Drawing.Point(0, 29);
			this.memoEditDesc.Name = "memoEditDesc";
			this.memoEditDesc.Properties.MaxLength = 200;
			this.memoEditDesc.Size = new System.Drawing.Size(523, 84);
			this.memoEditDesc.TabIndex = 0;
			this.memoEditDesc.EditValueChanged += new System.EventHandler(this.memoEditDesc_EditValueChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(3, 9);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(36, 14);
			this.labelControl2.TabIndex = 44;
			this.labelControl2.Text = "名称：";
			// 
			// textEditName
			// 
			this.textEditName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textEditName.EditValue = "";
			this.textEditName.Location = new System.Drawing.Point(53, 7);
			this.textEditName.Name = "textEditName";
			this.textEditName.Properties.DisplayFormat.FormatString = "F2";
			this.textEditName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.textEditName.Properties.EditFormat.FormatString = "F2";
			this.textEditName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.textEditName.Properties.EditValueChangedDelay = 1;
			this.textEditName.Properties.Mask.EditMask = "[^*|\\\\:\\\"<>?/]+";
			this.textEditName.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEditName.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.textEditName.Properties.MaxLength = 128;
			this.textEditName.Properties.ValidateOnEnterKey = true;
			this.textEditName.Size = new System.Drawing.Size(470, 20);
			this.textEditName.TabIndex = 45;
			this.textEditName.EditValueChanged += new System.EventHandler(this.textEditName_EditValueChanged);
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.groupControl1.Location = new System.Drawing.Point(0, 41);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(523, 436);
			this.groupControl1.TabIndex = 46;
			this.groupControl1.Text = "groupControl1";
			// 
			// Control_CoordinateSystemEntity
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.textEditName);
			this.Controls.Add(this.groupControlDesc);
			this.Controls.Add(this.groupControl1);
			this.Name = "Control_CoordinateSystemEntity";
			this.Size = new System.Drawing.Size(523, 600);
			this.Load += new System.EventHandler(this.Control_CoordinateSystemEntity_Load);
			((System.ComponentModel.ISupportInitialize)(this.groupControlDesc)).EndInit();
			this.groupControlDesc.ResumeLayout(false);
			this.groupControlDesc.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEditDesc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControlDesc;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit memoEditDesc;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
