// Stand-in for DevExpress.XtraEditors.Repository.ClearButton (DevExpress is not served): a search box button that clears the text.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class ClearButton : EditorButton
    {
        public ClearButton()
            : base(ButtonPredefines.Clear)
        {
        }
    }
}
