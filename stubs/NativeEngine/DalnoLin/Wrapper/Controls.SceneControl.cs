// Stand-in for the globe engine's view control and camera (DalnoLin.Controls.SceneControl,
// GlobeManipulator, editors): a plain Windows Forms control that keeps the scene, the camera and the
// editors; camera flights end at once (no animation) and nothing is rendered. A mouse press gives it the
// keyboard focus, as the engine's view does. In the draw modes a click
// places a point or a vertex at the globe position under it and a double click ends a line or an area;
// the editor then reports the new feature as the engine does. In the pick modes a left click reports the
// feature under it (Scene.Pick, or an empty pick), and in RECTANGLEPICK a left press, drag and release
// reports the features inside the box. In the edit modes (NONE, ActionNull, PICK) the line or area that an
// editor holds is edited by the left button: with moving on a drag moves the whole feature, with vertex
// deletion on a click on a vertex deletes it, otherwise a press on a vertex selects it and a drag from it
// moves it there; the editor reports each edit (GeometryChangedEvent) before the view reports the release.
// Stopping an editor ends its vertex deletion. A drawing goes on with a feature only when ContinueDrawing
// gave it, not when the editor holds it for editing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;

namespace DalnoLin.Controls
{
    public partial class SceneControl : UserControl
    {
        /// <summary>The mouse behaviour of the view.</summary>
        public enum ActionType
        {
            ActionNull,
            NONE,
            Default,
            ActionView,
            NormalPick,
            PICK,
            SelectAction,
            RECTANGLEPICK,
            MEASURE,
            MEASUREAREA,
            MEASUREFIXEDDISTANCE,
            TRIANGULATIONMEASUREDISTANCE,
            DrawPointAtMouseHit,
            DrawPolylineAtMouseHit,
            DrawPolygonAtMouseHit
        }

        private readonly List<Widget> _widgets = new List<Widget>();
        private readonly List<GeoPoint> _drawnVertices = new List<GeoPoint>();
        private ActionType _action;
        private Point? _boxStart;
        private Point? _pressAt;
        private GlobeManipulator _globeManipulator;
        private Scene.Scene _scene;

        public event ObjectPickedEventHandler ObjectPickedEvent;

        public event RectanglePickingEventHandler RectanglePickingEvent;

        public event LoadCursorEventHandler LoadCursorEvent;

        public event MessageLoggedEventHandler MessageLoggedEvent;

        public SceneControl()
        {
            BackColor = Color.Black;
            _scene = new Scene.Scene(this);
            _globeManipulator = new GlobeManipulator();
            PointEditor = new PointEditor();
            PolylineEditor = new PolylineEditor();
            PolygonEditor = new PolygonEditor();
            RectangleEditor = new RectangleEditor();
            ModelEditor = new ModelEditor();
            Compass = new Compass();
            AllowPicking = true;
            Action = ActionType.ActionView;
            // The view takes files dropped on it: the main window handles its DragEnter/DragOver/DragDrop and
            // sets no AllowDrop of its own.
            AllowDrop = true;
        }

        public Scene.Scene Scene => _scene;

        public GlobeManipulator GlobeManipulator => _globeManipulator;

        public PointEditor PointEditor { get; }

        public PolylineEditor PolylineEditor { get; }

        public PolygonEditor PolygonEditor { get; }

        public RectangleEditor RectangleEditor { get; }

        public ModelEditor ModelEditor { get; }

        public Compass Compass { get; }

