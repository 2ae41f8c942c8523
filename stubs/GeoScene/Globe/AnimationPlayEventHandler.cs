// Stand-in for GeoScene.Globe.AnimationPlayEventHandler (GeoScene globe engine, not served): the handler type of the matching event.
namespace GeoScene.Globe
{
    public delegate void AnimationPlayEventHandler(object sender, AnimationPlayEventArgs e);
}
