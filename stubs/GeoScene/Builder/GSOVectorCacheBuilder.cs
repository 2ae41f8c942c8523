// Stand-in for GeoScene.Builder.GSOVectorCacheBuilder (GeoScene globe engine, not served): turns vector files into extruded 3D tiles; keeps its settings, converts nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Builder
{
    public class GSOVectorCacheBuilder
    {
        public string fileName { get; set; }

        public string outputPath { get; set; }

        public double BottomHeight { get; set; }

        public string BottomHeightField { get; set; }

        public double ExtrudeHeight { get; set; }

        public string ExtrudeHeightField { get; set; }

        public Color FillColor { get; set; }

        public bool CloseBottom { get; set; }

        public bool UseNormals { get; set; }

        public string TopTextureFile { get; set; }

        public double TopTextureSizeInMeters { get; set; }

        public string BodyTextureFile { get; set; }

        public double BodyTextureSizeInMeters { get; set; }

        public string[] SaveFieldNames { get; set; }

        public bool Escape { get; set; }

        public event EventHandler<BIDGetProgressInfoEventArgs> BIDGetProgressInfoEvent;

        /// <summary>The conversion itself is the engine's work; the stand-in produces nothing.</summary>
        public void Build()
        {
        }

        public void Dispose()
        {
        }
    }
}
