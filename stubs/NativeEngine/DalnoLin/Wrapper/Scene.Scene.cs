// Stand-in for the globe engine's scene (DalnoLin.Scene.Scene, PickObject, Globe settings): it keeps
// its layers and settings; nothing is rendered, so output images are blank; a screen point is turned
// into a globe position by the camera's plain top-down view, and a pick (a point or a box) finds the
// shown features of the selectable feature layers under it through the inverse of that view (and the
// vertex of an edited line or area under it).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using DalnoLin.Data;
using NativeLayout;

namespace DalnoLin.Scene
{
    public class FrameEndedEventArgs : EventArgs
    {
    }

    /// <summary>What a pick under the mouse found.</summary>
    public partial class PickObject
    {
        public PickObject(Feature feature)
        {
            PickedFeature = feature;
        }

        public Feature PickedFeature { get; }

        public Feature PickedImageryLayerFeature { get; internal set; }

        public Txe3DTileFeature Picked3DTileFeature { get; internal set; }

        public Txe3DTileModel Picked3DTileModel { get; internal set; }
    }

    public partial class Scene
    {
        private readonly Controls.SceneControl _control;
        private readonly LayerGroup _layers = new LayerGroup();
        private readonly Globe _globe;
        private GCHandle _callbackHandle;

        public event FrameEndedEventHandler FrameEndedEvent;

        public event ProgressEventHandler ImageOutputProgressEvent;

        public event ProgressEventHandler VideoMakeProgressEvent;

        internal unsafe Scene(Controls.SceneControl control)
        {
            _control = control;
            _globe = new Globe((txe.Globe*)EngineHeap.Alloc(0UL));
            _globe.Show = true;
            _callbackHandle = GCHandle.Alloc(this, GCHandleType.Weak);
        }

        public LayerGroup Layers => _layers;

        public Globe Globe => _globe;

        /// <summary>Ground size of one screen pixel at the view centre, in metres, from the camera range and the view height.</summary>
        public double Resolution
        {
            get
            {
                Viewpoint vp = _control?.GlobeManipulator?.Viewpoint;
                int height = Math.Max(1, _control?.Height ?? 1);
                // A 60-degree vertical field of view spans 2 * range * tan(30 deg) metres.
                return vp == null ? 0.0 : 2.0 * vp.Range * Math.Tan(Math.PI / 6.0) / height;
            }
        }

        /// <summary>No graphics device is used by the stand-in.</summary>
        public string Vendor => string.Empty;

        public string OpenGLVersion => string.Empty;

        /// <summary>How near (in pixels) a point or a line must be to the screen point to be picked.</summary>
        private const double PickTolerance = 5.0;

        /// <summary>The shown feature of the selectable feature layers under the screen point: a point or a line within PickTolerance pixels, an area that holds it; a point goes before a line and a line before an area, then the nearest wins (the later of equals). Null when none is.</summary>
        public PickObject Pick(int x, int y)
        {
            Feature best = null;
            double bestDistance = PickTolerance;
            int bestRank = int.MaxValue;
            foreach (Feature feature in Resolution > 0.0 ? PickableFeatures() : new Feature[0])
            {
                double distance = ScreenDistance(feature.Geometry, new PointF(x, y));
                int rank = feature.Geometry is PointGeometry ? 0 : feature.Geometry is PolylineGeometry ? 1 : 2;
                if (distance <= PickTolerance && (rank < bestRank || rank == bestRank && distance <= bestDistance))
                {
                    best = feature;
                    bestDistance = distance;
                    bestRank = rank;
                }
            }
            return best == null ? null : new PickObject(best);
        }

        /// <summary>The shown features of the selectable feature layers whose positions all lie in the screen rectangle.</summary>
        internal PickObject[] PickRectangle(Rectangle box)
        {
            var picked = new List<PickObject>();
            foreach (Feature feature in Resolution > 0.0 ? PickableFeatures() : new Feature[0])
            {
                var points = new List<GeoPoint>();
                FeatureLayer.CollectPositions(feature.Geometry, points);
                if (points.Count > 0 && points.Select(ToScreen).All(s => s.X >= box.Left && s.X <= box.Right && s.Y >= box.Top && s.Y <= box.Bottom))
                {
                    picked.Add(new PickObject(feature));
                }
            }
            return picked.ToArray();
        }

