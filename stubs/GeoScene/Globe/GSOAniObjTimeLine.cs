// Stand-in for GeoScene.Globe.GSOAniObjTimeLine (GeoScene globe engine, not served): the key frames of one animated object.
using System.Collections.Generic;

namespace GeoScene.Globe
{
    public class GSOAniObjTimeLine
    {
        private readonly List<GSOAniKeyFrame> _keyFrames = new List<GSOAniKeyFrame>();

        public GSOAniCamera AniObject { get; set; }

        public void AddKeyFrame(GSOAniKeyFrame keyFrame) => _keyFrames.Add(keyFrame);
    }
}
