using System;

namespace GarneVex.Core.Input
{
    /// <summary>
    /// A command that a shortcut can run: its id, its default gesture and what it does.
    /// </summary>
    public sealed class ShortcutCmd
    {
        public string CommandId { get; set; }

        public string Category { get; set; }

        public string DisplayName { get; set; }

        public ShortcutGesture DefaultGesture { get; set; }

        /// <summary>
        /// The globe control handles this gesture itself; the application never dispatches it.
        /// </summary>
        public bool SceneControlOnly { get; set; }

        /// <summary>
        /// Whether the shortcut also runs while a single-line text box has the focus.
        /// </summary>
        public bool AllowWhenTextFocused { get; set; }

        /// <summary>
        /// Optional: when it returns false the key press is not handled.
        /// </summary>
        public Func<bool> CanExecute { get; set; }

        public Action Execute { get; set; }
    }
}
