// Stand-in for the GeoScene.Globe sky box settings (GeoScene globe engine, not served): the six images of the sky.
namespace GeoScene.Globe
{
    public class GSOSkyBox
    {
        public string BKImage { get; set; }

        public string DNImage { get; set; }

        public string FRImage { get; set; }

        public string LFImage { get; set; }

        public string RTImage { get; set; }

        public string UPImage { get; set; }
    }
}