        /// <summary>The index of the position shown nearest the screen point, within PickTolerance pixels; -1 when none is.</summary>
        internal int VertexAt(GeoPoint[] positions, Point at)
        {
            int best = -1;
            double bestDistance = PickTolerance;
            for (int i = 0; Resolution > 0.0 && i < positions.Length; i++)
            {
                PointF s = ToScreen(positions[i]);
                double distance = Math.Sqrt((s.X - at.X) * (s.X - at.X) + (s.Y - at.Y) * (s.Y - at.Y));
                if (distance <= bestDistance)
                {
                    best = i;
                    bestDistance = distance;
                }
            }
            return best;
        }

        /// <summary>The features of the scene's selectable feature layers that are shown (checked in the layer tree), groups aside.</summary>
        private IEnumerable<Feature> PickableFeatures()
        {
            return Enumerable.Range(0, _layers.Count).Select(i => _layers[i]).OfType<FeatureLayer>().Where(layer => layer.Selectable)
                .SelectMany(layer => FeatureLayer.AllFeatures(layer.Root)).Where(f => f.Show && !(f is FeatureGroup) && f.Geometry != null);
        }

        /// <summary>The screen point of a globe position: the inverse of PickPosition.</summary>
        private PointF ToScreen(GeoPoint p)
        {
            Viewpoint vp = _control.GlobeManipulator.Viewpoint;
            double heading = Geodesy.ToRadians(vp.Heading);
            double north = (p.Latitude - vp.FocalPoint.Latitude) * 111320.0;
            double east = (p.Longitude - vp.FocalPoint.Longitude) * Math.Max(1e-6, 111320.0 * Math.Cos(Geodesy.ToRadians(p.Latitude)));
            double up = north * Math.Cos(heading) + east * Math.Sin(heading), right = east * Math.Cos(heading) - north * Math.Sin(heading);
            return new PointF((float)(_control.Width / 2.0 + right / Resolution), (float)(_control.Height / 2.0 - up / Resolution));
        }

        /// <summary>Pixels from the screen point to the geometry as shown; 0 inside an area (outside its holes).</summary>
        private double ScreenDistance(Geometry geometry, PointF at)
        {
            switch (geometry)
            {
                case PointGeometry point when point.Position != null:
                    PointF s = ToScreen(point.Position.GetValue());
                    return Math.Sqrt((s.X - at.X) * (s.X - at.X) + (s.Y - at.Y) * (s.Y - at.Y));
                case PolylineGeometry line:
                    return LineDistance(line.Positions.Select(ToScreen).ToArray(), at, false);
                case PolygonGeometry polygon:
                    PointF[][] rings = new[] { polygon.Hierarchy }.Concat(polygon.Hierarchy.Holes ?? new PolygonHierarchy[0])
                        .Select(h => (h.Positions ?? new GeoPoint[0]).Select(ToScreen).ToArray()).ToArray();
                    return Contains(rings[0], at) && !rings.Skip(1).Any(hole => Contains(hole, at)) ? 0.0 : rings.Min(r => LineDistance(r, at, true));
                case RectangleGeometry box:
                    GlobeRectangle r = box.Rectangle;
                    GeoPoint[] corners = { new GeoPoint(r.West, r.South, 0), new GeoPoint(r.East, r.South, 0), new GeoPoint(r.East, r.North, 0), new GeoPoint(r.West, r.North, 0) };
                    return ScreenDistance(new PolygonGeometry(new PolygonHierarchy { Positions = corners }), at);
                case MultiGeometry multi:
                    return Enumerable.Range(0, multi.Count).Select(i => ScreenDistance(multi[i], at)).DefaultIfEmpty(double.MaxValue).Min();
            }
            return double.MaxValue;
        }

        private static double LineDistance(PointF[] line, PointF p, bool closed)
        {
            double best = double.MaxValue;
            for (int i = closed ? 0 : 1; i < line.Length; i++)
            {
                PointF a = line[(i + line.Length - 1) % line.Length], b = line[i];
                double dx = b.X - a.X, dy = b.Y - a.Y, length = dx * dx + dy * dy;
                double t = length == 0.0 ? 0.0 : Math.Max(0.0, Math.Min(1.0, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length));
                double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
                best = Math.Min(best, Math.Sqrt(ex * ex + ey * ey));
            }
            return best;
        }

