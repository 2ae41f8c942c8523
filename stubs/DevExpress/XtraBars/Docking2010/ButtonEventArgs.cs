// Stand-in for DevExpress.XtraBars.Docking2010.ButtonEventArgs (DevExpress is not served): the dock panel header button that was clicked, checked or unchecked.
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking2010
{
    public class ButtonEventArgs : BaseButtonEventArgs
    {
        public ButtonEventArgs(IBaseButton button)
            : base(button)
        {
        }
    }
}
