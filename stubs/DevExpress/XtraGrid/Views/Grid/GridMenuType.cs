// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMenuType (DevExpress is not served): which part of a GridView a context menu is for.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType
    {
        User,
        Column,
        Group,
        Summary,
        Row,
        AutoFilter
    }
}
