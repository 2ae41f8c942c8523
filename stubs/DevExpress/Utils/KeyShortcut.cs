// Stand-in for DevExpress.Utils.KeyShortcut (DevExpress is not served): a key combination.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }
}
