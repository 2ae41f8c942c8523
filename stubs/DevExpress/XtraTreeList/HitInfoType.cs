// Stand-in for DevExpress.XtraTreeList.HitInfoType (DevExpress is not served): the part of a TreeList under a point.
namespace DevExpress.XtraTreeList
{
    public enum HitInfoType
    {
        None,
        Empty,
        Column,
        Row,
        Button,
        NodeCheckBox,
        StateImage,
        SelectImage,
        Cell,
        RowIndent
    }
}
