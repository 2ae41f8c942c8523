/*
 * Copies only the data file, relying entirely on the base class's archive steps.
 */
namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    public class TpkgArchive : BaseDataArchive
    {
        public TpkgArchive(string filePath) : base(filePath)
        {
        }
    }
}
