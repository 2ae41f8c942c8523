// Program D's arguments of AfterParamConvertTypeChangedHandle, missing from DalnoLin.BasePlugin: the same shape as program G's twin
// (GarneVex.BasePlugin.UserControl.AfterParamConvertTypeChangedEventArgs).
namespace DalnoLin.BasePlugin.UserControl
{
    /// <summary>
    /// Whether the datum conversion now uses four parameters (false: seven), and how much the panel's height changes.
    /// </summary>
    public class AfterParamConvertTypeChangedEventArgs
    {
        public AfterParamConvertTypeChangedEventArgs(bool isParam4, int deltaHeight)
        {
            this.isParam4 = isParam4;
            this.deltaHeight = deltaHeight;
        }

        public bool isParam4 { get; set; }
        public int deltaHeight { get; set; }
    }
}
