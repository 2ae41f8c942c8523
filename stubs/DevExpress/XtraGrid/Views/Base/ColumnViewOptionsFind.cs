// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsFind (DevExpress is not served): find panel settings of a view (kept; the stand-in has no find panel).
namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
        public string FindNullPrompt { get; set; } = string.Empty;
    }
}
