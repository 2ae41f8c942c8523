// Stand-in for DevExpress.XtraEditors.Repository.SearchButton (DevExpress is not served): a search box button that runs the search.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class SearchButton : EditorButton
    {
        public SearchButton()
            : base(ButtonPredefines.Search)
        {
        }
    }
}
