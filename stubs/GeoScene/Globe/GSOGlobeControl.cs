// Stand-in for GeoScene.Globe.GSOGlobeControl (GeoScene globe engine, not served): a Windows Forms control that shows an empty globe area and owns a GSOGlobe; nothing is rendered.
using System;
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

        /// <summary>
        /// Only the layer, terrain, drawn-feature and selection events can fire in this stub,
        /// through the internal Raise methods below. The render, animation, flight, HUD mouse,
        /// track and edit events never fire, because nothing is drawn or handled.
        /// </summary>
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

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The globe is drawn by the engine; the stand-in leaves the area empty.
        }
    }
}
