// Program D's coordinate-system entry panel of the coordinate-system manager, missing from DalnoLin.BasePlugin: the manager shows the
// selected catalog entry with it (InitControls, readOnly for built-in entries) and copies CurrentCoordinateEntity back
// on saving. It is the coordinate-system panel itself.
namespace DalnoLin.BasePlugin.UserControl
{
    /// <summary>
    /// One entry of the coordinate-system catalog: its projection and datum conversion parameters.
    /// </summary>
    public class Control_CoordinateSystemEntity : Control_CoordinateSystemInfo
    {
    }
}
