/*
 * Wraps one triangle as a displayable feature that carries its own copy of the given style,
 * together with the triangle's area and perimeter. Either constructor takes the three corners,
 * from a TIN Triangle or from the first three positions of a polygon. It converts them with
 * GeoTransform.GeodeticToGeocentic, computes the area with a cross product and the perimeter from
 * the three edge lengths, and names the feature with the formatted area.
 */
using System;
using static DalnoLin.DataProcessingBuilder.Class.Analysis.TinGenerator;
using DalnoLin.Data;
using DalnoLin.Utility;
using DalnoLin.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using Feature = DalnoLin.Data.Feature;
using GarneVex.CommonTools;

namespace GarneVex.EngineeringAnalysis.Classes.ExtractElevation
{
    /// <summary>
    /// spacelArea and perimeter start at -1 and are overwritten by both constructors.
    /// </summary>
    public class TriangleInfo
    {
        public double spacelArea = -1;
        public double sphereArea = -1;
        public double perimeter = -1;

        public TriangleInfo(Triangle tinTriangle, PolygonStyle style)
        {
            //生成该三角形的Feature
            var thisStyle = style.Clone();

            var positions = new GeoPoint[] { tinTriangle.A, tinTriangle.B, tinTriangle.C };
            var geometry = new PolygonGeometry(new PolygonHierarchy() { Positions = positions });

            TriangleFeature = new Feature();
            TriangleFeature.Geometry = geometry as Geometry;
            TriangleFeature.Style = thisStyle;

            //获取该三角形的面积与周长
            var a = GeoTransform.GeodeticToGeocentic(tinTriangle.A);
            var b = GeoTransform.GeodeticToGeocentic(tinTriangle.B);
            var c = GeoTransform.GeodeticToGeocentic(tinTriangle.C);

            // The corners are in geocentric Cartesian metres at this point, so the area is that of
            // the sloped 3D facet, not its flat map footprint.
            spacelArea = TriangleInfo.CalculateArea(a, b, c);            
            // The perimeter is the sum of straight chords between the geocentric points.
            perimeter = CalculateTwoPntLength(a, b) + CalculateTwoPntLength(a, c) + CalculateTwoPntLength(b, c);

            // The feature's name holds the formatted area, so anything that shows the name shows
            // the area.
            TriangleFeature.Name = spacelArea.ToFormatMetre();
        }

        /// <summary>
        /// The geometry is assigned to the feature as given. Only Positions[0..2] are read, so a
        /// ring with more vertices is measured by its first three alone, and one with fewer than
        /// three throws on indexing.
        /// </summary>
        public TriangleInfo(PolygonGeometry geometry, PolygonStyle style)
        {
            var tinTriangle = geometry;
            var positions = geometry.Hierarchy.Positions;
            //生成该三角形的Feature
            var thisStyle = style.Clone();

            TriangleFeature = new Feature();
            TriangleFeature.Geometry = tinTriangle as Geometry;
            TriangleFeature.Style = thisStyle;

            //获取该三角形的面积与周长
            var a = GeoTransform.GeodeticToGeocentic(positions[0]);
            var b = GeoTransform.GeodeticToGeocentic(positions[1]);
            var c = GeoTransform.GeodeticToGeocentic(positions[2]);

            spacelArea = TriangleInfo.CalculateArea(a, b, c);
            perimeter = CalculateTwoPntLength(a, b) + CalculateTwoPntLength(a, c) + CalculateTwoPntLength(b, c);

            TriangleFeature.Name = spacelArea.ToFormatMetre();
        }

        private double CalculateTwoPntLength(Point3d a, Point3d b)
        {
            var dx = b.X - a.X;
            var dy = b.Y - a.Y;
            var dz = b.Z - a.Z;
            var distance = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2) + Math.Pow(dz, 2));
            return distance;
        }

        /// <summary>
        /// 根据三角形的顶点坐标计算面积
        /// </summary>
        /// <returns></returns>
        public static double CalculateArea(Point3d a, Point3d b, Point3d c)
        {
            // The area is half the length of AB × AC. For example, a=(0,0,0), b=(3,0,0), c=(0,4,0)
            // gives a cross product of (0,0,12), length 12, area 6. Collinear points give 0.
            double ab_x = b.X - a.X, ab_y = b.Y - a.Y, ab_z = b.Z - a.Z;
            double ac_x = c.X - a.X, ac_y = c.Y - a.Y, ac_z = c.Z - a.Z;
            double cross_x = ab_y * ac_z - ab_z * ac_y;
            double cross_y = ab_z * ac_x - ab_x * ac_z;
            double cross_z = ab_x * ac_y - ab_y * ac_x;
            double cross = Math.Sqrt((cross_x * cross_x) + (cross_y * cross_y) + (cross_z * cross_z));
            return cross / 2;
        }

        /// <summary>
        /// Returns the computed area as a string formatted by ToFormatMetre.
        /// </summary>
        public string SpaceArea
        {
            get
            {
                return this.spacelArea.ToFormatMetre();
            }
        }

        public string SphereArea
        {
            get
            {
                return this.sphereArea.ToFormatMetre();
            }
        }

        public string Perimeter
        {
            get
            {
                return this.perimeter.ToFormatMetre();
            }
        }

        /// <summary>
        /// Set by both constructors with the triangle's geometry, its cloned style and a name
        /// holding the formatted area.
        /// </summary>
        public Feature TriangleFeature { get; set; }
    }
}
