// Stand-in for GeoScene.Globe.GSOViewshed3DAnalysis (GeoScene globe engine, not served): a view-shed analysis; keeps its viewing settings, nothing is computed or drawn.
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class GSOViewshed3DAnalysis
    {
        public double Direction { get; set; }

        public double Distance { get; set; }

        public double HorizontalFov { get; set; }

        public double VerticalFov { get; set; }

        public double Pitch { get; set; }

        public double CenterHeight { get; set; }

        // The point the view was last aimed at.
        private GSOPoint3d _target;

        /// <summary>Aims the view at a point; where the eye stands is the engine's, so direction and distance keep what was set.</summary>
        public void SetDistDirByPoint(GSOPoint3d target) => _target = target;
    }
}
