// Stand-in for GeoScene.Globe.GSOGlobe (GeoScene globe engine, not served): the scene of a globe control; keeps its layers, terrains, selection, HUD controls, pits, settings and camera; its default line and area styles are new at each read, as KML's defaults (a white line of width 1; an area filled opaque white, outlined so); flights and drawing do nothing visible.
// Screen points are turned into ground positions (sea level) from the camera, which looks straight down at its point from its distance; hit tests find the feature of the visible feature layers (or the pit) under a screen point; a flight puts the camera over the extent (a point is seen from 1 km, an unknown extent leaves the camera); ContinueDraw hands the selected line or area to the control for more nodes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public class GSOGlobe
    {
        private readonly List<GSOFeature> _selection = new List<GSOFeature>();
        private readonly List<GSOHudControl> _hudControls = new List<GSOHudControl>();
        private readonly Dictionary<string, GSOGeoPit> _pits = new Dictionary<string, GSOGeoPit>();
        private readonly List<Tuple<GSOLayer, GSOFeature, EnumEditType>> _editHistory = new List<Tuple<GSOLayer, GSOFeature, EnumEditType>>();
        private readonly Dictionary<EnumAction3D, bool> _clickEnabled = new Dictionary<EnumAction3D, bool>();
        // The start view: the whole globe, as the engine opens.
        private GSOCameraState _cameraState = new GSOCameraState { Longitude = 105, Latitude = 35, Distance = 2.0e7 };
        private bool _recording;
        private GSO3DTilesLayer _editingTileLayer;

        internal GSOGlobe(GSOGlobeControl control)
        {
            Control = control;
            Layers = new GSOLayerGroup(this);
            Terrains = new GSOTerrainGroup(this);
            MemoryLayer = new GSOFeatureLayer(new GSOFeatureDataset { Name = "MemoryLayer" }) { Name = "MemoryLayer", Globe = this };
            DestLayerFeatureAdd = MemoryLayer;
        }

        internal GSOGlobeControl Control { get; }

        public GSOLayerGroup Layers { get; }

        public GSOTerrainGroup Terrains { get; }

        /// <summary>A layer kept in memory for temporary features; it is not in Layers.</summary>
        public GSOLayer MemoryLayer { get; }

        /// <summary>The layer that takes features drawn on the globe.</summary>
        public GSOLayer DestLayerFeatureAdd { get; set; }

        public GSODataManager DataManager { get; } = new GSODataManager();

        public GSO3DAnalysis Analysis3D { get; } = new GSO3DAnalysis();

        public GSOAnimationPages AnimationPages { get; } = new GSOAnimationPages();

        public string Caption { get; set; }

        public EnumAction3D Action { get; set; }

        public EnumCameraMode CameraMode { get; set; }

        public int CurFlyID { get; set; }

        public GSOColorDictionary ColorDictionary { get; set; }

        public GSOLabelStyle DefaultLabelStyle { get; } = new GSOLabelStyle { TextStyle = new GSOTextStyle() };

        /// <summary>A new style at each read (KML's default: white, width 1): the style panels give it to a line with no style and edit it there.</summary>
        public GSOStyle DefaultLineStyle3D => KmlFile.DefaultLineStyle();

        /// <summary>A new style at each read, filled and outlined as KML's default (an opaque white fill, a white outline of width 1).</summary>
        public GSOStyle DefaultPolygonStyle3D => new GSOSimplePolygonStyle3D { FillColor = Color.White, OutlineStyle = KmlFile.DefaultLineStyle() };

        public GSOSimpleLineStyle3D Skyline { get; } = new GSOSimpleLineStyle3D();

        /// <summary>Contour lines over the terrain: shown or not, the height step between lines, and colour and width per line kind.</summary>
        public bool ContourVisible { get; set; }

        public int ContourInterval { get; set; }

        public Color IndexContourColor { get; set; }

        public float IndexContourWidth { get; set; }

        public Color IntermediateContourColor { get; set; }

        public float IntermediateContourWidth { get; set; }

        public Color HalfIntervalContourColor { get; set; }

        public float HalfIntervalContourWidth { get; set; }

        public Color ExtraContourColor { get; set; }

        public float ExtraContourWidth { get; set; }

        public GSOTrackTool TrackRectTool { get; } = new GSOTrackTool();

        public GSOSceneElement Atmosphere { get; } = new GSOSceneElement();

        public GSOSceneElement ControlPanel { get; } = new GSOSceneElement();

        public GSOSceneElement LatLonGrid { get; } = new GSOSceneElement();

        public GSOSceneElement OverviewControl { get; } = new GSOSceneElement();

        public GSOSceneElement ScalerControl { get; } = new GSOSceneElement();

        public GSOSceneElement Sun { get; } = new GSOSceneElement();

        public GSOSceneElement UnderGroundFloor { get; } = new GSOSceneElement();

        public GSOClouds Clouds { get; } = new GSOClouds();

        public GSOSkyBox SkyBox { get; } = new GSOSkyBox();

        public GSOStatusBar StatusBar { get; } = new GSOStatusBar();

        public GSOAreaRuler AreaRuler { get; } = new GSOAreaRuler();

        public GSODistanceRuler DistanceRuler { get; } = new GSODistanceRuler();

        public GSOEditLineSetting EditLineSetting { get; } = new GSOEditLineSetting();

        public GSOViewshed3DAnalysis ViewshedAnalysis { get; } = new GSOViewshed3DAnalysis();

        public GSOViewshed3DAnalysis ViewEnvelopeAnalysis { get; } = new GSOViewshed3DAnalysis();

        public bool Antialiasing { get; set; }

        public bool BothFaceRendered { get; set; }

        public string CachePath { get; set; }

        public int CacheSize { get; set; }

        public bool DoubleClickZoomEnable { get; set; }

        public bool EditClampObject { get; set; }

        public bool EditSnapObject { get; set; }

        public bool FeatureMouseOverEnable { get; set; }

        public bool FeatureMouseOverHighLight { get; set; }

        public double FlyAlongLineRotateSpeed { get; set; }

        public double FlyAlongLineSpeed { get; set; }

        public double FlyAroundAxisSpeed { get; set; }

        public double FlyToPointSpeed { get; set; }

        public int GroundOpaque { get; set; }

        public int GroundOpaqueAltitude { get; set; }

        public int HitTestSpacePlaneRange { get; set; }

        public bool HitTestSpacePlaneUsed { get; set; }

        public bool IsCADPointLoaded { get; set; }

        public bool IsReleaseMemOutOfView { get; set; }

        public bool KeyBoradRoamingEnable { get; set; }

        public bool MarbleVisible { get; set; }

        public int MinModelVisibleSize { get; set; }

        public int ModelFarOverrideDist { get; set; }

        public int ModelNearOverrideDist { get; set; }

        public bool MouseMoveHitTerrainEnable { get; set; }

        public bool Object2DMouseOverEnable { get; set; }

        public bool OutputHighPicScaleIcon { get; set; }

        public bool OutputHighPicScaleVector { get; set; }

        public bool OutputHighPicScaleVector2D { get; set; }

        public bool SlopeVisible { get; set; }

        public bool StarsVisible { get; set; }

        public double TerrainExra { get; set; }

        public double TerrainFarOverrideDist { get; set; }

        public int TerrainNearOverrideDist { get; set; }

        public Color UserBackgroundColor { get; set; }

        public bool UserBackgroundColorValid { get; set; }

        public bool UseSnapping { get; set; }

        public double UserFarNearRatio { get; set; }

        public event SteppedEventHandler OutputHighPicStepped;

        // ---- camera ----

        /// <summary>The camera; reading gives a copy, setting takes a copy.</summary>
        public GSOCameraState CameraState
        {
            get { return _cameraState.Copy(); }
            set { if (value != null) _cameraState = value.Copy(); }
        }

        /// <summary>Where the eye is: the camera state.</summary>
        public GSOCameraState EyeCameraState => _cameraState.Copy();

        public void FlyToCameraState(GSOCameraState state) => CameraState = state;

        public void JumpToCameraState(GSOCameraState state) => CameraState = state;

        public void FlyToPosition(GSOPoint3d position, EnumAltitudeMode mode, double heading = 0, double tilt = 0, double distance = 0)
        {
            _cameraState = new GSOCameraState
            {
                Longitude = position.X,
                Latitude = position.Y,
                Altitude = position.Z,
                AltitudeMode = mode,
                Heading = heading,
                Tilt = tilt,
                Distance = distance
            };
        }

        public void JumpToPosition(GSOPoint3d position, EnumAltitudeMode mode, double distance) => FlyToPosition(position, mode, 0, 0, distance);

        /// <summary>Looks straight down at the centre of the bounds from a height that shows them.</summary>
        public void FlyToBounds(GSORect2d bounds)
        {
            // An extent the stand-in does not know (all zero) leaves the camera; a point is seen from 1 km.
            if (bounds.Left == 0 && bounds.Right == 0 && bounds.Top == 0 && bounds.Bottom == 0) return;
            double span = GSOMath.ComputeVincentyDist(bounds.Left, bounds.Bottom, bounds.Right, bounds.Top);
            FlyToPosition(new GSOPoint3d(bounds.Center.X, bounds.Center.Y, 0), EnumAltitudeMode.Absolute, 0, 0, Math.Max(span, 1000));
        }

        public void FlyToBox(GSOBox3d box) => FlyToBounds(box.Rect);

        public void FlyToGeometry(GSOGeometry geometry)
        {
            if (geometry != null)
                FlyToBox(geometry.GeoBBox);
        }

        public void FlyToFeature(GSOFeature feature) => FlyToGeometry(feature?.Geometry);

        public void FlyToLayer(GSOLayer layer)
        {
            if (layer != null)
                FlyToBounds(layer.LatLonBounds);
        }

        public void FlyToLayerBox(GSOLayer layer) => FlyToLayer(layer);

        public void FlyToTerrain(GSOTerrain terrain)
        {
            if (terrain != null)
                FlyToBounds(terrain.LatLonBounds);
        }

        /// <summary>Circling is animation; the camera stays where it is.</summary>
        public void FlyAroundCenter()
        {
        }

        public void FlyAroundFeature(GSOFeature feature, bool clockwise, int repeat, EnumFlyRepeatValueType repeatType) => FlyToFeature(feature);

        public void SetCenterTilt(double tilt) => _cameraState.Tilt = tilt;

        // ---- selection ----

        public int SelObjectCount => _selection.Count;

        public GSOFeature SelectedObject => _selection.Count > 0 ? _selection[_selection.Count - 1] : null;

        public GSOLayer SelectedObjectLayer => SelectedObject?.Layer;

        public void AddFeatureToSelection(GSOFeature feature, bool notify)
        {
            if (feature == null || _selection.Contains(feature))
                return;
            _selection.Add(feature);
        }

        public void ClearSelection() => _selection.Clear();

        public void GetSelectObject(int index, out GSOFeature feature, out GSOLayer layer)
        {
            feature = index >= 0 && index < _selection.Count ? _selection[index] : null;
            layer = feature?.Layer;
        }

        public void SetActionFeatureMouseClickEnable(EnumAction3D action, bool enable) => _clickEnabled[action] = enable;

        // ---- positions under the mouse: the camera looks straight down with a 60-degree vertical field of view ----

        private const double MetresPerDegree = 111320.0;

        /// <summary>Hit tests with no tolerance given take this many pixels.</summary>
        private const int DefaultHitTolerance = 5;

        /// <summary>Ground size of one screen pixel at the view centre, in metres, from the camera distance and the control's height.</summary>
        private double Resolution => 2.0 * Math.Max(_cameraState.Distance, 1.0) * Math.Tan(Math.PI / 6.0) / Math.Max(1, Control.Height);

        /// <summary>The sea-level point under a point of the control; empty off the globe.</summary>
        public GSOPoint3d ScreenToGround(int x, int y)
        {
            double right = (x - Control.Width / 2.0) * Resolution, up = (Control.Height / 2.0 - y) * Resolution;
            double heading = _cameraState.Heading * Math.PI / 180.0;
            double lat = _cameraState.Latitude + (up * Math.Cos(heading) - right * Math.Sin(heading)) / MetresPerDegree;
            double east = (up * Math.Sin(heading) + right * Math.Cos(heading)) / Math.Max(1e-6, MetresPerDegree * Math.Cos(lat * Math.PI / 180.0));
            if (Math.Abs(lat) > 90.0 || Math.Abs(east) > 180.0)
                return GSOPoint3d.Empty;
            double lon = _cameraState.Longitude + east;
            lon = lon > 180.0 ? lon - 360.0 : lon < -180.0 ? lon + 360.0 : lon;
            return new GSOPoint3d(lon, lat, GetZ(lon, lat));
        }

        /// <summary>Nothing stands above the ground, so the scene point is the ground point.</summary>
        public GSOPoint3d ScreenToScene(int x, int y) => ScreenToGround(x, y);

        public GSOPoint3d ScreenToSceneByDepth(int x, int y) => ScreenToGround(x, y);

        /// <summary>Where a position lies on the control (the inverse of ScreenToGround).</summary>
        private PointF GroundToScreen(GSOPoint3d p)
        {
            double east = p.X - _cameraState.Longitude;
            east = east > 180.0 ? east - 360.0 : east < -180.0 ? east + 360.0 : east;
            double north = (p.Y - _cameraState.Latitude) * MetresPerDegree;
            east *= MetresPerDegree * Math.Cos(p.Y * Math.PI / 180.0);
            double heading = _cameraState.Heading * Math.PI / 180.0, res = Resolution;
            double up = north * Math.Cos(heading) + east * Math.Sin(heading), right = east * Math.Cos(heading) - north * Math.Sin(heading);
            return new PointF((float)(Control.Width / 2.0 + right / res), (float)(Control.Height / 2.0 - up / res));
        }

        public GSOFeature HitTest(int x, int y, bool feature, bool terrain) => HitTest(x, y, out _, out _, feature, terrain);

        /// <summary>
        /// The feature of the visible feature layers under a point of the control: a point within the tolerance (pixels),
        /// a line with a segment within it, an area that holds the point (counted as at the tolerance's edge, so a point
        /// or line near the mouse comes first); the nearest wins. The point given out is the ground point under the mouse
        /// (a hit point feature's own position); the layer is the hit feature's. The two flags choose nothing: callers pass
        /// them either way and expect features.
        /// </summary>
        public GSOFeature HitTest(int x, int y, out GSOLayer layer, out GSOPoint3d point, bool feature = true, bool terrain = true, int tolerance = 0)
        {
            double tol = tolerance > 0 ? tolerance : DefaultHitTolerance, best = double.MaxValue;
            GSOFeature hit = null;
            PointF m = new PointF(x, y);
            foreach (GSOFeature f in VisibleFeatures(Layers, MemoryLayer))
            {
                double d = ScreenDistance(f.Geometry, m, tol);
                if (d <= tol && d < best)
                {
                    best = d;
                    hit = f;
                }
            }
            layer = hit?.Layer;
            point = hit?.Geometry is GSOGeoEntity entity ? entity.Position : ScreenToGround(x, y);
            return hit;
        }

        private static IEnumerable<GSOFeature> VisibleFeatures(GSOLayerGroup group, GSOLayer extra)
        {
            List<GSOLayer> layers = new List<GSOLayer>();
            for (int i = 0; i < group.Count; i++)
                layers.Add(group[i]);
            layers.Add(extra);
            foreach (GSOLayer l in layers)
            {
                if (l == null || !l.Visible)
                    continue;
                IEnumerable<GSOFeature> features = l is GSOLayerGroup sub ? VisibleFeatures(sub, null) : VisibleFeatures(l.Root);
                foreach (GSOFeature f in features)
                    yield return f;
            }
        }

        private static IEnumerable<GSOFeature> VisibleFeatures(GSOFeatures features)
        {
            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature f = features[i];
                if (!f.Visible)
                    continue;
                if (f is GSOFeatureFolder folder)
                {
                    foreach (GSOFeature child in VisibleFeatures(folder.Features))
                        yield return child;
                }
                else if (f.Geometry != null)
                    yield return f;
            }
        }

        /// <summary>Pixels from the mouse to a geometry; an area holding the mouse counts as the tolerance.</summary>
        private double ScreenDistance(GSOGeometry geometry, PointF m, double tol)
        {
            List<GSOPoint3ds> parts = new List<GSOPoint3ds>();
            if (geometry is GSOGeoPolyline3D line)
                for (int i = 0; i < line.PartCount; i++)
                    parts.Add(line[i]);
            else if (geometry is GSOGeoPolygon3D polygon)
                for (int i = 0; i < polygon.PartCount; i++)
                    parts.Add(polygon[i]);
            else
                return geometry.Points().Select(p => Distance(m, GroundToScreen(p))).DefaultIfEmpty(double.MaxValue).Min();
            double best = double.MaxValue;
            bool inside = false;
            foreach (GSOPoint3ds part in parts)
            {
                PointF[] pts = part.ToArray().Select(GroundToScreen).ToArray();
                if (geometry is GSOGeoPolygon3D && pts.Length > 2)
                {
                    pts = pts.Concat(new[] { pts[0] }).ToArray();
                    for (int i = 0, j = pts.Length - 1; i < pts.Length; j = i++)
                        if ((pts[i].Y > m.Y) != (pts[j].Y > m.Y) && m.X < (pts[j].X - pts[i].X) * (m.Y - pts[i].Y) / (pts[j].Y - pts[i].Y) + pts[i].X)
                            inside = !inside;
                }
                for (int i = 0; i < pts.Length; i++)
                    best = Math.Min(best, i == 0 ? Distance(m, pts[0]) : SegmentDistance(m, pts[i - 1], pts[i]));
            }
            return inside ? Math.Min(best, tol) : best;
        }

        private static double Distance(PointF a, PointF b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

        private static double SegmentDistance(PointF m, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((m.X - a.X) * dx + (m.Y - a.Y) * dy) / len));
            return Math.Sqrt(Math.Pow(m.X - a.X - t * dx, 2) + Math.Pow(m.Y - a.Y - t * dy, 2));
        }

        /// <summary>The index of the node of a line or ring within the hit tolerance of a point of the control, or with segment, of the end node of the segment within it; -1 when none.</summary>
        internal int NodeNear(GSOPoint3ds points, int x, int y, bool segment)
        {
            PointF m = new PointF(x, y);
            PointF[] pts = points.ToArray().Select(GroundToScreen).ToArray();
            for (int i = segment ? 1 : 0; i < pts.Length; i++)
                if ((segment ? SegmentDistance(m, pts[i - 1], pts[i]) : Distance(m, pts[i])) <= DefaultHitTolerance)
                    return i;
            return -1;
        }

        /// <summary>The pit under a point of the control (its outline holds the point or runs within the hit tolerance), as a feature named as the pit was added.</summary>
        public GSOFeature HitTestPits(int x, int y)
        {
            foreach (KeyValuePair<string, GSOGeoPit> pit in _pits)
                if (ScreenDistance(pit.Value.PitPolygon ?? pit.Value, new PointF(x, y), DefaultHitTolerance) <= DefaultHitTolerance)
                    return new GSOFeature { Name = pit.Key, Geometry = pit.Value };
            return null;
        }

        /// <summary>Height of the ground at a point: no terrain is loaded, so sea level.</summary>
        public double GetZ(double x, double y) => 0;

        public double GetTerrainZ(double x, double y) => 0;

        // ---- HUD controls ----

        public void AddHudControl(GSOHudControl control)
        {
            if (control != null && !_hudControls.Contains(control))
                _hudControls.Add(control);
        }

        public GSOHudControl GetHudControlByName(string name) => _hudControls.Find(c => c.Name == name);

        public void RemoveHudControlByName(string name) => _hudControls.RemoveAll(c => c.Name == name);

        public void MoveBottomHudControl(GSOHudControl control)
        {
            if (_hudControls.Remove(control))
                _hudControls.Insert(0, control);
        }

        public void MoveBottomHudControlByName(string name) => MoveBottomHudControl(GetHudControlByName(name));

        /// <summary>Whether a visible HUD control that takes navigation mouse input lies under a point of the control.</summary>
        public bool CheckHudControlsNaviMouseEnable(int x, int y)
        {
            foreach (GSOHudControl c in _hudControls)
                if (c.Visible && c.NaviMouseEnable && HudRect(c).Contains(x, y))
                    return true;
            return false;
        }

        private RectangleF HudRect(GSOHudControl c)
        {
            float w = Control.Width, h = Control.Height;
            string a = c.Align.ToString();
            float x = a.IndexOf("Left", StringComparison.OrdinalIgnoreCase) >= 0 ? 0 : a.IndexOf("Right", StringComparison.OrdinalIgnoreCase) >= 0 ? w - c.Width : (w - c.Width) / 2;
            float y = a.IndexOf("Top", StringComparison.OrdinalIgnoreCase) >= 0 ? 0 : a.IndexOf("Bottom", StringComparison.OrdinalIgnoreCase) >= 0 ? h - c.Height : (h - c.Height) / 2;
            return new RectangleF(x + (float)c.Offset.X, y + (float)c.Offset.Y, c.Width, c.Height);
        }

        // ---- pits ----

        public void AddPit(string name, GSOGeoPit pit) => _pits[name ?? string.Empty] = pit;

        public void RemovePitByName(string name) => _pits.Remove(name ?? string.Empty);

        public void RemoveAllPits() => _pits.Clear();

        public int GetPitCount() => _pits.Count;

        // ---- edit history ----

        public void AddToEditHistroy(GSOLayer layer, GSOFeature feature, EnumEditType type) => _editHistory.Add(Tuple.Create(layer, feature, type));

        public void AddToEditHistroy(GSOLayer layer, GSOFeature feature, GSOFeature before, EnumEditType type) => _editHistory.Add(Tuple.Create(layer, before ?? feature, type));

        // ---- drawing, analysis and output: nothing is drawn ----

        public void Refresh() => Control.Invalidate();

        public void ClearAnalysis()
        {
        }

        public void RefreshAnalysis()
        {
        }

        public void ClearLastTrackPolygon()
        {
        }

        public void ClearLastTrackPolyline()
        {
        }

        /// <summary>Clicks on the control then add nodes to the selected line or area.</summary>
        public void ContinueDraw() => Control.ContinueDrawing(SelectedObject);

        public void StartEdit3DTileLayer(GSO3DTilesLayer layer) => _editingTileLayer = layer;

        public void StopEdit3DTileLayer() => _editingTileLayer = null;

        public void StartRecordVideo(string path, int width, int height, int fps, int quality, bool withHud, bool withSound) => _recording = true;

        public void StopRecordVideo() => _recording = false;

        public void CancelRecordVideo() => _recording = false;

        public bool IsVideoRecording() => _recording;

        /// <summary>An image of the view at the given size: the empty globe area.</summary>
        public Bitmap OutputHighPicToImage2(int width, int height)
        {
            Bitmap bmp = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(UserBackgroundColorValid ? UserBackgroundColor : Control.BackColor);
            return bmp;
        }

        public bool OutputHighPic(int width, int height, string path, int quality) => OutputHighPic2(width, height, path);

        public bool OutputHighPic2(int width, int height, string path)
        {
            try
            {
                using (Bitmap bmp = OutputHighPicToImage2(width, height))
                    bmp.Save(path, ImageFormat.Png);
                OutputHighPicStepped?.Invoke(this, new SteppedEventArgs(100));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool OutputScreenPic(string path, bool withHud, bool withStatusBar) => OutputHighPic2(Control.Width, Control.Height, path);

        /// <summary>Whether a click on a feature is reported (FeatureMouseClickEvent) in the action, as SetActionFeatureMouseClickEnable set it.</summary>
        internal bool FeatureMouseClickEnabled(EnumAction3D action) => _clickEnabled.TryGetValue(action, out bool enabled) && enabled;
    }
}
