// Stand-in for GeoScene.Globe.GSOAniEffectCameraStateChange (GeoScene globe engine, not served): an animation effect moving the camera from one state to another.
namespace GeoScene.Globe
{
    public class GSOAniEffectCameraStateChange
    {
        public GSOCameraState StartState { get; set; }

        public GSOCameraState EndState { get; set; }

        public int FrameCount { get; set; }

        public float RepeatCount { get; set; }

        public bool ZoomOutAltUsed { get; set; }
    }
}
