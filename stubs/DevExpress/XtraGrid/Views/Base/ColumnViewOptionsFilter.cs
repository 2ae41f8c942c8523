// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsFilter (DevExpress is not served): filter settings of a view (kept; the stand-in has no filter UI).
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
        public DefaultBoolean AllowColumnMRUFilterList { get; set; } = DefaultBoolean.Default;
    }
}
