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
        // a 3D tiles model layer (the point-cloud actions do not show for it)
        Layer3DTile = 2,
        ltModel = 2,
        TModelLayer = 2,
        XMP3DTile = 2,
        // a 3D tiles point-cloud layer (the point-cloud actions and the profile analysis look for these names)
        Geoscene_Globe_Tileset = 3,
        ltPointCloud = 3,
        PointCloud = 3,
        PointLayer = 3,
        Tileset = 3,
        // a paged (oblique) model layer
        ltInclined = 4,
        PageLODFeatureLayer = 4,
        PageLODFeatureLayerType = 4,
        DEM = 5,
        Geoscene_Globe_Feature_Mem = 6,
        GSCAD = 7,
        GSO_LT_KMZ_RENDIMAGE_FEATURE_VECTOR_LAYER = 8,
        ImageTile = 9,
        ltCanvas = 10,
        ltScheme = 13,
        PostGISLayer = 15,
        SLT_RELATIVETOTERRAINFEATURE = 16,
        Terrain_Model25D = 17
    }
}
