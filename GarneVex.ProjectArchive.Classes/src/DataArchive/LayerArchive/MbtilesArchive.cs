/*
 * Uses the base archive unchanged, so the data file alone is copied and counted.
 */
using DalnoLin.Scene;

namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    public class MbtilesArchive : BaseDataArchive
    {
        public MbtilesArchive(string filePath) : base(filePath)
        {
        }
    }
}
