/*
 * The public result adds Custom to the three values of the internal load type.
 */
namespace GarneVex.BasePlugin.Forms
{
    public enum LasMessageBoxDialogResult
    {
        None,
        DirectlyLoad,
        Reprocess,
        Custom
    }
    internal enum LasLoadType
    {
        None,
        DirectlyLoad,
        Reprocess
    }
}