        /// <summary>Whether the ring holds the point (even-odd rule).</summary>
        private static bool Contains(PointF[] ring, PointF p)
        {
            bool inside = false;
            for (int i = 0, j = ring.Length - 1; i < ring.Length; j = i++)
            {
                if ((ring[i].Y > p.Y) != (ring[j].Y > p.Y) && p.X < (ring[j].X - ring[i].X) * (p.Y - ring[i].Y) / (ring[j].Y - ring[i].Y) + ring[i].X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>The globe position under the screen point, for a view straight down on the camera's focal point (turned by its heading) at the view's resolution; null off the globe.</summary>
        public ValueType PickPosition(int x, int y, bool includeModels)
        {
            Viewpoint vp = _control?.GlobeManipulator?.Viewpoint;
            if (vp == null || _control.Width <= 0 || _control.Height <= 0)
            {
                return null;
            }
            double right = (x - _control.Width / 2.0) * Resolution, up = (_control.Height / 2.0 - y) * Resolution;
            double heading = Geodesy.ToRadians(vp.Heading);
            double lat = vp.FocalPoint.Latitude + (up * Math.Cos(heading) - right * Math.Sin(heading)) / 111320.0;
            double lon = vp.FocalPoint.Longitude + (up * Math.Sin(heading) + right * Math.Cos(heading)) / Math.Max(1e-6, 111320.0 * Math.Cos(Geodesy.ToRadians(lat)));
            if (Math.Abs(lat) > 90.0 || Math.Abs(lon - vp.FocalPoint.Longitude) > 180.0)
            {
                return null;
            }
            return new GeoPoint(lon, lat, 0.0);
        }

        /// <summary>The view as an image: the stand-in draws nothing, so the image is blank.</summary>
        public Image OutputImage(int width, int height)
        {
            return OutputImage(width, height, false, false);
        }

        public Image OutputImage(int width, int height, bool keepLabelSize, bool keepLineWidth)
        {
            var image = new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppArgb);
            OnImageOutputProgress(1.0);
            return image;
        }

        public bool OutputImage(string path, int width, int height, bool keepLabelSize, bool keepLineWidth)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            using (Image image = OutputImage(width, height, keepLabelSize, keepLineWidth))
            {
                // Written in the format its extension names (Image.Save(path) alone writes PNG data).
                string ext = System.IO.Path.GetExtension(path).ToLowerInvariant();
                image.Save(path, ext == ".jpg" || ext == ".jpeg" ? ImageFormat.Jpeg : ext == ".bmp" ? ImageFormat.Bmp : ext == ".tif" || ext == ".tiff" ? ImageFormat.Tiff : ImageFormat.Png);
            }
            return true;
        }

        internal void OnFrameEnded()
        {
            FrameEndedEvent?.Invoke(new FrameEndedEventArgs());
        }

        internal void OnImageOutputProgress(double ratio)
        {
            ImageOutputProgressEvent?.Invoke(new ProgressEventArgs(ratio));
        }

        internal void OnVideoMakeProgress(double ratio)
        {
            VideoMakeProgressEvent?.Invoke(new ProgressEventArgs(ratio));
        }

        internal void Release()
        {
            if (_callbackHandle.IsAllocated)
            {
                _callbackHandle.Free();
            }
        }
    }

    public partial class Globe
    {
        public GlobeMaterial Material { get; set; }

        public ProxyConfig ProxyParameter { get; set; }
    }

    public partial class OverlayImageryCollection
    {
        private readonly System.Collections.Generic.List<ImageryLayer> _imageries = new System.Collections.Generic.List<ImageryLayer>();

        public unsafe OverlayImageryCollection()
        {
            _impl = (Block16CJ*)EngineHeap.AllocHolder();
        }

        /// <summary>The imagery at the index (0 to Length - 1).</summary>
        public ImageryLayer this[int index] => _imageries[index];

        /// <summary>Drapes the imagery over the models that use this collection.</summary>
        public void Add(ImageryLayer imagery)
        {
            if (imagery != null && !_imageries.Contains(imagery))
            {
                _imageries.Add(imagery);
                SyncLength();
            }
        }

