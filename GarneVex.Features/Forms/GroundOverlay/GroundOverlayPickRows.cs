// Missing from the tree: the rows of the ground-overlay pick list, written from CtrlGroundOverlayPickMode.
namespace GarneVex.Features.Forms.GroundOverlay
{
    /// <summary>
    /// A completed pick pair: a pixel of the overlay image and the map point it is pinned to.
    /// </summary>
    public class GroundOverlayPickPointRow
    {
        public int Id { get; set; }
        public double ImageX { get; set; }
        public double ImageY { get; set; }
        public double MapLon { get; set; }
        public double MapLat { get; set; }
    }

    /// <summary>
    /// One line of the pick grid (each pair shows as two lines, X/longitude and Y/latitude, with the same Id).
    /// </summary>
    public class GroundOverlayPickGridRow
    {
        public int Id { get; set; }
        public string ImageCoordText { get; set; }
        public string MapCoordText { get; set; }
    }
}
