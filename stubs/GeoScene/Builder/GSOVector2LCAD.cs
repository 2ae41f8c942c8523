// Stand-in for GeoScene.Builder.GSOVector2LCAD (GeoScene globe engine, not served): converts vector files to the engine's CAD format; keeps its settings, converts nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Builder
{
    public class GSOVector2LCAD
    {
        public string SrcPath { get; set; }

        public string DestPath { get; set; }

        public bool IsConvertTo2D { get; set; }

        public bool Escape { get; set; }

        public event EventHandler<BIDGetProgressInfoEventArgs> BIDGetProgressInfoEvent;

        /// <summary>Why the last conversion failed: the converter is the engine's, which is not here.</summary>
        public string ErroInfo { get; private set; } = string.Empty;

        public bool Convert()
        {
            ErroInfo = "The CAD converter of the globe engine is not available.";
            return false;
        }

        public void Dispose()
        {
        }
    }
}
