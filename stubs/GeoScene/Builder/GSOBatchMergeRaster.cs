// Stand-in for GeoScene.Builder.GSOBatchMergeRaster (GeoScene globe engine, not served): merges raster files into an image or terrain; keeps its settings, converts nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Builder
{
    public class GSOBatchMergeRaster
    {
        public string SaveFilePath { get; set; }

        public int Threshold { get; set; }

        public EnumMergeStorageType StorageType { get; set; }

        public bool Escape { get; set; }

        public event EventHandler<BIDGetProgressInfoEventArgs> BIDGetProgressInfoEvent;
        private readonly List<Tuple<List<string>, string>> _data = new List<Tuple<List<string>, string>>();
        private Enum_NoValueFilterMode _filterMode;
        private Color _filterColor;

        public void AddProcessMergeData(List<string> sources, string name) => _data.Add(Tuple.Create(sources, name));

        public void NoValueFilterMode(Enum_NoValueFilterMode mode) => _filterMode = mode;

        public void SetFilterParament(Color color) => _filterColor = color;

        /// <summary>The conversion itself is the engine's work; the stand-in produces nothing.</summary>
        public void MergeToImage()
        {
        }

        /// <summary>The conversion itself is the engine's work; the stand-in produces nothing.</summary>
        public void MergeToLRPTerrain()
        {
        }

        public void Dispose()
        {
        }
    }
}
