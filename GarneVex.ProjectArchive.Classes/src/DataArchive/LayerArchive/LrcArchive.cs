/*
 * Uses the base archive steps unchanged, so only the data file is copied.
 */
using DalnoLin.Scene;

namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    public class LrcArchive : BaseDataArchive
    {
        public LrcArchive(string filePath) : base(filePath)
        {
        }
    }
}
