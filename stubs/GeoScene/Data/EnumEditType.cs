// Stand-in for GeoScene.Data.EnumEditType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumEditType
    {
        Change = 1,
        Delete = 2,
        EDIT_TYPE_ADD = 3,
        EDIT_TYPE_DELETE = 4,
        Modify = 5,
        UPDATE = 6
    }
}
