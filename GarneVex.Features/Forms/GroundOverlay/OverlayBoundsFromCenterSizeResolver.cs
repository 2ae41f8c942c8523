/*
 * Delegates for ground overlays: one yields a width and length in metres, the other turns a centre
 * and size into bounds.
 */
namespace GarneVex.Features.Forms.GroundOverlay
{
    public delegate bool OverlaySizeMetersResolver(out double widthM, out double lengthM);
    public delegate void OverlayBoundsFromCenterSizeResolver(
        double midLon,
        double midLat,
        double widthM,
        double lengthM,
        out double west,
        out double south,
        out double east,
        out double north);
}
