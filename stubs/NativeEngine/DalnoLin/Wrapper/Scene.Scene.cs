// Stand-in for the globe engine's scene (DalnoLin.Scene.Scene, PickObject, Globe settings): it keeps
// its layers and settings; as nothing is rendered, picks find nothing and output images are blank; a
// screen point is turned into a globe position by the camera's plain top-down view.
using System;
using System.Drawing;
using System.Drawing.Imaging;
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

        /// <summary>Nothing is drawn, so nothing is under the mouse.</summary>
        public PickObject Pick(int x, int y)
        {
            return null;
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
