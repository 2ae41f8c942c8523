// Builds the camera flight of a viewpoint route, missing from program G's tree (program D's twin builds a
// GeoScene animation page): one keyframe per viewpoint, for the globe's GlobeManipulator.FlightPath.
using System.Collections.Generic;
using DalnoLin.Data;

namespace GarneVex.BasePlugin.Classes
{
    public static class Animation
    {
        /// <summary>
        /// A flight through the viewpoints in order. The camera takes firstDuration seconds to reach the first
        /// viewpoint and each later viewpoint's FlyDelayTime seconds to reach that one. Viewpoints without a
        /// camera state are skipped.
        /// </summary>
        public static KeyframeFlightPath CreateAnimation(List<ViewPointsItem> viewPoints, double firstDuration)
        {
            var keyframes = new List<KeyframeFlightPath.Keyframe>();
            if (viewPoints != null)
            {
                foreach (ViewPointsItem item in viewPoints)
                {
                    if (item?.PointCameraState == null)
                    {
                        continue;
                    }
                    keyframes.Add(new KeyframeFlightPath.Keyframe
                    {
                        viewpoint = item.PointCameraState.ToViewpoint(),
                        duration = keyframes.Count == 0 ? firstDuration : item.FlyDelayTime
                    });
                }
            }
            return new KeyframeFlightPath(keyframes.ToArray());
        }
    }
}
