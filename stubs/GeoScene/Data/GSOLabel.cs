// Stand-in for GeoScene.Data.GSOLabel (GeoScene globe engine, not served): a feature's label text, background image and style; a new label is shown (the route window makes one when 显示标签 is ticked without setting it).
namespace GeoScene.Data
{
    public class GSOLabel
    {
        public string Text { get; set; }

        public string BKImage { get; set; }

        public bool Visible { get; set; } = true;

        public GSOLabelStyle Style { get; set; }
    }
}
