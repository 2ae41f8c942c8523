// Program D's own browser handlers (namespace CefSharp.IMPL), missing from the tree: the online-case window sets them
// on its ChromiumWebBrowser. Program G's twins are in GarneVex.Features (PopUpContent/BasePopUpContent.cs): one hides the page's
// context menu, the other opens the developer tools on F12 and reloads on F5. The CefSharp stand-in calls neither.
namespace CefSharp.IMPL
{
    /// <summary>
    /// Context-menu handler of the embedded pages: the page shows no context menu.
    /// </summary>
    public class MenuHandler : IContextMenuHandler
    {
    }

    /// <summary>
    /// Keyboard handler of the embedded pages (F12 developer tools, F5 reload).
    /// </summary>
    public class CEFKeyBoardHander : IKeyboardHandler
    {
    }
}
