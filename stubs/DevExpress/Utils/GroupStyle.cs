// Stand-in for DevExpress.Utils.GroupStyle (DevExpress is not served): the paint style of a group box.
namespace DevExpress.Utils
{
    public enum GroupStyle
    {
        Default,
        Title,
        Light,
        Card,
        UltraFlat,
        Simple,
        LightOffice,
        Group
    }
}
