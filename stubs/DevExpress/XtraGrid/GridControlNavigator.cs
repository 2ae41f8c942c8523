// Stand-in for DevExpress.XtraGrid.GridControlNavigator (DevExpress is not served): the grid's record navigator settings (kept; the stand-in shows no navigator).
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    public class GridControlNavigator
    {
        public Padding Margin { get; set; }
        public bool Visible { get; set; }
    }
}
