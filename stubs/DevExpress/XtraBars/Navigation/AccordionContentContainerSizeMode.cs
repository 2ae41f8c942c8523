// Stand-in for DevExpress.XtraBars.Navigation.AccordionContentContainerSizeMode (DevExpress is not served): whether an accordion content container keeps its height or takes the free height.
namespace DevExpress.XtraBars.Navigation
{
    public enum AccordionContentContainerSizeMode
    {
        Fixed,
        Stretch
    }
}
