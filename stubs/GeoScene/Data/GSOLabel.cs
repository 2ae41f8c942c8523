// Stand-in for GeoScene.Data.GSOLabel (GeoScene globe engine, not served): a feature's label text, background image and style.
namespace GeoScene.Data
{
    public class GSOLabel
    {
        public string Text { get; set; }

        public string BKImage { get; set; }

        public bool Visible { get; set; }

        public GSOLabelStyle Style { get; set; }
    }
}
