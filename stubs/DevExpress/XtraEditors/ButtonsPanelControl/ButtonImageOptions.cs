// Stand-in for DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions (DevExpress is not served): the image of a group box header button.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    public class ButtonImageOptions : ImageOptions
    {
    }
}
