/*
 * Parses WKT text with NetTopologySuite and, when the geometry is a MultiPolygon, returns the
 * outer boundary of each member polygon as a list of Point2d, keyed by its position (0, 1, 2...).
 * Interior rings are not read. Any other geometry type gives an empty dictionary, and so does text
 * that fails to parse, because the exception is swallowed.
 */
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using System;
using System.Collections.Generic;

namespace GarneVex.CommonTools.GeoJson
{
    public class GeoJsonHelper
    {
        public static Dictionary<int, List<Point2d>> WktAnalysis(string wkt)
        {
            Dictionary<int, List<Point2d>> list = new Dictionary<int, List<Point2d>>();
            WKTReader wktReader = new WKTReader();
            try 
            {
                var pointlist = wktReader.Read(wkt);
                MultiPolygon multiPolygon = pointlist as MultiPolygon;

                if (multiPolygon!=null)
                {
                    for(int i =0;i < multiPolygon.NumGeometries ; i++)
                    {
                        var polygon = (NetTopologySuite.Geometries.Polygon)multiPolygon.GetGeometryN(i);

                        NetTopologySuite.Geometries.Coordinate[] pointArray = polygon.ExteriorRing.Coordinates;


                        List<Point2d> pointList = new List<Point2d>();

                        foreach (var point in pointArray)
                        {
                            pointList.Add(new Point2d {  X = point.X ,  Y= point.Y });
                        }

                        // Keys follow GetGeometryN order, so MULTIPOLYGON(((0 0,1 0,1 1,0 0)))
                        // gives key 0 with four points, the closing point repeated.
                        list.Add(i, pointList);
                    }

                }

            }
            catch (Exception ex) 
            {

            }

            return list;
        }
    }
}
