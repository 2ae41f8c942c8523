// Stand-in for DevExpress.XtraEditors.XtraUserControl (DevExpress is not served): a Windows Forms UserControl with an Appearance and look-and-feel.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public XtraUserControl()
        {
            appearance.Changed += (s, e) => BaseStyleControl.ApplyAppearance(this, appearance);
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        /// <summary>Control.DeviceDpi, which Mono's Windows Forms does not have: the display's DPI.</summary>
        public new int DeviceDpi { get { return BaseControl.ScreenDpi; } }
    }
}
