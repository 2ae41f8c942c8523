/*
 * Holds the properties of a BIM category as five separate string lists: names, values, types,
 * units and flags.
 */
using System.Collections.Generic;

namespace GarneVex.Features.Class
{
    public class Props
    {
        public List<string> names { get; set; }

        public List<string> values { get; set; }

        public List<string> types { get; set; }

        public List<string> units { get; set; }

        public List<string> flags { get; set; }
    }
}
