namespace DalnoLin.Feature.UserControl.PopUpContent
{
    partial class CtrlFeatureBubbleContent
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelTool = new DevExpress.XtraEditors.PanelControl();
            this.cbxContentMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelWindwoSet = new DevExpress.XtraEditors.PanelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txth = new DevExpress.XtraEditors.TextEdit();
            this.txtw = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cbxContentSize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelContent = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxContentMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelWindwoSet)).BeginInit();
            this.panelWindwoSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxContentSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelTool);
            this.panelControl1.Controls.Add(this.cbxContentMode);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(400, 44);
            this.panelControl1.TabIndex = 20;
            // 
            // panelTool
            // 
            this.panelTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTool.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTool.Location = new System.Drawing.Point(186, 13);
            this.panelTool.Name = "panelTool";
            this.panelTool.Size = new System.Drawing.Size(201, 24);
            this.panelTool.TabIndex = 3;
            // 
            // cbxContentMode
            // 
            this.cbxContentMode.EditValue = "";
            this.cbxContentMode.Location = new System.Drawing.Point(66, 13);
            this.cbxContentMode.Name = "cbxContentMode";
            this.cbxContentMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxContentMode.Properties.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.cbxContentMode_Properties_CloseUp);
            this.cbxContentMode.Size = new System.Drawing.Size(100, 20);
            this.cbxContentMode.TabIndex = 2;
            this.cbxContentMode.SelectedIndexChanged += new System.EventHandler(this.cbxContentMode_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "内容类型：";
            // 
            // panelWindwoSet
            // 
            this.panelWindwoSet.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.panelWindwoSet.Appearance.Options.UseBackColor = true;
            this.panelWindwoSet.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelWindwoSet.Controls.Add(this.labelControl4);
            this.panelWindwoSet.Controls.Add(this.txth);
            this.panelWindwoSet.Controls.Add(this.txtw);
            this.panelWindwoSet.Controls.Add(this.labelControl3);
            this.panelWindwoSet.Controls.Add(this.labelControl2);
            this.panelWindwoSet.Controls.Add(this.cbxContentSize);
            this.panelWindwoSet.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelWindwoSet.Location = new System.Drawing.Point(0, 283);
            this.panelWindwoSet.Name = "panelWindwoSet";
            this.panelWindwoSet.Size = new System.Drawing.Size(400, 44);
            this.panelWindwoSet.TabIndex = 23;
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl4.Location = new System.Drawing.Point(345, 21);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(7, 14);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "*";
            // 
            // txth
            // 
            this.txth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txth.Location = new System.Drawing.Point(358, 12);
            this.txth.Name = "txth";
            this.txth.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txth.Properties.MaskSettings.Set("mask", "d");
            this.txth.Size = new System.Drawing.Size(40, 20);
            this.txth.TabIndex = 8;
            this.txth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txth_KeyDown);
            // 
            // txtw
            // 
            this.txtw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtw.Location = new System.Drawing.Point(300, 12);
            this.txtw.Name = "txtw";
            this.txtw.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtw.Properties.MaskSettings.Set("mask", "d");
            this.txtw.Size = new System.Drawing.Size(40, 20);
            this.txtw.TabIndex = 7;
            this.txtw.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtw_KeyDown);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Location = new System.Drawing.Point(234, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "弹窗长宽：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(4, 16);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "弹窗尺寸：";
            // 
            // cbxContentSize
            // 
            this.cbxContentSize.EditValue = "";
            this.cbxContentSize.Location = new System.Drawing.Point(66, 12);
            this.cbxContentSize.Name = "cbxContentSize";
            this.cbxContentSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxContentSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxContentSize.Size = new System.Drawing.Size(129, 20);
            this.cbxContentSize.TabIndex = 4;
            this.cbxContentSize.SelectedIndexChanged += new System.EventHandler(this.cbxContentSize_SelectedIndexChanged);
            // 
            // panelContent
            // 
            this.panelContent.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.panelContent.Appearance.Options.UseBackColor = true;
            this.panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 44);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(400, 239);
            this.panelContent.TabIndex = 24;
            // 
            // CtrlFeatureBubbleContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelWindwoSet);
            this.Controls.Add(this.panelControl1);
            this.Name = "CtrlFeatureBubbleContent";
            this.Size = new System.Drawing.Size(400, 327);
            this.Load += new System.EventHandler(this.CtrlFeatureBubbleContent_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxContentMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelWindwoSet)).EndInit();
            this.panelWindwoSet.ResumeLayout(false);
            this.panelWindwoSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtw.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxContentSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cbxContentMode;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelWindwoSet;
        private DevExpress.XtraEditors.PanelControl panelContent;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cbxContentSize;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txth;
        private DevExpress.XtraEditors.TextEdit txtw;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl panelTool;
    }
}
