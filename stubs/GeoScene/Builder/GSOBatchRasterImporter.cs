// Stand-in for GeoScene.Builder.GSOBatchRasterImporter (GeoScene globe engine, not served): imports raster files into tile caches; keeps its settings, converts nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Builder
{
    public class GSOBatchRasterImporter
    {
        public EnumStorageType StorageType { get; set; }

        public EnumGeoReferenceType GeoReferenceType { get; set; }

        public int MinLevel { get; set; }

        public int MaxLevel { get; set; }

        public bool NoValueFilterUsed { get; set; }

        public bool Escape { get; set; }

        /// <summary>
        /// Neither progress event is ever raised by this stub, so any handler a caller attaches
        /// never runs, and Escape is never read, so setting it cancels nothing.
        /// </summary>
        public event EventHandler<BIDGetProgressInfoEventArgs> BIDGetProgressInfoEvent;
        public event EventHandler<BIDGetSubProgressInfoEventArgs> BIDGetSubProgressInfoEvent;
        private double[] _trans4;
        private Tuple<GSOPoint3d, GSOPoint3d, double> _trans7;
        private double[] _trans4Invert;
        private Tuple<GSOPoint3d, GSOPoint3d, double> _trans7Invert;
        private readonly List<string[]> _data = new List<string[]>();
        private Enum_ImportType _importType;
        private Enum_RestricMode _restricMode;
        private GSOFeatures _regions;
        private Tuple<Color, double, int> _filter;

        public void AddProcessData(string source, string dest, string proj4, string extra) => _data.Add(new[] { source, dest, proj4, extra });

        public void SetImportType(Enum_ImportType type) => _importType = type;

        public void SetRestricMode(Enum_RestricMode mode) => _restricMode = mode;

        public void SetRestrictedRegions(GSOFeatures regions) => _regions = regions;

        public void SetFilterParament(Color color, double tolerance, int band) => _filter = Tuple.Create(color, tolerance, band);

        public void SetEllipsoidTrans4Param(double dx, double dy, double rotate, double scale) => _trans4 = new[] { dx, dy, rotate, scale };

        public void SetEllipsoidTrans4InvertParam(double dx, double dy, double rotate, double scale) => _trans4Invert = new[] { dx, dy, rotate, scale };

        public void SetEllipsoidTrans7Param(GSOPoint3d delta, GSOPoint3d rotate, double scale) => _trans7 = Tuple.Create(delta, rotate, scale);

        public void SetEllipsoidTrans7InvertParam(GSOPoint3d delta, GSOPoint3d rotate, double scale) => _trans7Invert = Tuple.Create(delta, rotate, scale);

        /// <summary>The conversion itself is the engine's work; the stand-in produces nothing.</summary>
        public void Import()
        {
        }

        public void Dispose()
        {
        }
    }
}
