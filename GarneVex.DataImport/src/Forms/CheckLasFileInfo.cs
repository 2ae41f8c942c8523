/*
 * Describes one checked LAS file (its path, existence and optional companion JSON), and AddToGlobe
 * loads that JSON into the main form's globe control and moves to it.
 */
namespace GarneVex.DataImport.Forms
{
    class CheckLasFileInfo
    {
        public CheckLasFileInfo()
        {
        }

        /// <summary>
        /// Derived from FilePath on each read, so "C:\data\a.las" gives "a.las".
        /// </summary>
        public string FileName
        {
            get
            { return System.IO.Path.GetFileName(FilePath); }
        }

        public string FilePath { get; set; }

        public bool Exists { get; set; } = false;

        public bool HasJson { get; set; } = false;

        public string JsonPath { get; set; }

        public LasLoadType LasLoad { get; set; }

        public void AddToGlobe()
        {
            // Nothing is loaded without a JSON path or when that file is missing; the ?. skips
            // Location when AddData returns null.
            if (!string.IsNullOrEmpty(JsonPath) && System.IO.File.Exists(JsonPath))
            {
                GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.AddData(JsonPath)?.Location();
            }
        }
    }
}
