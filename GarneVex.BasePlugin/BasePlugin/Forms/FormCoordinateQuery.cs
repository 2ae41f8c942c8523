/*
 * Shows a globe point picked with the mouse both as geographic longitude, latitude and height and,
 * when a projection is configured, as projected X/Y/Z, and lets the user edit either group. Load
 * makes GetPointCoord the scene's hit handler and adds a temporary layer; each hit stores
 * geoPoint, moves one marker feature, then fills the projected fields and then the geographic
 * fields. Edits in either group convert back through CoordinateHelper, and RemoveEvent/InitEvent
 * detach the change handlers around programmatic writes so the two groups do not keep updating
 * each other. The projection settings live in a static field shared by every instance and cleared
 * when the project closes. Closing the form removes the marker and its layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using GarneVex.PluginCommon.Forms.Coordinate;
using DevExpress.XtraEditors;

using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;

using GarneVex.Controls.FormBase;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.Controls.UserControl;
using Path = System.IO.Path;

namespace GarneVex.BasePlugin.Forms {
    public partial class FormCoordinateQuery : XtraFormBase {

        /// <summary>
        /// 缓存工程坐标转换实体类
        /// </summary>
        private static CoordinateInfo coordinateEntity;

        /// <summary>
        /// Runs once, before the first use of the class, so the project-close subscription is made
        /// a single time no matter how many windows are opened.
        /// </summary>
        static FormCoordinateQuery() {
            VelviVio.Instance.MainForm.WorkSpaceMgr.AfterCloseProject += new EventHandler(WorkSpaceMgr_AfterCloseProject);
        }

        /// <summary>
        /// Clearing the shared cache lets the next Load adopt the coordinate info of whichever
        /// project is open then.
        /// </summary>
        private static void WorkSpaceMgr_AfterCloseProject(object sender, EventArgs e) {
            coordinateEntity = null;
        }

        /// <summary>
        /// Holds the settings window while it is open and is null otherwise; btnCoordSetting_Click
        /// uses it to allow only one at a time.
        /// </summary>
        private FormCoordinateSetting formCoordinateSetting;

        private TxSceneControl sceneControl {
            get => VelviVio.Instance.MainForm.GlobeControl;
        }

        private List<string> formatList = new List<string> {
            "小数格式",
            "度分秒格式",
            "度分格式"
        };

        private Feature feature = null;
        private string coordFormat = "小数格式";
        private FeatureLayer tempMemoryLayer = null;
        /// <summary>
        /// A latitude of -1 marks "no point picked yet"; SetLatLon and SetLocal return early while
        /// it holds.
        /// </summary>
        private GeoPoint geoPoint = new GeoPoint(-1, -1, -1);
        public FormCoordinateQuery() {
            InitializeComponent();
        }

        /// <summary>
        /// The workspace's coordinate info is adopted only when the cached one has no projection,
        /// so a projection chosen in the settings window stays in use across new instances until
        /// the project closes. InitEvent runs last, so the initial setup does not trigger any
        /// conversion.
        /// </summary>
        private void FormCoordinateQuery_Load(object sender, EventArgs e) {
            txtLatitude.BoxType = LonTextBoxType.SmallNumber;
            txtLongtitude.BoxType = LonTextBoxType.SmallNumber;
            sceneControl.SetAction(EnumMouseAction.GetNormalHitLoc,GetPointCoord);
            if (VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo?.Project != null 
                && coordinateEntity?.Project == null)
                coordinateEntity = VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;
            txtXCoord.ReadOnly = txtYCoord.ReadOnly = txtZCoord.ReadOnly = coordinateEntity?.Project == null;
            this.cbxFormatEdit.SelectedItem = "小数格式";

            tempMemoryLayer = new FeatureLayer();
            sceneControl.Scene.Layers.Add(tempMemoryLayer);

            InitEvent();
        }

        /// <summary>
        /// SetLocal runs before SetLatLon, and both detach the change handlers while writing, so a
        /// pick refreshes both groups without converting back.
        /// </summary>
        private void GetPointCoord(MouseActionEventArgs obj) {
            geoPoint = ((PointGeometry)obj.Feature.Geometry).Position.GetValue();
            AppendFeature();
            SetLocal();
            SetLatLon();
        }

        /// <summary>
        /// 添加要素
        /// </summary>
        private void AppendFeature() {
            // The marker is created once and then only moved. If this runs before any pick, for
            // example from a locate or save button, the marker is placed at the initial (-1, -1,
            // -1) point.
            if (feature == null) {
                feature = new Feature();
                TxMarkStyle style = new TxMarkStyle();
                // The cross icon is loaded from an Icon folder next to the executing assembly.
                var imgPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Icon", "十字加号.png");
                var image = ImgHelper.FromFileStream(imgPath);
                style.BillboardSymbol.Image = image;
                style.BillboardSymbol.Scale = 0.4f;
                style.BillboardSymbol.HorizontalOrigin = HorizontalOrigin.Left;
                style.BillboardSymbol.VerticalOrigin = VerticalOrigin.Bottom;
                style.BillboardSymbol.PixelOffset = new PointF(1, 0);
                style.LabelSymbol.PixelOffset = new PointF(50, -27);
                feature.Style = style;
                feature.Name = "";
                feature.Geometry = new PointGeometry { Position = geoPoint };
                tempMemoryLayer.Root.Add(feature);
            }
            ((PointGeometry)feature.Geometry).Position = geoPoint;
        }
        /// <summary>
        /// 坐标转经纬度并设置值
        /// </summary>
        private void SetLatLon() {
            // Returns early while no point has been picked.
            if (geoPoint.Latitude == -1) return;
            // Detached so the writes below do not fire LatLonEditValueChanged, which would call
            // SetLocal again.
            RemoveEvent();
            txtLatitude.IsLat = true;
            txtLongtitude.IsLat = false;
            txtLatitude.SetPoint3D(geoPoint);
            txtLatitude.CurrentCoordinateInfo = null;
            txtLongtitude.SetPoint3D(geoPoint);
            txtLongtitude.CurrentCoordinateInfo = null;
            // The selected text matches one of the combo's three items. Any other value leaves the
            // display type unchanged.
            switch (cbxFormatEdit.SelectedItem) {
                case "小数格式":
                    txtLatitude.BoxType = LonTextBoxType.SmallNumber;
                    txtLongtitude.BoxType = LonTextBoxType.SmallNumber;
                    break;
                case "度分秒格式":
                    txtLatitude.BoxType = LonTextBoxType.DuFenMiao;
                    txtLongtitude.BoxType = LonTextBoxType.DuFenMiao;
                    break;
                case "度分格式":
                    txtLatitude.BoxType = LonTextBoxType.DuFen;
                    txtLongtitude.BoxType = LonTextBoxType.DuFen;
                    break;
            }
            // Height is rounded to three decimals, e.g. 12.34567 becomes "12.346".
            txtHeight.Text = Math.Round(geoPoint.Height,3).ToString();
            InitEvent();
        }
        /// <summary>
        /// 坐标转工程坐标并设置值
        /// </summary>
        private void SetLocal() {
            // Returns early while no point has been picked.
            if (geoPoint.Latitude == -1) return;
            RemoveEvent();
            Point3d prjCoordPoint = default;
            if (coordinateEntity?.Project != null) {
                // If the conversion returns false, the projected fields keep their previous text.
                // Without a projection they are cleared instead.
                if (CoordinateHelper.LatLong2Prj(coordinateEntity, geoPoint, out prjCoordPoint)) {
                    //设置表单中的工程坐标
                    this.txtXCoord.Text = Math.Round(prjCoordPoint.X,3).ToString();
                    this.txtYCoord.Text = Math.Round(prjCoordPoint.Y,3).ToString();
                    this.txtZCoord.Text= Math.Round(prjCoordPoint.Z,3).ToString();
                }
            }
            else {
                this.txtXCoord.Text = string.Empty;
                this.txtYCoord.Text = string.Empty;
                this.txtZCoord.Text = string.Empty;
            }
            InitEvent();
        }

        /// <summary>
        /// Must be paired with InitEvent. Removing a handler that is not attached does nothing, but
        /// adding one twice would make it fire twice per edit.
        /// </summary>
        private void RemoveEvent() {
            txtXCoord.EditValueChanged -= LocalEditValueChanged;
            txtYCoord.EditValueChanged -= LocalEditValueChanged;
            txtZCoord.EditValueChanged -= LocalEditValueChanged;
            txtLatitude.EditValueChanged -= LatLonEditValueChanged;
            txtLongtitude.EditValueChanged -= LatLonEditValueChanged;
            txtHeight.EditValueChanged -= LatLonEditValueChanged;
        }

        private void InitEvent() {
            txtXCoord.EditValueChanged += LocalEditValueChanged;
            txtYCoord.EditValueChanged += LocalEditValueChanged;
            txtZCoord.EditValueChanged += LocalEditValueChanged;
            txtLatitude.EditValueChanged += LatLonEditValueChanged;
            txtLongtitude.EditValueChanged += LatLonEditValueChanged;
            txtHeight.EditValueChanged += LatLonEditValueChanged;
        }

        /// <summary>
        /// Acts only when all three fields parse and both a projection and a marker exist. The out
        /// argument overwrites geoPoint even when Prj2LatLong returns false. Only the geographic
        /// fields are refreshed, so the projected text stays as typed.
        /// </summary>
        private void LocalEditValueChanged(object sender, EventArgs e) {
            if (double.TryParse(txtXCoord.Text, out double x) && double.TryParse(txtYCoord.Text, out double y) && double.TryParse(txtZCoord.Text, out double z)) {
                Point3d point3D = new Point3d(x, y, z);
                if (coordinateEntity != null && feature != null) {
                    if (CoordinateHelper.Prj2LatLong(coordinateEntity, point3D, out geoPoint)) {
                        SetLatLon();
                    }
                }
            }
        }

        /// <summary>
        /// The edit values must all parse as numbers. The sentinel point is replaced before its
        /// fields are set, and the projected fields are then recomputed from the new values.
        /// </summary>
        private void LatLonEditValueChanged(object sender, EventArgs e) {
            if (double.TryParse(txtLongtitude.EditValue, out double longtitude) && double.TryParse(txtLatitude.EditValue, out double latitude) && double.TryParse(txtHeight.Text, out double height)) {
                if (geoPoint.Latitude == -1) {
                    geoPoint = new GeoPoint();
                }
                geoPoint.Latitude = latitude;
                geoPoint.Longitude = longtitude;
                geoPoint.Height = height;
                SetLocal();
            }
        }

        /// <summary>
        /// Clears the clipboard when any field is empty. Otherwise it copies text such as
        /// "经度:116.4; 纬度:39.9; 高度:50".
        /// </summary>
        private void btnCopyLatLongCoord_Click(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(txtLongtitude.Text) || string.IsNullOrEmpty(txtLatitude.Text) || string.IsNullOrEmpty(txtHeight.Text)) {
                Clipboard.Clear();
            }
            else
                Clipboard.SetDataObject($"经度:{txtLongtitude.Text}; 纬度:{txtLatitude.Text}; 高度:{txtHeight.Text}");
        }

        /// <summary>
        /// The marker is removed from the layer before the layer leaves the scene, so nothing
        /// picked in this session stays on the globe.
        /// </summary>
        private void FormCoordinateQuery_FormClosing(object sender, FormClosingEventArgs e) {
            sceneControl.SetDefaultCur();
            if (feature != null) {
                tempMemoryLayer.Root.Remove(feature);
            }
            if (tempMemoryLayer != null) {
                sceneControl.Scene.Layers.Remove(tempMemoryLayer);
            }
        }

        /// <summary>
        /// Same rule as the geographic copy, using the X/Y/Z text.
        /// </summary>
        private void btnCopyPrjCoord_Click(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(txtXCoord.Text) || string.IsNullOrEmpty(txtYCoord.Text) || string.IsNullOrEmpty(txtZCoord.Text)) {
                Clipboard.Clear();
            }
            else
                Clipboard.SetDataObject($"X:{txtXCoord.Text}; Y:{txtYCoord.Text}; Z:{txtZCoord.Text}");
        }

        /// <summary>
        /// A clone is saved, so the temporary marker stays in this form's own layer. It is named,
        /// tagged as a point in its user info, and then added to the tree's destination layer,
        /// which is saved and expanded. With no destination node, the clone is not stored anywhere.
        /// </summary>
        private void btnSaveAsMarker_Click(object sender, EventArgs e) {
            if (feature == null) {
                AppendFeature();
            }
            if (feature != null) {
                var marker = feature.Clone();
                marker.Name = "我的地标";
                UserDefineInfo userInfo = marker.GetUserDefineInfo();
                userInfo.FeatureKind = "点";
                userInfo.Save();
                ITxNode node = VelviVio.Instance.MainForm.TreeView.DestLayerNode;
                if (node != null) {
                    node.AddFeature(marker, false, true);
                    node.SaveLayer();
                    node.Expend();
                }
            }
        }

        /// <summary>
        /// Returns at once if a settings window is already open. It is shown at the bottom-left of
        /// the globe control.
        /// </summary>
        private void btnCoordSetting_Click(object sender, EventArgs e) {
            if (formCoordinateSetting == null) {
                formCoordinateSetting = new FormCoordinateSetting();
            }
            else {
                return;
            }
            formCoordinateSetting.StartPosition = FormStartPosition.CenterScreen;
            if (coordinateEntity != null) {
                //将当前的坐标系传过去，这样界面初始化时进行的就是修改模式
                formCoordinateSetting.CurrentCoordinateInfo = coordinateEntity;
            }
            formCoordinateSetting.FormClosed += FormCoordinateSetting_FormClosed;
            formCoordinateSetting.HideUserCoordBtn = false;
            formCoordinateSetting.FrmShow(VelviVio.Instance.MainForm.GlobeControl,EnumLocation.ButtomLeft);
        }

        /// <summary>
        /// On OK, the new info replaces the shared cache and the projected fields are recomputed.
        /// Because SetLocal reattaches the handlers, writing the height into Z fires
        /// LocalEditValueChanged, which converts the projected point back to geographic values.
        /// Resetting the field allows a new settings window, and GetPointCoord is registered again
        /// for later picks.
        /// </summary>
        private void FormCoordinateSetting_FormClosed(object sender, FormClosedEventArgs e) {
            if ((sender as Form).DialogResult == DialogResult.OK) {
                coordinateEntity = (sender as FormCoordinateSetting).CurrentCoordinateInfo;
                SetLocal();
                txtZCoord.Text = txtHeight.Text;
            }
            txtXCoord.ReadOnly = txtYCoord.ReadOnly = txtZCoord.ReadOnly = coordinateEntity?.Project == null;
            formCoordinateSetting = null;
            sceneControl.SetAction(EnumMouseAction.GetNormalHitLoc,GetPointCoord);
        }

        /// <summary>
        /// Does nothing while either box is empty. Only the display type changes, and any error is
        /// logged rather than thrown.
        /// </summary>
        private void cbxFormatEdit_SelectedIndexChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(txtLongtitude.Text) || string.IsNullOrEmpty(txtLatitude.Text)) {
                return;
            }
            try {
                switch (cbxFormatEdit.SelectedItem) {
                    case "小数格式":
                        txtLatitude.BoxType = LonTextBoxType.SmallNumber;
                        txtLongtitude.BoxType = LonTextBoxType.SmallNumber;
                        break;
                    case "度分秒格式":
                        txtLatitude.BoxType = LonTextBoxType.DuFenMiao;
                        txtLongtitude.BoxType = LonTextBoxType.DuFenMiao;
                        break;
                    case "度分格式":
                        txtLatitude.BoxType = LonTextBoxType.DuFen;
                        txtLongtitude.BoxType = LonTextBoxType.DuFen;
                        break;
                }
                coordFormat = cbxFormatEdit.EditValue.ToString();
            }
            catch (Exception er) {
                VelviVio.Instance.LogManager.Logger.Error(er);
            }
        }

        /// <summary>
        /// Moves or creates the marker at the current point, then flies the globe camera to it.
        /// </summary>
        private void btnPosition1_Click(object sender, EventArgs e) {
            AppendFeature();
            sceneControl.GlobeManipulator.FlyTo(feature);
        }

        /// <summary>
        /// Same steps as the geographic locate button, using the shared geoPoint.
        /// </summary>
        private void btnPosition2_Click(object sender, EventArgs e) {
            AppendFeature();
            sceneControl.GlobeManipulator.FlyTo(feature);
        }
    }
}
