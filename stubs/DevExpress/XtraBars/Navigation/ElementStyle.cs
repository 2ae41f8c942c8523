// Stand-in for DevExpress.XtraBars.Navigation.ElementStyle (DevExpress is not served): whether an accordion element is a group (holds elements) or an item (may hold a content container).
namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle
    {
        Group,
        Item
    }
}
