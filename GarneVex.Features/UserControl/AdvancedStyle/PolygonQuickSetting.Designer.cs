namespace GarneVex.Features.UserControl.AdvancedStyle
{
    partial class PolygonQuickSetting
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
            this.checklabel = new DevExpress.XtraEditors.CheckEdit();
            this.numFontsize = new DevExpress.XtraEditors.SpinEdit();
            this.spinlinewidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.colorBackPickEdit = new GarneVex.Features.UserControl.CustomColorPickEdit();
            this.colorFillPickEdit = new GarneVex.Features.UserControl.CustomColorPickEdit();
            this.colorOutlinePickEdit = new GarneVex.Features.UserControl.CustomColorPickEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checklabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinlinewidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorBackPickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorFillPickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorOutlinePickEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "填充";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(82, 11);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(24, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "轮廓";
            // 
            // checklabel
            // 
            this.checklabel.Location = new System.Drawing.Point(303, 7);
            this.checklabel.Name = "checklabel";
            this.checklabel.Properties.Caption = "名称";
            this.checklabel.Size = new System.Drawing.Size(52, 20);
            this.checklabel.TabIndex = 20;
            // 
            // numFontsize
            // 
            this.numFontsize.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numFontsize.Location = new System.Drawing.Point(432, 8);
            this.numFontsize.Name = "numFontsize";
            this.numFontsize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numFontsize.Size = new System.Drawing.Size(42, 20);
            this.numFontsize.TabIndex = 16;
            // 
            // spinlinewidth
            // 
            this.spinlinewidth.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinlinewidth.Location = new System.Drawing.Point(197, 8);
            this.spinlinewidth.Name = "spinlinewidth";
            this.spinlinewidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinlinewidth.Size = new System.Drawing.Size(47, 20);
            this.spinlinewidth.TabIndex = 21;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(165, 11);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 22;
            this.labelControl3.Text = "宽度";
            // 
            // colorBackPickEdit
            // 
            this.colorBackPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorBackPickEdit.Location = new System.Drawing.Point(354, 8);
            this.colorBackPickEdit.Name = "colorBackPickEdit";
            this.colorBackPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorBackPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorBackPickEdit.Size = new System.Drawing.Size(47, 20);
            this.colorBackPickEdit.TabIndex = 17;
            // 
            // colorFillPickEdit
            // 
            this.colorFillPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorFillPickEdit.Location = new System.Drawing.Point(28, 8);
            this.colorFillPickEdit.Name = "colorFillPickEdit";
            this.colorFillPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorFillPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorFillPickEdit.Size = new System.Drawing.Size(49, 20);
            this.colorFillPickEdit.TabIndex = 3;
            // 
            // colorOutlinePickEdit
            // 
            this.colorOutlinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorOutlinePickEdit.Location = new System.Drawing.Point(112, 8);
            this.colorOutlinePickEdit.Name = "colorOutlinePickEdit";
            this.colorOutlinePickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorOutlinePickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorOutlinePickEdit.Size = new System.Drawing.Size(48, 20);
            this.colorOutlinePickEdit.TabIndex = 2;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(405, 11);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(24, 14);
            this.labelControl4.TabIndex = 23;
            this.labelControl4.Text = "字号";
            // 
            // PolygonQuickSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorBackPickEdit);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.spinlinewidth);
            this.Controls.Add(this.checklabel);
            this.Controls.Add(this.numFontsize);
            this.Controls.Add(this.colorFillPickEdit);
            this.Controls.Add(this.colorOutlinePickEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "PolygonQuickSetting";
            this.Size = new System.Drawing.Size(487, 35);
            ((System.ComponentModel.ISupportInitialize)(this.checklabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinlinewidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorBackPickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorFillPickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorOutlinePickEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private CustomColorPickEdit colorOutlinePickEdit;
        private CustomColorPickEdit colorFillPickEdit;
        private DevExpress.XtraEditors.CheckEdit checklabel;
        private DevExpress.XtraEditors.SpinEdit numFontsize;
        private CustomColorPickEdit colorBackPickEdit;
        private DevExpress.XtraEditors.SpinEdit spinlinewidth;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
