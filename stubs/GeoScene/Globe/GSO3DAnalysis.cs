// Stand-in for GeoScene.Globe.GSO3DAnalysis (GeoScene globe engine, not served): cut-and-fill and flood analyses; with no terrain loaded the ground is at height 0, so results follow from the polygon and the heights given.
using System;
using System.Linq;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class GSO3DAnalysis
    {
        private GSOGeoPolygon3D _floodPolygon;

        public event SteppedEventHandler Stepped;

        /// <summary>Cut and fill against ground at height 0: a base above 0 is filled, below 0 is dug.</summary>
        public bool DigFillAnalyse(GSOGeoPolygon3D polygon, double baseAlt, out double digVolume, out double fillVolume, out double digArea, out double fillArea, out double totalArea, out GSOPoint3d maxPoint, out GSOPoint3d minPoint, bool useModel, int level)
        {
            totalArea = polygon?.Area ?? 0;
            digVolume = baseAlt < 0 ? totalArea * -baseAlt : 0;
            fillVolume = baseAlt > 0 ? totalArea * baseAlt : 0;
            digArea = baseAlt < 0 ? totalArea : 0;
            fillArea = baseAlt > 0 ? totalArea : 0;
            Ground(polygon, out maxPoint, out minPoint);
            Stepped?.Invoke(this, new SteppedEventArgs(100));
            return polygon != null;
        }

        /// <summary>Cut and fill against a model needs the model's meshes, which the stand-in does not load.</summary>
        public bool DigFillAnalyseWithModel(GSOGeometry model, double length, out double digVolume, out double fillVolume, out double digArea, out double fillArea, out double totalArea, double width, GSOGeoPolyline3D digLine, GSOGeoPolyline3D fillLine)
        {
            digVolume = fillVolume = digArea = fillArea = totalArea = 0;
            return false;
        }

        /// <summary>Flooding of ground at height 0: all of the area is under water when the water is above 0.</summary>
        public void NoSourceFloodAnalyse(GSOGeoPolygon3D polygon, double waterAlt, out double floodArea, out double totalArea, out GSOPoint3d maxPoint, out GSOPoint3d minPoint, bool useModel, int level)
        {
            _floodPolygon = polygon;
            FetchNoSourceFloodAnalyseResult(waterAlt, out floodArea, out totalArea, out maxPoint, out minPoint);
        }

        public void FetchNoSourceFloodAnalyseResult(double waterAlt, out double floodArea, out double totalArea, out GSOPoint3d maxPoint, out GSOPoint3d minPoint)
        {
            totalArea = _floodPolygon?.Area ?? 0;
            floodArea = waterAlt > 0 ? totalArea : 0;
            Ground(_floodPolygon, out maxPoint, out minPoint);
        }

        private static void Ground(GSOGeoPolygon3D polygon, out GSOPoint3d maxPoint, out GSOPoint3d minPoint)
        {
            GSOPoint3d c = polygon?.GeoCenterPoint ?? GSOPoint3d.Zero;
            maxPoint = minPoint = new GSOPoint3d(c.X, c.Y, 0);
        }

        /// <summary>A model standing for the triangulated surface through the points, placed at their centre; building its mesh is the engine's work.</summary>
        public static GSOGeoModel BuildTriangulate(GSOPoint3ds points, EnumGeoReferenceType referenceType)
        {
            GSOGeoModel model = new GSOGeoModel();
            if (points != null && points.Count > 0)
            {
                GSOPoint3d[] p = points.ToArray();
                model.Position = new GSOPoint3d(p.Average(q => q.X), p.Average(q => q.Y), p.Average(q => q.Z));
            }
            return model;
        }
    }
}
