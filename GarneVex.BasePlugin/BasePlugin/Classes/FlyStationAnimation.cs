/*
 * Holds a named fly-through animation as a list of FlyTo stops. Both constructors create Stations
 * as an empty list, so callers can add stops without checking for null.
 */
using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes
{
    public class FlyStationAnimation
    {
        public string Name { get; set; }
        public List<FlyTo> Stations { get; set; }
        public FlyStationAnimation()
        {
            Stations = new List<FlyTo>();
        }
        public FlyStationAnimation(string name) 
        {
            Name = name;
            Stations = new List<FlyTo>();
        }
    }
}
