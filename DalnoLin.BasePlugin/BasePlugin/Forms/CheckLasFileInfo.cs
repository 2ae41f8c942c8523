/*
 * Holds the state of one LAS file being checked (its path, whether it exists, a companion JSON
 * path and a load type) and hands that JSON path to the main form's globe control on request.
 */
using System.IO;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    internal class CheckLasFileInfo
    {
        public bool HasJson { get; set; } = false;

        public string FilePath { get; set; }
        public string JsonPath { get; set; }

        public string FileName
        {
            get
            {
                return System.IO.Path.GetFileName(FilePath);
            }
        }

        public bool Exists { get; set; } = false;
        public LasLoadType LasLoad { get; set; }

        public void AddToGlobe()
        {
            // Skips the call when JsonPath is null, empty or names no file on disk; HasJson is not
            // consulted here.
            if (!string.IsNullOrEmpty(JsonPath) && File.Exists(JsonPath))
                GarneVex.Instance.MainForm.GlobeControl.AddData(JsonPath, null, true, true);
        }
    }
}
