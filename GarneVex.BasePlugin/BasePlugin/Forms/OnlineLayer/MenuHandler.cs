// Context-menu handler of the online map resources browser, missing from GarneVex.BasePlugin (the features plug-in keeps its own
// twin internal): the page shows no right-click menu.
using CefSharp;

namespace GarneVex.BasePlugin.Forms.OnlineLayer
{
    internal class MenuHandler : IContextMenuHandler
    {
        /// <summary>
        /// Empties the menu the browser is about to show, so a right click opens nothing.
        /// </summary>
        public void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            model?.Clear();
        }
    }
}
