// Stand-in for DevExpress.XtraBars.Navigation.AccordionElementState (DevExpress is not served): an accordion element's expansion state.
namespace DevExpress.XtraBars.Navigation
{
    public enum AccordionElementState
    {
        Collapsed,
        Expanded
    }
}
