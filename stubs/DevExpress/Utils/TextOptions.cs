// Stand-in for DevExpress.Utils.TextOptions (DevExpress is not served): alignment, wrapping and trimming of drawn text.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// GetFlags turns alignment, wrapping and trimming into TextRenderer flags, and the caller's
    /// defaults fill any value left at Default. The flags always include NoPrefix, so HotkeyPrefix
    /// Show is stored but '&amp;' is never drawn as an underline, unlike DevExpress.
    /// ToContentAlignment packs row and column into one bit: Center with Bottom gives 1 &lt;&lt; 9,
    /// which is BottomCenter.
    /// </summary>
    public class TextOptions
    {
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;
        private Trimming trimming;
        private HKeyPrefix hotkeyPrefix;
        internal event System.EventHandler Changed;

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; OnChanged(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; OnChanged(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; OnChanged(); } }
        public Trimming Trimming { get { return trimming; } set { trimming = value; OnChanged(); } }
        public HKeyPrefix HotkeyPrefix { get { return hotkeyPrefix; } set { hotkeyPrefix = value; OnChanged(); } }

        private void OnChanged()
        {
            Changed?.Invoke(this, System.EventArgs.Empty);
        }

        internal void Assign(TextOptions source)
        {
            hAlignment = source.hAlignment;
            vAlignment = source.vAlignment;
            wordWrap = source.wordWrap;
            trimming = source.trimming;
            hotkeyPrefix = source.hotkeyPrefix;
            OnChanged();
        }

        /// <summary>Text renderer flags for these options; the given defaults fill the Default values.</summary>
        internal TextFormatFlags GetFlags(HorzAlignment defaultH, VertAlignment defaultV, bool defaultWrap)
        {
            TextFormatFlags flags = TextFormatFlags.NoPrefix;
            HorzAlignment h = hAlignment == HorzAlignment.Default ? defaultH : hAlignment;
            VertAlignment v = vAlignment == VertAlignment.Default ? defaultV : vAlignment;
            if (h == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            else if (h == HorzAlignment.Far) flags |= TextFormatFlags.Right;
            if (v == VertAlignment.Center) flags |= TextFormatFlags.VerticalCenter;
            else if (v == VertAlignment.Bottom) flags |= TextFormatFlags.Bottom;
            bool wrap = wordWrap == WordWrap.Default ? defaultWrap : wordWrap == WordWrap.Wrap;
            flags |= wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            if (trimming == Trimming.EllipsisCharacter || trimming == Trimming.EllipsisWord) flags |= TextFormatFlags.EndEllipsis;
            else if (trimming == Trimming.EllipsisPath) flags |= TextFormatFlags.PathEllipsis;
            return flags;
        }

        internal static ContentAlignment ToContentAlignment(HorzAlignment h, VertAlignment v)
        {
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }
}
