// Stand-in for GeoScene.Globe.GSOGlobeControl (GeoScene globe engine, not served): a Windows Forms control that shows an empty globe area and owns a GSOGlobe; nothing is rendered.
// In the draw actions a left click adds a vertex at the globe position under it (the first creates the feature in the globe's
// DestLayerFeatureAdd and reports it) and a double click ends the drawing; in TrackRect a drag reports the rectangle's polygon;
// in the select modes a left click selects the feature under it (FeatureSelectedEvent), and reports the click where the action allows it; with a line or
// area selected, a click on one of its nodes (action_markupselect) or segments (action_addvertex, which puts a node there) reports
// that node (ObjectEditEvent); after ContinueDraw clicks add nodes to the selected line or area until a double click.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class GSOGlobeControl : UserControl
    {
        public enum EnumCursorAction
        {
            CA_HAND = 1,
            Cross = 2,
            CursorNormalZPlane = 3,
            LayerSelect = 4,
            PointPick = 5
        }

        private static int _gridMinLevel, _gridMaxLevel, _gridTileSize;

        public GSOGlobeControl()
        {
            BackColor = Color.Black;
            Globe = new GSOGlobe(this);
        }

        public GSOGlobe Globe { get; }

        public EnumEllipsoidType EllipsoidType { get; set; }

        // The cursor action, hot spot and icon file last asked for.
        private EnumCursorAction _actionCursor;
        private Point _actionCursorHotSpot;
        private string _actionCursorFile;

        public void SetActionCursor(EnumCursorAction action, int hotX, int hotY, string iconFile)
        {
            _actionCursor = action;
            _actionCursorHotSpot = new Point(hotX, hotY);
            _actionCursorFile = iconFile;
        }

        /// <summary>The tile range of the grid renderer (levels and tile size), kept for every control.</summary>
        public static void SetGridRenderTileRange(int minLevel, int maxLevel, int tileSize)
        {
            _gridMinLevel = minLevel;
            _gridMaxLevel = maxLevel;
            _gridTileSize = tileSize;
        }

        /// <summary>Redraws at once; the stand-in only repaints the empty area.</summary>
        public void ImmediatelyRefresh() => Invalidate();

        public event AfterLayerAddEventHandler AfterLayerAddEvent;
        public event AfterLayerRemoveEventHandler AfterLayerRemoveEvent;
        public event BeforeLayerRemoveEventHandler BeforeLayerRemoveEvent;
        public event AfterNetLayerAddEventHandler AfterNetLayerAddEvent;
        public event AfterTerrainAddEventHandler AfterTerrainAddEvent;
        public event AfterNetTerrainAddEventHandler AfterNetTerrainAddEvent;
        public event BeforeTerrainRemoveEventHandler BeforeTerrainRemoveEvent;
        public event EventHandler<AfterSceneRenderEventArgs> AfterSceneRenderEvent;
        public event EventHandler<BeforeSceneRenderEventArgs> BeforeSceneRenderEvent;
        public event AnimationPlayEventHandler AnimationPlayEvent;
        public event EventHandler<BeforeKeyDownDeleteFeatureEventArgs> BeforeKeyDownDeleteFeatureEvent;
        public event DrawAddFeatureEventHandler DrawAddFeatureEvent;
        public event EventHandler<DrawAddNodeEventArgs> DrawAddNodeEvent;
        public event EventHandler<DrawEndEventArgs> DrawEndEvent;
        public event EventHandler<FeatureMouseClickEventArgs> FeatureMouseClickEvent;
        public event FeatureSelectedEventHandler FeatureSelectedEvent;
        public event FlyOverEventHandler FlyOverEvent;
        public event EventHandler<GenVideoProgressEventArgs> GenVideoProgressEvent;
        public event EventHandler<HudControlMouseDownEventArgs> HudControlMouseDownEvent;
        public event EventHandler<HudControlMouseIntoEventArgs> HudControlMouseIntoEvent;
        public event EventHandler<HudControlMouseOutEventArgs> HudControlMouseOutEvent;
        public event EventHandler<HudControlMouseUpEventArgs> HudControlMouseUpEvent;
        public event ObjectEditEventHandler ObjectEditEvent;
        public event EventHandler<OpenLayerProcessEventArgs> OpenLayerProcessEvent;
        public event TrackPolygonEndEventHandler TrackPolygonEndEvent;
        public event TrackPolylineEndEventHandler TrackPolylineEndEvent;
        public event TrackRectEndEventHandler TrackRectEndEvent;

        internal void RaiseAfterLayerAdd(GSOLayer layer) => AfterLayerAddEvent?.Invoke(this, new AfterLayerAddEventArgs(layer));

        internal void RaiseBeforeLayerRemove(GSOLayer layer) => BeforeLayerRemoveEvent?.Invoke(this, new BeforeLayerRemoveEventArgs(layer));

        internal void RaiseAfterLayerRemove(GSOLayer layer) => AfterLayerRemoveEvent?.Invoke(this, new AfterLayerRemoveEventArgs(layer));

        internal void RaiseAfterTerrainAdd(GSOTerrain terrain) => AfterTerrainAddEvent?.Invoke(this, new AfterTerrainAddEventArgs(terrain));

        internal void RaiseBeforeTerrainRemove(GSOTerrain terrain) => BeforeTerrainRemoveEvent?.Invoke(this, new BeforeTerrainRemoveEventArgs(terrain));

        /// <summary>Raised when a drawn feature is added to the layer that takes drawn features.</summary>
        internal void RaiseDrawAddFeature(GSOFeature feature, GSOLayer layer) => DrawAddFeatureEvent?.Invoke(this, new DrawAddFeatureEventArgs(feature, layer));

        internal void RaiseFeatureSelected(GSOFeature feature) => FeatureSelectedEvent?.Invoke(this, new FeatureSelectedEventArgs(feature));

        // ---- mouse: drawing, tracing a rectangle, selecting ----

        /// <summary>The geometry a draw action makes, as its callers read it: lines, or areas (a closed ring).</summary>
        private static readonly Dictionary<EnumAction3D, Func<GSOGeometry>> DrawnGeometry = new Dictionary<EnumAction3D, Func<GSOGeometry>>
        {
            [EnumAction3D.DrawPolyline] = () => new GSOGeoPolyline3D(new GSOPoint3ds()),
            [EnumAction3D.DrawLine] = () => new GSOGeoPolyline3D(new GSOPoint3ds()),
            [EnumAction3D.DrawTube] = () => new GSOGeoPolyline3D(new GSOPoint3ds()),
            // A wall is drawn as the line it stands on.
            [EnumAction3D.SimplePaintPolygon] = () => new GSOGeoPolyline3D(new GSOPoint3ds()),
            [EnumAction3D.DrawPolygon] = () => new GSOGeoPolygon3D(new GSOPoint3ds()),
            [EnumAction3D.TexturePaintPolygon] = () => new GSOGeoPolygon3D(new GSOPoint3ds()),
            // The water surface tool (标绘-水面) draws an area under this action.
            [EnumAction3D.Cursor] = () => new GSOGeoPolygon3D(new GSOPoint3ds()),
            // No arrow shape is built: its outline is the clicked points, which are also its control line.
            [EnumAction3D.DrawArrow] = () =>
            {
                GSOGeoArrow arrow = new GSOGeoArrow { ControlLine = new GSOGeoPolyline3D(new GSOPoint3ds()) };
                arrow.AddPart(new GSOPoint3ds());
                return arrow;
            }
        };

        private static readonly EnumAction3D[] SelectActions =
        {
            EnumAction3D.FeatureSelect, EnumAction3D.FeatureMove, EnumAction3D.FeatureRotate, EnumAction3D.FeatureScale,
            EnumAction3D.SelectObject, EnumAction3D.PickObject, EnumAction3D.action_markupselect, EnumAction3D.action_markupmove,
            EnumAction3D.action_addvertex
        };

        private GSOFeature _drawn;
        private EnumAction3D _drawnAction;
        private Point? _trackStart;
        private GSOFeature _continued;
        private EnumAction3D _continuedAction;

        /// <summary>Clicks add nodes to this line or area (ContinueDraw) until a double click or another action.</summary>
        internal void ContinueDrawing(GSOFeature feature)
        {
            _continued = feature?.Geometry is GSOGeoPolyline3D || feature?.Geometry is GSOGeoPolygon3D ? feature : null;
            _continuedAction = Globe.Action;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            EnumAction3D action = Globe.Action;
            if (e.Button != MouseButtons.Left)
                return;
            if (DrawnGeometry.ContainsKey(action))
            {
                AddVertex(action, Globe.ScreenToScene(e.X, e.Y));
                return;
            }
            if (_continued != null && !_continued.IsDeleted && action == _continuedAction)
            {
                GSOPoint3d point = Globe.ScreenToScene(e.X, e.Y);
                if (!point.IsEmpty())
                    RaiseNodeAdded(_continued.Geometry, action, AddNode(_continued.Geometry, point));
                return;
            }
            if (EditNode(action, e.X, e.Y))
                return;
            bool selects = Array.IndexOf(SelectActions, action) >= 0, reports = Globe.FeatureMouseClickEnabled(action);
            if (!selects && !reports)
                return;
            GSOFeature hit = Globe.HitTest(e.X, e.Y, out GSOLayer layer, out GSOPoint3d _, true, false, 0);
            if (layer != null && !layer.Selectable)
                hit = null;
            if (selects)
            {
                Globe.ClearSelection();
                Globe.AddFeatureToSelection(hit, true);
                if (hit != null)
                    RaiseFeatureSelected(hit);
            }
            if (reports)
                FeatureMouseClickEvent?.Invoke(this, new FeatureMouseClickEventArgs(hit));
        }

        /// <summary>Adds a vertex to the drawing of the action; the first one creates the feature in the layer that takes drawn features.</summary>
        private void AddVertex(EnumAction3D action, GSOPoint3d point)
        {
            if (point.IsEmpty())
                return;
            bool first = _drawn == null || _drawn.IsDeleted || _drawnAction != action;
            // A new drawn feature has an empty name (not none): the program numbers the layer's features by their names.
            if (first)
                _drawn = new GSOFeature { Name = string.Empty, Geometry = DrawnGeometry[action]() };
            _drawnAction = action;
            GSOGeometry geometry = _drawn.Geometry;
            int node = AddNode(geometry, point);
            if (first)
            {
                GSOLayer layer = Globe.DestLayerFeatureAdd;
                layer.AddFeature(_drawn);
                RaiseDrawAddFeature(_drawn, layer);
            }
            RaiseNodeAdded(geometry, action, node);
        }

        /// <summary>Adds a last node to a line or area (before the closing point of an area's ring); gives its index.</summary>
        private static int AddNode(GSOGeometry geometry, GSOPoint3d point)
        {
            GSOPoint3ds points = Nodes(geometry);
            int node = points.Count == 0 ? 0 : geometry is GSOGeoPolygon3D ? points.Count - 1 : points.Count;
            if (geometry is GSOGeoPolygon3D && points.Count == 0)
                points.Add(point);
            points.Insert(node, point);
            (geometry as GSOGeoArrow)?.ControlLine[0].Add(point);
            return node;
        }

        private void RaiseNodeAdded(GSOGeometry geometry, EnumAction3D action, int node)
        {
            ObjectEditEvent?.Invoke(this, new ObjectEditEventArgs(geometry, action, node));
            DrawAddNodeEvent?.Invoke(this, new DrawAddNodeEventArgs());
        }

        private static GSOPoint3ds Nodes(GSOGeometry geometry) =>
            geometry is GSOGeoPolyline3D line && line.PartCount > 0 ? line[0] : geometry is GSOGeoPolygon3D polygon && polygon.PartCount > 0 ? polygon[0] : null;

        /// <summary>
        /// The node tools on the selected line or area: in action_markupselect a click on one of its nodes picks that node; in
        /// action_addvertex a click on one of its segments puts a node there. Either is reported with the node's index.
        /// </summary>
        private bool EditNode(EnumAction3D action, int x, int y)
        {
            bool insert = action == EnumAction3D.action_addvertex;
            GSOGeometry geometry = Globe.SelectedObject?.Geometry;
            GSOPoint3ds points = geometry == null ? null : Nodes(geometry);
            if ((!insert && action != EnumAction3D.action_markupselect) || points == null)
                return false;
            int node = Globe.NodeNear(points, x, y, insert);
            if (node < 0)
                return false;
            if (insert)
            {
                GSOPoint3d point = Globe.ScreenToScene(x, y);
                if (point.IsEmpty())
                    return false;
                points.Insert(node, point);
            }
            ObjectEditEvent?.Invoke(this, new ObjectEditEventArgs(geometry, action, node));
            return true;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left)
                _continued = null;
            if (e.Button != MouseButtons.Left || _drawn == null || _drawnAction != Globe.Action || !DrawnGeometry.ContainsKey(_drawnAction))
                return;
            _drawn = null;
            DrawEndEvent?.Invoke(this, new DrawEndEventArgs());
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _trackStart = e.Button == MouseButtons.Left && Globe.Action == EnumAction3D.TrackRect ? e.Location : (Point?)null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Point? start = _trackStart;
            _trackStart = null;
            if (start == null || e.Button != MouseButtons.Left || Globe.Action != EnumAction3D.TrackRect || start.Value.X == e.X || start.Value.Y == e.Y)
                return;
            // The rectangle's corners on the globe, as a closed ring.
            Point s = start.Value;
            GSOPoint3ds ring = new GSOPoint3ds();
            foreach (Point c in new[] { s, new Point(e.X, s.Y), e.Location, new Point(s.X, e.Y), s })
            {
                GSOPoint3d p = Globe.ScreenToScene(c.X, c.Y);
                if (p.IsEmpty())
                    return;
                ring.Add(p);
            }
            TrackRectEndEvent?.Invoke(this, new TrackRectEndEventArgs(new GSOGeoPolygon3D(ring)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The globe is drawn by the engine; the stand-in leaves the area empty.
        }
    }
}
