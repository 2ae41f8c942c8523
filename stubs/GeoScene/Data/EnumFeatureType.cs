// Stand-in for GeoScene.Data.EnumFeatureType (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Data
{
    public enum EnumFeatureType
    {
        EnumGeoPlacemark = 1,
        eVector = 1,
        Feature = 1,
        FeatureTypeFeature = 1,
        FeaType_Normal = 1,
        ftNormal = 1,
        GSOFT_POINT = 1,
        Marker = 1,
        STANDARD = 1,
        eFolder = 2,
        EnumGeoFolder = 2,
        FEATURE_FOLDER = 2,
        FeatureFolder = 2,
        FeatureTypeFolder = 2,
        FeaType_Folder = 2,
        Folder = 2,
        ftFolder = 2,
        GSO_FT_FOLDER = 2,
        FeatureDataset = 2
    }
}
