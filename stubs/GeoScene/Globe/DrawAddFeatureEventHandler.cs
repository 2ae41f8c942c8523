// Stand-in for GeoScene.Globe.DrawAddFeatureEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
using GeoScene.Data;

namespace GeoScene.Globe
{
    public delegate void DrawAddFeatureEventHandler(object sender, DrawAddFeatureEventArgs e);
}
