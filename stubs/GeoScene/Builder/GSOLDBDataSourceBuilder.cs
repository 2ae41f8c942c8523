// Stand-in for GeoScene.Builder.GSOLDBDataSourceBuilder (GeoScene globe engine, not served): packs layers and terrains into a data source file; keeps its settings, converts nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Builder
{
    public class GSOLDBDataSourceBuilder
    {
        public bool Escape { get; set; }

        public event EventHandler<BIDGetProgressInfoEventArgs> BIDGetProgressInfoEvent;
        public event EventHandler<BIDGetSubProgressInfoEventArgs> BIDGetSubProgressInfoEvent;
        private readonly List<string> _errors = new List<string>();
        private GSODataSource _source;
        private List<GSODataset> _layers = new List<GSODataset>(), _terrains = new List<GSODataset>();
        private List<string>[] _resources, _strings;

        public void SetDataSource(GSODataSource source) => _source = source;

        public void SetLayerDatasets(List<GSODataset> datasets) => _layers = datasets;

        public void SetTerrainDatasets(List<GSODataset> datasets) => _terrains = datasets;

        public void SetCustomResource(List<string> keys, List<string> files, List<string> descriptions) => _resources = new[] { keys, files, descriptions };

        public void SetString(List<string> keys, List<string> values) => _strings = new[] { keys, values };

        /// <summary>Packing is the engine's work; nothing is packed and the reason is recorded.</summary>
        public bool StartPack()
        {
            _errors.Clear();
            _errors.Add("The packing engine of the globe is not available.");
            return false;
        }

        public void GetErrors(out List<string> errors) => errors = new List<string>(_errors);
    }
}
