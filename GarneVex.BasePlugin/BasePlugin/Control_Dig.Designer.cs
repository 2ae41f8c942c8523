namespace GarneVex.BasePlugin
{
    partial class Control_Dig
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
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btn_addPlan = new System.Windows.Forms.ToolStripButton();
            this.btn_loadKml = new System.Windows.Forms.ToolStripButton();
            this.dropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnConvert = new System.Windows.Forms.ToolStripMenuItem();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_addPlan,
            this.btn_loadKml,
            this.dropDown});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(340, 25);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 6;
            // 
            // btn_addPlan
            // 
            this.btn_addPlan.Image = global::GarneVex.BasePlugin.Properties.Resources.添加方案;
            this.btn_addPlan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_addPlan.Name = "btn_addPlan";
            this.btn_addPlan.Size = new System.Drawing.Size(76, 22);
            this.btn_addPlan.Text = "添加方案";
            this.btn_addPlan.ToolTipText = "添加方案";
            this.btn_addPlan.Click += new System.EventHandler(this.btn_addPlan_Click);
            // 
            // btn_loadKml
            // 
            this.btn_loadKml.Image = global::GarneVex.BasePlugin.Properties.Resources.导入KML;
            this.btn_loadKml.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_loadKml.Name = "btn_loadKml";
            this.btn_loadKml.Size = new System.Drawing.Size(100, 22);
            this.btn_loadKml.Text = "导入开挖边界";
            this.btn_loadKml.Click += new System.EventHandler(this.btn_loadKml_Click);
            // 
            // dropDown
            // 
            this.dropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnConvert});
            this.dropDown.Image = global::GarneVex.BasePlugin.Properties.Resources.工具箱;
            this.dropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dropDown.Name = "dropDown";
            this.dropDown.Size = new System.Drawing.Size(73, 22);
            this.dropDown.Text = "工具箱";
            // 
            // btnConvert
            // 
            this.btnConvert.Image = global::GarneVex.BasePlugin.Properties.Resources.同豪转换;
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(172, 22);
            this.btnConvert.Text = "同豪开挖文件转换";
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // panelControl
            // 
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 25);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(340, 589);
            this.panelControl.TabIndex = 7;
            // 
            // Control_Dig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.toolStrip);
            this.Name = "Control_Dig";
            this.Size = new System.Drawing.Size(340, 614);
            this.Load += new System.EventHandler(this.Control_Dig_Load);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btn_addPlan;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private System.Windows.Forms.ToolStripMenuItem btnConvert;
        private System.Windows.Forms.ToolStripButton btn_loadKml;
        private System.Windows.Forms.ToolStripDropDownButton dropDown;
    }
}
