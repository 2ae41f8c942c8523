/*
 * Vector export targets: Kml, Kmz or Tpkg.
 */
namespace GarneVex.Features.Forms
{
    public enum LcadVectorExportTarget
    {
        Kml,
        Kmz,
        Tpkg
    }
}
