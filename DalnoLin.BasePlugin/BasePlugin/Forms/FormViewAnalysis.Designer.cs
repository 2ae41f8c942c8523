namespace DalnoLin.BasePlugin.Forms
{
    partial class FormViewAnalysis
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lstRadarAnalysis = new DevExpress.XtraEditors.ListBoxControl();
            this.btnDrawAgain = new DevExpress.XtraEditors.SimpleButton();
            this.lstViewshedAnalysis = new DevExpress.XtraEditors.ListBoxControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtViewHeight = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lstVisbilityAnalysis = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.lstRadarAnalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstViewshedAnalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtViewHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstVisbilityAnalysis)).BeginInit();
            this.SuspendLayout();
            // 
            // lstRadarAnalysis
            // 
            this.lstRadarAnalysis.Items.AddRange(new object[] {
            "操作说明",
            "1. 在地图上点击鼠标左键，作为视点；",
            "2. 移动鼠标再次点击一个点，以两个点之间的距离作为雷达分析",
            "的半径；",
            "3. 会自动生成从视点到周围范围的720度三维立体可视状况，可",
            "见区域是绿色，不可见区域是红色。"});
            this.lstRadarAnalysis.Location = new System.Drawing.Point(12, 3);
            this.lstRadarAnalysis.Name = "lstRadarAnalysis";
            this.lstRadarAnalysis.Size = new System.Drawing.Size(350, 133);
            this.lstRadarAnalysis.TabIndex = 0;
            // 
            // btnDrawAgain
            // 
            this.btnDrawAgain.Location = new System.Drawing.Point(286, 140);
            this.btnDrawAgain.Name = "btnDrawAgain";
            this.btnDrawAgain.Size = new System.Drawing.Size(75, 23);
            this.btnDrawAgain.TabIndex = 1;
            this.btnDrawAgain.Text = "再次绘制";
            this.btnDrawAgain.Click += new System.EventHandler(this.btnDrawAgain_Click);
            // 
            // lstViewshedAnalysis
            // 
            this.lstViewshedAnalysis.Items.AddRange(new object[] {
            "操作说明",
            "1. 在地图上点击鼠标左键，作为视点；",
            "2. 移动鼠标再次点击一个点，以两个点之间的距离作为可视域分",
            "析的半径；",
            "3. 会自动生成从视点到周围范围的360度可视状况，可见区域是",
            "绿色，不可见区域是红色。"});
            this.lstViewshedAnalysis.Location = new System.Drawing.Point(379, 3);
            this.lstViewshedAnalysis.Name = "lstViewshedAnalysis";
            this.lstViewshedAnalysis.Size = new System.Drawing.Size(350, 129);
            this.lstViewshedAnalysis.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 144);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "视高";
            // 
            // txtViewHeight
            // 
            this.txtViewHeight.EditValue = "3";
            this.txtViewHeight.Location = new System.Drawing.Point(42, 141);
            this.txtViewHeight.Name = "txtViewHeight";
            this.txtViewHeight.Properties.DisplayFormat.FormatString = "d3";
            this.txtViewHeight.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtViewHeight.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.txtViewHeight.Size = new System.Drawing.Size(100, 20);
            this.txtViewHeight.TabIndex = 5;
            this.txtViewHeight.EditValueChanged += new System.EventHandler(this.txtViewHeight_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(148, 144);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "米";
            // 
            // lstVisbilityAnalysis
            // 
            this.lstVisbilityAnalysis.Items.AddRange(new object[] {
            "操作说明",
            "1. 在需要进行通视分析的两个点上单击鼠标左键；",
            "2. 会自动绘制从起点到终点的通视情况。可见区域为绿色，不可",
            "见为红色。"});
            this.lstVisbilityAnalysis.Location = new System.Drawing.Point(379, 144);
            this.lstVisbilityAnalysis.Name = "lstVisbilityAnalysis";
            this.lstVisbilityAnalysis.Size = new System.Drawing.Size(350, 96);
            this.lstVisbilityAnalysis.TabIndex = 7;
            // 
            // FormViewAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(839, 310);
            this.Controls.Add(this.lstVisbilityAnalysis);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtViewHeight);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lstViewshedAnalysis);
            this.Controls.Add(this.btnDrawAgain);
            this.Controls.Add(this.lstRadarAnalysis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormViewAnalysis";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "FormRadarAnalysis";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormViewAnalysis_FormClosing);
            this.Load += new System.EventHandler(this.FormRadarAnalysis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lstRadarAnalysis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstViewshedAnalysis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtViewHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstVisbilityAnalysis)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ListBoxControl lstRadarAnalysis;
        private DevExpress.XtraEditors.SimpleButton btnDrawAgain;
        private DevExpress.XtraEditors.ListBoxControl lstViewshedAnalysis;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtViewHeight;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ListBoxControl lstVisbilityAnalysis;
    }
}
