// Stand-in for the GeoScene.Globe list of animation pages (GeoScene globe engine, not served).
using System.Collections.Generic;

namespace GeoScene.Globe
{
    public class GSOAnimationPages
    {
        private readonly List<GSOAnimationPage> _pages = new List<GSOAnimationPage>();

        public GSOAnimationPage Add(GSOAnimationPage page)
        {
            _pages.Add(page);
            return page;
        }

        public GSOAnimationPage GetAt(int index) => index >= 0 && index < _pages.Count ? _pages[index] : null;

        public void RemoveAll() => _pages.Clear();
    }
}
