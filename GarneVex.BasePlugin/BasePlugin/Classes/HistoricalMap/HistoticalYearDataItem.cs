/*
 * Plain data holder for one year entry of a historical map layer. Property names are lowercase,
 * and every scalar value, even the intersect flag, is kept as a string.
 */
using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes.HistoricalMap
{
    public class HistoticalYearDataItem
    {
        public string year { get; set; }
        public string format { get; set; }
        public string type { get; set; }
        public List<double> bounds { get; set; }
        public string scheme { get; set; }
        public List<string> tiles { get; set; }
        public string isIntersect { get; set; }
    }
}
