// Stand-in for DevExpress.XtraBars.Docking2010.ButtonStyle (DevExpress is not served): whether a header button is pushed or toggled.
namespace DevExpress.XtraBars.Docking2010
{
    public enum ButtonStyle
    {
        PushButton,
        CheckButton
    }
}
