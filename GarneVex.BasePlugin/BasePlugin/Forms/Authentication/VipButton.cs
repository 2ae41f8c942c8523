/*
 * A button that turns off DevExpress's application-wide fore-colour auto-correction before each
 * paint, so the text colours it is given are drawn unchanged.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace GarneVex.BasePlugin.Forms.Authentication
{
    public class VipButton : SimpleButton
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            WindowsFormsSettings.AutoCorrectForeColor = DefaultBoolean.False;
            base.OnPaint(e);
        }
    }
}
