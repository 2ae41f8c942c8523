// Stand-in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler (DevExpress is not served).
namespace DevExpress.Utils
{
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
}
