// Stand-in for DevExpress.XtraBars.Navigation.AccordionElementAppearances (DevExpress is not served): the look of an accordion element's header.
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionElementAppearances
    {
        public AppearanceObject Default { get; } = new AppearanceObject();
    }
}
