/*
 * Archives the given file alone, because no related files are added.
 */
namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    public class OnlineJsonArchive : BaseDataArchive
    {
        public OnlineJsonArchive(string filePath) : base(filePath)
        {
        }
    }
}
