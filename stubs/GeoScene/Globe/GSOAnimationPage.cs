// Stand-in for GeoScene.Globe.GSOAnimationPage (GeoScene globe engine, not served): an animation made of time lines; playing only changes its state.
using System.Collections.Generic;

namespace GeoScene.Globe
{
    public class GSOAnimationPage
    {
        private readonly List<GSOAniObjTimeLine> _timeLines = new List<GSOAniObjTimeLine>();

        public string Name { get; set; }

        public float FPS { get; set; }

        public int FrameCount { get; set; }

        public bool IsPlaying { get; private set; }

        public void AddObjTimeLine(GSOAniObjTimeLine timeLine) => _timeLines.Add(timeLine);

        public void Play() => IsPlaying = true;

        public void RePlay() => IsPlaying = true;

        public void Pause() => IsPlaying = false;

        public void Stop() => IsPlaying = false;
    }
}
