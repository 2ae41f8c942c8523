// Stand-in for GeoScene.Globe.GSOAniKeyFrame (GeoScene globe engine, not served): a key frame of an animation and its effects.
using System.Collections.Generic;

namespace GeoScene.Globe
{
    public class GSOAniKeyFrame
    {
        private readonly List<GSOAniEffectCameraStateChange> _effects = new List<GSOAniEffectCameraStateChange>();

        public int Frame { get; set; }

        public void AddEffect(GSOAniEffectCameraStateChange effect) => _effects.Add(effect);
    }
}
