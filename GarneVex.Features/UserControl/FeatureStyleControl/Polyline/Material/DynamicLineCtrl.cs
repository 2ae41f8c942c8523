/*
 * Edits a dynamic line material in place: DevExpress editors show its color, width, tile length,
 * flow period and tile image, and each editor's change handler writes the new value straight back
 * into the LineMaterial passed to the constructor. The constructor builds the layout and fills a
 * popup list of PNG presets once. Selected sets the material type and calls LoadData, which fills
 * the editors with handlers detached and reattaches them through BindEvent; UnSelected detaches
 * them again. The flow period is shown in seconds but stored at 60 times that, and a period of
 * 3600 seconds means flow is off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.TableLayout;
using System.IO;
using GarneVex.CommonTools;
using GarneVex.Features.Class;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;
namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    /// <summary>
    /// 绘制线动态线
    /// </summary>
    public class DynamicLineCtrl : XtraUserControl, IMaterialCtrl
    {
        /// <summary>
        /// Set only by the constructor and read or written by LoadData and every handler. LoadData
        /// can itself write to it when the material has no image.
        /// </summary>
        LineMaterial lineMaterial;
        private CustomColorPickControl colorLinePickEdit;
        private DevExpress.XtraEditors.SpinEdit spinLIneWidthEdit;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit spinImgWidth;
        /// <summary>
        /// Shows the current tile image. Its Tag holds the full path of a chosen file or preset, or
        /// an empty string after LoadData.
        /// </summary>
        private DevExpress.XtraEditors.PictureEdit pictureArrow;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControl;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spinMovRate;
        private DevExpress.XtraEditors.CheckEdit checkLineFlow;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose only calls the
        /// base.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The material is edited in place. Every handler writes straight into this shared object.
        /// </summary>
        public DynamicLineCtrl(LineMaterial material)
        {
            this.lineMaterial = material;
            // InitializeComponent must come first because it creates imageListBoxControl, which
            // the preset loading binds to. No handlers are attached yet, so edits made before
            // Selected or LoadData never reach the material.
            InitializeComponent();
            IntImgListControl();
        }

        /// <summary>
        /// Fills the preset list from the arrow image folder, loading each image as it is listed.
        /// </summary>
        private void IntImgListControl()
        {
            // If the preset folder is missing, the list gets no data source and stays empty.
            if (Directory.Exists(ConfigPathCommon.DefaultArrowImageDirPath))
            {
                // Only files directly in the folder are listed, not those in subfolders.
                var files = Directory.GetFiles(ConfigPathCommon.DefaultArrowImageDirPath).ToList();
                List<ArrowImgInfo> infos = new List<ArrowImgInfo>();
                foreach (var file in files)
                {
                    // The extension check is case-sensitive, so only files ending in lowercase
                    // ".png" are listed.
                    if (Path.GetExtension(file).Equals(".png"))
                    {
                        // ArrowImg is the field the list's item template draws, as set up in
                        // InitializeComponent. ImgPath is copied into the picture box Tag when the
                        // entry is picked.
                        infos.Add(new ArrowImgInfo()
                        {
                            ImgPath = file,
                            ArrowImg = ImgHelper.FromFileStream(file)
                        });
                    }
                }
                // The source is bound once, so files added to the folder later only appear in a
                // newly built control.
                imageListBoxControl.DataSource = infos;
            }
        }


        /// <summary>
        /// Can be called again to refresh the editors from the material. Calling UnEvent first also
        /// keeps each handler attached only once, however many times this runs.
        /// </summary>
        public void LoadData()
        {
            // Handlers are detached while the controls are filled, so loading does not write
            // values back into the material. BindEvent restores them at the end.
            UnEvent();
            colorLinePickEdit.EditValue = lineMaterial.LineColor;
            spinLIneWidthEdit.EditValue = lineMaterial.LineWidth;
            spinImgWidth.Value = (decimal)lineMaterial.TileLength;
            // Rate is stored at 60 times the period in seconds. The spinner shows seconds to one
            // decimal, so a Rate of 150 shows as 2.5 and a Rate of 216000 shows as 3600.0.
            var timeValue =Math.Round((lineMaterial.Rate / 60f),1);
            spinMovRate.EditValue = timeValue;
            // A period of exactly 3600 seconds, which is also the spinner maximum, means flow is
            // switched off. Any other period ticks the checkbox.
            checkLineFlow.Checked = timeValue != 1 * 60 * 60;
            // While flow is off the spinner keeps showing 3600.0 but cannot be edited until the
            // box is ticked.
            spinMovRate.ReadOnly = !checkLineFlow.Checked;
            // A material with no image takes the picture box's current image. After loading, the
            // material always holds an image.
            if (lineMaterial.ImgData == null)
            {
                // On the first load this is the image set in InitializeComponent from the
                // resources. On later loads it is whatever the picture box last showed.
                lineMaterial.ImgData = pictureArrow.Image;
            }
            pictureArrow.Image = lineMaterial.ImgData;
            // An empty Tag marks an image that did not come from a chosen file path.
            pictureArrow.Tag = string.Empty;
            // Attaching comes last, so none of the assignments above fire a handler.
            BindEvent();
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void BindEvent()
        {
            // BindEvent and UnEvent must name the same eight handlers. A handler left out of
            // UnEvent would keep writing into the material after UnSelected.
            colorLinePickEdit.EditValueChanged += colorLinePickEdit_EditValueChanged;
            spinLIneWidthEdit.EditValueChanged += spinLIneWidthEdit_EditValueChanged;
            spinImgWidth.EditValueChanged += SpinImgWidth_EditValueChanged;
            spinMovRate.EditValueChanged += TrackBarSpeed_EditValueChanged;
            checkLineFlow.CheckedChanged += checkLineFlow_CheckedChanged;
            popupContainerEdit.Properties.Popup += Properties_Popup;
            imageListBoxControl.SelectedIndexChanged += ImageListBoxControl_SelectedIndexChanged;
            pictureArrow.Click += pictureArrow_Click;

        }
        /// <summary>
        /// Removing a handler that is not attached has no effect, so this is harmless on the first
        /// LoadData, before any BindEvent.
        /// </summary>
        private void UnEvent()
        {
            colorLinePickEdit.EditValueChanged -= colorLinePickEdit_EditValueChanged;
            spinLIneWidthEdit.EditValueChanged -= spinLIneWidthEdit_EditValueChanged;
            spinImgWidth.EditValueChanged -= SpinImgWidth_EditValueChanged;
            spinMovRate.EditValueChanged -= TrackBarSpeed_EditValueChanged;
            checkLineFlow.CheckedChanged -= checkLineFlow_CheckedChanged;
            imageListBoxControl.SelectedIndexChanged -= ImageListBoxControl_SelectedIndexChanged;
            popupContainerEdit.Properties.Popup -= Properties_Popup;
            pictureArrow.Click -= pictureArrow_Click;
        }



        /// <summary>
        /// 选择列表内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageListBoxControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The -1 index comes from the reset done when the popup opens.
            if (imageListBoxControl.SelectedIndex == -1) return;
            var arrowImgInfo = imageListBoxControl.SelectedItem as ArrowImgInfo;
            // An entry whose image is null is ignored, and the popup stays open.
            if (arrowImgInfo.ArrowImg!=null)
            {
                pictureArrow.Image = arrowImgInfo.ArrowImg;
                pictureArrow.Tag = arrowImgInfo.ImgPath;
                lineMaterial.ImgData = pictureArrow.Image;
                // Closing after a pick lets the next open run Properties_Popup, which clears the
                // selection again.
                popupContainerEdit.ClosePopup();
            }
        }

        private void Properties_Popup(object sender, EventArgs e)
        {
            // The selection is cleared each time the popup opens, so picking the same preset again
            // still raises SelectedIndexChanged.
            imageListBoxControl.SelectedIndex = -1;
        }

        /// <summary>
        /// A file picked here can come from any folder. Its path is kept in Tag and the image goes
        /// into the material.
        /// </summary>
        private void pictureArrow_Click(object sender, EventArgs e)
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.InitialDirectory = ConfigPathCommon.DefaultArrowImageDirPath;
            // The dialog also accepts JPEG files, while the preset list only shows PNG files.
            openFileDialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;";
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The file is read fully into memory and the decoded image is copied into a new
                // Bitmap. The stream and the first image can then be disposed, and the file is not
                // kept open.
                using (MemoryStream msg = new MemoryStream(File.ReadAllBytes(openFileDialog.FileName)))
                {
                    using (System.Drawing.Image img = System.Drawing.Image.FromStream(msg))
                    {
                        pictureArrow.Image = new System.Drawing.Bitmap(img);
                    }
                }
                pictureArrow.Tag = openFileDialog.FileName;
                lineMaterial.ImgData = pictureArrow.Image;
            }
        }

        /// <summary>
        /// Despite its name, this handler is attached to spinMovRate.
        /// </summary>
        private void TrackBarSpeed_EditValueChanged(object sender, EventArgs e)
        {
            // The seconds are turned back into the stored unit, e.g. 2.5 s gives Rate 150.
            lineMaterial.Rate = (float)(spinMovRate.Value * 60);
        }

        private void SpinImgWidth_EditValueChanged(object sender, EventArgs e)
        {
            // The spinner takes whole numbers up to 999. No minimum is set here.
            lineMaterial.TileLength = (float)spinImgWidth.Value;
        }

        private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The color picker's EditValue is stored as it is, with no conversion here.
            lineMaterial.LineColor = colorLinePickEdit.EditValue;
        }

        private void spinLIneWidthEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The spinner limits the width to whole numbers from 1 to 999.
            lineMaterial.LineWidth = (float)spinLIneWidthEdit.Value;
        }

        /// <summary>
        /// The material type is set before loading, so opening this panel switches the line to the
        /// dynamic material.
        /// </summary>
        public void Selected()
        {
            // LoadData never changes MaterialType, so the type set here stays in place.
            lineMaterial.MaterialType = LineMaterialType.LineDynamicMaterial;
            LoadData();
        }

        /// <summary>
        /// Only the handlers are detached. Values already written stay in the material.
        /// </summary>
        public void UnSelected()
        {
            UnEvent();
        }

        private void checkLineFlow_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the box sets a 1 second period. Unticking it sets the 3600 second off value.
            // Setting EditValue fires the rate handler, so the material gets Rate 60 or 216000.
            double value = checkLineFlow.Checked ? 1 : 60 * 60;
            spinMovRate.ReadOnly = !checkLineFlow.Checked;
            // The value is the spinner's maximum when turning flow off, and its exact value of 1.0
            // when turning it on.
            spinMovRate.EditValue = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the editor ranges that the handlers rely on: width 1 to 999, tile length up to 999,
        /// and period 0.1 to 3600.0 seconds at one decimal. The picture box and the popup editor
        /// share the same location. The list's template element is bound to ArrowImg.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicLineCtrl));
            DevExpress.XtraEditors.TableLayout.ItemTemplateBase itemTemplateBase1 = new DevExpress.XtraEditors.TableLayout.ItemTemplateBase();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition1 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement1 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            this.colorLinePickEdit = new CustomColorPickControl();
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
            this.colorLinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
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
            this.imageListBoxControl.Size = new System.Drawing.Size(100, 185);
            this.imageListBoxControl.TabIndex = 0;
            itemTemplateBase1.Columns.Add(tableColumnDefinition1);
            templatedItemElement1.FieldName = "ArrowImg";
            templatedItemElement1.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement1.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            templatedItemElement1.Text = "ArrowImg";
            templatedItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            itemTemplateBase1.Elements.Add(templatedItemElement1);
            itemTemplateBase1.Name = "template1";
            itemTemplateBase1.Rows.Add(tableRowDefinition1);
            this.imageListBoxControl.Templates.Add(itemTemplateBase1);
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
            this.checkLineFlow.Location = new System.Drawing.Point(3, 37);
            this.checkLineFlow.Name = "checkLineFlow";
            this.checkLineFlow.Properties.Caption = "";
            this.checkLineFlow.Size = new System.Drawing.Size(16, 20);
            this.checkLineFlow.TabIndex = 111;
            // 
            // DynamicLineCtrl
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
            this.Name = "DynamicLineCtrl";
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
    }
}
