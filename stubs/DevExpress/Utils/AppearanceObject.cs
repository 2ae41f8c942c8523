// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress is not served): colours, font and text options of a drawn element.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Keeps colours, a font, a font style delta and text options; each setter, Reset and Assign
    /// raise Changed directly or through the options' own Changed. DrawString uses only the font
    /// and fore colour: it draws through the Windows Forms TextRenderer on cache.Graphics, with
    /// near horizontal and centred vertical alignment wherever the text options are left at
    /// Default.
    /// </summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color borderColor = Color.Empty;
        private FontStyle fontStyleDelta;
        private readonly AppearanceOptions options = new AppearanceOptions();
        private readonly TextOptions textOptions = new TextOptions();

        /// <summary>Raised when any value changes, so the owning control can show it.</summary>
        public event EventHandler Changed;

        public AppearanceObject()
        {
            options.Changed += (s, e) => OnChanged();
            textOptions.Changed += (s, e) => OnChanged();
        }

        public Font Font
        {
            get { return font ?? System.Windows.Forms.Control.DefaultFont; }
            set { font = value; options.UseFont = value != null; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; options.UseForeColor = !value.IsEmpty; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; options.UseBackColor = !value.IsEmpty; }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; OnChanged(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; options.UseBorderColor = !value.IsEmpty; }
        }

        public FontStyle FontStyleDelta
        {
            get { return fontStyleDelta; }
            set { fontStyleDelta = value; OnChanged(); }
        }

        public AppearanceOptions Options { get { return options; } }

        public TextOptions TextOptions { get { return textOptions; } }

        /// <summary>The font to draw with, or null when no font is set.</summary>
        internal Font FontOrNull
        {
            get
            {
                if (!options.UseFont || font == null) return fontStyleDelta == FontStyle.Regular ? null : new Font(System.Windows.Forms.Control.DefaultFont, fontStyleDelta);
                return fontStyleDelta == FontStyle.Regular ? font : new Font(font, font.Style | fontStyleDelta);
            }
        }

        public void Reset()
        {
            font = null;
            foreColor = backColor = backColor2 = borderColor = Color.Empty;
            fontStyleDelta = FontStyle.Regular;
            options.Assign(new AppearanceOptions());
            textOptions.Assign(new TextOptions());
        }

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            font = source.font;
            foreColor = source.foreColor;
            backColor = source.backColor;
            backColor2 = source.backColor2;
            borderColor = source.borderColor;
            fontStyleDelta = source.fontStyleDelta;
            options.Assign(source.options);
            textOptions.Assign(source.textOptions);
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Draws a string with this appearance.</summary>
        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            var flags = textOptions.GetFlags(HorzAlignment.Near, VertAlignment.Center, false);
            System.Windows.Forms.TextRenderer.DrawText(cache.Graphics, text, FontOrNull ?? System.Windows.Forms.Control.DefaultFont, bounds,
                options.UseForeColor && !foreColor.IsEmpty ? foreColor : SystemColors.ControlText, flags);
        }
    }
}
