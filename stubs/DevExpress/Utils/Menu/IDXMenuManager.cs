// Stand-in for DevExpress.Utils.Menu.IDXMenuManager (DevExpress is not served): something that shows an editor's context menus (a bar manager).
namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager
    {
    }
}
