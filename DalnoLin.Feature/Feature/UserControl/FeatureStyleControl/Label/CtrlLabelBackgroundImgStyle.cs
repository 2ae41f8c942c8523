/*
 * A DevExpress panel for editing the label background image of the manager's current feature. On
 * load it previews any stored image file. The user can pick an image from disk or a gallery tile,
 * or type a new pixel size. A new size is written to a per-feature PNG, and Label.BKImage is
 * pointed at that file. The fill-mode combo reports each selection through the callback.
 * picEditBackImg.Tag holds the chosen path, and isIgnoreSizeChange stops the handlers from firing
 * again while code writes to the size boxes.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Core;
using GarneVex.CommonTools;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;

namespace DalnoLin.Feature.UserControl.FeatureStyleControl.Label
{
    /// <summary>
    /// 标签背景换图片
    /// </summary>
    public partial class CtrlLabelBackgroundImgStyle : XtraUserControl
    {
        /// <summary>
        /// Receives the mode picked in the combo; text that matches no case is passed on as None.
        /// </summary>
        Action<EnumLabelBackgroundFillMode> changeMode;
        /// <summary>
        /// Supplies CurGSOFeature, whose Label.BKImage every handler reads or writes.
        /// </summary>
        BaseGeometryStyleManager _manager;

        public CtrlLabelBackgroundImgStyle(BaseGeometryStyleManager manager, Action<EnumLabelBackgroundFillMode> _changeMode)
        {
            InitializeComponent();
            changeMode = _changeMode;
            _manager = manager;
        }

        private void CtrlLabelBackgroundImgStyle_Load(object sender, EventArgs e)
        {
            // The preview is loaded only when the stored path is non-empty and the file exists;
            // otherwise the designer's default image stays. The Tag keeps the path so SetEditValue
            // can restore it.
            if (!string.IsNullOrEmpty(_manager.CurGSOFeature.Label.BKImage) && File.Exists(_manager.CurGSOFeature.Label.BKImage))
            {
                picEditBackImg.Image = ImgHelper.FromFile(_manager.CurGSOFeature.Label.BKImage);
                picEditBackImg.Tag = _manager.CurGSOFeature.Label.BKImage;
            }
        }

        /// <summary>
        /// 设置背景图片为自定义图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picEditBackImg_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*.png,*.jpg|*.png;*.jpg";
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                picEditBackImg.Tag = ofd.FileName;
                var img = ImgHelper.FromFile(ofd.FileName);
                // Images wider or taller than 256 pixels are refused with a warning: a 300×200
                // image is rejected, while a 256×256 one is accepted.
                if (img.Width > 256 || img.Height > 256)
                {
                    GarneVex.Instance.MainForm.Output("提示：图片尺寸太大，请选256*256以内尺寸的图片！", InfoType.Warning);
                    return;
                }
                picEditBackImg.Image = img;
                _manager.CurGSOFeature.Label.BKImage = ofd.FileName;

                // Redraws the globe so the label shows its new background.
                GarneVex.Instance.MainForm.GlobeControl.Refresh();
            }
        }

        private void cbxFillMode_EditValueChanged(object sender, EventArgs e)
        {
            EnumLabelBackgroundFillMode fillmode = EnumLabelBackgroundFillMode.None;
            // The cases match the combo's display strings. Solid and gradient fills clear BKImage
            // so no image is drawn, while image fill leaves the current path in place.
            switch (cbxFillMode.EditValue as string)
            {
                case "纯色填充":
                    _manager.CurGSOFeature.Label.BKImage = "";
                    fillmode = EnumLabelBackgroundFillMode.SolidColor;
                    break;
                case "渐变色填充":
                    _manager.CurGSOFeature.Label.BKImage = "";
                    fillmode = EnumLabelBackgroundFillMode.GradientColor;
                    break;
                case "图片填充":
                    fillmode = EnumLabelBackgroundFillMode.UseImg;
                    break;
            }
            changeMode.Invoke(fillmode);
        }

        public void SetEditValue()
        {
            // If this differs from the current value, the combo's change handler runs and reports
            // UseImg to the callback.
            cbxFillMode.EditValue = "图片填充";

            // Restores the path remembered in Tag, but only while that file still exists.
            if (picEditBackImg.Tag != null && File.Exists(picEditBackImg.Tag.ToString()))
            {
                _manager.CurGSOFeature.Label.BKImage = picEditBackImg.Tag.ToString();
            }

            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void BackImgGallery_Click(object sender, EventArgs e)
        {
            // A gallery tile's Tag holds a file name such as "3.png", which is joined to the
            // default image folder. The preview shows the tile's embedded image.
            var pic = ((sender as PictureEdit).Image);
            var path = Path.Combine(CommonFilePath.LabelDefaultBKImgDir, (sender as PictureEdit).Tag.ToString());
            _manager.CurGSOFeature.Label.BKImage = path;
            picEditBackImg.Image = pic;
        }

        private void picEditBackImg_EditValueChanged(object sender, EventArgs e)
        {
            // Copies the new image's pixel size into the size boxes, with the guard set so these
            // writes do not start a rescale.
            if (picEditBackImg.Image != null)
            {
                isIgnoreSizeChange = true;
                txtImgWidth.Text = picEditBackImg.Image.Width.ToString();
                txtImgHeight.Text = picEditBackImg.Image.Height.ToString();
                isIgnoreSizeChange = false;
            }
        }

        /// <summary>
        /// True while code writes the size boxes, so their change handlers return at once.
        /// </summary>
        bool isIgnoreSizeChange = false;

        private void txtImgWidth_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreSizeChange) return;
            if (string.IsNullOrEmpty(txtImgWidth.Text)) return;

            // A value over 256 is replaced with "256"; because the guard is set, that replacement
            // does not trigger a rescale.
            double width = Convert.ToDouble(txtImgWidth.Text);
            if (width > 256)
            {
                isIgnoreSizeChange = true;
                txtImgWidth.Text = "256";
                isIgnoreSizeChange = false;
            }
            else
                ResetBKImg(true);
        }

        /// <summary>
        /// isDependWidth says which box the user edited, so the other box is derived from it when
        /// the ratio is locked.
        /// </summary>
        private void ResetBKImg(bool isDependWidth)
        {
            if (picEditBackImg.Image == null)
                return;
            // Scaling works on a copy, so the preview keeps the unscaled image, and every resize
            // starts from it and from its aspect ratio.
            Image childImg = (Image)picEditBackImg.Image.Clone();
            if (string.IsNullOrEmpty(txtImgHeight.Text) || string.IsNullOrEmpty(txtImgWidth.Text))
                return;
            double imagHeight = Convert.ToDouble(txtImgHeight.Text);
            double imagWidth = Convert.ToDouble(txtImgWidth.Text);

            // With the ratio locked, a 200×100 preview and a typed width of 50 give a height of
            // (int)(100*50/200) = 25. The guard stops that write from re-entering the height
            // handler.
            if (checkKeepRatio.Checked)
            {
                isIgnoreSizeChange = true;
                if (isDependWidth)
                {
                    //原图宽度
                    imagHeight = (int)(picEditBackImg.Image.Height * imagWidth / picEditBackImg.Image.Width);
                    txtImgHeight.Text = imagHeight.ToString();
                }
                else
                {
                    imagWidth = (int)(picEditBackImg.Image.Width * imagHeight / picEditBackImg.Image.Height);
                    txtImgWidth.Text = imagWidth.ToString();
                }
                isIgnoreSizeChange = false;
            }
            childImg = ImgHelper.ScaleImage(childImg, (int)imagWidth, (int)imagHeight);
            if (!Directory.Exists(Path.Combine(ConfigPath.CurrentPath, "TempDir", "LabelBKImg")))
            {
                Directory.CreateDirectory(Path.Combine(ConfigPath.CurrentPath, "TempDir", "LabelBKImg"));
            }
            // There is one file per feature ID, and it is overwritten on each resize.
            string path = Path.Combine(ConfigPath.CurrentPath, "TempDir", "LabelBKImg", _manager.CurGSOFeature.ID.ToString() + ".png");
            childImg.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            if (File.Exists(path))
            {
                // Assigning an empty string first means the property receives a different value
                // even when the path equals the previous one.
                _manager.CurGSOFeature.Label.BKImage = "";
                _manager.CurGSOFeature.Label.BKImage = path;
            }
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void txtImgHeight_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreSizeChange) return;
            if (string.IsNullOrEmpty(txtImgHeight.Text)) return;

            double height = Convert.ToDouble(txtImgHeight.Text);
            // Mirrors the width handler, but a valid height drives the width instead.
            if (height > 256)
            {
                isIgnoreSizeChange = true;
                txtImgHeight.Text = "256";
                isIgnoreSizeChange = false;
            }
            else
                ResetBKImg(false);
        }
    }
}
