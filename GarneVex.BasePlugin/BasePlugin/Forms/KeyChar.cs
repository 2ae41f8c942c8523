// Key characters FrmVipProjectInfo lets through a name box, missing from the tree: the control characters
// a KeyPress event carries for them.
namespace GarneVex.BasePlugin.Forms
{
    /// <summary>
    /// Characters of KeyPressEventArgs.KeyChar that are editing keys rather than text.
    /// </summary>
    public enum KeyChar
    {
        /// <summary>Ctrl+A (select all).</summary>
        CtrlA = 1,
        /// <summary>Backspace.</summary>
        Backspace = 8,
    }
}
