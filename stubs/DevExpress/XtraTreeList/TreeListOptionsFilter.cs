// Stand-in for DevExpress.XtraTreeList.TreeListOptionsFilter (DevExpress is not served): filter settings of a TreeList (kept; filtering is done through CustomRowFilter).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
    }
}
