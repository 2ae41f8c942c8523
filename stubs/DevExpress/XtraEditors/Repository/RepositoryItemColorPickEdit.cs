// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit (DevExpress is not served): colour picker settings with its recent colours.
using DevExpress.XtraEditors.ColorPickEditControl;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorPickEdit : RepositoryItemColorEdit
    {
        private readonly Matrix recentColors = new Matrix(10, 1);

        public Matrix RecentColors { get { return recentColors; } }
    }
}
