using System.Windows.Forms;

namespace GarneVex.Controls.TextEdit
{
    // The digit-only editors of the program's control library, missing from the tree; only the sign-in panels use them, so
    // they are built here (a GarneVex.Controls.TextEdit namespace inside the control library would hide DevExpress's TextEdit
    // from that library's own files).

    /// <summary>
    /// 数字输入框: a TextEdit that takes digits only (phone numbers).
    /// </summary>
    public class NumTextEdit : DevExpress.XtraEditors.TextEdit
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// 数字按钮输入框: a ButtonEdit that takes digits only (verification codes).
    /// </summary>
    public class NumButtonEdit : DevExpress.XtraEditors.ButtonEdit
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
