// Stand-in for the release functions of wrapper objects whose native side the stand-in does not hold.
namespace DalnoLin.Analysis
{
    public partial class Viewshed3DAnalysis
    {
        private void ReleaseNative()
        {
        }
    }
}

namespace DalnoLin.Data
{
    public abstract partial class FlightPath
    {
        private void ReleaseNative()
        {
        }
    }

    public partial class ColorDictTable
    {
        private void izs()
        {
        }
    }
}

namespace DalnoLin.Scene
{
    public abstract partial class GlobeMaterial
    {
        private void jip()
        {
        }
    }

    public partial class TsdBuilder
    {
        private void FreeNativeBuilder()
        {
        }
    }
}

namespace DalnoLin.Scene
{
    public partial class FeatureLayer
    {
        /// <summary>A layer held in memory only, with no source file.</summary>
        public FeatureLayer() : this(null)
        {
        }

        /// <summary>Copies an attachment file of one of this layer's features to the given file.</summary>
        public void ExportAttachmentFile(string attachment, string outputPath)
        {
            foreach (DalnoLin.Data.Feature feature in AllFeatures(Root))
            {
                if (feature.AttachmentFiles != null && System.Array.IndexOf(feature.AttachmentFiles, attachment) >= 0)
                {
                    feature.ExportAttachmentFile(attachment, outputPath);
                    return;
                }
            }
        }
    }

    public partial class Globe
    {
        /// <summary>Ground height at a longitude/latitude: the stand-in loads no terrain, so the ground is the ellipsoid (0 m).</summary>
        public double GetHeight(double longitude, double latitude)
        {
            return 0.0;
        }
    }

    public partial class Scene
    {
        public int MsaaSamples { get; set; }

        public bool IsRecordingVideo { get; private set; }

        public string VideoPath { get; private set; }

        /// <summary>The stand-in renders no frames, so no video file is written.</summary>
        public void StartRecordingVideo(string path, int frameRate, int bitRate, bool keepLabelSize, bool keepLineWidth)
        {
            VideoPath = path;
            IsRecordingVideo = true;
        }

        public void StopRecordingVideo()
        {
            IsRecordingVideo = false;
            OnVideoMakeProgress(1.0);
        }

        public void CancelRecordingVideo()
        {
            IsRecordingVideo = false;
        }
    }

    public partial class Txe3DTileFeature
    {
        private readonly System.Collections.Generic.Dictionary<string, string> _properties = new System.Collections.Generic.Dictionary<string, string>();

        public System.Drawing.Color Color { get; set; }

        public string[] PropertyNames => new System.Collections.Generic.List<string>(_properties.Keys).ToArray();

        public string GetProperty(string name)
        {
            return name != null && _properties.TryGetValue(name, out string value) ? value : null;
        }

        internal Layer OwnerLayer { get; set; }

        public Layer GetLayer()
        {
            return OwnerLayer;
        }
    }
}

namespace DalnoLin.Data
{
    public partial class FeatureGroup
    {
        /// <summary>The feature with the id anywhere under this group, or null.</summary>
        public Feature GetById(ulong id)
        {
            foreach (Feature f in DalnoLin.Scene.FeatureLayer.AllFeatures(this))
            {
                if (f.Id == id)
                {
                    return f;
                }
            }
            return null;
        }
    }

    public partial class LineSymbol
    {
        /// <summary>Starts the symbol's moving path over from its beginning.</summary>
        public void RestartPath()
        {
        }
    }

    public abstract partial class Material
    {
        public MaterialType Type
        {
            get
            {
                switch (this)
                {
                    case ColorMaterial _: return MaterialType.Color;
                    case ImageMaterial _: return MaterialType.Image;
                    case LineDashMaterial _: return MaterialType.LineDash;
                    case LineGlowMaterial _: return MaterialType.LineGlow;
                    case LineOutlineMaterial _: return MaterialType.LineOutline;
                    case LineDynamicMaterial _: return MaterialType.LineDynamic;
                    case PolygonDynamicMaterial _: return MaterialType.PolygonDynamic;
                    case WaterMaterial _: return MaterialType.Water;
                    case CircleWaveMaterial _: return MaterialType.CircleWave;
                    default: return MaterialType.Undefined;
                }
            }
        }
    }
}

namespace DalnoLin.Scene
{
    public partial class Txe3DTileModel
    {
        internal Layer OwnerLayer { get; set; }

        /// <summary>The tile-set layer the picked model belongs to.</summary>
        public Layer GetLayer()
        {
            return OwnerLayer;
        }
    }
}
