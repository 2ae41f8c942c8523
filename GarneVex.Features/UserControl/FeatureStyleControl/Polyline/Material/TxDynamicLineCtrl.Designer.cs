using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    partial class TxDynamicLineCtrl
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TxDynamicLineCtrl));
            DevExpress.XtraEditors.TableLayout.ItemTemplateBase itemTemplateBase1 = new DevExpress.XtraEditors.TableLayout.ItemTemplateBase();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition1 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement1 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            this.colorLinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.spinLIneWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spinImgWidth = new DevExpress.XtraEditors.SpinEdit();
            this.pictureArrow = new DevExpress.XtraEditors.PictureEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.imageListBoxControl = new DevExpress.XtraEditors.ImageListBoxControl();
            this.popupContainerEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinMovRate = new DevExpress.XtraEditors.SpinEdit();
            this.checkLineFlow = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinImgWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureArrow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMovRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLineFlow.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorLinePickEdit.Location = new System.Drawing.Point(326, 5);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorLinePickEdit.TabIndex = 22;
            // 
            // spinLIneWidthEdit
            // 
            this.spinLIneWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Location = new System.Drawing.Point(87, 5);
            this.spinLIneWidthEdit.Name = "spinLIneWidthEdit";
            this.spinLIneWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinLIneWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinLIneWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinLIneWidthEdit.Properties.IsFloatValue = false;
            this.spinLIneWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinLIneWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLIneWidthEdit.Size = new System.Drawing.Size(55, 20);
            this.spinLIneWidthEdit.TabIndex = 20;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(23, 7);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 14);
            this.labelControl7.TabIndex = 21;
            this.labelControl7.Text = "纹理宽度：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(261, 7);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 19;
            this.labelControl4.Text = "纹理颜色：";
            // 
            // spinImgWidth
            // 
            this.spinImgWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinImgWidth.Location = new System.Drawing.Point(186, 5);
            this.spinImgWidth.Name = "spinImgWidth";
            this.spinImgWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.spinImgWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinImgWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinImgWidth.Properties.IsFloatValue = false;
            this.spinImgWidth.Properties.MaskSettings.Set("mask", "N00");
            this.spinImgWidth.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinImgWidth.Size = new System.Drawing.Size(55, 20);
            this.spinImgWidth.TabIndex = 83;
            // 
            // pictureArrow
            // 
            this.pictureArrow.EditValue = resources.GetObject("pictureArrow.EditValue");
            this.pictureArrow.Location = new System.Drawing.Point(327, 38);
            this.pictureArrow.Name = "pictureArrow";
            this.pictureArrow.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.pictureArrow.Properties.Appearance.Options.UseBackColor = true;
            this.pictureArrow.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureArrow.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureArrow.Size = new System.Drawing.Size(144, 24);
            this.pictureArrow.TabIndex = 76;
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.imageListBoxControl);
            this.popupContainerControl1.Location = new System.Drawing.Point(377, 65);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(100, 185);
            this.popupContainerControl1.TabIndex = 80;
            // 
            // imageListBoxControl
            // 
            this.imageListBoxControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.imageListBoxControl.Appearance.Options.UseBackColor = true;
            this.imageListBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListBoxControl.ItemHeight = 30;
            this.imageListBoxControl.Location = new System.Drawing.Point(0, 0);
            this.imageListBoxControl.Name = "imageListBoxControl";
            itemTemplateBase1.Columns.Add(tableColumnDefinition1);
            templatedItemElement1.FieldName = "ArrowImg";
            templatedItemElement1.ImageOptions.ImageAlignment = TileItemContentAlignment.MiddleCenter;
            templatedItemElement1.ImageOptions.ImageScaleMode = TileItemImageScaleMode.ZoomInside;
            templatedItemElement1.Text = "ArrowImg";
            templatedItemElement1.TextAlignment = TileItemContentAlignment.MiddleCenter;
            itemTemplateBase1.Elements.Add(templatedItemElement1);
            itemTemplateBase1.Name = "template1";
            itemTemplateBase1.Rows.Add(tableRowDefinition1);
            this.imageListBoxControl.Templates.AddRange(new DevExpress.XtraEditors.TableLayout.ItemTemplateBase[] {
            itemTemplateBase1});
            this.imageListBoxControl.Size = new System.Drawing.Size(100, 185);
            this.imageListBoxControl.TabIndex = 0;
            // 
            // popupContainerEdit
            // 
            this.popupContainerEdit.Location = new System.Drawing.Point(327, 38);
            this.popupContainerEdit.Name = "popupContainerEdit";
            this.popupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEdit.Properties.PopupControl = this.popupContainerControl1;
            this.popupContainerEdit.Size = new System.Drawing.Size(160, 20);
            this.popupContainerEdit.TabIndex = 79;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(146, 7);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(36, 14);
            this.labelControl9.TabIndex = 75;
            this.labelControl9.Text = "长度：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(261, 40);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 14);
            this.labelControl10.TabIndex = 74;
            this.labelControl10.Text = "纹理图片：";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(23, 40);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(60, 14);
            this.labelControl12.TabIndex = 70;
            this.labelControl12.Text = "流动周期：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(229, 41);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 109;
            this.labelControl1.Text = "秒";
            // 
            // spinMovRate
            // 
            this.spinMovRate.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinMovRate.Location = new System.Drawing.Point(87, 38);
            this.spinMovRate.Name = "spinMovRate";
            this.spinMovRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMovRate.Properties.MaskSettings.Set("mask", "f1");
            this.spinMovRate.Properties.MaxValue = new decimal(new int[] {
            36000,
            0,
            0,
            65536});
            this.spinMovRate.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinMovRate.Size = new System.Drawing.Size(134, 20);
            this.spinMovRate.TabIndex = 108;
            // 
            // checkLineFlow
            // 
            this.checkLineFlow.EditValue = true;
            this.checkLineFlow.Location = new System.Drawing.Point(2, 38);
            this.checkLineFlow.Name = "checkLineFlow";
            this.checkLineFlow.Properties.Caption = "";
            this.checkLineFlow.Size = new System.Drawing.Size(16, 20);
            this.checkLineFlow.TabIndex = 110;
            // 
            // TxDynamicLineCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkLineFlow);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.spinMovRate);
            this.Controls.Add(this.spinImgWidth);
            this.Controls.Add(this.pictureArrow);
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.popupContainerEdit);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.colorLinePickEdit);
            this.Controls.Add(this.spinLIneWidthEdit);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl4);
            this.Name = "TxDynamicLineCtrl";
            this.Size = new System.Drawing.Size(500, 65);
            ((System.ComponentModel.ISupportInitialize)(this.spinLIneWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinImgWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureArrow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMovRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLineFlow.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CustomColorPickControl colorLinePickEdit;
        private SpinEdit spinLIneWidthEdit;
        private LabelControl labelControl7;
        private LabelControl labelControl4;
        private SpinEdit spinImgWidth;
        private PictureEdit pictureArrow;
        private PopupContainerControl popupContainerControl1;
        private ImageListBoxControl imageListBoxControl;
        private PopupContainerEdit popupContainerEdit;
        private LabelControl labelControl9;
        private LabelControl labelControl10;
        private LabelControl labelControl12;
        private LabelControl labelControl1;
        private SpinEdit spinMovRate;
        private CheckEdit checkLineFlow;
    }
}
