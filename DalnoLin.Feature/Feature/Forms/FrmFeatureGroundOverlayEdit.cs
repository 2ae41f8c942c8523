/*
 * Edits a ground-overlay feature on the 3D scene: its name, a base image picked from a directory
 * of images, text colour, opacity and font, a move given as two picked map points, and rotation
 * and scale. GetFrmModelEdit hands out one shared form and re-runs the load routine through Init
 * when it reuses it. Loading fills the image list, reads five user-defined values back into the
 * style controls, puts the globe into feature-edit mode, keeps a clone of the feature and adds a
 * temporary layer for the start and target markers. Style handlers write user-defined slots 0 to 2
 * and rebuild the overlay image through simpleButtonApply_Click. Closing with Cancel restores name
 * and geometry from the clone, and each close removes the markers, the temporary layer, the
 * selection and the edit action.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.Forms
{
    public partial class FrmFeatureGroundOverlayEdit : XtraFormBase
    {
        /// <summary>
        /// The feature being edited; the handlers change its name, geometry and user-defined values
        /// in place.
        /// </summary>
        private GSOFeature _feature;
        private GSOLayer _layer;
        private Core.SceneControl _globe;

        /// <summary>
        /// True while code itself sets spinEditRotate or spinEditScale, so their EditValueChanged
        /// handlers return early instead of writing the value back into the geometry.
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        /// Created at the end of each load and removed on close; it holds only the start and target
        /// markers.
        /// </summary>
        private GSOLayer layerTemp = null;
        private GSOFeature featureStart = null;
        private GSOFeature featureEnd = null;

        /// <summary>
        /// Clone taken at load; it is the restore source on Cancel and the unscaled base that the
        /// scale handler works from.
        /// </summary>
        private GSOFeature _featureOld;
        /// <summary>
        /// The two picked map points; their X and Y differences give the move applied to the
        /// overlay bounds.
        /// </summary>
        private GSOPoint3d startPoint;
        private GSOPoint3d endPoint;

        private GSOPoint3d oldPositon;
        private GSOPoint3d previewPositon;

        private GSOPoint3d oldRotate;
        private GSOPoint3d oldScale;

        private static object instanceLock = new object();
        private static FrmFeatureGroundOverlayEdit instance;

        /// <summary>
        /// 业务逻辑代码
        /// </summary>
        /// <param name="feature">图元</param>
        /// <param name="layer">图层</param>
        /// <param name="globe">视图</param>
        public static FrmFeatureGroundOverlayEdit GetFrmModelEdit(GSOFeature feature, GSOLayer layer, Core.SceneControl globe)
        {
            // The lock serialises the check and the assignment of the shared instance. A live
            // instance is hidden and reinitialised for the new feature; a null or disposed one is
            // replaced by a new form, which runs the load routine through its Load event when
            // shown.
            lock (instanceLock)
            {
                if (instance != null && !instance.IsDisposed)
                {
                    instance.Hide();
                    instance.Init(feature, layer, globe);
                }
                else
                {
                    instance = new FrmFeatureGroundOverlayEdit(feature, layer, globe);
                }
                return instance;
            }
        }

        /// <summary>
        /// Calls the load handler directly because a reused form does not raise Load again; each
        /// call also adds a fresh temporary layer.
        /// </summary>
        public void Init(GSOFeature feature, GSOLayer layer, Core.SceneControl globe)
        {
            _feature = feature;
            _layer = layer;
            _globe = globe;
            FrmModelEdit_Load(null, null);
        }


        /// <summary>
        /// Only stores the arguments; the work that needs the globe is left to the Load event.
        /// </summary>
        public FrmFeatureGroundOverlayEdit(GSOFeature feature, GSOLayer layer, Core.SceneControl globe)
        {
            InitializeComponent();
            _feature = feature;
            _layer = layer;
            _globe = globe;
        }

        /// <summary>
        /// isLoaded stays true through the whole routine so the spinner assignments below do not
        /// touch the geometry.
        /// </summary>
        private void FrmModelEdit_Load(object sender, EventArgs e)
        {
            isLoaded = true;
            startPositiontxt.ReadOnly = true;
            endpositiontxt.ReadOnly = true;
            spinEditScale.Value = 1;

            // Each file becomes one item: its image index matches its position in imageList1, Tag
            // holds the file name without extension, later passed to image creation, and Value
            // holds the full path.
            string[] imagefiles = Directory.GetFiles(ConfigPathCommon.DefaultGroundOverlayImageDirPath);
            var imageFiles = imagefiles?.ToList();
            ImageList imageList1 = new ImageList();
            imageList1.ImageSize = new Size(112, 40);
            listBoxControl1.Items.Clear();

            for (int i = 0; i < imageFiles.Count; i++)
            {
                imageList1.Images.Add(new Bitmap(imageFiles[i]));
                var newItem = new DevExpress.XtraEditors.Controls.ImageListBoxItem();
                newItem.ImageIndex = i;
                newItem.Tag = Path.GetFileNameWithoutExtension(imageFiles[i]);
                newItem.Value = imageFiles[i];
                listBoxControl1.Items.Add(newItem);
            }
            listBoxControl1.ImageList = imageList1;

            // Only ground-overlay geometry fills the controls and switches the globe into edit
            // mode; any other feature leaves the defaults.
            if (_feature != null && _feature.Geometry.Type == EnumGeoType.GSREG_GroundOverlay)
            {
                this.textEdit1.Text = _feature.Name;

                // Style is restored only when exactly five values exist: 0 ARGB text colour, 1
                // opacity, 2 font name, 3 font size, 4 group name. int.TryParse sets its output to
                // 0 when parsing fails, so an unreadable slot yields 0, not the default above.
                // Font size and group name are read but shown in no control.
                if (_feature.GetUserDefineCount() == 5)
                {
                    int textColorArgb = Color.White.ToArgb();
                    int opacity = 255;
                    string fontName = "黑体";
                    int fontSize = 20;
                    string groupName = "组1";

                    int.TryParse(_feature.GetUserDefine(0), out textColorArgb);
                    int.TryParse(_feature.GetUserDefine(1), out opacity);
                    fontName = _feature.GetUserDefine(2);
                    int.TryParse(_feature.GetUserDefine(3), out fontSize);
                    groupName = _feature.GetUserDefine(4);

                    this.comboxFontStyle.EditValue = fontName;
                    this.trackBarControlBackgroundColorOpqua.EditValue = opacity;
                    this.pictureBoxTextColor.BackColor = Color.FromArgb(textColorArgb);
                }

                _globe.Globe.Action = EnumAction3D.ActionEditFeature;
                _globe.Globe.AddFeatureToSelection(_feature, true);
                _globe.MouseMove += _globe_MouseMove;
                _globe.Refresh();
                this._featureOld = _feature.Clone();
                var m = _feature.Geometry.Clone() as GSOGeoGroundOverlay;
                if (m != null)
                {
                    // Rounded to two places, then reduced modulo 360: 370.456 becomes 370.46, then
                    // 10.46. Decimal remainder keeps the sign, so -30 stays -30, inside the
                    // spinner range of -360 to 360.
                    spinEditRotate.Value = (decimal)Math.Round(m.Rotation, 2) % 360;
                }
                spinEditScale.Value = 1;
                // The target pick stays off until a start point exists, because the move needs
                // both points.
                btnselectend.Enabled = false;
            }

            // The temporary layer file is named by the current tick count under the temp
            // directory, so each load gets its own path.
            isLoaded = false;
            layerTemp = _globe.Globe.Layers.Add(Path.Combine(ConfigPath.TempLayerDirPath, DateTime.Now.Ticks.ToString() + ".kml"));
        }

        /// <summary>
        /// While the globe is in edit mode this copies rotation and scale from the geometry into
        /// the spinners, but only for a GSOGeoModel; for a ground overlay the cast gives null and
        /// nothing changes.
        /// </summary>
        private void _globe_MouseMove(object sender, MouseEventArgs e)
        {
            if (_globe.Globe.Action == EnumAction3D.ActionEditFeature)
            {
                this.isLoaded = true;
                var m = _feature.Geometry as GSOGeoModel;
                if (m != null)
                {
                    spinEditRotate.Value = (decimal)Math.Round(m.Rotation.Z, 2) % 360;
                    spinEditScale.Value = (decimal)Math.Round(m.ScaleXYZ.Z, 2);
                }
                this.isLoaded = false;
            }

        }

        /// <summary>
        /// 起始点拾取图元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnselectstart_Click(object sender, EventArgs e)
        {
            // Registers a callback for the next map hit; the callback clears the registration
            // itself, so one pick triggers it once.
            MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, GetStartNormalHitLoc);
        }

        /// <summary>
        /// 获取起始点坐标位置
        /// </summary>
        /// <param name="obj"></param>
        private void GetStartNormalHitLoc(MouseActionEventArgs obj)
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            GSOPoint3d gSOPoint3D = obj.point3D;
            // The text box shows only X and Y; the Z of the hit is still kept in startPoint.
            this.startPositiontxt.Text = StringHelper.ToFormatDegree(gSOPoint3D.X) + "," + StringHelper.ToFormatDegree(gSOPoint3D.Y);
            this.btnselectend.Enabled = true;
            startPoint = gSOPoint3D;
            // The marker is created on the first pick only; later picks just move it.
            if (featureStart == null)
            {
                string iconPath = System.IO.Path.Combine(ConfigPathCommon.DllConfigDirPath, "Icon/startpoint.png");
                GSOFeature featureMarker = _globe.FeatureExtension.CreateMarker(gSOPoint3D, "起始点", iconPath);
                (featureMarker.Geometry.Style as GSOMarkerStyle3D).TextStyle.Alignment = EnumAlign.Bottom_Left;
                featureStart = layerTemp.AddFeature(featureMarker);
            }
            (featureStart.Geometry as GSOGeoMarker).Position = gSOPoint3D;

            var m = _feature.Geometry as GSOGeoGroundOverlay;
            if (m != null)
            {
                var point3d = new GSOPoint3d(m.Bounds.Left, m.Bounds.Bottom, 0);
                // The bounds' lower-left corner at the moment of the start pick is the base that
                // the target pick offsets from.
                previewPositon = point3d;
            }
            // Restores the edit action that the pick may have replaced, so the feature stays
            // editable.
            _globe.Globe.Action = EnumAction3D.ActionEditFeature;
            _globe.Refresh();
        }

        /// <summary>
        /// 终点点拾取图元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnselectend_Click(object sender, EventArgs e)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, GetEndNormalHitLoc);
        }

        /// <summary>
        /// 获取目标点坐标位置
        /// </summary>
        /// <param name="obj"></param>
        private void GetEndNormalHitLoc(MouseActionEventArgs obj)
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            GSOPoint3d gSOPoint3D = obj.point3D;
            this.endpositiontxt.Text = StringHelper.ToFormatDegree(gSOPoint3D.X) + "," + StringHelper.ToFormatDegree(gSOPoint3D.Y);
            // A target pick before a new start pick reuses the earlier startPoint and base corner.
            endPoint = gSOPoint3D;
            if (featureEnd == null)
            {
                string iconPath = System.IO.Path.Combine(ConfigPathCommon.DllConfigDirPath, "Icon/endpoint.png");
                GSOFeature featureMarker = _globe.FeatureExtension.CreateMarker(gSOPoint3D, "目标点", iconPath);
                (featureMarker.Geometry.Style as GSOMarkerStyle3D).TextStyle.Alignment = EnumAlign.Bottom_Left;
                featureEnd = layerTemp.AddFeature(featureMarker);
            }
            (featureEnd.Geometry as GSOGeoMarker).Position = gSOPoint3D;
            _globe.Globe.Action = EnumAction3D.ActionEditFeature;

            _globe.Refresh();

            // The new corner is always base corner plus offset, with the base fixed at the start
            // pick, so repeated target picks replace each other rather than add up. hdis is the Y
            // difference and vdis the X difference.
            var m = _feature.Geometry as GSOGeoGroundOverlay;
            if (m != null)
            {
                GSOPoint3d position = default(GSOPoint3d);

                var hdis = endPoint.Y - startPoint.Y;
                var vdis = endPoint.X - startPoint.X;

                // Example: start (100.0, 30.0), target (100.5, 30.2) and a base corner of
                // (101.0, 31.0) give (101.5, 31.2). The bounds keep their width and height.
                position.X = previewPositon.X + vdis;
                position.Y = previewPositon.Y + hdis;
                m.Bounds = new GSORect2d(position.X, position.Y, position.X + m.Bounds.Width, position.Y + m.Bounds.Height);
                _globe.Refresh();
            }
        }

        /// <summary>
        /// Saving runs only for ground-overlay geometry and covers both the feature's own layer and
        /// the passed layer; DialogResult OK makes the closing handler keep the edits.
        /// </summary>
        private void btnsure_Click(object sender, EventArgs e)
        {
            var m = _feature.Geometry as GSOGeoGroundOverlay;
            if (m != null)
            {
                _feature.Layer?.Save();
                _layer?.Save();
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Only a Cancel result rolls back name and geometry from the clone taken at load; any
        /// other result keeps the edits on the feature.
        /// </summary>
        private void FrmPageLodLayerAttr_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Cancel)
            {
                _feature.Name = _featureOld.Name;
                _feature.Geometry = _featureOld.Geometry.Clone();
            }

            // Clearing the shared instance makes the next GetFrmModelEdit call build a new form.
            instance = null;
            featureStart?.Delete();
            featureEnd?.Delete();
            _globe.Globe.Layers.Remove(layerTemp);
            _globe.Globe.ClearSelection();
            _globe.Globe.StopEdit3DTileLayer();
            _globe.Globe.Action = EnumAction3D.ActionNone;
            _globe.Refresh();
        }

        private void spinEditRotate_EditValueChanged(object sender, EventArgs e)
        {
            var m2 = _feature.Geometry as GSOGeoGroundOverlay;
            if (m2 == null || isLoaded)
                return;
            // Decimal modulo keeps the sign: 360 becomes 0, -45 stays -45.
            m2.Rotation = (double)(spinEditRotate.Value % 360);
            this._globe.Refresh();
        }

        private void spinEditScale_EditValueChanged(object sender, EventArgs e)
        {
            var m2 = _feature.Geometry as GSOGeoGroundOverlay;
            if (m2 == null || isLoaded)
                return;
            // Scaling runs on the geometry of the copy taken at load, and only its size is
            // copied onto the live overlay, about the live centre, so a move made since is kept.
            var m = _featureOld.Geometry.Clone() as GSOGeoGroundOverlay;
            // The width and height after scaling are laid out half on each side of the live
            // centre: centre (100, 30), width 0.4 and height 0.2 give X from 99.8 to 100.2 and Y
            // from 29.9 to 30.1.
            m.Scale((double)spinEditScale.Value, (double)spinEditScale.Value, (double)spinEditScale.Value);
            GSOPoint2d center = m2.Bounds.Center;
            m2.Bounds = new GSORect2d(center.X - m.Bounds.Width / 2, center.Y - m.Bounds.Height / 2, center.X + m.Bounds.Width / 2, center.Y + m.Bounds.Height / 2);
            this._globe.Refresh();
        }

        private void updateStyle()
        {
        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // The name is written to the feature on each change; a Cancel close restores it from
            // the clone.
            _feature.Name = this.textEdit1.Text;
        }

        private void textEdit1_Properties_Leave(object sender, EventArgs e)
        {
            // The name is drawn into the overlay image, so leaving the box rebuilds that image.
            simpleButtonApply_Click(null, null);
        }

        private void trackBarControlBackgroundColorOpqua_EditValueChanged(object sender, EventArgs e)
        {
            // Slot 1 holds the 0 to 100 track bar value that load reads back as opacity.
            _feature.SetUserDefine(1, this.trackBarControlBackgroundColorOpqua.Value.ToString());
            simpleButtonApply_Click(null, null);
        }

        private void comboxFontStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            _feature.SetUserDefine(2, this.comboxFontStyle.EditValue.ToString());
            simpleButtonApply_Click(null, null);
        }

        private void pictureBoxTextColor_MouseClick(object sender, MouseEventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = this.pictureBoxTextColor.BackColor;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.pictureBoxTextColor.BackColor = Color.FromArgb(dlg.Color.A, dlg.Color.R, dlg.Color.G, dlg.Color.B);
                // Slot 0 holds the colour as a decimal ARGB integer, which load turns back with
                // Color.FromArgb.
                _feature.SetUserDefine(0, this.pictureBoxTextColor.BackColor.ToArgb().ToString());
                simpleButtonApply_Click(null, null);
            }
        }

        /// <summary>
        /// Builds the overlay image from the name, the selected item's Tag, opacity, text colour
        /// and font, with size fixed at 20 whatever slot 3 holds. With no base image selected it
        /// returns and changes nothing; a non-blank returned path becomes both the preview and the
        /// overlay's file.
        /// </summary>
        private void simpleButtonApply_Click(object sender, EventArgs e)
        {
            var color = this.pictureBoxTextColor.BackColor.ToArgb();
            var colorOpqua = this.trackBarControlBackgroundColorOpqua.Value;
            var fontstyle = this.comboxFontStyle.Text;
            if (listBoxControl1.SelectedItem == null)
                return;
            var colorname = (listBoxControl1.SelectedItem as DevExpress.XtraEditors.Controls.ImageListBoxItem).Tag.ToString();

            var newimagePath = GroundOverlayHelper.createImage(_feature.Name, colorname, colorOpqua, color, fontstyle, 20);

            if (!string.IsNullOrWhiteSpace(newimagePath))
            {
                this.pictureEdit1.Image = ImgHelper.GetBitmap("", newimagePath);
                var m = _feature.Geometry as GSOGeoGroundOverlay;
                m.FileName = newimagePath;
                _globe.Refresh();
            }
        }
    }
}
