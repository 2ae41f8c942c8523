// Stand-in for GeoScene.Data.EnumLicType (GeoScene globe engine, not served): the kinds of engine licence; 0 means none.
namespace GeoScene.Data
{
    public enum EnumLicType
    {
        Hardware = 1,
        Network = 2,
        File = 3
    }
}
