// Stand-in for GeoScene.Builder.GSOBatchImportLOB (GeoScene globe engine, not served): imports LOB model files; keeps its settings, converts nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Builder
{
    public class GSOBatchImportLOB
    {
        public string ImputFilePath { get; set; }

        public string SaveFilePath { get; set; }

        public bool ConfigFileCreated { get; set; }

        public bool Escape { get; set; }

        public event BIDGetSubProgressInfoEventHandler BIDGetSubProgressInfoEvent;
        private CompressMode _compress;

        public void TextureCompressionMode(CompressMode mode) => _compress = mode;

        /// <summary>The conversion itself is the engine's work; the stand-in produces nothing.</summary>
        public void Import()
        {
        }
    }
}
