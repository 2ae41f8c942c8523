using System.Drawing;
using DevExpress.XtraEditors;
using GarneVex.Controls.Classes;

namespace GarneVex.Controls.UserControl
{
    /// <summary>
    /// 主题色按钮: a SimpleButton filled with the skin's button colour (SkinEditor.SkinSetting.BtnColor, the default blue
    /// without a skin) and white text; missing from GarneVex.Controls, written from its callers' designers (GarneVex.Authentication, GarneVex.EngineeringAnalysis).
    /// </summary>
    public class CustomColorButton : SimpleButton
    {
        public CustomColorButton()
        {
            Appearance.BackColor = SkinEditor.SkinSetting == null ? Color.FromArgb(43, 87, 154) : SkinEditor.SkinSetting.BtnColor;
            Appearance.ForeColor = Color.White;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseForeColor = true;
        }
    }
}
