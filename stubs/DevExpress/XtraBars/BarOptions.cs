// Stand-in for DevExpress.XtraBars.BarOptions (DevExpress is not served): a bar's options; the stand-in keeps them, and a whole-row bar stretches across its dock.
namespace DevExpress.XtraBars
{
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;

        public bool DrawDragBorder { get; set; } = true;

        public bool UseWholeRow { get; set; }
    }
}
