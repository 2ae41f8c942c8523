// Stand-in for DevExpress.XtraBars.ItemClickEventHandler (DevExpress is not served): handler of a bar item's click.
namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
