// Program D's archivers of data kept in one file, missing from DalnoLin.ProjectArchive: written from DataArchiveFactory, after program
// G's twins in GarneVex.ProjectArchive.Classes (LrpArchive, MbtilesArchive, LrcArchive, LraArchive, LcadArchive, OnlineJsonArchive).
namespace DalnoLin.ProjectArchive.Classes.DataArchive
{
    /// <summary>
    /// A model (.lrp): the file alone.
    /// </summary>
    public class LrpArchive : BaseDataArchive
    {
        public LrpArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// A tile package (.mbtiles): the file alone.
    /// </summary>
    public class MbtilesArchive : BaseDataArchive
    {
        public MbtilesArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// An image cache (.lrc): the file alone.
    /// </summary>
    public class LrcArchive : BaseDataArchive
    {
        public LrcArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// A raster (.lra): the file alone.
    /// </summary>
    public class LraArchive : BaseDataArchive
    {
        public LraArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// A CAD scene (.lcad): the file alone.
    /// </summary>
    public class LcadArchive : BaseDataArchive
    {
        public LcadArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// A KMZ: the package holds its own resources, so the file alone.
    /// </summary>
    public class KmzArchive : BaseDataArchive
    {
        public KmzArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// An .lfp that refers to online data: only the file, the data stays online.
    /// </summary>
    public class OnlineLfpArchive : BaseDataArchive
    {
        public OnlineLfpArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// A 3D tiles .json that refers to online tiles: only the file, the tiles stay online.
    /// </summary>
    public class OnlineJsonArchive : BaseDataArchive
    {
        public OnlineJsonArchive(string filePath) : base(filePath)
        {
        }
    }
}
