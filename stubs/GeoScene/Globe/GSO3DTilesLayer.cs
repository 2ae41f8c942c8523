// Stand-in for GeoScene.Globe.GSO3DTilesLayer (GeoScene globe engine, not served): a 3D tiles (model or point cloud) layer; keeps its placement and display settings; no tile is loaded.
using System.IO;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public class GSO3DTilesLayer : GSOLayer
    {
        private GSOPointCloudShading _shading = new GSOPointCloudShading();
        private GSOPointCloudShadingType _shadingType;
        private bool _skipLod;

        public GSO3DTilesLayer(EnumLayerType type = EnumLayerType.TModelLayer) : base(null, type)
        {
        }

        public GSOPoint3d Position { get; set; }

        public GSOPoint3d Rotation { get; set; }

        public GSOPoint3d Scale { get; set; } = new GSOPoint3d(1, 1, 1);

        public GSO3DTileColorBlendMode ColorBlendMode { get; set; }

        public float ColorBlendAmount { get; set; }

        /// <summary>The folder the tiles are read from: the folder of the tileset file.</summary>
        public string GetBaseUrl() => string.IsNullOrEmpty(Name) ? string.Empty : Path.GetDirectoryName(Name);

        /// <summary>Reloads the tiles; none are loaded by the stand-in.</summary>
        public void RefreshLayerData()
        {
        }

        public GSOPointCloudShading getPointCloudShading() => _shading;

        public void setPointCloudShading(GSOPointCloudShading shading) => _shading = shading;

        public GSOPointCloudShadingType getPointCloudShadingType() => _shadingType;

        public void setPointCloudShadingType(GSOPointCloudShadingType type) => _shadingType = type;

        public bool getSkipLevelOfDetail() => _skipLod;

        public void setSkipLevelOfDetail(bool skip) => _skipLod = skip;
    }
}
