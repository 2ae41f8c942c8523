/*
 * Copies the given data file alone, adding no related files or folders.
 */
namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    public class LrpArchive : BaseDataArchive
    {
        public LrpArchive(string filePath) : base(filePath)
        {
        }
    }
}