        /// <summary>The mouse behaviour of the view; a new behaviour drops the vertices of an unfinished drawing.</summary>
        public ActionType Action
        {
            get => _action;
            set
            {
                _action = value;
                _drawnVertices.Clear();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            bool pickMode = Action == ActionType.ActionView || Action == ActionType.PICK || Action == ActionType.NormalPick || Action == ActionType.SelectAction;
            if (e.Button == MouseButtons.Left && pickMode && AllowPicking)
            {
                // An empty pick is reported too, with no feature in it.
                OnObjectPicked(Scene.Pick(e.X, e.Y) ?? new PickObject(null));
                return;
            }
            if (e.Button != MouseButtons.Left || !(Scene.PickPosition(e.X, e.Y, false) is GeoPoint hit))
            {
                return;
            }
            if (Action == ActionType.DrawPointAtMouseHit)
            {
                PointEditor.EndDrawing(new PointGeometry(hit));
            }
            else if (Action == ActionType.DrawPolylineAtMouseHit || Action == ActionType.DrawPolygonAtMouseHit)
            {
                _drawnVertices.Add(hit);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused && !ContainsFocus) Focus();
            base.OnMouseDown(e);
            _boxStart = e.Button == MouseButtons.Left && Action == ActionType.RECTANGLEPICK ? e.Location : (Point?)null;
            _pressAt = e.Button == MouseButtons.Left ? e.Location : (Point?)null;
        }

        /// <summary>Ends an edit begun by a left press (EditAt), and a box pick begun by a left press in RECTANGLEPICK: the features in the box are reported.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _pressAt is Point press)
            {
                _pressAt = null;
                EditAt(press, e.Location);
            }
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && Action == ActionType.RECTANGLEPICK && _boxStart is Point start)
            {
                _boxStart = null;
                var box = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
                RectanglePickingEvent?.Invoke(new RectanglePickingEventArgs(Scene.PickRectangle(box)));
            }
        }

