// Stand-in for DevExpress.LookAndFeel.LookAndFeelStyle (DevExpress is not served): the paint style of a control.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        Skin
    }
}
