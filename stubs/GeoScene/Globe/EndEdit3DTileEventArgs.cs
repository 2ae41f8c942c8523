// Stand-in for GeoScene.Globe.EndEdit3DTileEventArgs (GeoScene globe engine, not served): what the globe reports when editing a 3D tile layer ended.
using System;

namespace GeoScene.Globe
{
    public class EndEdit3DTileEventArgs : EventArgs
    {
    }
}
