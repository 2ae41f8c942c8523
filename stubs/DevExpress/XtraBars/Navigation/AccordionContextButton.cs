// Stand-in for DevExpress.XtraBars.Navigation.AccordionContextButton (DevExpress is not served): a button drawn in an accordion element's header.
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionContextButton : ContextButton
    {
    }
}
