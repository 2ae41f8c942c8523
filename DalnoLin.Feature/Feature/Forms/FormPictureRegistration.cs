// Program D's picture registration window (missing from the tree): written from its callers,
// OnPictureRegisterCtrlAction (new picture) and OnContextMenuPictureRegisterCtrlAction (a picture on the globe).
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// Lays a picture on the ground between the given west, east, south and north edges, turned by the given angle.
    /// Without a feature a new ground picture is added to the target layer; with one, that picture is moved.
    /// </summary>
    public class FormPictureRegistration : XtraFormBase
    {
        private readonly GSOFeature _feature;
        private TextEdit txtName;
        private ButtonEdit txtImage;
        private SpinEdit spinWest, spinEast, spinSouth, spinNorth, spinRotation;

        public FormPictureRegistration(GSOFeature feature)
        {
            _feature = feature;
            SuspendLayout();
            Text = "图片配准";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            var rows = new FormRows(this);
            txtName = rows.Text("名称：", feature?.Name ?? "图片配准");
            txtImage = rows.File("图片：", "(图片)|*.jpg;*.jpeg;*.png;*.bmp;*.tif");
            spinWest = rows.Spin("西(经度)：", -180, 180, 0, 0.0001m);
            spinEast = rows.Spin("东(经度)：", -180, 180, 0, 0.0001m);
            spinSouth = rows.Spin("南(纬度)：", -90, 90, 0, 0.0001m);
            spinNorth = rows.Spin("北(纬度)：", -90, 90, 0, 0.0001m);
            spinRotation = rows.Spin("旋转角度(°)：", -360, 360, 0, 1);
            foreach (var spin in new[] { spinWest, spinEast, spinSouth, spinNorth, spinRotation })
                spin.Properties.IsFloatValue = true;
            rows.Buttons(this, BtnOk_Click);
            ResumeLayout(false);
            Load += FormPictureRegistration_Load;
        }

        private void FormPictureRegistration_Load(object sender, EventArgs e)
        {
            if (_feature?.Geometry is GSOGeoGroundOverlay overlay)
            {
                txtImage.Text = overlay.FileName;
                spinWest.Value = (decimal)overlay.Bounds.Left;
                spinEast.Value = (decimal)overlay.Bounds.Right;
                spinSouth.Value = (decimal)overlay.Bounds.Bottom;
                spinNorth.Value = (decimal)overlay.Bounds.Top;
                spinRotation.Value = (decimal)overlay.Rotation;
            }
            else
            {
                // A new picture starts as a square of 0.01 degree under the camera.
                var camera = GarneVex.Instance.MainForm?.GlobeControl?.Globe?.CameraState;
                double lon = camera?.Longitude ?? 0, lat = camera?.Latitude ?? 0;
                spinWest.Value = (decimal)(lon - 0.005);
                spinEast.Value = (decimal)(lon + 0.005);
                spinSouth.Value = (decimal)(lat - 0.005);
                spinNorth.Value = (decimal)(lat + 0.005);
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtImage.Text))
            {
                XtraMessageBox.Show(this, "请选择图片！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (spinEast.Value <= spinWest.Value || spinNorth.Value <= spinSouth.Value)
            {
                XtraMessageBox.Show(this, "东边界须大于西边界，北边界须大于南边界！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            GSOGeoGroundOverlay overlay = _feature?.Geometry as GSOGeoGroundOverlay ?? new GSOGeoGroundOverlay();
            overlay.FileName = txtImage.Text;
            overlay.Bounds = new GSORect2d((double)spinWest.Value, (double)spinSouth.Value, (double)spinEast.Value, (double)spinNorth.Value);
            overlay.Rotation = (double)spinRotation.Value;
            if (_feature == null)
            {
                var feature = new GSOFeature { Name = txtName.Text, Geometry = overlay };
                GarneVex.Instance.MainForm.GlobeControl.addFeature(feature, false);
            }
            else
            {
                _feature.Name = txtName.Text;
            }
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
