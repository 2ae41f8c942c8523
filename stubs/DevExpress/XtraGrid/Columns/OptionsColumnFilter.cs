// Stand-in for DevExpress.XtraGrid.Columns.OptionsColumnFilter (DevExpress is not served): filter settings of a grid column (kept; the stand-in has no filter UI).
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
        public DefaultBoolean AllowColumnMRUFilterList { get; set; } = DefaultBoolean.Default;
    }
}
