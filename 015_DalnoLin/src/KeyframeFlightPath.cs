namespace DalnoLin
{
    namespace Data
    {
        public class KeyframeFlightPath
            : FlightPath
        {
            public struct Keyframe
            {
                public Viewpoint viewpoint;
                /// <summary>
                /// This is the length of time taken to move toward this keyframe's viewpoint during
                /// the flight.
                /// </summary>
                public double duration;
            }
        }
    }
}
