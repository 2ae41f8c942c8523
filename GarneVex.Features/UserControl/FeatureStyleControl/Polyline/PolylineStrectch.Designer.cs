using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    partial class PolylineStrectch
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
            this.groupVisibleSettings = new DevExpress.XtraEditors.GroupControl();
            this.cbxStretchMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ckStrech = new DevExpress.XtraEditors.CheckEdit();
            this.spinExtrudeValueEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupTextureMapSettings = new DevExpress.XtraEditors.GroupControl();
            this.cmbMaterialbodyType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkUseTexturebody = new DevExpress.XtraEditors.CheckEdit();
            this.panelControlBody = new DevExpress.XtraEditors.PanelControl();
            this.colorFillPickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.checkUseBodyTexture = new DevExpress.XtraEditors.CheckEdit();
            this.groupOutlineStyle = new DevExpress.XtraEditors.GroupControl();
            this.panelTopControl = new DevExpress.XtraEditors.PanelControl();
            this.checkTailLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.cbxTaillineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).BeginInit();
            this.groupVisibleSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckStrech.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextureMapSettings)).BeginInit();
            this.groupTextureMapSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMaterialbodyType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseTexturebody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOutlineStyle)).BeginInit();
            this.groupOutlineStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTopControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTailLineVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTaillineType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupVisibleSettings
            // 
            this.groupVisibleSettings.Controls.Add(this.cbxStretchMode);
            this.groupVisibleSettings.Controls.Add(this.ckStrech);
            this.groupVisibleSettings.Controls.Add(this.spinExtrudeValueEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl19);
            this.groupVisibleSettings.Controls.Add(this.labelControl9);
            this.groupVisibleSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVisibleSettings.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupVisibleSettings.Location = new System.Drawing.Point(0, 0);
            this.groupVisibleSettings.Name = "groupVisibleSettings";
            this.groupVisibleSettings.Size = new System.Drawing.Size(516, 60);
            this.groupVisibleSettings.TabIndex = 2;
            this.groupVisibleSettings.Text = "拉伸参数";
            // 
            // cbxStretchMode
            // 
            this.cbxStretchMode.EditValue = "拉伸多少米";
            this.cbxStretchMode.Location = new System.Drawing.Point(92, 26);
            this.cbxStretchMode.Name = "cbxStretchMode";
            this.cbxStretchMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxStretchMode.Properties.Items.AddRange(new object[] {
            "拉伸多少米",
            "拉伸到固定高度"});
            this.cbxStretchMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxStretchMode.Size = new System.Drawing.Size(143, 20);
            this.cbxStretchMode.TabIndex = 28;
            // 
            // ckStrech
            // 
            this.ckStrech.Location = new System.Drawing.Point(16, 26);
            this.ckStrech.Name = "ckStrech";
            this.ckStrech.Properties.Caption = "启用拉伸";
            this.ckStrech.Size = new System.Drawing.Size(75, 20);
            this.ckStrech.TabIndex = 38;
            // 
            // spinExtrudeValueEdit
            // 
            this.spinExtrudeValueEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinExtrudeValueEdit.Location = new System.Drawing.Point(327, 26);
            this.spinExtrudeValueEdit.Name = "spinExtrudeValueEdit";
            this.spinExtrudeValueEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinExtrudeValueEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinExtrudeValueEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinExtrudeValueEdit.Properties.EditValueChangedDelay = 10;
            this.spinExtrudeValueEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spinExtrudeValueEdit.Properties.Mask.Mask = "f3";
            this.spinExtrudeValueEdit.Properties.MaxValue = new decimal(new int[] {
            1215752191,
            23,
            0,
            196608});
            this.spinExtrudeValueEdit.Size = new System.Drawing.Size(141, 20);
            this.spinExtrudeValueEdit.TabIndex = 30;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(470, 29);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(12, 14);
            this.labelControl19.TabIndex = 29;
            this.labelControl19.Text = "米";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(263, 29);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 14);
            this.labelControl9.TabIndex = 27;
            this.labelControl9.Text = "拉伸高度：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(263, 31);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 31;
            this.labelControl4.Text = "填充颜色：";
            // 
            // groupTextureMapSettings
            // 
            // 
            // groupTextureMapSettings.CaptionImageOptions
            // 
            this.groupTextureMapSettings.CaptionImageOptions.Location = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.groupTextureMapSettings.Controls.Add(this.cmbMaterialbodyType);
            this.groupTextureMapSettings.Controls.Add(this.labelControl2);
            this.groupTextureMapSettings.Controls.Add(this.checkUseTexturebody);
            this.groupTextureMapSettings.Controls.Add(this.panelControlBody);
            this.groupTextureMapSettings.Controls.Add(this.colorFillPickEdit);
            this.groupTextureMapSettings.Controls.Add(this.labelControl4);
            this.groupTextureMapSettings.Controls.Add(this.checkUseBodyTexture);
            this.groupTextureMapSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupTextureMapSettings.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupTextureMapSettings.Location = new System.Drawing.Point(0, 60);
            this.groupTextureMapSettings.Name = "groupTextureMapSettings";
            this.groupTextureMapSettings.Size = new System.Drawing.Size(516, 177);
            this.groupTextureMapSettings.TabIndex = 8;
            this.groupTextureMapSettings.Text = "立面样式";
            // 
            // cmbMaterialbodyType
            // 
            this.cmbMaterialbodyType.EditValue = "";
            this.cmbMaterialbodyType.Location = new System.Drawing.Point(327, 56);
            this.cmbMaterialbodyType.Name = "cmbMaterialbodyType";
            this.cmbMaterialbodyType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMaterialbodyType.Properties.DropDownRows = 1;
            this.cmbMaterialbodyType.Properties.Items.AddRange(new object[] {
            "贴图"});
            this.cmbMaterialbodyType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbMaterialbodyType.Size = new System.Drawing.Size(150, 20);
            this.cmbMaterialbodyType.TabIndex = 102;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(263, 59);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 101;
            this.labelControl2.Text = "纹理类型：";
            // 
            // checkUseTexturebody
            // 
            this.checkUseTexturebody.Location = new System.Drawing.Point(13, 56);
            this.checkUseTexturebody.Name = "checkUseTexturebody";
            this.checkUseTexturebody.Properties.Caption = "纹理填充";
            this.checkUseTexturebody.Size = new System.Drawing.Size(75, 20);
            this.checkUseTexturebody.TabIndex = 100;
            // 
            // panelControlBody
            // 
            this.panelControlBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBody.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBody.Location = new System.Drawing.Point(2, 80);
            this.panelControlBody.Name = "panelControlBody";
            this.panelControlBody.Size = new System.Drawing.Size(512, 95);
            this.panelControlBody.TabIndex = 99;
            // 
            // colorFillPickEdit
            // 
            this.colorFillPickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorFillPickEdit.Location = new System.Drawing.Point(327, 27);
            this.colorFillPickEdit.Margin = new System.Windows.Forms.Padding(6);
            this.colorFillPickEdit.Name = "colorFillPickEdit";
            this.colorFillPickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorFillPickEdit.TabIndex = 37;
            // 
            // checkUseBodyTexture
            // 
            this.checkUseBodyTexture.Location = new System.Drawing.Point(13, 29);
            this.checkUseBodyTexture.Name = "checkUseBodyTexture";
            this.checkUseBodyTexture.Properties.Caption = "启用立面";
            this.checkUseBodyTexture.Size = new System.Drawing.Size(120, 20);
            this.checkUseBodyTexture.TabIndex = 25;
            // 
            // groupOutlineStyle
            // 
            this.groupOutlineStyle.Controls.Add(this.panelTopControl);
            this.groupOutlineStyle.Controls.Add(this.checkTailLineVisible);
            this.groupOutlineStyle.Controls.Add(this.cbxTaillineType);
            this.groupOutlineStyle.Controls.Add(this.labelControl1);
            this.groupOutlineStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupOutlineStyle.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupOutlineStyle.Location = new System.Drawing.Point(0, 237);
            this.groupOutlineStyle.Name = "groupOutlineStyle";
            this.groupOutlineStyle.Size = new System.Drawing.Size(516, 125);
            this.groupOutlineStyle.TabIndex = 9;
            this.groupOutlineStyle.Text = "顶线样式";
            // 
            // panelTopControl
            // 
            this.panelTopControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTopControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTopControl.Location = new System.Drawing.Point(2, 54);
            this.panelTopControl.Name = "panelTopControl";
            this.panelTopControl.Size = new System.Drawing.Size(512, 69);
            this.panelTopControl.TabIndex = 71;
            // 
            // checkTailLineVisible
            // 
            this.checkTailLineVisible.EditValue = true;
            this.checkTailLineVisible.Location = new System.Drawing.Point(16, 27);
            this.checkTailLineVisible.Name = "checkTailLineVisible";
            this.checkTailLineVisible.Properties.Caption = "显示顶线";
            this.checkTailLineVisible.Size = new System.Drawing.Size(75, 20);
            this.checkTailLineVisible.TabIndex = 39;
            // 
            // cbxTaillineType
            // 
            this.cbxTaillineType.EditValue = "实线";
            this.cbxTaillineType.Location = new System.Drawing.Point(327, 29);
            this.cbxTaillineType.Name = "cbxTaillineType";
            this.cbxTaillineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTaillineType.Properties.DropDownRows = 4;
            this.cbxTaillineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线",
            "描边线",
            "纹理"});
            this.cbxTaillineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxTaillineType.Size = new System.Drawing.Size(160, 20);
            this.cbxTaillineType.TabIndex = 35;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(263, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 33;
            this.labelControl1.Text = "顶线类型：";
            // 
            // PolylineStrectch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupOutlineStyle);
            this.Controls.Add(this.groupTextureMapSettings);
            this.Controls.Add(this.groupVisibleSettings);
            this.Name = "PolylineStrectch";
            this.Size = new System.Drawing.Size(516, 389);
            this.Load += new System.EventHandler(this.PolylineStrectch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).EndInit();
            this.groupVisibleSettings.ResumeLayout(false);
            this.groupVisibleSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckStrech.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextureMapSettings)).EndInit();
            this.groupTextureMapSettings.ResumeLayout(false);
            this.groupTextureMapSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMaterialbodyType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseTexturebody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOutlineStyle)).EndInit();
            this.groupOutlineStyle.ResumeLayout(false);
            this.groupOutlineStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTopControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTailLineVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTaillineType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupVisibleSettings;
        private CustomColorPickControl colorFillPickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit spinExtrudeValueEdit;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.ComboBoxEdit cbxStretchMode;
        private DevExpress.XtraEditors.GroupControl groupTextureMapSettings;
        private DevExpress.XtraEditors.CheckEdit checkUseBodyTexture;
        private DevExpress.XtraEditors.GroupControl groupOutlineStyle;
        private DevExpress.XtraEditors.CheckEdit checkTailLineVisible;
        private DevExpress.XtraEditors.ComboBoxEdit cbxTaillineType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit ckStrech;
        private DevExpress.XtraEditors.PanelControl panelTopControl;
        private DevExpress.XtraEditors.ComboBoxEdit cmbMaterialbodyType;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit checkUseTexturebody;
        private DevExpress.XtraEditors.PanelControl panelControlBody;
    }
}