        public void Remove(ImageryLayer imagery)
        {
            if (_imageries.Remove(imagery))
            {
                SyncLength();
            }
        }

        private unsafe void SyncLength()
        {
            EngineState.Set(*(long*)_impl, "OverlayImageryCollection.Length", _imageries.Count);
        }
    }

    public partial class OverlayModelCollection
    {
        private readonly System.Collections.Generic.List<Txe3DTilesLayer> _models = new System.Collections.Generic.List<Txe3DTilesLayer>();

        public unsafe OverlayModelCollection()
        {
            _impl = (Block16CK*)EngineHeap.AllocHolder();
        }

        public bool Contains(Txe3DTilesLayer model)
        {
            return model != null && _models.Contains(model);
        }

        /// <summary>Overlays the model with the other models of this collection.</summary>
        public void Add(Txe3DTilesLayer model)
        {
            if (model != null && !_models.Contains(model))
            {
                _models.Add(model);
                SyncLength();
            }
        }

        public void Remove(Txe3DTilesLayer model)
        {
            if (_models.Remove(model))
            {
                SyncLength();
            }
        }

        private unsafe void SyncLength()
        {
            EngineState.Set(*(long*)_impl, "OverlayModelCollection.Length", _models.Count);
        }
    }

    public partial class FlattenRegionCollection
    {
        public unsafe FlattenRegionCollection()
        {
            _implFlattenRegionCollection = (Block16BX*)EngineHeap.AllocHolder();
        }

        private unsafe long Native => *(long*)_implFlattenRegionCollection;

        /// <summary>Adds the region to the native collection (its count is what FlattenRegionLength reads).</summary>
        public void AddFlattenRegion(FlattenRegion region)
        {
            var regions = NativeModule.FlattenRegions(Native);
            if (region != null && !regions.Contains(region))
            {
                regions.Add(region);
            }
        }

        public void RemoveFlattenRegion(FlattenRegion region)
        {
            NativeModule.FlattenRegions(Native).Remove(region);
        }
    }

    public partial class FlattenRegion
    {
        private static long _nextId;

        public unsafe FlattenRegion(PolygonHierarchy hierarchy)
        {
            _implFlattenRegion = (Block16BW*)EngineHeap.AllocHolder();
            long native = *(long*)_implFlattenRegion;
            EngineState.Set(native, "FlattenRegion.Id", (ulong)System.Threading.Interlocked.Increment(ref _nextId));
            Hierarchy = hierarchy;
        }

        public PolygonHierarchy Hierarchy { get; set; }
    }

    public partial class PitCollection
    {
        public unsafe PitCollection()
        {
            _implPitCollection = (Block16CN*)EngineHeap.AllocHolder();
        }

        private unsafe long Native => *(long*)_implPitCollection;

        /// <summary>Adds the pit to the native collection (its count is what PitLength reads); a pit already held is not added twice.</summary>
        public void AddPit(Pit pit)
        {
            var pits = NativeModule.Pits(Native);
            if (pit != null && !pits.Contains(pit))
            {
                pits.Add(pit);
                EngineState.Set(Native, "PitCollection.PitLength", pits.Count);
            }
        }

        /// <summary>The held pit with this id, or null.</summary>
        public Pit GetPitById(ulong id)
        {
            return NativeModule.Pits(Native).Find(p => p.Id == id);
        }

        public void RemovePit(Pit pit)
        {
            var pits = NativeModule.Pits(Native);
            pits.Remove(pit);
            EngineState.Set(Native, "PitCollection.PitLength", pits.Count);
        }
    }

    public partial class Pit
    {
        private static long _nextPitId;

        /// <summary>A pit dug along the polygon; it starts disabled until the caller enables it.</summary>
        public unsafe Pit(PolygonHierarchy hierarchy)
        {
            _implPit = (Block16CM*)EngineHeap.AllocHolder();
            EngineState.Set(*(long*)_implPit, "Pit.Id", (ulong)System.Threading.Interlocked.Increment(ref _nextPitId));
            Hierarchy = hierarchy;
        }

        public PolygonHierarchy Hierarchy { get; set; }
    }
}
