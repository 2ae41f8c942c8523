using System.ComponentModel;
using System.Windows.Forms;

namespace DalnoLin.Feature.UserControl.AdvancedStyle.Point
{
    partial class LabelQuickSettingStylePnl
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.colorBackPickEdit = new DalnoLin.Feature.UserControl.CustomColorPickEdit();
            this.spinFontSizeEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.colorBackPickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFontSizeEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "背景颜色：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(204, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "文字大小：";
            // 
            // colorBackPickEdit
            // 
            this.colorBackPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorBackPickEdit.Location = new System.Drawing.Point(70, 10);
            this.colorBackPickEdit.Name = "colorBackPickEdit";
            this.colorBackPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorBackPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorBackPickEdit.Size = new System.Drawing.Size(110, 20);
            this.colorBackPickEdit.TabIndex = 3;
            // 
            // spinFontSizeEdit
            // 
            this.spinFontSizeEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinFontSizeEdit.Location = new System.Drawing.Point(274, 10);
            this.spinFontSizeEdit.Name = "spinFontSizeEdit";
            this.spinFontSizeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinFontSizeEdit.Properties.IsFloatValue = false;
            this.spinFontSizeEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinFontSizeEdit.Properties.MaxValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.spinFontSizeEdit.Size = new System.Drawing.Size(110, 20);
            this.spinFontSizeEdit.TabIndex = 4;
            // 
            // LabelQuickSettingStylePnl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spinFontSizeEdit);
            this.Controls.Add(this.colorBackPickEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "LabelQuickSettingStylePnl";
            this.Size = new System.Drawing.Size(390, 40);
            this.Load += new System.EventHandler(this.PntQuickSettingStylePnl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.colorBackPickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFontSizeEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private CustomColorPickEdit colorBackPickEdit;
        private DevExpress.XtraEditors.SpinEdit spinFontSizeEdit;
    }
}
