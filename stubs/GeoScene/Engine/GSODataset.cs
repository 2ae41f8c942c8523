// Stand-in for GeoScene.Engine.GSODataset (GeoScene globe engine, not served): the base of the datasets a layer or terrain shows; keeps its name (path), kind and data source; a feature dataset saves to its file as KML (KmlFile).
using System.IO;
using GeoScene.Data;

namespace GeoScene.Engine
{
    public class GSODataset
    {
        public string Name { get; set; }

        public EnumDatasetType Type { get; set; }

        public GSODataSource DataSource { get; internal set; }

        public EnumGeoReferenceType GeoReferenceType { get; set; }

        /// <summary>Writes the dataset to its file (feature datasets on .kml, .kmz and .lgd files; other kinds write nothing).</summary>
        public void Save() => WriteTo(Name);

        internal virtual void WriteTo(string path)
        {
        }

        /// <summary>The size in bytes of the dataset's file (0 when it has none on disk).</summary>
        public long CalcDatasetTotalSize() => !string.IsNullOrEmpty(Name) && File.Exists(Name) ? new FileInfo(Name).Length : 0;

        /// <summary>The dataset's projection as WKT: the .prj file beside it (empty when there is none).</summary>
        public string ExportProjectionRefToWkt()
        {
            string prj = string.IsNullOrEmpty(Name) ? null : Path.ChangeExtension(Name, ".prj");
            return prj != null && File.Exists(prj) ? File.ReadAllText(prj) : string.Empty;
        }

        /// <summary>The dataset's projection as a PROJ.4 string, from the .prj file beside it (empty when there is none).</summary>
        public string ExportProjectionRefToProj4()
        {
            string prj = string.IsNullOrEmpty(Name) ? null : Path.ChangeExtension(Name, ".prj");
            return prj != null && File.Exists(prj) ? GSODataEngineUtility.ConvertEsriPrjFileToProj4(prj) : string.Empty;
        }
    }
}
