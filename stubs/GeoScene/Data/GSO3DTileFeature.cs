// Stand-in for GeoScene.Data.GSO3DTileFeature (GeoScene globe engine, not served): a picked part of a 3D tiles layer; keeps its highlight colour.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSO3DTileFeature : GSOFeature
    {
        public Color FeatureColor { get; set; }
    }
}
