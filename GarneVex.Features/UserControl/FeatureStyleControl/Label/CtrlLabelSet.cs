/*
 * Binds a label-style editor to the style of the feature node held by the manager. On load it
 * copies font size, font name, text color, padding and either a background color or a background
 * image into the editors, then subscribes handlers so that each later edit is written straight
 * into that same style object. The fill-mode combo switches between a color picker and a picture
 * box. The picture can come from a file dialog or from six preset thumbnails in a popup built at
 * load time. The picture box's Tag records whether an image has been chosen, and the fill-mode
 * handler reads it to decide between applying that image and making the background transparent.
 */
using System;
using DevExpress.XtraEditors;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using GarneVex.CommonTools;
using GarneVex.Features.Properties;
using GarneVex.Core;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Label
{
    /// <summary>
    /// 标签样式
    /// </summary>
    public partial class CtrlLabelSet : XtraUserControl, Class.FeatureStyleCtrlManager.IStyleControl, IFeaturesUc
    {
        public string TabCaption { get; set; } = "标注";
        public Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType FeatureType { get; set; } = Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType.Label;
        /// <summary>
        /// The style being edited. It is assigned in Load from the manager's node and changed in
        /// place by every handler, so it is null until Load has run.
        /// </summary>
        private DalnoLin.Data.Style markerStyle;
        /// <summary>
        /// Source of the style. RefreshManager replaces it, but markerStyle is read from it only in
        /// Load.
        /// </summary>
        private BaseGeometryCtrls _manager;

        /// <summary>
        /// Popup holding the preset background thumbnails. It is created in AddBackgroundImageCtl
        /// and attached to popupContainerEdit1.
        /// </summary>
        private PopupContainerControl popupBKImageContainerControl;

        /// <summary>
        /// Preset thumbnails. Each one shows an embedded resource image, while its Tag holds a file
        /// name that BackImgGallery_Click joins to the preset image directory.
        /// </summary>
        private PictureEdit pcbg3;
        private PictureEdit pcbg4;
        private PictureEdit pcbg6;
        private PictureEdit pcbg5;
        private PictureEdit pcbg2;
        private PictureEdit pcbg1;

        /// <summary>
        /// The manager is stored before InitializeComponent, which wires the Load event. The style
        /// itself is not read until Load.
        /// </summary>
        public CtrlLabelSet(BaseGeometryCtrls manager)
        {
            _manager = manager;
            InitializeComponent();
        }

        private void CtrlLabelSet_Load(object sender, EventArgs e)
        {
            markerStyle = _manager.TxFtureNode.Fture.Style;

            // The editors are filled before any EditValueChanged or SelectedIndexChanged handler
            // is attached below, so filling them does not write the same values back into the
            // style or run the fill-mode switching logic.
            numFontsize.EditValue = markerStyle.LabelSymbol.FontSize;
            comboxFontStyle.EditValue = markerStyle.LabelSymbol.FontName;
            colorFontPickEdit.EditValue = markerStyle.LabelSymbol.FillColor;

            // Only the left and top paddings are read back, because SetBackgroundPadding keeps
            // right equal to left and bottom equal to top.
            numXMargin.EditValue = markerStyle.LabelSymbol.BackgroundPaddingLeft;
            numYMargin.EditValue = markerStyle.LabelSymbol.BackgroundPaddingTop;

            colorBackColorPickEdit.EditValue = markerStyle.LabelSymbol.BackgroundColor;

            // A non-null background image selects image fill (index 1); otherwise color fill
            // (index 0) is selected.
            if (markerStyle.LabelSymbol.BackgroundImage != null)
            {
                cbxFillMode.SelectedIndex = 1;
                popupContainerEdit1.Visible = true;
                picEditBackImg.Visible = true;
                colorBackColorPickEdit.Visible = false;
                labelBackColor.Text = "背景图片：";
                picEditBackImg.Image = markerStyle.LabelSymbol.BackgroundImage;
                // Tag is given a non-empty value so that cbxFillMode_SelectedIndexChanged treats
                // an image as already chosen and reapplies it when the user switches back to image
                // fill.
                picEditBackImg.Tag = 1;
            }
            else
            {
                popupContainerEdit1.Visible = false;
                picEditBackImg.Visible = false;
                colorBackColorPickEdit.Visible = true;
                labelBackColor.Text = "背景颜色：";
                cbxFillMode.SelectedIndex = 0;
            }

            // The gallery is built after the designer controls exist, because it needs
            // popupContainerEdit1 to host it as its popup.
            AddBackgroundImageCtl();

            colorFontPickEdit.EditValueChanged += colorFontPickEdit_EditValueChanged;
            comBoxFontAlign.SelectedIndexChanged += comBoxFontAlign_SelectedIndexChanged;
            comboxFontStyle.SelectedIndexChanged += comboxFontStyle_SelectedIndexChanged;
            numYMargin.EditValueChanged += numYMargin_EditValueChanged;
            numFontsize.EditValueChanged += numFontsize_EditValueChanged;
            numXMargin.EditValueChanged += numXMargin_EditValueChanged;

            colorBackColorPickEdit.EditValueChanged += colorBackColorPickEdit_EditValueChanged;

            cbxFillMode.SelectedIndexChanged += cbxFillMode_SelectedIndexChanged;
            picEditBackImg.Click += picEditBackImg_Click;
        }

        #region 预制背景图片

        /// <summary>
        /// Builds six 100 x 100 thumbnails in a three-by-two grid (columns at x 7, 115 and 224;
        /// rows at y 4 and 112) inside a popup container. It registers the container as the popup
        /// of popupContainerEdit1 and adds it to this control. Every thumbnail's Click goes to
        /// BackImgGallery_Click.
        /// </summary>
        private void AddBackgroundImageCtl()
        {
            #region 控件初始化
            pcbg3 = new DevExpress.XtraEditors.PictureEdit();
            pcbg4 = new DevExpress.XtraEditors.PictureEdit();
            pcbg6 = new DevExpress.XtraEditors.PictureEdit();
            pcbg5 = new DevExpress.XtraEditors.PictureEdit();
            pcbg2 = new DevExpress.XtraEditors.PictureEdit();
            pcbg1 = new DevExpress.XtraEditors.PictureEdit();
            popupBKImageContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            popupContainerEdit1.Properties.PopupControl = popupBKImageContainerControl;
            //
            // pcbg3
            //
            this.pcbg3.EditValue = global::GarneVex.Features.Properties.Resources.bg3;
            this.pcbg3.Location = new System.Drawing.Point(224, 4);
            this.pcbg3.Name = "pcbg3";
            this.pcbg3.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg3.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg3.Size = new System.Drawing.Size(100, 100);
            this.pcbg3.TabIndex = 11;
            this.pcbg3.Tag = "3.png";
            this.pcbg3.Click += new System.EventHandler(this.BackImgGallery_Click);
            //
            // pcbg4
            //
            this.pcbg4.EditValue = global::GarneVex.Features.Properties.Resources.bg4;
            this.pcbg4.Location = new System.Drawing.Point(7, 112);
            this.pcbg4.Name = "pcbg4";
            this.pcbg4.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg4.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg4.Size = new System.Drawing.Size(100, 100);
            this.pcbg4.TabIndex = 10;
            this.pcbg4.Tag = "4.png";
            this.pcbg4.Click += new System.EventHandler(this.BackImgGallery_Click);
            //
            // pcbg6
            //
            this.pcbg6.EditValue = global::GarneVex.Features.Properties.Resources.bg6;
            this.pcbg6.Location = new System.Drawing.Point(224, 112);
            this.pcbg6.Name = "pcbg6";
            this.pcbg6.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg6.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg6.Size = new System.Drawing.Size(100, 100);
            this.pcbg6.TabIndex = 9;
            this.pcbg6.Tag = "6.png";
            this.pcbg6.Click += new System.EventHandler(this.BackImgGallery_Click);
            //
            // pcbg5
            //
            this.pcbg5.EditValue = global::GarneVex.Features.Properties.Resources.bg5;
            this.pcbg5.Location = new System.Drawing.Point(115, 112);
            this.pcbg5.Name = "pcbg5";
            this.pcbg5.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg5.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg5.Size = new System.Drawing.Size(100, 100);
            this.pcbg5.TabIndex = 8;
            this.pcbg5.Tag = "5.png";
            this.pcbg5.Click += new System.EventHandler(this.BackImgGallery_Click);
            //
            // pcbg2
            //
            this.pcbg2.EditValue = global::GarneVex.Features.Properties.Resources.bg2;
            this.pcbg2.Location = new System.Drawing.Point(115, 4);
            this.pcbg2.Name = "pcbg2";
            this.pcbg2.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg2.Size = new System.Drawing.Size(100, 100);
            this.pcbg2.TabIndex = 7;
            this.pcbg2.Tag = "2.png";
            this.pcbg2.Click += new System.EventHandler(this.BackImgGallery_Click);
            //
            // pcbg1
            //
            this.pcbg1.EditValue = global::GarneVex.Features.Properties.Resources.bg1;
            this.pcbg1.Location = new System.Drawing.Point(7, 4);
            this.pcbg1.Name = "pcbg1";
            this.pcbg1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pcbg1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pcbg1.Size = new System.Drawing.Size(100, 100);
            this.pcbg1.TabIndex = 6;
            this.pcbg1.Tag = "1.png";
            this.pcbg1.Click += new System.EventHandler(this.BackImgGallery_Click);
            // 
            // popupBKImageContainerControl
            // 
            this.popupBKImageContainerControl.Controls.Add(this.pcbg3);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg4);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg6);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg5);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg2);
            this.popupBKImageContainerControl.Controls.Add(this.pcbg1);
            this.popupBKImageContainerControl.Location = new System.Drawing.Point(325, 116);
            this.popupBKImageContainerControl.Name = "popupBKImageContainerControl";
            this.popupBKImageContainerControl.Size = new System.Drawing.Size(331, 219);
            this.popupBKImageContainerControl.TabIndex = 65;

            this.Controls.Add(this.popupBKImageContainerControl);
            #endregion
        }
        #endregion

        private void numXMargin_EditValueChanged(object sender, EventArgs e)
        {
            SetBackgroundPadding();
        }

        private void numYMargin_EditValueChanged(object sender, EventArgs e)
        {
            SetBackgroundPadding();
        }

        /// <summary>
        /// Applies one horizontal and one vertical value symmetrically: X 3 and Y 5 give left =
        /// right = 3 and top = bottom = 5. Both spin values are read each time, so changing either
        /// editor rewrites all four sides.
        /// </summary>
        private void SetBackgroundPadding()
        {
            var xmargin = (float)numXMargin.Value;
            var ymargin = (float)numYMargin.Value;
            markerStyle.LabelSymbol.BackgroundPaddingLeft = xmargin;
            markerStyle.LabelSymbol.BackgroundPaddingRight = xmargin;
            markerStyle.LabelSymbol.BackgroundPaddingTop = ymargin;
            markerStyle.LabelSymbol.BackgroundPaddingBottom = ymargin;
        }


        private void numFontsize_EditValueChanged(object sender, EventArgs e)
        {
            // The designer makes this spin editor whole-number only, with a range of 5 to 80, so
            // the value reaching the int cast is already an integer.
            markerStyle.LabelSymbol.FontSize = (int)numFontsize.Value;
        }

        private void comboxFontStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The font name is the text of the selected item, one of the six entries listed in the
            // designer.
            markerStyle.LabelSymbol.FontName = comboxFontStyle.Text.ToString();
        }

        private void comBoxFontAlign_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void colorFontPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            markerStyle.LabelSymbol.FillColor = colorFontPickEdit.EditValue;
        }

        /// <summary>
        /// Index 0 restores color fill: the current picker color is written and the image is
        /// cleared. Any other index shows the image controls. If Tag is null or empty (no image
        /// loaded or picked yet), the background becomes transparent and BackgroundImage is left as
        /// it is. Otherwise the image in the picture box is applied over a white background.
        /// </summary>
        private void cbxFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxFillMode.SelectedIndex == 0)
            {
                popupContainerEdit1.Visible = false;
                picEditBackImg.Visible = false;
                colorBackColorPickEdit.Visible = true;
                labelBackColor.Text = "背景颜色：";
                markerStyle.LabelSymbol.BackgroundColor = colorBackColorPickEdit.EditValue;
                markerStyle.LabelSymbol.BackgroundImage = null;
            }
            else
            {
                popupContainerEdit1.Visible = true;
                picEditBackImg.Visible = true;
                colorBackColorPickEdit.Visible = false;
                labelBackColor.Text = "背景图片：";

                // The null-conditional covers the null Tag of a picture box that never received an
                // image.
                if (!string.IsNullOrEmpty(picEditBackImg.Tag?.ToString()))
                {
                    markerStyle.LabelSymbol.BackgroundColor = Color.White; //设置原图时，背景颜色必须是全白色
                    markerStyle.LabelSymbol.BackgroundImage = picEditBackImg.Image;
                }
                else
                {
                    markerStyle.LabelSymbol.BackgroundColor = Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Lets the user pick a PNG or JPG file. An image wider or taller than 256 pixels, for
        /// example 300 x 200, triggers a warning, and both the displayed image and the style stay
        /// unchanged.
        /// </summary>
        private void picEditBackImg_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "*.png,*.jpg|*.png;*.jpg";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                picEditBackImg.Tag = dialog.FileName;
                var img = ImgHelper.FromFileStream(dialog.FileName);
                if (img.Width > 256 || img.Height > 256)
                {
                    VelviVio.Instance.MainForm.Output("提示：图片尺寸太大，请选256*256以内尺寸的图片！", InfoType.Warning);
                    return;
                }
                picEditBackImg.Image = img;
                picEditBackImg.Tag = dialog.FileName;

                markerStyle.LabelSymbol.BackgroundColor = Color.White; //设置原图时，背景颜色必须是全白色
                // The style receives an image loaded again from the file, not the instance shown
                // in the picture box.
                markerStyle.LabelSymbol.BackgroundImage = ImgHelper.FromFileStream(dialog.FileName);
            }
        }

        /// <summary>
        /// Handles a click on any of the six thumbnails. The sender's image is shown in
        /// picEditBackImg and applied to the style. Tag becomes the preset directory joined with
        /// the thumbnail's file name (for example 3.png for pcbg3), which marks an image as chosen
        /// for the fill-mode handler.
        /// </summary>
        private void BackImgGallery_Click(object sender, EventArgs e)
        {
            var img = (sender as PictureEdit).Image;
            var file = Path.Combine(ConfigPathCommon.LabelDefaultBKImgDir, (sender as PictureEdit).Tag.ToString());
            picEditBackImg.Tag = file;
            picEditBackImg.Image = img;

            // Cesium中是将图片平铺在底部，图片的背景颜色必须是白色，但不会影响图片内容的显示
            markerStyle.LabelSymbol.BackgroundColor = Color.White; //设置原图时，背景颜色必须是全白色
            markerStyle.LabelSymbol.BackgroundImage = img;
        }

        private void colorBackColorPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Only the color is written here. BackgroundImage is cleared only when the fill mode
            // switches to index 0.
            markerStyle.LabelSymbol.BackgroundColor = colorBackColorPickEdit.EditValue;
        }

        // The handlers above edit the live label style, so 确定 has nothing more to commit and the
        // window's snapshot undoes a cancel.
        public bool GetValidate() => true;

        public void BtnCancel() { }

        public void BtnOk() { }

        /// <summary>
        /// Only the manager reference changes; markerStyle keeps pointing at the style read in
        /// Load.
        /// </summary>
        public void RefreshManager(BaseGeometryCtrls manager) => _manager = manager;

        public void Selected() { }

        public void UnSelected() { }

    }
}
