// Program G's holder of the feature pop-up factory, missing from the core: the features plug-in sets the factory
// when the main window has loaded, and importers call it to build the pop-ups of the features they read.
namespace GarneVex.Core.Interface.PopupContent
{
    public static class PopupManager
    {
        /// <summary>
        /// The factory that builds feature pop-ups; null until a plug-in sets it.
        /// </summary>
        public static IPopupFactory PopupFactory { get; set; }
    }
}
