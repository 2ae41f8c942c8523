// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit (DevExpress is not served): multi-line editor settings.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool wordWrap = true;

        public ScrollBars ScrollBars
        {
            get { return scrollBars; }
            set { scrollBars = value; OnPropertiesChanged(); }
        }

        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; OnPropertiesChanged(); }
        }
    }
}
