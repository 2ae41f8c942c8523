/*
 * Holds one row of point data: an index, a spacing and a point type as text, plus longitude,
 * latitude and elevation both as display strings and as doubles, and X, Y and Z coordinates. Every
 * member is a plain auto-property with no logic.
 */
using DevExpress.Data.Mask;
using DevExpress.XtraEditors.Mask;
using GeoScene.Data;
using System;
using DalnoLin.CommonTools;


namespace DalnoLin.BasePlugin.Forms
{
    public class ProAnalysis
    {
        public int Index { get; set; }
        public string Spacing { get; set; }
        public string PointType { get; set; }
        public string LongitudeStr { get; set; }
        public string LatitudeStr { get; set; }
        public string ElevationStr { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public double Elevation { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
