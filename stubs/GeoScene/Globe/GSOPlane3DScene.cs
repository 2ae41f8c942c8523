// Stand-in for the GeoScene.Globe flat 3D scene of a GSOPlane3DControl (GeoScene globe engine, not served): keeps its features and camera.
using System.Collections.Generic;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class GSOPlane3DScene
    {
        private readonly List<GSOFeature> _features = new List<GSOFeature>();

        private GSOPoint3d _cameraPosition, _cameraFocus;

        public void AddFeature(GSOFeature feature) => _features.Add(feature);

        public GSOFeature GetFeatureByIndex(int index) => index >= 0 && index < _features.Count ? _features[index] : null;

        public void RemoveAllFeature() => _features.Clear();

        public void SetCameraState(GSOPoint3d position, GSOPoint3d focus)
        {
            _cameraPosition = position;
            _cameraFocus = focus;
        }

        /// <summary>Redraws the scene; nothing is drawn by the stand-in.</summary>
        public void Refresh()
        {
        }
    }
}
