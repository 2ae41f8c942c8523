// Stand-in for DevExpress.XtraEditors.XtraScrollableControl (DevExpress is not served): a container that scrolls its controls (a Windows Forms ScrollableControl).
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraScrollableControl : ScrollableControl
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public XtraScrollableControl()
        {
            AutoScroll = true;
            appearance.Changed += (s, e) => BaseStyleControl.ApplyAppearance(this, appearance);
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }
}
