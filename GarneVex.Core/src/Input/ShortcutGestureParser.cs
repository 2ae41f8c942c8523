using System;
using System.Windows.Forms;

namespace GarneVex.Core.Input
{
    /// <summary>
    /// Reads and writes shortcut text such as "Ctrl+S", "Ctrl+Shift+Z", "F11" or "[Ctrl]+[S]".
    /// ToDisplayString writes text that TryParse reads back to the same gesture.
    /// </summary>
    public static class ShortcutGestureParser
    {
        public static bool TryParse(string text, out ShortcutGesture gesture, out string error)
        {
            gesture = default;
            error = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                error = "empty shortcut";
                return false;
            }

            bool control = false, shift = false, alt = false;
            Keys key = Keys.None;
            foreach (string part in text.Split('+'))
            {
                string token = part.Replace("[", "").Replace("]", "").Trim();
                if (token.Length == 0)
                {
                    error = "empty key in \"" + text + "\"";
                    return false;
                }

                switch (token.ToLowerInvariant())
                {
                    case "ctrl":
                    case "control":
                        control = true;
                        continue;
                    case "shift":
                        shift = true;
                        continue;
                    case "alt":
                        alt = true;
                        continue;
                }

                if (key != Keys.None)
                {
                    error = "more than one key in \"" + text + "\"";
                    return false;
                }

                if (!TryParseKey(token, out key))
                {
                    error = "unknown key \"" + token + "\"";
                    return false;
                }
            }

            if (key == Keys.None)
            {
                error = "no key in \"" + text + "\"";
                return false;
            }

            gesture = new ShortcutGesture(key, control, shift, alt);
            return true;
        }

        public static string ToDisplayString(ShortcutGesture gesture)
        {
            if (gesture.IsEmpty) return string.Empty;
            return (gesture.Control ? "Ctrl+" : "") + (gesture.Shift ? "Shift+" : "") + (gesture.Alt ? "Alt+" : "") + KeyName(gesture.Key);
        }

        private static string KeyName(Keys key)
        {
            if (key >= Keys.D0 && key <= Keys.D9)
                return ((int)(key - Keys.D0)).ToString();
            return key.ToString();
        }

        private static bool TryParseKey(string token, out Keys key)
        {
            key = Keys.None;
            if (token.Length == 1 && char.IsDigit(token[0]))
            {
                key = Keys.D0 + (token[0] - '0');
                return true;
            }

            switch (token.ToLowerInvariant())
            {
                case "esc": key = Keys.Escape; return true;
                case "del": key = Keys.Delete; return true;
                case "ins": key = Keys.Insert; return true;
                case "pgup": key = Keys.PageUp; return true;
                case "pgdn": key = Keys.PageDown; return true;
            }

            // Names of the Keys enumeration (A, F11, Delete, Escape, Space ...); numbers and
            // modifier keys are not key names here.
            if (char.IsDigit(token[0]) || token[0] == '-')
                return false;
            if (!Enum.TryParse(token, true, out Keys parsed))
                return false;
            parsed &= Keys.KeyCode;
            if (ShortcutGesture.IsModifierKey(parsed))
                return false;
            key = parsed;
            return true;
        }
    }
}
