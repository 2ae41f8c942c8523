// Stand-in for GeoScene.Globe.GSOPlane3DControl (GeoScene globe engine, not served): a Windows Forms control showing a flat 3D scene; shows an empty area and owns its scene.
using System.Drawing;
using System.Windows.Forms;

namespace GeoScene.Globe
{
    public class GSOPlane3DControl : UserControl
    {
        public GSOPlane3DControl()
        {
            BackColor = Color.Black;
        }

        public GSOPlane3DScene Plane3DScene { get; } = new GSOPlane3DScene();
    }
}
