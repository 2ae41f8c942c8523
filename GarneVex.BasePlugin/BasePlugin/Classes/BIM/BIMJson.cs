/*
 * Maps the index.json read by GetBIMFeatures: parallel lists where position i gives component i's
 * parent id, name and bounding box.
 */
using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes.BIM
{
    public class BIMJson
    {
        public BimDb db { get; set; }
    }

    public class BimDb
    {
        public string rootDbId { get; set; }
        public List<string> parentIds { get; set; }
        public List<string> names { get; set; }
        public List<List<double>> boundingBoxes { get; set; }
    }
}
