/*
 * Archives only the data file itself, with no related files added.
 */
namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    public class LcadArchive : BaseDataArchive
    {
        public LcadArchive(string filePath) : base(filePath)
        {
        }
    }
}
