namespace DalnoLin.Feature.UserControl.FeatureStyleControl.Label
{
    partial class CtrlLabelGradientStyle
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
            DevExpress.XtraEditors.TableLayout.ItemTemplateBase itemTemplateBase1 = new DevExpress.XtraEditors.TableLayout.ItemTemplateBase();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition1 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement1 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.picBackImg = new DevExpress.XtraEditors.PictureEdit();
            this.popupBackimgContainerEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerControl3 = new DevExpress.XtraEditors.PopupContainerControl();
            this.imageListBoxControl1 = new DevExpress.XtraEditors.ImageListBoxControl();
            this.cbxFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.picBackImg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBackimgContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl3)).BeginInit();
            this.popupContainerControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(248, 4);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(60, 14);
            this.labelControl12.TabIndex = 57;
            this.labelControl12.Text = "渐变颜色：";
            // 
            // picBackImg
            // 
            this.picBackImg.Location = new System.Drawing.Point(318, 2);
            this.picBackImg.Name = "picBackImg";
            this.picBackImg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picBackImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.picBackImg.Size = new System.Drawing.Size(138, 22);
            this.picBackImg.TabIndex = 56;
            // 
            // popupBackimgContainerEdit
            // 
            this.popupBackimgContainerEdit.Location = new System.Drawing.Point(318, 2);
            this.popupBackimgContainerEdit.Name = "popupBackimgContainerEdit";
            this.popupBackimgContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupBackimgContainerEdit.Properties.PopupControl = this.popupContainerControl3;
            this.popupBackimgContainerEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.popupBackimgContainerEdit.Size = new System.Drawing.Size(154, 20);
            this.popupBackimgContainerEdit.TabIndex = 55;
            // 
            // popupContainerControl3
            // 
            this.popupContainerControl3.Controls.Add(this.imageListBoxControl1);
            this.popupContainerControl3.Location = new System.Drawing.Point(74, 62);
            this.popupContainerControl3.Name = "popupContainerControl3";
            this.popupContainerControl3.Size = new System.Drawing.Size(255, 138);
            this.popupContainerControl3.TabIndex = 54;
            // 
            // imageListBoxControl1
            // 
            this.imageListBoxControl1.ItemHeight = 24;
            this.imageListBoxControl1.Location = new System.Drawing.Point(3, 3);
            this.imageListBoxControl1.Name = "imageListBoxControl1";
            this.imageListBoxControl1.Size = new System.Drawing.Size(249, 129);
            this.imageListBoxControl1.TabIndex = 0;
            itemTemplateBase1.Columns.Add(tableColumnDefinition1);
            templatedItemElement1.FieldName = "ImageMeb";
            templatedItemElement1.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement1.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            templatedItemElement1.Text = "ImageMeb";
            templatedItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            itemTemplateBase1.Elements.Add(templatedItemElement1);
            itemTemplateBase1.Name = "template1";
            itemTemplateBase1.Rows.Add(tableRowDefinition1);
            this.imageListBoxControl1.Templates.Add(itemTemplateBase1);
            this.imageListBoxControl1.SelectedIndexChanged += new System.EventHandler(this.imageListBoxControl1_SelectedIndexChanged);
            // 
            // cbxFillMode
            // 
            this.cbxFillMode.EditValue = "渐变色填充";
            this.cbxFillMode.Location = new System.Drawing.Point(70, 2);
            this.cbxFillMode.Name = "cbxFillMode";
            this.cbxFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFillMode.Properties.Items.AddRange(new object[] {
            "纯色填充",
            "渐变色填充",
            "图片填充"});
            this.cbxFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbxFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxFillMode.TabIndex = 49;
            this.cbxFillMode.SelectedIndexChanged += new System.EventHandler(this.cbxFillMode_SelectedIndexChanged);
            this.cbxFillMode.EditValueChanged += new System.EventHandler(this.cbxFillMode_EditValueChanged);
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(0, 4);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 50;
            this.labelControl16.Text = "填充方式：";
            // 
            // CtrlLabelGradientStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.picBackImg);
            this.Controls.Add(this.popupBackimgContainerEdit);
            this.Controls.Add(this.popupContainerControl3);
            this.Controls.Add(this.cbxFillMode);
            this.Controls.Add(this.labelControl16);
            this.Name = "CtrlLabelGradientStyle";
            this.Size = new System.Drawing.Size(472, 32);
            ((System.ComponentModel.ISupportInitialize)(this.picBackImg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBackimgContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl3)).EndInit();
            this.popupContainerControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.PictureEdit picBackImg;
        private DevExpress.XtraEditors.PopupContainerEdit popupBackimgContainerEdit;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl3;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cbxFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl16;
    }
}
