// Stand-in for GeoScene.Data.GSOLabel (GeoScene globe engine, not served): a feature's label text, background image and style; a new label is shown (the route window makes one when 显示标签 is ticked without setting it); its background image is an empty string, never null, when there is none (new, or read with none); a copy has its own style and text style.
namespace GeoScene.Data
{
    public class GSOLabel
    {
        public string Text { get; set; }

        private string bkImage = string.Empty;

        public string BKImage { get => bkImage; set => bkImage = value ?? string.Empty; }

        public bool Visible { get; set; } = true;

        public GSOLabelStyle Style { get; set; }

        internal GSOLabel Copy()
        {
            var copy = (GSOLabel)MemberwiseClone();
            copy.Style = Style?.Copy();
            return copy;
        }
    }
}
