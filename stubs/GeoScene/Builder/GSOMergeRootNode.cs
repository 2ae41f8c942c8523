// Stand-in for GeoScene.Builder.GSOMergeRootNode (GeoScene globe engine, not served): merges the root nodes of a model cache; keeps its settings, converts nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Builder
{
    public class GSOMergeRootNode
    {
        public string ImputFilePath { get; set; }

        public string SaveFilePath { get; set; }

        public bool ForceMerge { get; set; }

        public int TextureWidth { get; set; }

        public int TextureHeight { get; set; }

        public int TraingleNum { get; set; }

        public bool Process { get; set; }

        public bool Escape { get; set; }

        public event EventHandler<BIDGetProgressInfoEventArgs> BIDGetProgressInfoEvent;

        public void Dispose()
        {
        }
    }
}
