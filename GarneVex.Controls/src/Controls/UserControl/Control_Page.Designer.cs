namespace GarneVex.Controls.UserControl
{
    partial class Control_Page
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
            this.btnlast = new DevExpress.XtraEditors.SimpleButton();
            this.btnnext = new DevExpress.XtraEditors.SimpleButton();
            this.btnprev = new DevExpress.XtraEditors.SimpleButton();
            this.btnfirst = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblPageInfo = new DevExpress.XtraEditors.LabelControl();
            this.cbPageNum = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtgo = new DevExpress.XtraEditors.TextEdit();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblAttributeCount = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblPageCount = new DevExpress.XtraEditors.LabelControl();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cbPageNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtgo.Properties)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnlast
            // 
            this.btnlast.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnlast.Appearance.Options.UseBackColor = true;
            this.btnlast.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnlast.ImageOptions.Image = global::GarneVex.Controls.Properties.Resources.末页;
            this.btnlast.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.btnlast.Location = new System.Drawing.Point(185, 3);
            this.btnlast.Name = "btnlast";
            this.btnlast.Size = new System.Drawing.Size(24, 24);
            this.btnlast.TabIndex = 4;
            this.btnlast.Click += new System.EventHandler(this.btnlast_Click);
            // 
            // btnnext
            // 
            this.btnnext.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnnext.Appearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnnext.Appearance.Options.UseBackColor = true;
            this.btnnext.Appearance.Options.UseBorderColor = true;
            this.btnnext.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnnext.ImageOptions.Image = global::GarneVex.Controls.Properties.Resources.下一页;
            this.btnnext.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.btnnext.Location = new System.Drawing.Point(155, 3);
            this.btnnext.Name = "btnnext";
            this.btnnext.Size = new System.Drawing.Size(24, 24);
            this.btnnext.TabIndex = 2;
            this.btnnext.Click += new System.EventHandler(this.btnnext_Click);
            // 
            // btnprev
            // 
            this.btnprev.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnprev.Appearance.Options.UseBackColor = true;
            this.btnprev.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnprev.ImageOptions.Image = global::GarneVex.Controls.Properties.Resources.上一页;
            this.btnprev.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.btnprev.Location = new System.Drawing.Point(33, 3);
            this.btnprev.Name = "btnprev";
            this.btnprev.Size = new System.Drawing.Size(24, 24);
            this.btnprev.TabIndex = 3;
            this.btnprev.Click += new System.EventHandler(this.btnprev_Click);
            // 
            // btnfirst
            // 
            this.btnfirst.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnfirst.Appearance.BorderColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnfirst.Appearance.Options.UseBackColor = true;
            this.btnfirst.Appearance.Options.UseBorderColor = true;
            this.btnfirst.Appearance.Options.UseTextOptions = true;
            this.btnfirst.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnfirst.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnfirst.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnfirst.ImageOptions.Image = global::GarneVex.Controls.Properties.Resources.首页;
            this.btnfirst.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.btnfirst.Location = new System.Drawing.Point(3, 3);
            this.btnfirst.Name = "btnfirst";
            this.btnfirst.Size = new System.Drawing.Size(24, 24);
            this.btnfirst.TabIndex = 1;
            this.btnfirst.Click += new System.EventHandler(this.btnfirst_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl1.Location = new System.Drawing.Point(170, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(20, 26);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = " 条 ";
            // 
            // lblPageInfo
            // 
            this.lblPageInfo.Appearance.Options.UseTextOptions = true;
            this.lblPageInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblPageInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPageInfo.Location = new System.Drawing.Point(3, 3);
            this.lblPageInfo.Name = "lblPageInfo";
            this.lblPageInfo.Size = new System.Drawing.Size(12, 26);
            this.lblPageInfo.TabIndex = 9;
            this.lblPageInfo.Text = "共";
            // 
            // cbPageNum
            // 
            this.cbPageNum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPageNum.EditValue = "100";
            this.cbPageNum.Location = new System.Drawing.Point(100, 3);
            this.cbPageNum.Name = "cbPageNum";
            this.cbPageNum.Properties.AutoHeight = false;
            this.cbPageNum.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.cbPageNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPageNum.Properties.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "50",
            "100"});
            this.cbPageNum.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPageNum.Size = new System.Drawing.Size(64, 26);
            this.cbPageNum.TabIndex = 11;
            this.cbPageNum.SelectedIndexChanged += new System.EventHandler(this.cbnum_SelectedValueChanged);
            // 
            // txtgo
            // 
            this.txtgo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtgo.EditValue = "1";
            this.txtgo.Location = new System.Drawing.Point(63, 3);
            this.txtgo.Name = "txtgo";
            this.txtgo.Properties.AutoHeight = false;
            this.txtgo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtgo.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtgo.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtgo.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtgo.Properties.MaskSettings.Set("mask", "[0-9]*");
            this.txtgo.Size = new System.Drawing.Size(38, 24);
            this.txtgo.TabIndex = 18;
            this.txtgo.EditValueChanged += new System.EventHandler(this.txtgo_EditValueChanged);
            this.txtgo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtgo_KeyUp);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblPageInfo);
            this.flowLayoutPanel1.Controls.Add(this.lblAttributeCount);
            this.flowLayoutPanel1.Controls.Add(this.labelControl3);
            this.flowLayoutPanel1.Controls.Add(this.cbPageNum);
            this.flowLayoutPanel1.Controls.Add(this.labelControl1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(208, 32);
            this.flowLayoutPanel1.TabIndex = 19;
            // 
            // lblAttributeCount
            // 
            this.lblAttributeCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblAttributeCount.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.lblAttributeCount.Appearance.Options.UseForeColor = true;
            this.lblAttributeCount.Appearance.Options.UseTextOptions = true;
            this.lblAttributeCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblAttributeCount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblAttributeCount.Location = new System.Drawing.Point(21, 3);
            this.lblAttributeCount.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblAttributeCount.Name = "lblAttributeCount";
            this.lblAttributeCount.Size = new System.Drawing.Size(18, 26);
            this.lblAttributeCount.TabIndex = 10;
            this.lblAttributeCount.Text = "{0}";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl3.Location = new System.Drawing.Point(45, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(49, 24);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "条，每页";
            // 
            // lblPageCount
            // 
            this.lblPageCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPageCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblPageCount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPageCount.Location = new System.Drawing.Point(107, 3);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(42, 24);
            this.lblPageCount.TabIndex = 20;
            this.lblPageCount.Text = "/{0}页";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnfirst);
            this.flowLayoutPanel2.Controls.Add(this.btnprev);
            this.flowLayoutPanel2.Controls.Add(this.txtgo);
            this.flowLayoutPanel2.Controls.Add(this.lblPageCount);
            this.flowLayoutPanel2.Controls.Add(this.btnnext);
            this.flowLayoutPanel2.Controls.Add(this.btnlast);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(555, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(213, 32);
            this.flowLayoutPanel2.TabIndex = 21;
            // 
            // Control_Page
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "Control_Page";
            this.Size = new System.Drawing.Size(768, 32);
            ((System.ComponentModel.ISupportInitialize)(this.cbPageNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtgo.Properties)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnlast;
        private DevExpress.XtraEditors.SimpleButton btnnext;
        private DevExpress.XtraEditors.SimpleButton btnprev;
        private DevExpress.XtraEditors.SimpleButton btnfirst;
        private DevExpress.XtraEditors.TextEdit txtgo;
        private DevExpress.XtraEditors.ComboBoxEdit cbPageNum;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblPageInfo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblAttributeCount;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lblPageCount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    }
}
