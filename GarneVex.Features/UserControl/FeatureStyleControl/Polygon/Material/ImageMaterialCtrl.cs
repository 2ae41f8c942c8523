/*
 * Edits the image fill of one shared polygon material: the constructor stores the material,
 * LoadData copies its values into the editors, and each event handler writes a single edit
 * straight back into it. LoadData detaches the handlers while it fills the editors and reattaches
 * them at the end. Selected first sets the material type from its Moving flag, then reloads, and
 * UnSelected detaches the handlers. The speed spin shows the material's MovingRate divided by 60,
 * and edits are written back multiplied by 60.
 */
using DevExpress.Data.Mask;
using System;
using System.Drawing;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Properties;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon.Material
{
    public partial class ImageMaterialCtrl : DevExpress.XtraEditors.XtraUserControl, IMaterialCtrl
    {
        /// <summary>
        /// Every handler reads and writes this same instance, so edits take effect on the material
        /// at once and there is no separate apply step.
        /// </summary>
        private PolygonMaterial polygonMaterial = null;

        public ImageMaterialCtrl(PolygonMaterial material)
        {
            polygonMaterial = material;
            InitializeComponent();
        }

        public void LoadData()
        {
            // Detaching first stops the value assignments below from firing handlers that would
            // write partial or default values back into the material. It also keeps each handler
            // subscribed once when LoadData runs repeatedly.
            UnEvent();

            this.cbxFillMode.EditValue = polygonMaterial.TextureTypeName;
            if (polygonMaterial.ImgData != null)
            {
                this.pictureFillImgEdit.EditValue = polygonMaterial.ImgData;
                // The tag records whether the picture came from the material; a picked file
                // replaces it with the file path.
                this.pictureFillImgEdit.Tag = "ImgUrl";
            }
            else
            {
                this.pictureFillImgEdit.EditValue = Resources.PolygonDefault;
                this.pictureFillImgEdit.Tag = "";
            }

            this.chkMoving.Checked = polygonMaterial.Moving;
            // Divides MovingRate by 60 and rounds to one decimal, so a rate of 90 shows as 1.5.
            this.spinMovRate.EditValue = Math.Round(polygonMaterial.MovingRate / 60, 1);
            this.spinMoveAngle.EditValue = polygonMaterial.MoveAngle;

            // SetFillMode resets both repeat boxes to "1" or "2". The material's real TextureSize
            // must therefore be assigned after this call, or the defaults would stay on screen.
            SetFillMode();
            this.txtHorizentalRepeatCount.EditValue = polygonMaterial.TextureSize.Width;
            this.txtVerticalRepeatCount.EditValue = polygonMaterial.TextureSize.Height;

            ControlEnable();
            BindEvent();
        }
        public void Selected() {
            // Applies the same Moving-to-type rule as ChkMoving_CheckedChanged, so the type is
            // correct even if the checkbox is never touched.
            if (polygonMaterial.Moving) polygonMaterial.MaterialType = PolygonMaterialType.DynamicMaterial;
            else polygonMaterial.MaterialType = PolygonMaterialType.ImageMaterial;
            LoadData();
        }
        public void UnSelected() {
            UnEvent();
        }
        private void BindEvent()
        {
            this.cbxFillMode.EditValueChanged += cbxFillMode_EditValueChanged;
            this.txtHorizentalRepeatCount.EditValueChanged += txtHorizentalRepeatCount_EditValueChanged;
            this.txtVerticalRepeatCount.EditValueChanged += txtVerticalRepeatCount_EditValueChanged;
            this.pictureFillImgEdit.Click += pictureFillImgEdit_Click;
            this.chkMoving.CheckedChanged += ChkMoving_CheckedChanged;
            this.spinMovRate.EditValueChanged += TrackBarSpeed_EditValueChanged;
            this.spinMoveAngle.EditValueChanged += SpinMoveAngle_EditValueChanged;
        }

        private void UnEvent()
        {
            this.cbxFillMode.EditValueChanged -= cbxFillMode_EditValueChanged;
            this.txtHorizentalRepeatCount.EditValueChanged -= txtHorizentalRepeatCount_EditValueChanged;
            this.txtVerticalRepeatCount.EditValueChanged -= txtVerticalRepeatCount_EditValueChanged;
            this.pictureFillImgEdit.Click -= pictureFillImgEdit_Click;
            this.chkMoving.CheckedChanged -= ChkMoving_CheckedChanged;
            this.spinMovRate.EditValueChanged -= TrackBarSpeed_EditValueChanged;
            this.spinMoveAngle.EditValueChanged -= SpinMoveAngle_EditValueChanged;
        }
        private void cbxFillMode_EditValueChanged(object sender, EventArgs e)
        {
            SetFillMode(true);
        }

        private void txtHorizentalRepeatCount_EditValueChanged(object sender, EventArgs e)
        {
            SetRepeatCount();
        }

        private void txtVerticalRepeatCount_EditValueChanged(object sender, EventArgs e)
        {
            SetRepeatCount();
        }

        private void SetRepeatCount()
        {
            if (polygonMaterial != null)
            {
                // Both boxes must parse as numbers, or TextureSize is left unchanged. Each box's
                // handler rebuilds the full size from both texts.
                if (!double.TryParse(this.txtHorizentalRepeatCount.Text, out double hd)
                    || !double.TryParse(this.txtVerticalRepeatCount.Text, out double vd)) return;
                float h = (float)hd;
                float v = (float)vd;
                polygonMaterial.TextureSize = new SizeF(h, v);
            }
        }
        private void pictureFillImgEdit_Click(object sender, EventArgs e)
        {

            var dialog = new System.Windows.Forms.OpenFileDialog();
            // The dialog opens in a texture subfolder of the configured resources directory.
            dialog.InitialDirectory = System.IO.Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            dialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The memory stream must stay open for the lifetime of the image.
                var stream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(dialog.FileName));
                this.pictureFillImgEdit.Image = Image.FromStream(stream);
                this.pictureFillImgEdit.Tag = dialog.FileName;
                // The material receives the same Image instance the editor shows.
                if (polygonMaterial != null) polygonMaterial.ImgData = this.pictureFillImgEdit.Image;
            }
        }

        private void ChkMoving_CheckedChanged(object sender, EventArgs e)
        {
            if (polygonMaterial != null)
            {
                polygonMaterial.Moving = chkMoving.Checked;
                if (chkMoving.Checked)
                {
                    polygonMaterial.MaterialType = PolygonMaterialType.DynamicMaterial;
                }
                else
                {
                    polygonMaterial.MaterialType = PolygonMaterialType.ImageMaterial;
                }
            }
            ControlEnable();
        }

        private void TrackBarSpeed_EditValueChanged(object sender, EventArgs e)
        {
            // The spin is limited to 0.1 to 3600.0, so MovingRate ranges from 6 to 216000. For
            // example, 1.5 becomes 90.
            if (polygonMaterial != null) polygonMaterial.MovingRate = (float)(float)(spinMovRate.Value * 60);
        }

        private void SpinMoveAngle_EditValueChanged(object sender, EventArgs e)
        {
            var angle = spinMoveAngle.Value;
            // The spin's integer mask and maximum keep the angle a whole number from 0 to 360.
            if (polygonMaterial != null) polygonMaterial.MoveAngle = (double)angle;
        }

        /// <summary>
        /// setType is false when LoadData calls this, so loading shows the mode without changing
        /// the material's TextureType; only a user change of the combo sets it. "拉伸" hides the
        /// repeat panel and forces 1 by 1 repeat times. "平铺" uses meters with a float mask and
        /// defaults to 2 by 2. "填充" uses integer repeat times and also defaults to 2 by 2.
        /// </summary>
        private void SetFillMode(bool setType = false)
        {
            if (this.cbxFillMode.EditValue.Equals("拉伸"))
            {
                this.panelRepeatControl.Visible = false;
                this.txtHorizentalRepeatCount.Text = "1";
                this.txtVerticalRepeatCount.Text = "1";
                if (polygonMaterial != null & setType) polygonMaterial.TextureType = ImageTileSizeUnit.RepeatTimes;
                this.txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                this.txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                this.labelFillUnit.Visible = false;
            }
            else if (this.cbxFillMode.EditValue.Equals("平铺"))
            {
                this.panelRepeatControl.Visible = true;
                this.labelFillUnit.Visible = true;
                this.labelFillUnit.Text = "米";
                this.labelFill.Text = "贴图长度：";
                this.txtHorizentalRepeatCount.Text = "2";
                this.txtVerticalRepeatCount.Text = "2";
                if (polygonMaterial != null & setType) polygonMaterial.TextureType = ImageTileSizeUnit.Meter;
                this.txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                this.txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");

            }
            else if (this.cbxFillMode.EditValue.Equals("填充"))
            {
                this.panelRepeatControl.Visible = true;
                this.labelFillUnit.Visible = true;
                this.labelFillUnit.Text = "次";
                this.labelFill.Text = "横纵次数：";
                this.txtHorizentalRepeatCount.Text = "2";
                this.txtVerticalRepeatCount.Text = "2";
                if (polygonMaterial != null & setType) polygonMaterial.TextureType = ImageTileSizeUnit.RepeatTimes;
                this.txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                this.txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
        }

        private void ControlEnable()
        {
            // The speed and angle editors are enabled only while the moving checkbox is checked.
            // This runs on load and on every toggle, so the editors always match the checkbox.
            var enable = chkMoving.Checked;
            this.spinMovRate.Enabled = enable;
            this.spinMoveAngle.Enabled = enable;
        }
    }
}
