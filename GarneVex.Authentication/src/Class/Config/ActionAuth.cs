using System.Windows.Forms;
using GarneVex.Controls.Entity.Authority;

namespace GarneVex.Authentication.Class.Config
{
    /// <summary>
    /// Action的功能权限: VelviVio.RunLockAction and the plug-ins call ShowFormPurchaseMsg when the user's member level is
    /// below what a command needs; the purchase prompt (FrmAddDataMsg) is shown instead of the command.
    /// </summary>
    public class ActionAuth : FuncitionDic
    {
        public override string Key => "ActionAuth";

        public override void ShowFormPurchaseMsg(string message, string buriedCode)
        {
            ShowFormPurchaseMsg(message, buriedCode, 0);
        }

        /// <param name="width">Width of the prompt; 0 keeps the designed width.</param>
        public override void ShowFormPurchaseMsg(string message, string buriedCode, int width)
        {
            int? code = int.TryParse(buriedCode, out int c) ? c : (int?)null;
            using (var frm = new FrmAddDataMsg(message, code))
            {
                if (width > 0)
                    frm.Width = width;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog(Main as Form);
            }
        }
    }
}
