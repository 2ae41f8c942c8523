// Message helper the video recording form calls, missing from the tree.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Core;
using MessageArgs = GarneVex.Controls.MessageArgs;

namespace GarneVex.BasePlugin
{
    public static class CoreTool
    {
        /// <summary>
        /// Shows a message box with one confirming button over the main window.
        /// </summary>
        public static void ShowMessage(string message)
        {
            IWin32Window owner = VelviVio.Instance.MainForm as IWin32Window;
            XtraMessageBox.Show(MessageArgs.GetYes(owner, "提示", message, MessageBoxIcon.Information, "确定"));
        }
    }
}
