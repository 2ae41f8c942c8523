/*
 * Holds a LAS file's path, an optional JSON path and status flags, and can add the JSON data to
 * the main form's globe control.
 */
using System;
using System.IO;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.BasePlugin.Forms
{
    internal class CheckLasFileInfo
    {
    
        public string FileName => Path.GetFileName(FilePath);
        public string FilePath { get;set; }

        public string JsonPath { get;set; }

        public bool HasJson { get; set; } = false;

        public bool Exists { get; set; } = false;

        public LasLoadType LasLoad { get; set; }

        public void AddToGlobe()
        {
            // Does nothing when JsonPath is empty or the file is absent; HasJson is not consulted,
            // and Location runs only if AddData returns non-null.
            if (!String.IsNullOrEmpty(JsonPath) && File.Exists(JsonPath))
                VelviVio.Instance.MainForm.GlobeControl.AddData(JsonPath)?.Location();

        }
    }
}
