// Stand-in for GeoScene.Globe.GSOPointCloudShadingType (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Globe
{
    public enum GSOPointCloudShadingType
    {
        ByRGB = 1,
        GSO_POINTCLOUD_SHADING_SRC_RGB = 1,
        RGB = 1,
        ByHeight = 2,
        Elevation = 2,
        ByIntensity = 3,
        Intensity = 3,
        ByReturnNumber = 4,
        GSO_POINTCLOUD_SHADING_RETURN_NUMBER = 4
    }
}
