namespace DalnoLin
{
    namespace Data
    {
        public class KeyframeFlightPath
            : FlightPath
        {
            /// <summary>
            /// A path through the keyframes in their order; the flight moves toward each one for its
            /// duration. The path keeps the array it is given.
            /// </summary>
            public KeyframeFlightPath(Keyframe[] keyframes)
            {
                Keyframes = keyframes ?? new Keyframe[0];
            }

            /// <summary>The keyframes the path was built from.</summary>
            public Keyframe[] Keyframes { get; }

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
