// Stand-in for DevExpress.XtraBars.Docking2010.BaseButtonEventHandler (DevExpress is not served): handler of a header button click.
namespace DevExpress.XtraBars.Docking2010
{
    public delegate void BaseButtonEventHandler(object sender, BaseButtonEventArgs e);
}
