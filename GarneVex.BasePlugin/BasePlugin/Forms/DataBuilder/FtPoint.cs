/*
 * Mutable holder that groups a GeoPoint, a name string and an Altmodel, with no validation.
 */
using DalnoLin.Data;

namespace GarneVex.BasePlugin.Forms.DataBuilder
{
    public class FtPoint
    {
        public GeoPoint Point { get; set; }

        public string FtName { get; set; }

        public Altmodel Altmodel { get; set; }
    }
}
