// Stand-in for GeoScene.Data.EnumGeoReferenceType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumGeoReferenceType
    {
        BJ54 = 1,
        Geographic = 2,
        kGeoReferenceLonLatUnReferenced = 3,
        KGeoReferenceProUnReferenced = 4,
        Planet = 5,
        Projected = 6,
        WebMercator = 7
    }
}
