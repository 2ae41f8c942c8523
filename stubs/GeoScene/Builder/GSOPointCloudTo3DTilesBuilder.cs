// Stand-in for GeoScene.Builder.GSOPointCloudTo3DTilesBuilder (GeoScene globe engine, not served): converts point clouds into 3D tiles; keeps its settings, converts nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Builder
{
    public class GSOPointCloudTo3DTilesBuilder
    {
        public bool Escape { get; set; }

        /// <summary>
        /// This event is never raised and StartBuild answers false at once, so a caller's progress
        /// handler never runs before the build reports failure.
        /// </summary>
        public event EventHandler<BIDGetProgressInfoEventArgs> BIDGetProgressInfoEvent;
        private double[] _trans4;
        private Tuple<GSOPoint3d, GSOPoint3d, double> _trans7;
        private readonly List<string> _sources = new List<string>();
        private string _folderName, _outputFile, _prj4;
        private GSOPoint3d _center, _origin;
        private bool _originIsLonLat, _sourceIsLonLat;

        public void Set3DTilesDataFolderName(string name) => _folderName = name;

        public void SetOutputFileName(string name) => _outputFile = name;

        public void SetSourceFile(List<string> files)
        {
            _sources.Clear();
            _sources.AddRange(files ?? new List<string>());
        }

        public void SourceFileIsLonLat(bool lonLat) => _sourceIsLonLat = lonLat;

        public void SetPointCloudCenter(GSOPoint3d center) => _center = center;

        public void SetSRSByPrj4(string prj4) => _prj4 = prj4;

        public void SetSRSOrigin(GSOPoint3d origin, bool lonLat)
        {
            _origin = origin;
            _originIsLonLat = lonLat;
        }

        public void SetEllipsoidTrans4Param(double dx, double dy, double rotate, double scale) => _trans4 = new[] { dx, dy, rotate, scale };

        public void SetEllipsoidTrans7Param(GSOPoint3d delta, GSOPoint3d rotate, double scale) => _trans7 = Tuple.Create(delta, rotate, scale);

        /// <summary>The conversion itself is the engine's work; the stand-in produces nothing and answers false.</summary>
        public bool StartBuild() => false;

        public void Dispose()
        {
        }
    }
}
