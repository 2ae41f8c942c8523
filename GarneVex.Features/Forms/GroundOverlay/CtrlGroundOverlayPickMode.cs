/*
 * A WinForms control that fits a ground-overlay image to the map from at most two picked
 * control-point pairs, each an image point plus its map location. StartSession hands it the scene
 * control and starts a cycle: a globe click inside the overlay becomes a pixel offset from the
 * overlay centre, then a second globe click gives that pixel's map position. Each completed pair
 * goes into _pickPoints and two grid rows, and RebuildFromControlPoints then solves a translation
 * (one pair) or a similarity (two pairs) in a CGCS2000 Gauss 3-degree projection. The result goes
 * out through the ApplyPickPreview delegate, and a failed solve rolls back the newest pair. The
 * host must set the Resolve*, ClampSizeMeters and ApplyPickPreview delegates before points are
 * picked.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DalnoLin.Data;
using DalnoLin.Utility;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Utility;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.MouseAction.TxAction;
using GarneVex.Features.Properties;

namespace GarneVex.Features.Forms.GroundOverlay
{
    /// <summary>
    /// 叠图图纸层控制点拾取：相似变换（两控制点同尺度旋转+平移）。
    /// </summary>
    public class CtrlGroundOverlayPickMode : XtraUserControl
    {
        /// <summary>
        /// Two pairs are enough to fix scale, rotation and translation. This caps both _pickPoints
        /// and the Add button.
        /// </summary>
        private const int RequiredPickCount = 2;

        /// <summary>
        /// 控制点图上间距（像素）下限；低于此视为过近，拒绝相似变换。
        /// </summary>
        private const double MinPickImageVectorLen = 1.0;

        /// <summary>
        /// 控制点地图间距（米）下限；地图线长低于此视为过近，拒绝相似变换。
        /// </summary>
        private const double MinPickMapVectorLenM = 0.001;

        /// <summary>
        /// Set by StartSession and cleared by StopSession. Scene calls check it for null, so they
        /// do nothing outside a session.
        /// </summary>
        private TxSceneControl _globe;
        /// <summary>
        /// Gates clicks, the Add button, Escape handling and mouse-action changes.
        /// </summary>
        private bool _sessionActive;
        /// <summary>
        /// Pixel offset from the overlay centre of the first click of the current pair. It only has
        /// meaning while _hasPendingImagePoint is true and is reset to 0 whenever the pending pair
        /// is dropped.
        /// </summary>
        private double _pendingImageX;
        private double _pendingImageY;
        private bool _hasPendingImagePoint;
        /// <summary>
        /// Marker shown at the image click while the map point is awaited. It is deleted when the
        /// pair completes or is abandoned.
        /// </summary>
        private Feature _pendingImageMarker;
        /// <summary>列表是否处于「待选地图坐标」暂态（仅 WaitMapPoint 时为 true）。</summary>
        private bool _hasPendingGridRows;
        /// <summary>全局注册的 Escape 动作 Id（注册后由 TxSceneControl 统一转发）。</summary>
        private string _escapeKeyActionId;
        /// <summary>拾取计算所用投影文本缓存。</summary>
        private string _pickProjText;

        /// <summary>
        /// Scale (metres per pixel) and rotation (radians) from the last two-point solve.
        /// GetPickKeepScaleRotate prefers them over the overlay's current geometry. Only
        /// ClearPickTransformState resets them.
        /// </summary>
        private bool _hasPickSimilarity;
        private double _pickKeepScale;
        private double _pickKeepRotateRad;

        /// <summary>
        /// Pending grid rows are recognised only by this MapCoordText value, so completed rows must
        /// never carry it.
        /// </summary>
        private const string PendingMapCoordHint = "待点击";

        private DevExpress.XtraEditors.PanelControl panelControlPick;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private LabelControl lblListTitle;
        private DevExpress.XtraEditors.PanelControl panelContent;
        private DevExpress.XtraEditors.PanelControl panelEmpty;
        private LabelControl lblEmptyTitle;
        private LabelControl lblEmptySub;
        private LabelControl lblEmptyStep1;
        private LabelControl lblEmptyStep2;
        private DevExpress.XtraGrid.GridControl gridControlPick;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPick;
        private GridColumn colId;
        private GridColumn colImageCoord;
        private GridColumn colMapCoord;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private SimpleButton btnClear;
        private SimpleButton btnAddPick;
        private PictureEdit pictureEdit1;

        /// <summary>
        /// One entry per completed pair. Entry i goes with _pairedMarkers[i] and with grid rows 2i
        /// and 2i+1.
        /// </summary>
        private readonly BindingList<GroundOverlayPickPointRow> _pickPoints = new BindingList<GroundOverlayPickPointRow>();
        /// <summary>
        /// Display rows: each pair becomes an X/longitude row and a Y/latitude row with the same
        /// Id, and colId merging joins them visually.
        /// </summary>
        private readonly BindingList<GroundOverlayPickGridRow> _pickGridRows = new BindingList<GroundOverlayPickGridRow>();
        private PickPhase _pickPhase = PickPhase.Idle;

        /// <summary>已添加控制点时在三维场景中同步展示的标记，删除/清空时移除。</summary>
        private readonly System.Collections.Generic.List<Feature> _pairedMarkers = new System.Collections.Generic.List<Feature>();

        /// <summary>
        /// Scene pick-highlight setting saved by StartSession and restored by StopSession.
        /// </summary>
        private bool _savedTriggerPickHighlight = true;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The grid is bound after InitializeComponent creates it. With no points,
        /// RefreshPickListUi shows the empty panel, and Add stays disabled because no session is
        /// active yet.
        /// </summary>
        public CtrlGroundOverlayPickMode()
        {
            InitializeComponent();
            gridControlPick.DataSource = _pickGridRows;
            btnAddPick.Click += btnAddPick_Click;
            btnClear.Click += btnClear_Click;
            RefreshPickListUi();
        }

        /// <summary>
        /// Read again on every computation. Its Geometry must be a RectangleGeometry, or
        /// conversions and solves return false.
        /// </summary>
        public Func<Feature> ResolveOverlayFeature { get; set; }

        /// <summary>
        /// The image's pixel Width and Height define the pixel space of the control points, so both
        /// must be positive.
        /// </summary>
        public Func<Image> ResolveOverlayImage { get; set; }

        /// <summary>
        /// Used only by MapLonLatToImagePixel to get the overlay's current width and length in
        /// metres.
        /// </summary>
        public OverlaySizeMetersResolver ResolveOverlaySizeMeters { get; set; }

        /// <summary>米单位长宽，与叠图长宽字段同一上限。</summary>
        public Func<double, double> ClampSizeMeters { get; set; }

        /// <summary>
        /// Turns a centre lon/lat plus width and length in metres into west, east, south and north
        /// bounds. Both solves need it.
        /// </summary>
        public OverlayBoundsFromCenterSizeResolver ResolveBoundsFromCenterSize { get; set; }

        /// <summary>拾取确定后仅驱动预览数字框与叠图（不改变经纬度/宽长/旋转字段值本身）。</summary>
        public Action<double, double, double, double, double> ApplyPickPreview { get; set; }

        /// <summary>开启模式时调用：关闭场景拾取高亮，进入控件内拾取。</summary>
        public void StartSession(TxSceneControl globe)
        {
            _globe = globe;
            _sessionActive = true;
            _savedTriggerPickHighlight = _globe.IsTriggerPickHighlight;
            _globe.IsTriggerPickHighlight = false;
            _globe.ClearFeatureHighLight();
            var of = ResolveOverlayFeature?.Invoke();
            if (of != null)
                of.Highlight = false;
            RegisterEscapeKey();
            BeginWaitImagePoint();
        }

        /// <summary>
        /// Escape and scene markers are removed and the phase is set to Idle, but _pickPoints, the
        /// grid rows and the cached projection and similarity are left alone. The null check lets
        /// this run even if StartSession never did.
        /// </summary>
        public void StopSession()
        {
            UnregisterEscapeKey();
            _hasPendingImagePoint = false;
            _pendingImageX = 0;
            _pendingImageY = 0;
            ClearPickPointSceneFeatures();
            _pickPhase = PickPhase.Idle;

            if (_globe != null)
            {
                _globe.IsTriggerPickHighlight = _savedTriggerPickHighlight;
                _globe.SetDefaultCur();
            }

            _sessionActive = false;
            _globe = null;
            btnAddPick.Enabled = false;
        }

        /// <summary>清空控制点及拾取变换状态。</summary>
        public void ClearSessionPoints()
        {
            _hasPendingImagePoint = false;
            _pendingImageX = 0;
            _pendingImageY = 0;
            ClearPickPointSceneFeatures();
            _pickPoints.Clear();
            _pickGridRows.Clear();
            _hasPendingGridRows = false;
            ClearPickTransformState();
            RefreshPickListUi();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // With no completed points there is nothing to clear, which matches btnClear being
            // disabled.
            if (_pickPoints.Count < 1)
                return;
            ClearPointsKeepSession();
        }

        /// <summary>
        /// The empty panel shows only when there is no completed point and no pending row, so the
        /// grid appears as soon as the first image point is clicked. Example: one pair done makes
        /// the title "1/2", Clear enabled, and Add enabled only in an active, idle session.
        /// </summary>
        private void RefreshPickListUi()
        {
            int n = _pickPoints.Count;
            lblListTitle.Text = $"控制点列表（相似变换，{n}/{RequiredPickCount} 个点）";
            bool empty = n < 1 && !_hasPendingGridRows;
            panelEmpty.Visible = empty;
            gridControlPick.Visible = !empty;
            if (empty)
                panelEmpty.BringToFront();
            else
                gridControlPick.BringToFront();
            btnClear.Enabled = n >= 1;
            btnAddPick.Enabled = _sessionActive && _pickPhase == PickPhase.Idle && n < RequiredPickCount;
        }

        /// <summary>由 Escape 类快捷键（全局动作或控件内监听）调用：等待拾取时退回不拾取，已无可拾取时不动作。</summary>
        public void HandleEscape()
        {
            if (!_sessionActive)
                return;
            if (_pickPhase == PickPhase.Idle)
                return;

            EnterPickIdle();
        }

        /// <summary>清空控制点并重新进入拾取流程（用于「配准」后复位）。</summary>
        public void ClearPointsKeepSession()
        {
            ClearSessionPoints();
            if (_sessionActive)
                BeginWaitImagePoint();
        }

        private void RegisterEscapeKey()
        {
            // Unregistering first keeps a second StartSession from stacking two Escape
            // registrations.
            UnregisterEscapeKey();
            if (_globe == null)
                return;
            _escapeKeyActionId = _globe.RegisterKeyAction(Keys.Escape, OnGlobeEscapePreviewKeyDown);
        }

        private void UnregisterEscapeKey()
        {
            // The id is always reset to null, so a later unregister is a no-op.
            if (_globe == null || string.IsNullOrEmpty(_escapeKeyActionId))
            {
                _escapeKeyActionId = null;
                return;
            }

            _globe.UnRegisterKeyAction(_escapeKeyActionId);
            _escapeKeyActionId = null;
        }

        private void OnGlobeEscapePreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            HandleEscape();
        }

        private void btnAddPick_Click(object sender, EventArgs e)
        {
            // These guards repeat the Add button's enable rule from RefreshPickListUi.
            if (!_sessionActive || _pickPhase != PickPhase.Idle)
                return;
            if (_pickPoints.Count >= RequiredPickCount)
                return;
            BeginWaitImagePoint();
        }

        /// <summary>
        /// Drops any half-finished pair (pending pixel, marker and rows) before asking for a new
        /// image point, then installs the matching mouse action.
        /// </summary>
        private void BeginWaitImagePoint()
        {
            _hasPendingImagePoint = false;
            _pendingImageX = 0;
            _pendingImageY = 0;
            RemovePendingImageMarker();
            RemovePendingPickGridRows();
            _pickPhase = PickPhase.WaitImagePoint;
            btnAddPick.Enabled = false;
            ApplyPickMouseAction();
            RefreshPickListUi();
        }

        /// <summary>
        /// Keeps the pending image point. The list was already refreshed by
        /// ShowPendingPickGridRows.
        /// </summary>
        private void BeginWaitMapPoint()
        {
            _pickPhase = PickPhase.WaitMapPoint;
            btnAddPick.Enabled = false;
            ApplyPickMouseAction();
        }

        /// <summary>
        /// Turns the mouse action off through ApplyPickMouseAction. Add is re-enabled only while
        /// fewer than RequiredPickCount pairs exist.
        /// </summary>
        private void EnterPickIdle()
        {
            _pickPhase = PickPhase.Idle;
            btnAddPick.Enabled = _sessionActive && _pickPoints.Count < RequiredPickCount;
            ApplyPickMouseAction();
        }

        /// <summary>TxAction 抛错或 Esc 结束时同步控件状态。</summary>
        private void OnPickActionOver()
        {
            RemovePendingImageMarker();
            RemovePendingPickGridRows();
            _hasPendingImagePoint = false;
            _pendingImageX = 0;
            _pendingImageY = 0;
            if (!_sessionActive)
                return;
            _pickPhase = PickPhase.Idle;
            btnAddPick.Enabled = _pickPoints.Count < RequiredPickCount;
            RefreshPickListUi();
        }

        /// <summary>
        /// Idle removes the pick action and mouse text. Otherwise the hint, tooltip and hit test
        /// are chosen by phase: the image phase accepts only hits inside the overlay, and the map
        /// phase accepts any earth hit.
        /// </summary>
        private void ApplyPickMouseAction()
        {
            if (_globe == null || !_sessionActive)
                return;

            if (_pickPhase == PickPhase.Idle)
            {
                _globe.SetAction(EnumMouseAction.NoneMouse, null, string.Empty);
                _globe.SetMouseText(string.Empty);
                return;
            }

            string hint;
            string tip;
            Func<int, int, bool> hitOnSheet;
            if (_pickPhase == PickPhase.WaitImagePoint)
            {
                hint = "请在图片中选择一个特征点";
                tip = "请选择图片上的位置";
                hitOnSheet = ScreenHitIsOnOverlayImage;
            }
            else
            {
                hint = "请在地图上选择对应位置";
                tip = "请选择地球上的位置";
                hitOnSheet = ScreenHitIsOnEarth;
            }

            // If the pick action is already installed, it is reconfigured in place. Switching from
            // the image phase to the map phase therefore keeps the same action instance.
            if (_globe.CurrentAction is GroundOverlayPickMouse gopm && _globe.CurrentAction.MouseAction == EnumMouseAction.GroundOverlayPick)
            {
                gopm.Configure(hitOnSheet, hint, tip);
                return;
            }

            // A newly installed action is configured right away so its hit test and tooltip match
            // the phase.
            _globe.SetAction(EnumMouseAction.GroundOverlayPick, OnGroundOverlayPickClick, hint, OnPickActionOver);
            if (_globe.CurrentAction is GroundOverlayPickMouse gopm2)
                gopm2.Configure(hitOnSheet, hint, tip);
        }

        /// <summary>当前屏点是否落在叠图有效贴图像素上。</summary>
        private bool ScreenHitIsOnOverlayImage(int screenX, int screenY)
        {
            // Only whether the conversion succeeds matters here, so the pixel results are
            // discarded.
            return MapLonLatToImagePixelFromScreen(screenX, screenY, out _, out _);
        }

        /// <summary>当前屏点是否可拾取地球。</summary>
        private bool ScreenHitIsOnEarth(int screenX, int screenY)
        {
            return PickEarthAt(screenX, screenY, out _);
        }

        private void OnGroundOverlayPickClick(MouseActionEventArgs e)
        {
            // Clicks that arrive after Escape or StopSession are ignored.
            if (!_sessionActive || e == null || _pickPhase == PickPhase.Idle)
                return;

            var gp = new GeoPoint(e.point3D.X, e.point3D.Y, e.point3D.Z);

            if (_pickPhase == PickPhase.WaitImagePoint)
            {
                // A click outside the overlay rectangle is ignored, and the phase stays at
                // WaitImagePoint.
                if (!MapLonLatToImagePixel(gp.Longitude, gp.Latitude, out double ix, out double iy))
                    return;
                _pendingImageX = ix;
                _pendingImageY = iy;
                _hasPendingImagePoint = true;
                ShowPendingImageMarker(gp);
                ShowPendingPickGridRows(ix, iy);
                BeginWaitMapPoint();
            }
            else if (_pickPhase == PickPhase.WaitMapPoint)
            {
                // A map click with no stored image point cannot form a pair, so the cycle restarts
                // at the image step.
                if (!_hasPendingImagePoint)
                {
                    BeginWaitImagePoint();
                    return;
                }

                CompletePickPair(_pendingImageX, _pendingImageY, gp.Longitude, gp.Latitude);
            }
        }

        /// <summary>
        /// Ids are Count+1, and only the last pair is ever removed, so ids stay 1..n in order.
        /// Point, rows and marker are added before RebuildFromControlPoints, which may remove them
        /// again through RollbackLastPair. Example: if the second pair fails, Count is back to 1
        /// and the control waits for a new image point.
        /// </summary>
        private void CompletePickPair(double imageX, double imageY, double mapLon, double mapLat)
        {
            RemovePendingPickGridRows();

            int id = _pickPoints.Count + 1;
            var row = new GroundOverlayPickPointRow
            {
                Id = id,
                ImageX = imageX,
                ImageY = imageY,
                MapLon = mapLon,
                MapLat = mapLat
            };
            _pickPoints.Add(row);
            // InvariantCulture keeps "." as the decimal separator whatever the UI culture.
            _pickGridRows.Add(new GroundOverlayPickGridRow
            {
                Id = id,
                ImageCoordText = $"X：{imageX.ToString(CultureInfo.InvariantCulture)}",
                MapCoordText = $"经度：{mapLon.ToString(CultureInfo.InvariantCulture)}"
            });
            _pickGridRows.Add(new GroundOverlayPickGridRow
            {
                Id = id,
                ImageCoordText = $"Y：{imageY.ToString(CultureInfo.InvariantCulture)}",
                MapCoordText = $"纬度：{mapLat.ToString(CultureInfo.InvariantCulture)}"
            });
            RefreshPickListUi();

            RemovePendingImageMarker();
            // The paired marker sits at the map position, not at the image click.
            var mark = AddMarkerFeature(new GeoPoint(mapLon, mapLat, 0), $"点{id}");
            if (mark != null)
                _pairedMarkers.Add(mark);

            _hasPendingImagePoint = false;
            _pendingImageX = 0;
            _pendingImageY = 0;

            RebuildFromControlPoints();

            if (_sessionActive && _pickPoints.Count < RequiredPickCount)
                BeginWaitImagePoint();
            else
                EnterPickIdle();
        }

        /// <summary>
        /// One pair means a translation that keeps the current scale and rotation. Two pairs mean a
        /// full similarity from the first two entries. A failed solve removes only the newest pair,
        /// and a successful one re-syncs marker names and positions.
        /// </summary>
        private void RebuildFromControlPoints()
        {
            var of = ResolveOverlayFeature?.Invoke();
            if (of == null)
                return;

            int count = _pickPoints.Count;
            if (count <= 0)
                return;

            bool ok;
            if (count == 1)
                ok = ApplyTranslationOnly(_pickPoints[0]);
            else
                ok = ApplySimilarityFromTwoPoints(_pickPoints[0], _pickPoints[1]);

            if (!ok)
            {
                RollbackLastPair();
                return;
            }

            RefreshPairedImageMarkers();
        }

        /// <summary>
        /// Scale and rotation come from GetPickKeepScaleRotate, and the new centre is the projected
        /// map point minus the rotated, scaled pixel offset. Example: 0.5 m/px, rotation 0, pixel
        /// (100, -40) gives offset (50, -20), so a map point at (500000, 3000000) gives centre
        /// (499950, 3000020). The rectangle's width, length and current rotation are passed on
        /// unchanged.
        /// </summary>
        private bool ApplyTranslationOnly(GroundOverlayPickPointRow pair)
        {
            if (pair == null)
                return false;

            var img = ResolveOverlayImage?.Invoke();
            if (img == null || img.Width <= 0 || img.Height <= 0)
                return false;

            var of = ResolveOverlayFeature?.Invoke();
            if (of == null)
                return false;

            if (!(of.Geometry is RectangleGeometry rg))
                return false;
            if (!GetSizeMeters(rg.Rectangle, out double widthM, out double lengthM))
                return false;
            if (widthM <= 0 || lengthM <= 0)
                return false;

            GetPickKeepScaleRotate(img.Width, widthM, rg.Rotate, out double scale, out double rotateRad);
            if (scale <= 0)
                return false;

            if (!ResolvePickProjText(out var proj))
                return false;

            // The pixel offset is taken from the overlay centre, so subtracting it from the map
            // point gives the centre directly.
            double imageX = pair.ImageX;
            double imageY = pair.ImageY;
            RotateScalePlane(imageX, imageY, scale, rotateRad, out double outX, out double outY);

            var projPt = new GeoPoint(pair.MapLon, pair.MapLat, 0);
            Point3d mapPrj = default;
            if (!GeoTransform.GeodeticToProjected(projPt, proj, ref mapPrj))
                return false;

            double dx = mapPrj.X - outX;
            double dy = mapPrj.Y - outY;
            GeoPoint displayPt = default;
            if (!GeoTransform.ProjectedToGeodetic(new Point3d(dx, dy, 0), proj, ref displayPt))
                return false;

            if (ResolveBoundsFromCenterSize == null || ApplyPickPreview == null)
                return false;

            ResolveBoundsFromCenterSize(displayPt.Longitude, displayPt.Latitude, widthM, lengthM, out double west,
                out double east, out double south, out double north);
            ApplyPickPreview(west, east, south, north, rg.Rotate);
            return true;
        }

        /// <summary>
        /// Scale is projected map length over image length. Rotation is the map vector's angle
        /// minus the image vector's angle, both measured from pair1 to pair2. Example: image (100,
        /// 0) and map (0, 50) give 0.5 m/px and +90°. The centre then comes from pair1 as in
        /// ApplyTranslationOnly, and the size is the scale times the image size, clamped.
        /// </summary>
        private bool ApplySimilarityFromTwoPoints(GroundOverlayPickPointRow pair1, GroundOverlayPickPointRow pair2)
        {
            if (pair1 == null || pair2 == null)
                return false;

            var img = ResolveOverlayImage?.Invoke();
            if (img == null || img.Width <= 0 || img.Height <= 0)
                return false;

            if (!ResolvePickProjText(out var proj))
                return false;

            double imgX1 = pair1.ImageX;
            double imgY1 = pair1.ImageY;
            double imgX2 = pair2.ImageX;
            double imgY2 = pair2.ImageY;
            double imgDx = imgX2 - imgX1;
            double imgDy = imgY2 - imgY1;
            double imgLen = Math.Sqrt(imgDx * imgDx + imgDy * imgDy);

            if (imgLen < MinPickImageVectorLen)
            {
                XtraMessageBox.Show(this, "两个图片控制点过近，请重新选择。", "提示");
                return false;
            }

            if (!LonLatToPrj(pair2.MapLon, pair2.MapLat, pair1.MapLon, pair1.MapLat, proj,
                    out double mapDx, out double mapDy))
            {
                return false;
            }

            double mapLen = Math.Sqrt(mapDx * mapDx + mapDy * mapDy);
            if (mapLen < MinPickMapVectorLenM)
            {
                XtraMessageBox.Show(this, "两个地图控制点过近，请重新选择。", "提示");
                return false;
            }

            double newScale = mapLen / imgLen;
            double alpha = Math.Atan2(mapDy, mapDx);
            double beta = Math.Atan2(imgDy, imgDx);
            double newRotateRad = alpha - beta;

            // Cached before the later steps, so a scale and rotation solved here stay cached even
            // if projection or a missing delegate makes the method return false.
            _pickKeepScale = newScale;
            _pickKeepRotateRad = newRotateRad;
            _hasPickSimilarity = true;

            RotateScalePlane(imgX1, imgY1, newScale, newRotateRad, out double outX, out double outY);

            var imagePt1 = new GeoPoint(pair1.MapLon, pair1.MapLat, 0);
            Point3d mapPrj1 = default;
            if (!GeoTransform.GeodeticToProjected(imagePt1, proj, ref mapPrj1))
                return false;

            double dx = mapPrj1.X - outX;
            double dy = mapPrj1.Y - outY;
            GeoPoint displayPt1 = default;
            if (!GeoTransform.ProjectedToGeodetic(new Point3d(dx, dy, 0), proj, ref displayPt1))
                return false;

            if (ClampSizeMeters == null || ResolveBoundsFromCenterSize == null || ApplyPickPreview == null)
                return false;
            double newWidth = ClampSizeMeters(newScale * img.Width);
            double newHeight = ClampSizeMeters(newScale * img.Height);

            // Degrees are normalised into (-180, 180] and rounded to 2 places. Example: 270°
            // becomes -90°, and -180° becomes 180°.
            double rotateDeg = newRotateRad * 180.0 / Math.PI;
            rotateDeg %= 360.0;
            if (rotateDeg > 180.0)
                rotateDeg -= 360.0;
            else if (rotateDeg <= -180.0)
                rotateDeg += 360.0;
            rotateDeg = Math.Round(rotateDeg, 2);

            ResolveBoundsFromCenterSize(displayPt1.Longitude, displayPt1.Latitude, newWidth, newHeight,
                out double newWest, out double newEast, out double newSouth, out double newNorth);
            ApplyPickPreview(newWest, newEast, newSouth, newNorth, rotateDeg);

            return true;
        }

        /// <summary>
        /// Before any two-point solve, scale is the rectangle width over image width and rotation
        /// is the overlay's own angle. Example: 500 m over 1000 px gives 0.5 m/px.
        /// </summary>
        private void GetPickKeepScaleRotate(int imageWidth, double widthM, double engineRotateDeg, out double scale, out double rotateRad)
        {
            if (_hasPickSimilarity && _pickKeepScale > 0.0)
            {
                scale = _pickKeepScale;
                rotateRad = _pickKeepRotateRad;
                return;
            }

            scale = widthM / imageWidth;
            rotateRad = engineRotateDeg * Math.PI / 180.0;
        }

        /// <summary>
        /// Counter-clockwise rotation followed by uniform scaling. Example: (10, 0) with scale 2
        /// and 90° gives (0, 20). MapLonLatToImagePixel applies the inverse rotation.
        /// </summary>
        private void RotateScalePlane(double planeX, double planeY, double scale, double rotateRad, out double outX, out double outY)
        {
            double cos = Math.Cos(rotateRad);
            double sin = Math.Sin(rotateRad);
            outX = scale * (cos * planeX - sin * planeY);
            outY = scale * (sin * planeX + cos * planeY);
        }

        /// <summary>
        /// Outputs are zeroed first, so every false return leaves (0, 0). Both points are
        /// projected, and the difference (point minus origin) is returned in projected metres.
        /// Exceptions are logged and returned as false.
        /// </summary>
        private bool LonLatToPrj(double lon, double lat, double originLon, double originLat, string projText, out double prjX, out double prjY)
        {
            prjX = 0.0;
            prjY = 0.0;
            if (string.IsNullOrWhiteSpace(projText))
                return false;
            if (double.IsNaN(lon) || double.IsNaN(lat) || double.IsNaN(originLon) || double.IsNaN(originLat) ||
                double.IsInfinity(lon) || double.IsInfinity(lat) || double.IsInfinity(originLon) || double.IsInfinity(originLat))
            {
                return false;
            }

            try
            {
                Point3d p1 = default;
                Point3d origin = default;
                if (!GeoTransform.GeodeticToProjected(new GeoPoint(lon, lat, 0), projText, ref p1))
                    return false;
                if (!GeoTransform.GeodeticToProjected(new GeoPoint(originLon, originLat, 0), projText, ref origin))
                    return false;

                prjX = p1.X - origin.X;
                prjY = p1.Y - origin.Y;
                return true;
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Cached after the first success and reset only by ClearPickTransformState, so later
        /// solves keep the same zone even if the overlay moves. Only the centre longitude, passed
        /// as both ends of the range, chooses the recommendation.
        /// </summary>
        private bool ResolvePickProjText(out string projText)
        {
            if (!string.IsNullOrWhiteSpace(_pickProjText))
            {
                projText = _pickProjText;
                return true;
            }

            projText = null;
            var of = ResolveOverlayFeature?.Invoke();
            if (of == null)
                return false;

            if (!(of.Geometry is RectangleGeometry rg))
                return false;

            var r = rg.Rectangle;
            double lon = (r.East + r.West) * 0.5;
            if (double.IsNaN(lon) || double.IsInfinity(lon))
                return false;

            try
            {
                if (!CoordinateHelper.TryRecommendCgcs2000Gauss3(lon, lon, out var info, out _) ||
                    info?.Project?.Proj4 == null || string.IsNullOrWhiteSpace(info.Project.Proj4.Proj4Str))
                    return false;

                _pickProjText = info.Project.Proj4.Proj4Str;
                projText = _pickProjText;
                return true;
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Width is the geodesic distance along the centre latitude, and length the distance along
        /// the centre meridian.
        /// </summary>
        private bool GetSizeMeters(GlobeRectangle r, out double widthM, out double lengthM)
        {
            double lat = (r.North + r.South) * 0.5;
            double lon = (r.East + r.West) * 0.5;
            widthM = SpatialAnalysisUtility.ComputeVincentyDist(r.West, lat, r.East, lat);
            lengthM = SpatialAnalysisUtility.ComputeVincentyDist(lon, r.South, lon, r.North);
            return widthM >= 0 && lengthM >= 0;
        }

        private void ClearPickTransformState()
        {
            _pickProjText = null;
            _hasPickSimilarity = false;
            _pickKeepScale = 0;
            _pickKeepRotateRad = 0;
        }

        /// <summary>
        /// Old pending rows are removed first, so at most two pending rows sit at the end of the
        /// list. Their Id is the one the pair will get on completion.
        /// </summary>
        private void ShowPendingPickGridRows(double imageX, double imageY)
        {
            RemovePendingPickGridRows();
            int id = _pickPoints.Count + 1;
            _pickGridRows.Add(new GroundOverlayPickGridRow
            {
                Id = id,
                ImageCoordText = $"X：{imageX.ToString(CultureInfo.InvariantCulture)}",
                MapCoordText = PendingMapCoordHint
            });
            _pickGridRows.Add(new GroundOverlayPickGridRow
            {
                Id = id,
                ImageCoordText = $"Y：{imageY.ToString(CultureInfo.InvariantCulture)}",
                MapCoordText = PendingMapCoordHint
            });
            _hasPendingGridRows = true;
            RefreshPickListUi();
        }

        /// <summary>
        /// Pending rows are only ever appended at the end, so popping while the last row carries
        /// the hint removes exactly them and stops at the first completed row. An empty list is
        /// fine.
        /// </summary>
        private void RemovePendingPickGridRows()
        {
            while (_pickGridRows.Count > 0)
            {
                var last = _pickGridRows[_pickGridRows.Count - 1];
                if (last == null || last.MapCoordText != PendingMapCoordHint)
                    break;
                _pickGridRows.RemoveAt(_pickGridRows.Count - 1);
            }

            _hasPendingGridRows = false;
        }

        private void ShowPendingImageMarker(GeoPoint position)
        {
            // Only one pending marker exists at a time.
            RemovePendingImageMarker();
            _pendingImageMarker = AddMarkerFeature(position, string.Empty);
        }

        private void RemovePendingImageMarker()
        {
            if (_pendingImageMarker == null)
                return;
            _pendingImageMarker.Delete();
            _pendingImageMarker = null;
        }

        /// <summary>
        /// Only scene features are removed. _pickPoints and the grid rows keep their contents.
        /// </summary>
        private void ClearPickPointSceneFeatures()
        {
            RemovePendingImageMarker();
            for (int i = 0; i < _pairedMarkers.Count; i++)
            {
                var f = _pairedMarkers[i];
                f?.Delete();
            }

            _pairedMarkers.Clear();
        }

        /// <summary>
        /// Returns null when the scene has no root layer, and callers then skip tracking. The
        /// marker is clamped to the ground and centred vertically on the point.
        /// </summary>
        private Feature AddMarkerFeature(GeoPoint position, string name)
        {
            if (_globe?.MeneryLayer?.Root == null)
                return null;

            var markerStyle = new TxMarkStyle(Properties.Resources.控制点)
            {
                HeightReference = HeightReference.ClampToGround
            };
            markerStyle.BillboardSymbol.VerticalOrigin = VerticalOrigin.Center;
            var feature = new Feature
            {
                Name = name,
                Show = true,
                Geometry = new PointGeometry { Position = position },
                Style = markerStyle
            };
            _globe.MeneryLayer.Root.Add(feature);
            return feature;
        }

        /// <summary>
        /// Walks the shorter of the two lists, skips null markers, and rewrites each marker's name
        /// and position from its point row.
        /// </summary>
        private void RefreshPairedImageMarkers()
        {
            for (int i = 0; i < _pickPoints.Count; i++)
            {
                if (i >= _pairedMarkers.Count)
                    break;

                var p = _pickPoints[i];
                var f = _pairedMarkers[i];
                if (f == null)
                    continue;

                f.Name = $"点{p.Id}";
                f.Geometry = new PointGeometry { Position = new GeoPoint(p.MapLon, p.MapLat, 0) };
            }
        }

        /// <summary>
        /// Pending rows are stripped first so the last two rows are the newest completed pair. The
        /// point and its marker are removed the same way, from the end.
        /// </summary>
        private void RollbackLastPair()
        {
            if (_pickPoints.Count < 1)
                return;

            RemovePendingPickGridRows();
            if (_pickGridRows.Count >= 2)
            {
                _pickGridRows.RemoveAt(_pickGridRows.Count - 1);
                _pickGridRows.RemoveAt(_pickGridRows.Count - 1);
            }

            _pickPoints.RemoveAt(_pickPoints.Count - 1);

            if (_pairedMarkers.Count > 0)
            {
                int idx = _pairedMarkers.Count - 1;
                var f = _pairedMarkers[idx];
                _pairedMarkers.RemoveAt(idx);
                f?.Delete();
            }

            RefreshPickListUi();
        }

        /// <summary>
        /// Works only while the GroundOverlayPick action is current. Otherwise it returns false
        /// with a default point.
        /// </summary>
        private bool PickEarthAt(int screenX, int screenY, out GeoPoint point)
        {
            point = default;
            if (!(_globe?.CurrentAction is GroundOverlayPickMouse gopm))
                return false;

            return gopm.PickEarthAt(screenX, screenY, out point);
        }

        /// <summary>屏点拾取地球坐标，再转叠图图像像素。</summary>
        private bool MapLonLatToImagePixelFromScreen(int screenX, int screenY, out double imageX, out double imageY)
        {
            imageX = 0;
            imageY = 0;
            if (!PickEarthAt(screenX, screenY, out var gp))
                return false;
            return MapLonLatToImagePixel(gp.Longitude, gp.Latitude, out imageX, out imageY);
        }

        /// <summary>经纬度 → 叠图图像 X/Y 像素（相对叠图中心）。</summary>
        private bool MapLonLatToImagePixel(double lon, double lat, out double imageX, out double imageY)
        {
            imageX = 0;
            imageY = 0;
            var of = ResolveOverlayFeature?.Invoke();
            if (of == null)
                return false;
            if (!(of.Geometry is RectangleGeometry rg))
                return false;

            var img = ResolveOverlayImage?.Invoke();
            if (img == null || img.Width <= 0 || img.Height <= 0)
                return false;

            if (ResolveOverlaySizeMeters == null || !ResolveOverlaySizeMeters(out double widthM, out double lengthM) ||
                widthM <= 0 || lengthM <= 0)
                return false;

            var r = rg.Rectangle;
            double centerLon = (r.East + r.West) * 0.5;
            double centerLat = (r.North + r.South) * 0.5;

            double mapDx = SpatialAnalysisUtility.ComputeVincentyDist(centerLon, centerLat, lon, centerLat);
            if (lon < centerLon)
                mapDx = -mapDx;
            double mapDy = SpatialAnalysisUtility.ComputeVincentyDist(centerLon, centerLat, centerLon, lat);
            if (lat < centerLat)
                mapDy = -mapDy;

            double rotateRad = rg.Rotate * Math.PI / 180.0;
            double cos = Math.Cos(rotateRad);
            double sin = Math.Sin(rotateRad);

            double rx = mapDx * cos + mapDy * sin;
            double ry = -mapDx * sin + mapDy * cos;

            double halfW = widthM * 0.5;
            double halfH = lengthM * 0.5;
            if (Math.Abs(rx) > halfW + MinPickMapVectorLenM || Math.Abs(ry) > halfH + MinPickMapVectorLenM)
                return false;

            imageX = (rx / halfW) * (img.Width * 0.5);
            imageY = (ry / halfH) * (img.Height * 0.5);
            return true;
        }

        /// <summary>
        /// Only designer components are disposed here. Scene markers and the Escape registration
        /// are removed only by StopSession or the clearing methods.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid starts hidden and Clear disabled. The grid is read-only with
        /// no sorting or filtering, and Id cell merging joins each pair's two rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControlPick = new DevExpress.XtraEditors.PanelControl();
            this.panelContent = new DevExpress.XtraEditors.PanelControl();
            this.panelEmpty = new DevExpress.XtraEditors.PanelControl();
            this.lblEmptyStep2 = new DevExpress.XtraEditors.LabelControl();
            this.lblEmptyStep1 = new DevExpress.XtraEditors.LabelControl();
            this.lblEmptySub = new DevExpress.XtraEditors.LabelControl();
            this.lblEmptyTitle = new DevExpress.XtraEditors.LabelControl();
            this.gridControlPick = new DevExpress.XtraGrid.GridControl();
            this.gridViewPick = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImageCoord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMapCoord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnAddPick = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.lblListTitle = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlPick)).BeginInit();
            this.panelControlPick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).BeginInit();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelEmpty)).BeginInit();
            this.panelEmpty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureEdit1.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlPick
            // 
            this.panelControlPick.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlPick.Controls.Add(this.panelContent);
            this.panelControlPick.Controls.Add(this.panelButtons);
            this.panelControlPick.Controls.Add(this.panelHeader);
            this.panelControlPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlPick.Location = new System.Drawing.Point(0, 0);
            this.panelControlPick.Name = "panelControlPick";
            this.panelControlPick.Size = new System.Drawing.Size(462, 218);
            this.panelControlPick.TabIndex = 0;
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContent.Controls.Add(this.panelEmpty);
            this.panelContent.Controls.Add(this.gridControlPick);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(2, 40);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(458, 134);
            this.panelContent.TabIndex = 1;
            // 
            // panelEmpty
            // 
            this.panelEmpty.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelEmpty.Appearance.Options.UseBackColor = true;
            this.panelEmpty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelEmpty.Controls.Add(this.pictureEdit1);
            this.panelEmpty.Controls.Add(this.lblEmptyStep2);
            this.panelEmpty.Controls.Add(this.lblEmptyStep1);
            this.panelEmpty.Controls.Add(this.lblEmptySub);
            this.panelEmpty.Controls.Add(this.lblEmptyTitle);
            this.panelEmpty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEmpty.Location = new System.Drawing.Point(0, 0);
            this.panelEmpty.Name = "panelEmpty";
            this.panelEmpty.Size = new System.Drawing.Size(458, 134);
            this.panelEmpty.TabIndex = 1;
            // 
            // lblEmptyStep2
            // 
            this.lblEmptyStep2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.lblEmptyStep2.Appearance.Options.UseForeColor = true;
            this.lblEmptyStep2.Location = new System.Drawing.Point(83, 89);
            this.lblEmptyStep2.Name = "lblEmptyStep2";
            this.lblEmptyStep2.Size = new System.Drawing.Size(167, 14);
            this.lblEmptyStep2.TabIndex = 4;
            this.lblEmptyStep2.Text = "2.在地图上点击对应的地理位置";
            // 
            // lblEmptyStep1
            // 
            this.lblEmptyStep1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.lblEmptyStep1.Appearance.Options.UseForeColor = true;
            this.lblEmptyStep1.Location = new System.Drawing.Point(83, 67);
            this.lblEmptyStep1.Name = "lblEmptyStep1";
            this.lblEmptyStep1.Size = new System.Drawing.Size(275, 14);
            this.lblEmptyStep1.TabIndex = 3;
            this.lblEmptyStep1.Text = "1.在图纸上点击特征点（如道路交叉口、建筑角点）";
            // 
            // lblEmptySub
            // 
            this.lblEmptySub.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lblEmptySub.Appearance.Options.UseForeColor = true;
            this.lblEmptySub.Location = new System.Drawing.Point(83, 41);
            this.lblEmptySub.Name = "lblEmptySub";
            this.lblEmptySub.Size = new System.Drawing.Size(183, 14);
            this.lblEmptySub.TabIndex = 2;
            this.lblEmptySub.Text = "需要添加 2 个控制点来配准图片：";
            // 
            // lblEmptyTitle
            // 
            this.lblEmptyTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblEmptyTitle.Appearance.Options.UseFont = true;
            this.lblEmptyTitle.Location = new System.Drawing.Point(83, 21);
            this.lblEmptyTitle.Name = "lblEmptyTitle";
            this.lblEmptyTitle.Size = new System.Drawing.Size(112, 18);
            this.lblEmptyTitle.TabIndex = 1;
            this.lblEmptyTitle.Text = "暂未添加控制点";
            // 
            // gridControlPick
            // 
            this.gridControlPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlPick.Location = new System.Drawing.Point(0, 0);
            this.gridControlPick.MainView = this.gridViewPick;
            this.gridControlPick.Name = "gridControlPick";
            this.gridControlPick.Size = new System.Drawing.Size(458, 134);
            this.gridControlPick.TabIndex = 0;
            this.gridControlPick.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPick});
            this.gridControlPick.Visible = false;
            // 
            // gridViewPick
            // 
            this.gridViewPick.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewPick.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridViewPick.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colId,
            this.colImageCoord,
            this.colMapCoord});
            this.gridViewPick.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridViewPick.GridControl = this.gridControlPick;
            this.gridViewPick.Name = "gridViewPick";
            this.gridViewPick.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPick.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPick.OptionsBehavior.Editable = false;
            this.gridViewPick.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewPick.OptionsCustomization.AllowFilter = false;
            this.gridViewPick.OptionsCustomization.AllowSort = false;
            this.gridViewPick.OptionsMenu.EnableColumnMenu = false;
            this.gridViewPick.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewPick.OptionsView.AllowCellMerge = true;
            this.gridViewPick.OptionsView.ShowGroupPanel = false;
            this.gridViewPick.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewPick.OptionsView.ShowIndicator = false;
            this.gridViewPick.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewPick.RowHeight = 24;
            // 
            // colId
            // 
            this.colId.AppearanceCell.Options.UseTextOptions = true;
            this.colId.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colId.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colId.Caption = "ID";
            this.colId.FieldName = "Id";
            this.colId.MaxWidth = 60;
            this.colId.MinWidth = 60;
            this.colId.Name = "colId";
            this.colId.OptionsColumn.AllowEdit = false;
            this.colId.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.colId.OptionsColumn.FixedWidth = true;
            this.colId.Visible = true;
            this.colId.VisibleIndex = 0;
            this.colId.Width = 60;
            // 
            // colImageCoord
            // 
            this.colImageCoord.AppearanceCell.Options.UseTextOptions = true;
            this.colImageCoord.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colImageCoord.Caption = "图片坐标";
            this.colImageCoord.FieldName = "ImageCoordText";
            this.colImageCoord.MinWidth = 160;
            this.colImageCoord.Name = "colImageCoord";
            this.colImageCoord.OptionsColumn.AllowEdit = false;
            this.colImageCoord.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colImageCoord.Visible = true;
            this.colImageCoord.VisibleIndex = 1;
            this.colImageCoord.Width = 200;
            // 
            // colMapCoord
            // 
            this.colMapCoord.AppearanceCell.Options.UseTextOptions = true;
            this.colMapCoord.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colMapCoord.Caption = "地图坐标";
            this.colMapCoord.FieldName = "MapCoordText";
            this.colMapCoord.MinWidth = 160;
            this.colMapCoord.Name = "colMapCoord";
            this.colMapCoord.OptionsColumn.AllowEdit = false;
            this.colMapCoord.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colMapCoord.Visible = true;
            this.colMapCoord.VisibleIndex = 2;
            this.colMapCoord.Width = 200;
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.btnAddPick);
            this.panelButtons.Controls.Add(this.btnClear);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(2, 174);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(458, 42);
            this.panelButtons.TabIndex = 2;
            // 
            // btnAddPick
            // 
            this.btnAddPick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddPick.Location = new System.Drawing.Point(356, 10);
            this.btnAddPick.Name = "btnAddPick";
            this.btnAddPick.Size = new System.Drawing.Size(86, 24);
            this.btnAddPick.TabIndex = 1;
            this.btnAddPick.Text = "添加控制点";
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Enabled = false;
            this.btnClear.Location = new System.Drawing.Point(292, 10);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(56, 24);
            this.btnClear.TabIndex = 0;
            this.btnClear.Text = "清空";
            // 
            // panelHeader
            // 
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.lblListTitle);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(2, 2);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(458, 38);
            this.panelHeader.TabIndex = 0;
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(16, 10);
            this.lblListTitle.Name = "lblListTitle";
            this.lblListTitle.Size = new System.Drawing.Size(191, 14);
            this.lblListTitle.TabIndex = 0;
            this.lblListTitle.Text = "控制点列表（相似变换，0/2 个点）";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::GarneVex.Features.Properties.Resources.Warning;
            this.pictureEdit1.Location = new System.Drawing.Point(59, 21);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 5;
            // 
            // CtrlGroundOverlayPickMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlPick);
            this.Name = "CtrlGroundOverlayPickMode";
            this.Size = new System.Drawing.Size(462, 218);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlPick)).EndInit();
            this.panelControlPick.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).EndInit();
            this.panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelEmpty)).EndInit();
            this.panelEmpty.ResumeLayout(false);
            this.panelEmpty.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Cycle: Idle → WaitImagePoint → WaitMapPoint → WaitImagePoint or Idle. Escape, the
        /// action-over callback and StopSession return it to Idle.
        /// </summary>
        private enum PickPhase
        {
            Idle = 0,
            WaitImagePoint = 1,
            WaitMapPoint = 2
        }
    }
}
