using System;
using System.Windows.Forms;

namespace GarneVex.Core.Input
{
    /// <summary>
    /// A key with its Ctrl, Shift and Alt modifiers. The default value (no key) is the empty
    /// gesture, which stands for "no shortcut".
    /// </summary>
    public struct ShortcutGesture : IEquatable<ShortcutGesture>
    {
        public ShortcutGesture(Keys key, bool control, bool shift, bool alt)
        {
            Key = key & Keys.KeyCode;
            Control = control;
            Shift = shift;
            Alt = alt;
        }

        public Keys Key { get; }

        public bool Control { get; }

        public bool Shift { get; }

        public bool Alt { get; }

        public bool IsEmpty => Key == Keys.None;

        /// <summary>
        /// One string per distinct gesture (modifiers in a fixed order, then the key), used to
        /// find two commands bound to the same keys. Empty for the empty gesture.
        /// </summary>
        public string Fingerprint
        {
            get
            {
                if (IsEmpty) return string.Empty;
                return (Control ? "Ctrl+" : "") + (Shift ? "Shift+" : "") + (Alt ? "Alt+" : "") + Key;
            }
        }

        /// <summary>
        /// The gesture of a key press. A press of a modifier key alone gives the empty gesture.
        /// </summary>
        public static ShortcutGesture FromKeyEvent(KeyEventArgs e)
        {
            if (e == null) return default;
            Keys key = e.KeyCode;
            if (IsModifierKey(key)) return default;
            return new ShortcutGesture(key, e.Control, e.Shift, e.Alt);
        }

        internal static bool IsModifierKey(Keys key)
        {
            switch (key)
            {
                case Keys.None:
                case Keys.ControlKey:
                case Keys.LControlKey:
                case Keys.RControlKey:
                case Keys.ShiftKey:
                case Keys.LShiftKey:
                case Keys.RShiftKey:
                case Keys.Menu:
                case Keys.LMenu:
                case Keys.RMenu:
                case Keys.LWin:
                case Keys.RWin:
                    return true;
                default:
                    return false;
            }
        }

        public bool Equals(ShortcutGesture other)
        {
            if (IsEmpty || other.IsEmpty) return IsEmpty == other.IsEmpty;
            return Key == other.Key && Control == other.Control && Shift == other.Shift && Alt == other.Alt;
        }

        public override bool Equals(object obj)
        {
            return obj is ShortcutGesture other && Equals(other);
        }

        public override int GetHashCode()
        {
            return Fingerprint.GetHashCode();
        }

        public static bool operator ==(ShortcutGesture a, ShortcutGesture b) => a.Equals(b);

        public static bool operator !=(ShortcutGesture a, ShortcutGesture b) => !a.Equals(b);

        public override string ToString()
        {
            return ShortcutGestureParser.ToDisplayString(this);
        }
    }
}
