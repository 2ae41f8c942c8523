/*
 * Holds a flag, isParam4, and an integer deltaHeight, both passed to the constructor and publicly
 * settable afterward.
 */
namespace GarneVex.BasePlugin.UserControl
{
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
