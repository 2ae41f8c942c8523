/*
 * A text editor that reports Ctrl+V as handled before base shortcut processing, while passing
 * every other key on unchanged.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 解决复制粘贴问题
    /// </summary>
    public class UnShortTextEdit: TextEdit
    {
        /// <summary>
        /// Must match exactly, so Ctrl+Shift+V carries the extra Shift bit and still reaches the
        /// base handler.
        /// </summary>
        const Keys pasteKeys = Keys.V | Keys.Control;
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true skips base.ProcessCmdKey for this key.
            if (keyData == pasteKeys)
                return true;
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