        /// <summary>Edits the line or area that an editor holds with a left press at one point and its release at another (the same point for a click).</summary>
        private void EditAt(Point press, Point release)
        {
            bool line = PolylineEditor.EditingFeature?.Geometry is PolylineGeometry;
            Geometry geometry = (line ? PolylineEditor.EditingFeature : PolygonEditor.EditingFeature)?.Geometry;
            GeoPoint[] points = line ? ((PolylineGeometry)geometry).Positions : (geometry as PolygonGeometry)?.Hierarchy.Positions;
            if (points == null || !(Action == ActionType.NONE || Action == ActionType.ActionNull || Action == ActionType.PICK))
            {
                return;
            }
            int vertex = Scene.VertexAt(points, press);
            bool dragged = Math.Abs(release.X - press.X) + Math.Abs(release.Y - press.Y) > 2;
            var from = Scene.PickPosition(press.X, press.Y, false) as GeoPoint?;
            var to = Scene.PickPosition(release.X, release.Y, false) as GeoPoint?;
            GeometryChangedActionType change = GeometryChangedActionType.Drag;
            if (line ? PolylineEditor.MovingEnabled : PolygonEditor.MovingEnabled)
            {
                if (!dragged || from == null || to == null)
                {
                    return;
                }
                double east = to.Value.Longitude - from.Value.Longitude, north = to.Value.Latitude - from.Value.Latitude;
                points = points.Select(p => new GeoPoint(p.Longitude + east, p.Latitude + north, p.Height)).ToArray();
                vertex = -1;
            }
            else if (vertex < 0)
            {
                return;
            }
            else if (line ? PolylineEditor.DeletesVertices : PolygonEditor.DeletesVertices)
            {
                // A line keeps two vertices and an area three.
                if (dragged || points.Length <= (line ? 2 : 3))
                {
                    return;
                }
                points = points.Where((p, i) => i != vertex).ToArray();
                change = GeometryChangedActionType.Delete;
            }
            else if (dragged && to != null)
            {
                points[vertex] = new GeoPoint(to.Value.Longitude, to.Value.Latitude, points[vertex].Height);
            }
            else
            {
                change = GeometryChangedActionType.Select;
            }
            if (line)
            {
                PolylineEditor.Change(points, vertex, change);
            }
            else
            {
                PolygonEditor.Change(points, vertex, change);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GeoPoint[] vertices = _drawnVertices.ToArray();
            _drawnVertices.Clear();
            if (e.Button == MouseButtons.Left && Action == ActionType.DrawPolylineAtMouseHit)
            {
                PolylineEditor.EndDrawing(vertices);
            }
            else if (e.Button == MouseButtons.Left && Action == ActionType.DrawPolygonAtMouseHit)
            {
                PolygonEditor.EndDrawing(vertices);
            }
        }

        public bool AllowPicking { get; set; }

        public bool TouchEnabled { get; set; }

        public IList<Widget> Widgets => _widgets.AsReadOnly();

        public void AddWidget(Widget widget)
        {
            if (widget != null && !_widgets.Contains(widget))
            {
                _widgets.Add(widget);
            }
        }

        public void removeWidget(Widget widget)
        {
            _widgets.Remove(widget);
        }

        public void RaiseWidgetToTop(Widget widget)
        {
            if (widget != null && _widgets.Remove(widget))
            {
                _widgets.Add(widget);
            }
        }

        protected void OnObjectPicked(PickObject pickObject)
        {
            ObjectPickedEvent?.Invoke(new ObjectPickedEventArgs(pickObject));
        }

        internal unsafe void OnRectanglePicking(NativeLayout.NativeRecord97* pickObjects)
        {
            // The engine's own box callback: the stand-in has no native pick list, its box is reported from the mouse (OnMouseUp).
            RectanglePickingEvent?.Invoke(new RectanglePickingEventArgs(new PickObject[0]));
        }

        internal void OnLoadCursor(CursorAction cursorAction)
        {
            LoadCursorEvent?.Invoke(new LoadCursorEventArgs(cursorAction));
        }

        internal void OnMessageLogged(string message, LogMessageLevel level, string name)
        {
            MessageLoggedEvent?.Invoke(new MessageLoggedEventArgs(message, level, name));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _globeManipulator?.Dispose();
                _globeManipulator = null;
                PointEditor.Dispose();
                PolylineEditor.Dispose();
                PolygonEditor.Dispose();
                RectangleEditor.Dispose();
                ModelEditor.Dispose();
                Compass.Dispose();
                _scene?.Release();
            }
            base.Dispose(disposing);
        }
    }

    public partial class GlobeManipulator
    {
        private Viewpoint _viewpoint = new Viewpoint(string.Empty, new GeoPoint(105.0, 35.0, 0.0), 0.0, -90.0, 2.0e7);
        private int _activeFlyId;
        private bool _flyingAround;
        private bool _released;

        internal GlobeManipulator()
        {
            KeyPanSpeed = 1;
            KeyPitchSpeed = 1;
            KeyRollSpeed = 1;
            keyMoveEyeSpeed = 1;
        }

        private Viewpoint CurrentViewpoint()
        {
            return _viewpoint.Copy();
        }

        /// <summary>Position of the camera (eye), from the focal point, the heading, the pitch and the range.</summary>
        public GeoPoint CameraPosition
        {
            get
            {
                GeoPoint f = _viewpoint.FocalPoint;
                double pitch = Geodesy.ToRadians(_viewpoint.Pitch);
                double heading = Geodesy.ToRadians(_viewpoint.Heading);
                double up = -Math.Sin(pitch) * _viewpoint.Range;
                double back = Math.Cos(pitch) * _viewpoint.Range;
                double metresPerDegreeLat = 111320.0;
                double metresPerDegreeLon = Math.Max(1e-6, 111320.0 * Math.Cos(Geodesy.ToRadians(f.Latitude)));
                return new GeoPoint(f.Longitude - back * Math.Sin(heading) / metresPerDegreeLon,
                                    f.Latitude - back * Math.Cos(heading) / metresPerDegreeLat,
                                    f.Height + up);
            }
        }

        public HeadingPitchRoll HeadingPitchRoll => new HeadingPitchRoll(_viewpoint.Heading, _viewpoint.Pitch, 0.0);

        public bool AllowUnderground { get; set; }

        public double KeyPanSpeed { get; set; }

        public double KeyPitchSpeed { get; set; }

        public double KeyRollSpeed { get; set; }

        public double keyMoveEyeSpeed { get; set; }

        public bool KeyOperaterMoveMeterSpeedUsed { get; set; }

        public FlightPath FlightPath { get; set; }

        /// <summary>Moves the camera to the viewpoint; the stand-in does not animate, so the flight ends at once.</summary>
        public void FlyTo(Viewpoint viewpoint)
        {
            FlyTo(viewpoint, 0.0);
        }

        public void FlyTo(Viewpoint viewpoint, double duration)
        {
            if (viewpoint == null)
            {
                return;
            }
            StopOrbit();
            _viewpoint = viewpoint.Copy();
            OnViewpointChanged(_viewpoint.Copy());
            OnFlyCompleted(0);
        }

        public void FlyTo(GeoPoint point)
        {
            FlyTo(new Viewpoint(string.Empty, point, _viewpoint.Heading, _viewpoint.Pitch, _viewpoint.Range));
        }

        public void FlyTo(BoundingRegion region)
        {
            GlobeRectangle r = region.Rectangle;
            var centre = new GeoPoint((r.West + r.East) / 2.0, (r.South + r.North) / 2.0, (region.MinimumHeight + region.MaximumHeight) / 2.0);
            double diagonal = Geodesy.VincentyDistance(r.West, r.South, r.East, r.North);
            FlyTo(new Viewpoint(string.Empty, centre, 0.0, -90.0, Math.Max(diagonal * 1.5, region.MaximumHeight - region.MinimumHeight + 100.0)));
        }

        public void FlyTo(Feature feature)
        {
            if (feature == null)
            {
                return;
            }
            var points = new List<GeoPoint>();
            if (feature is FeatureGroup group)
            {
                foreach (Feature f in FeatureLayer.AllFeatures(group))
                {
                    FeatureLayer.CollectPositions(f.Geometry, points);
                }
            }
            else
            {
                FeatureLayer.CollectPositions(feature.Geometry, points);
            }
            if (points.Count > 0)
            {
                FlyTo(BoundingRegion.FromPoints(points.ToArray()));
            }
        }

        public void FlyTo(Layer layer)
        {
            if (layer != null)
            {
                FlyTo(layer.BoundingRegion);
            }
        }

        /// <summary>Circles the point; with alwaysFly the orbit lasts until StopFlight, otherwise it is over at once.</summary>
        public void FlyAroundPoint(GeoPoint point, FlyAroundPointOptions options)
        {
            options = options ?? new FlyAroundPointOptions();
            StopOrbit();
            _viewpoint = new Viewpoint(_viewpoint.Name, point, _viewpoint.Heading, _viewpoint.Pitch, _viewpoint.Range);
            OnViewpointChanged(_viewpoint.Copy());
            _activeFlyId = options.flyId;
            if (options.alwaysFly)
            {
                _flyingAround = true;
            }
            else
            {
                OnFlyCompleted(options.flyId);
            }
        }

        /// <summary>Flies along the line; the stand-in does not animate, so the camera ends at the last point at once.</summary>
        public void FlyAlongPolyline(GeoPoint[] positions, FlyAlongPolylineOptions options)
        {
            options = options ?? new FlyAlongPolylineOptions();
            StopOrbit();
            if (positions != null && positions.Length > 0)
            {
                GeoPoint last = positions[positions.Length - 1];
                _viewpoint = new Viewpoint(_viewpoint.Name, new GeoPoint(last.Longitude, last.Latitude, last.Height + options.aboveLine),
                                           options.hpr.Heading, options.hpr.Pitch, _viewpoint.Range);
                OnViewpointChanged(_viewpoint.Copy());
            }
            OnFlyCompleted(options.flyId);
        }

        /// <summary>Plays the flight path set in FlightPath; without animation it is over at once.</summary>
        public void StartFlight()
        {
            FlightPath?.OnFlightProgress(1.0);
            FlightPath?.OnFlightCompleted();
        }

        public void PauseFlight()
        {
        }

        /// <summary>Stops any flight; a running orbit ends and reports its fly id.</summary>
        public void StopFlight()
        {
            StopOrbit();
        }

        private void StopOrbit()
        {
            if (_flyingAround)
            {
                _flyingAround = false;
                int id = _activeFlyId;
                _activeFlyId = 0;
                OnFlyCompleted(id);
            }
        }

        private void ReleaseNative()
        {
            if (_released)
            {
                return;
            }
            _released = true;
            _flyingAround = false;
        }
    }

    public partial class PointEditor
    {
        public Style Style { get; set; } = new PointStyle();

        public Feature EditingFeature => EditorState.Editing(NativeImpl);

        public void StartEditing(Feature feature)
        {
            EditorState.Start(NativeImpl, feature);
        }

        private unsafe long NativeImpl => (long)dalnolin.PointEditor_GetImpl(false);

        /// <summary>Ends a drawing at the mouse hit: the new feature, in the editor's style, is reported as drawn.</summary>
        internal void EndDrawing(Geometry geometry)
        {
            raise_EndEditingEvent(new EndEditingEventArgs(new Feature { Geometry = geometry, Style = Style?.Clone() }, true));
        }

        private void instance_finalize()
        {
        }
    }

    public partial class PolylineEditor
    {
        public Style Style { get; set; }

        public Feature EditingFeature => EditorState.Editing(NativeImpl);

        /// <summary>The feature given to ContinueDrawing: a drawing goes on with it only (an edited feature is not drawn on).</summary>
        private Feature _continued;

        public void StartEditing(Feature feature)
        {
            _continued = null;
            EditorState.Start(NativeImpl, feature);
        }

        /// <summary>Goes on adding vertices to the end of the feature's line.</summary>
        public void ContinueDrawing(Feature feature)
        {
            _continued = feature;
            EditorState.Start(NativeImpl, feature);
        }

        private unsafe long NativeImpl => (long)dalnolin.PolylineEditor_GetImpl(false);

        /// <summary>Whether a click on a vertex deletes it (DeletePointEnabled).</summary>
        internal bool DeletesVertices => EngineState.Get<bool>(NativeImpl, "PolylineEditor.DeletePointEnabled");

        /// <summary>Puts the edited positions on the line being edited and reports the edit.</summary>
        internal void Change(GeoPoint[] positions, int vertex, GeometryChangedActionType action)
        {
            var line = (PolylineGeometry)EditingFeature.Geometry;
            line.Positions = positions;
            EditingFeature.Geometry = line;
            raise_GeometryChangedEvent(new GeometryChangedEventArgs(line, vertex, action));
        }

        /// <summary>Ends a drawing at the mouse hit: the vertices go on the end of the line being continued, or make a new feature in the editor's style.</summary>
        internal void EndDrawing(GeoPoint[] vertices)
        {
            Feature feature = EditingFeature != null && EditingFeature == _continued ? EditingFeature : new Feature { Style = Style?.Clone() };
            feature.Geometry = new PolylineGeometry((feature.Geometry as PolylineGeometry)?.Positions.Concat(vertices).ToArray() ?? vertices);
            raise_EndEditingEvent(new EndEditingEventArgs(feature, true));
        }

        private void instance_finalize()
        {
        }
    }

    public partial class PolygonEditor
    {
        public Style Style { get; set; }

        public Feature EditingFeature => EditorState.Editing(NativeImpl);

        /// <summary>The feature given to ContinueDrawing: a drawing goes on with it only (an edited feature is not drawn on).</summary>
        private Feature _continued;

        public void StartEditing(Feature feature)
        {
            _continued = null;
            EditorState.Start(NativeImpl, feature);
        }

        public void ContinueDrawing(Feature feature)
        {
            _continued = feature;
            EditorState.Start(NativeImpl, feature);
        }

        private unsafe long NativeImpl => (long)dalnolin.PolygonEditor_GetImpl(false);

        /// <summary>Whether a click on a vertex deletes it (DeletePointEnabled).</summary>
        internal bool DeletesVertices => EngineState.Get<bool>(NativeImpl, "PolygonEditor.DeletePointEnabled");

        /// <summary>Puts the edited positions on the outer ring of the area being edited and reports the edit.</summary>
        internal void Change(GeoPoint[] positions, int vertex, GeometryChangedActionType action)
        {
            var area = (PolygonGeometry)EditingFeature.Geometry;
            PolygonHierarchy ring = area.Hierarchy;
            ring.Positions = positions;
            area.Hierarchy = ring;
            EditingFeature.Geometry = area;
            raise_GeometryChangedEvent(new GeometryChangedEventArgs(area, vertex, action));
        }

        /// <summary>Ends a drawing at the mouse hit: the vertices go on the outer ring of the area being continued, or make a new feature in the editor's style.</summary>
        internal void EndDrawing(GeoPoint[] vertices)
        {
            Feature feature = EditingFeature != null && EditingFeature == _continued ? EditingFeature : new Feature { Style = Style?.Clone() };
            PolygonHierarchy ring = (feature.Geometry as PolygonGeometry)?.Hierarchy ?? new PolygonHierarchy();
            ring.Positions = ring.Positions?.Concat(vertices).ToArray() ?? vertices;
            feature.Geometry = new PolygonGeometry(ring);
            raise_EndEditingEvent(new EndEditingEventArgs(feature, true));
        }

        private void instance_finalize()
        {
        }
    }

    public partial class RectangleEditor
    {
        public Feature EditingFeature => EditorState.Editing(NativeImpl);

        public void StartEditing(Feature feature)
        {
            EditorState.Start(NativeImpl, feature);
        }

        private unsafe long NativeImpl => (long)dalnolin.RectangleEditor_GetImpl(false);

        private void instance_finalize()
        {
        }
    }

    public partial class ModelEditor
    {
        private Point3d _scale = new Point3d(1, 1, 1);

        private GeoPoint _position;
        private Point3d _rotation;

        public Feature EditingFeature { get; private set; }

        /// <summary>Where the edited model stands; setting it moves a model feature placed at a fixed position.</summary>
        public GeoPoint Position
        {
            get => _position;
            set
            {
                _position = value;
                if (EditingFeature?.Geometry is PointGeometry point && point.Position is ConstantPositionProperty)
                {
                    point.Position = new ConstantPositionProperty(value);
                }
            }
        }

        /// <summary>The edited model's rotation, kept by its model symbol.</summary>
        public Point3d Rotation
        {
            get => _rotation;
            set
            {
                _rotation = value;
                if (EditedSymbol != null)
                {
                    EditedSymbol.Rotation = value;
                }
            }
        }

        public Point3d Scale
        {
            get => _scale;
            set
            {
                _scale = value;
                if (EditedSymbol != null)
                {
                    EditedSymbol.Scale = value;
                }
            }
        }

        private ModelSymbol EditedSymbol => (EditingFeature?.Style as PointStyle)?.ModelSymbol;

        public void StartEditing(Feature feature)
        {
            EditingFeature = feature;
            EditingLayer = null;
            if (feature?.Geometry is PointGeometry point && point.Position != null)
            {
                _position = point.Position.GetValue();
            }
            if (EditedSymbol != null)
            {
                _rotation = EditedSymbol.Rotation;
                _scale = EditedSymbol.Scale;
            }
        }

        public Layer EditingLayer { get; private set; }

        /// <summary>Edits the placement of a model layer.</summary>
        public void StartEditing(Layer layer)
        {
            EditingLayer = layer;
            EditingFeature = null;
        }

        /// <summary>Sets the same scale on all three axes.</summary>
        public void SetScale(double scale)
        {
            Scale = new Point3d(scale, scale, scale);
        }

        /// <summary>The vertical scale of the model.</summary>
        public double GetScale()
        {
            return _scale.Z;
        }

        internal unsafe void OnChanged(txe.Cartographic* position, txe.NativeRangeItem* translation, txe.RotationValue* rotation, txe.NativeRangeItem* scale)
        {
            raise_ChangedEvent(new ModelChangedEventArgs(Position, new Point3d(), Rotation, _scale));
        }

        private void ReleaseNative()
        {
            EditingFeature = null;
            EditingLayer = null;
        }
    }

    /// <summary>The feature each editor works on, kept per native editor object (StopEditing there ends it).</summary>
    internal static class EditorState
    {
        private static readonly Dictionary<long, Feature> Editing_ = new Dictionary<long, Feature>();

        internal static Feature Editing(long editor)
        {
            lock (Editing_)
            {
                return Editing_.TryGetValue(editor, out var f) ? f : null;
            }
        }

        internal static void Start(long editor, Feature feature)
        {
            lock (Editing_)
            {
                if (feature == null)
                {
                    Editing_.Remove(editor);
                }
                else
                {
                    Editing_[editor] = feature;
                }
            }
        }

        /// <summary>Ends the editing; vertex deletion ends with it (moving does not: the program turns that off itself).</summary>
        internal static void Stop(long editor)
        {
            lock (Editing_)
            {
                Editing_.Remove(editor);
            }
            EngineState.Set(editor, "PolylineEditor.DeletePointEnabled", false);
            EngineState.Set(editor, "PolygonEditor.DeletePointEnabled", false);
        }
    }

    public partial class Compass
    {
        internal unsafe Compass()
        {
            _impl = (txe.Compass*)EngineHeap.Alloc(0UL);
            NativeModule.CompassSetShow(_impl, true);
        }

        private void ReleaseNative()
        {
        }
    }

    public abstract partial class Widget
    {
        protected Widget()
        {
            Show = true;
        }

        public bool Show { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int LeftMargin { get; set; }

        public int BottomMargin { get; set; }

        public AnchorStyles Anchor { get; set; }

        private void ReleaseNative()
        {
        }
    }

    public partial class ImageWidget
    {
        public ImageWidget()
        {
        }

        public ImageWidget(Image image)
        {
            _image = image;
        }

        public bool DrillPickEnabled { get; set; }

        public bool DrillPickCheckEnabled { get; set; }

        public float DrillPickOpacity { get; set; }
    }

    public partial class Settings
    {
        public static string CachePath { get; set; }

        public static string LogFilePath { get; set; }

        /// <summary>The version of the engine stand-in.</summary>
        public static string ProductVersion => typeof(Settings).Assembly.GetName().Version.ToString();

        private static string checkMode;

        /// <summary>The product key the licence check runs under (set by the authorities of 021); the stand-in keeps it and licenses nothing, whatever the key.</summary>
        public static void SetCheckMode(string key)
        {
            checkMode = key;
        }
    }

    public partial class SceneControl
    {
        private ScaleBar _statusBar;

        /// <summary>The bar along the bottom of the view (scale and position); shown at first.</summary>
        public unsafe ScaleBar StatusBar
        {
            get
            {
                if (_statusBar == null)
                {
                    _statusBar = new ScaleBar((txe.ScaleBar*)EngineHeap.Alloc(0UL));
                    _statusBar.Show = true;
                }
                return _statusBar;
            }
        }

        private ScaleBar _scale;

        /// <summary>The scale bar drawn in the view (map scale); shown at first.</summary>
        public new unsafe ScaleBar Scale
        {
            get
            {
                if (_scale == null)
                {
                    _scale = new ScaleBar((txe.ScaleBar*)EngineHeap.Alloc(0UL));
                    _scale.Show = true;
                }
                return _scale;
            }
        }

        /// <summary>Whether touch input is available to the view; the stand-in takes no touch input.</summary>
        public static bool IsTouchSupported()
        {
            return false;
        }
    }
}
