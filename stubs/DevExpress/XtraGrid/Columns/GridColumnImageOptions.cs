// Stand-in for DevExpress.XtraGrid.Columns.GridColumnImageOptions (DevExpress is not served): the image shown in a column header.
using System.Drawing;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnImageOptions
    {
        public Image Image { get; set; }
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
    }
}
