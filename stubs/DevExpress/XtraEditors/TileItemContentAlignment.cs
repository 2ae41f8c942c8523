// Stand-in for DevExpress.XtraEditors.TileItemContentAlignment (DevExpress is not served): where content sits in a tile or template element.
namespace DevExpress.XtraEditors
{
    public enum TileItemContentAlignment
    {
        Default,
        MiddleCenter
    }
}
