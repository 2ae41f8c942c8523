// Stand-in for DevExpress.XtraBars.Navigation.TabNavigationPage (DevExpress is not served): a page of a tab pane.
namespace DevExpress.XtraBars.Navigation
{
    public class TabNavigationPage : NavigationPageBase
    {
    }
}
