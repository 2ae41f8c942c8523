// Stand-in for DevExpress.XtraBars.PopupControl (DevExpress is not served): what a bar button can drop down (a popup menu or a popup control container).
using System.Drawing;

namespace DevExpress.XtraBars
{
    public interface PopupControl
    {
        /// <summary>Shows the popup at a screen point.</summary>
        void ShowPopup(Point point);

        void HidePopup();
    }
}
