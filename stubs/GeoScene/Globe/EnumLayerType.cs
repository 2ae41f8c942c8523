// Stand-in for GeoScene.Globe.EnumLayerType (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Globe
{
    public enum EnumLayerType
    {
        Feature = 1,
        Geoscene_Globe_Feature = 1,
        Shp = 1,
        SLT_FEATURE = 1,
        Vector = 1,
        Geoscene_Globe_Tileset = 2,
        Layer3DTile = 2,
        Tileset = 2,
        XMP3DTile = 2,
        ltPointCloud = 3,
        PointCloud = 3,
        PageLODFeatureLayer = 4,
        PageLODFeatureLayerType = 4,
        DEM = 5,
        Geoscene_Globe_Feature_Mem = 6,
        GSCAD = 7,
        GSO_LT_KMZ_RENDIMAGE_FEATURE_VECTOR_LAYER = 8,
        ImageTile = 9,
        ltCanvas = 10,
        ltInclined = 11,
        ltModel = 12,
        ltScheme = 13,
        PointLayer = 14,
        PostGISLayer = 15,
        SLT_RELATIVETOTERRAINFEATURE = 16,
        Terrain_Model25D = 17,
        TModelLayer = 18
    }
}
