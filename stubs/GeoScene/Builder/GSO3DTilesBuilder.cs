// Stand-in for GeoScene.Builder.GSO3DTilesBuilder (GeoScene globe engine, not served): converts a model or mesh file into 3D tiles; keeps its settings, converts nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Builder
{
    public class GSO3DTilesBuilder
    {
        public string SoureFile { get; set; }

        public string OutputFolder { get; set; }

        public string PrjPath { get; set; }

        public string Prj4 { get; set; }

        public int EPSG { get; set; }

        public GSOPoint3d SRSOrigin { get; set; }

        public GSOPoint3d ENUPosition { get; set; }

        public int MinLevel { get; set; }

        public int MaxLevel { get; set; }

        public bool UseAddRefine { get; set; }

        public bool Escape { get; set; }

        public event EventHandler<BIDGetProgressInfoEventArgs> BIDGetProgressInfoEvent;
        private double[] _trans4;
        private Tuple<GSOPoint3d, GSOPoint3d, double> _trans7;
        private Enum_UnitType _unit;

        public void SetEllipsoidTrans4Param(double dx, double dy, double rotate, double scale) => _trans4 = new[] { dx, dy, rotate, scale };

        public void SetEllipsoidTrans7Param(GSOPoint3d delta, GSOPoint3d rotate, double scale) => _trans7 = Tuple.Create(delta, rotate, scale);

        public void SetUnitType(Enum_UnitType unit) => _unit = unit;

        /// <summary>The conversion itself is the engine's work; the stand-in produces nothing.</summary>
        public void build()
        {
        }

        public void Dispose()
        {
        }
    }
}
