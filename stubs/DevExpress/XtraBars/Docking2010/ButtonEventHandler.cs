// Stand-in for DevExpress.XtraBars.Docking2010.ButtonEventHandler (DevExpress is not served): handler of a dock panel header button event.
namespace DevExpress.XtraBars.Docking2010
{
    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);
}
