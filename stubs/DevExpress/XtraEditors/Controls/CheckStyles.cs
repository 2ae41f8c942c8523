// Stand-in for DevExpress.XtraEditors.Controls.CheckStyles (DevExpress is not served): how a check editor's box is drawn.
namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles
    {
        Standard,
        Radio
    }
}
