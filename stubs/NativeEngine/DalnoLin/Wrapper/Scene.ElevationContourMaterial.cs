// Stand-in for the native engine's elevation-contour globe material (the engine is not in the tree): it keeps the
// contour settings it is given; drawing the contours is the renderer's and does nothing here.
using System.Drawing;

namespace DalnoLin.Scene
{
    /// <summary>Shades the globe with elevation contour lines.</summary>
    public class ElevationContourMaterial : GlobeMaterial
    {
        public bool Enabled { get; set; }

        /// <summary>Height between two contour lines, in metres.</summary>
        public float Spacing { get; set; }

        public Color IndexContourColor { get; set; }

        public Color IntermediateContourColor { get; set; }

        public Color HalfIntervalContourColor { get; set; }

        public Color ExtraContourColor { get; set; }

        public float IndexContourWidth { get; set; }

        public float IntermediateContourWidth { get; set; }

        public float HalfIntervalContourWidth { get; set; }

        public float ExtraContourWidth { get; set; }

        public Color PickingColor { get; set; }
    }
}
