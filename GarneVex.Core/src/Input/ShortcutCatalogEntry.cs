/*
 * Holds one shortcut catalog row as plain string and flag properties; it has no behavior of its
 * own and nothing here reads or writes it.
 */
namespace GarneVex.Core.Input
{
    public sealed class ShortcutCatalogEntry
    {
        public string commandId { get; set; }
        public string category { get; set; }
        public string displayName { get; set; }
        public string defaultShortcutText { get; set; }
        public bool allowWhenTextFocused { get; set; }
        public bool sceneControlOnly { get; set; }
        public string actionKey { get; set; }
    }
}
