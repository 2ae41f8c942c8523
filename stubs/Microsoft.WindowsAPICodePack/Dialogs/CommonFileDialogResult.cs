// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult (WindowsAPICodePack is not served).
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }
}
