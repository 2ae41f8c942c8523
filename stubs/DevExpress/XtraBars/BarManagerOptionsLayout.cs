// Stand-in for DevExpress.XtraBars.BarManagerOptionsLayout (DevExpress is not served): layout-restore options of a bar manager (kept; the stand-in saves no layout).
namespace DevExpress.XtraBars
{
    public class BarManagerOptionsLayout
    {
        public bool AllowAddNewItems { get; set; } = true;
    }
}
