// Program D's archivers of data with companion files, missing from DalnoLin.ProjectArchive: written from DataArchiveFactory, after
// program G's TifArchive (GarneVex.ProjectArchive.Classes), with BaseDataArchive's same-name lookup.
using System.IO;

namespace DalnoLin.ProjectArchive.Classes.DataArchive
{
    /// <summary>
    /// Data whose companions are the files of the same name beside it (for a.tif: a.prj, a.tfw, a.ovr …), and
    /// the "&lt;name&gt;_Resc" folder of its feature resources when there is one.
    /// </summary>
    public abstract class CompanionFileArchive : BaseDataArchive
    {
        protected CompanionFileArchive(string filePath) : base(filePath)
        {
        }

        public override void InitDataFiles()
        {
            var dir = Path.GetDirectoryName(FilePath);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return;
            var name = Path.GetFileNameWithoutExtension(FilePath);
            DataFiles.AddRange(GetSameNameFilesWithoutExtension(dir, name));
            var rescDir = Path.Combine(dir, name + "_Resc");
            if (Directory.Exists(rescDir))
            {
                DataDirs.Add(rescDir);
            }
        }
    }

    /// <summary>
    /// A GeoTIFF (.tif) with its projection, world and overview files.
    /// </summary>
    public class TifArchive : CompanionFileArchive
    {
        public TifArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// A GeoTIFF (.tiff) with its projection, world and overview files.
    /// </summary>
    public class TiffArchive : CompanionFileArchive
    {
        public TiffArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// An ERDAS image (.img) with its .rrd, .aux and projection files.
    /// </summary>
    public class ImgArchive : CompanionFileArchive
    {
        public ImgArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// A shapefile (.shp) with its .shx, .dbf, .prj, .cpg … and its feature resources.
    /// </summary>
    public class ShpArchive : CompanionFileArchive
    {
        public ShpArchive(string filePath) : base(filePath)
        {
        }
    }
}
