/*
 * Holds one sampled point, the feature that marks it, and its slope relative to a previous point.
 * The constructor and UpdateSlopeInfos run the same slope calculation, taking the previous point
 * as input. GetFtCloneAttr clones the stored feature and writes the index and the geographic
 * coordinates as attributes. It adds projected coordinates only when a projection is set and the
 * conversion succeeds.
 */
using System;
using System.Linq;
using DalnoLin.Data;
using GarneVex.Core.Interface.Control;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.GlobeEngineExtension.Classes;

namespace GarneVex.EngineeringAnalysis.Forms
{
	public class SelectionPoint
	{
        public SelectionPoint(Feature feature,GeoPoint point, GeoPoint lastPnt)
        {
            this.Ft = feature;
            this.Point = point;
            // A previous point with zero longitude or zero latitude counts as absent, and both
            // slopes become 0.
            if (lastPnt.Longitude != 0 && lastPnt.Latitude != 0)
            {
                var hSplit = lastPnt.Height - point.Height;
                var hDifference = this.Point.ToGeocenticPoint3D().BuildVectorwithEndPoint(lastPnt.ToGeocenticPoint3D());
                // The horizontal run comes from Pythagoras: straight-line length squared minus
                // height difference squared. It is clamped at 0 so that rounding cannot give the
                // square root a negative. Example: a rise of 3 over a chord of length 5 gives a
                // run of 4.
                var hAspect = Math.Sqrt(Math.Max(0, Math.Pow(hDifference.X,2)+Math.Pow(hDifference.Y,2)+Math.Pow(hDifference.Z,2)-Math.Pow(hSplit,2)));
                // The angle is in degrees and positive when the previous point is higher; a rise
                // of 3 over a run of 4 gives atan2(3,4) = 36.87. A zero rise short-circuits to 0.
                this.SlopeAngle = hSplit == 0 ? 0 : Math.Round((Math.Atan2(hSplit , hAspect)*180/Math.PI), 2, MidpointRounding.AwayFromZero);
                // Run over rise as an unsigned ratio: 4/3 rounds to 1.33, shown as 1:1.33. A
                // vertical step (run 0) gives 1/infinity = 0, so SlopeRatioStr prints 0 while the
                // angle is 90.
                this.SlopeRatio = hSplit == 0 ? 0 : Math.Abs(Math.Round((1/(hSplit/hAspect)), 2, MidpointRounding.AwayFromZero));
            }
            else
			{
                this.SlopeAngle = 0;
                this.SlopeRatio = 0;
            }
        }
        public Feature Ft { get; set; } = null;
        public double Height { get; set; } = 0;
        public double X { get; set; } = 0;
        public GeoPoint Point { get; set; }
        public int Index { get; set; }
		public double SlopeRatio { get; set; }
		public double SlopeAngle { get; set; }
		public string SlopeRatioStr { get { return this.SlopeRatio == 0 ? "0" : $"1:{SlopeRatio}"; } }
		public string SlopeAngleStr { get { return $"{this.SlopeAngle}°"; } }

		public Feature GetFtCloneAttr(CoordinateInfo coordinateEntity)
        {
            Feature ft = this.Ft.Clone();
            ft.SetAttribute("Name", this.Index);
            ft.SetAttribute("经度", this.Point.Longitude);
            ft.SetAttribute("纬度", this.Point.Latitude);
            ft.SetAttribute("高度", this.Point.Height);
            Point3d prjPoint = new Point3d();
            if (coordinateEntity.Project != null)
            {
                if (CoordinateHelper.LatLong2Prj(coordinateEntity, this.Point, out prjPoint))
                {
                    ft.SetAttribute("X坐标", prjPoint.X);
                    ft.SetAttribute("Y坐标", prjPoint.Y);
                    ft.SetAttribute("Z高程", prjPoint.Z);
                }
            }
            return ft;
        }
		/// <summary>
		/// Recomputes both slopes against a new previous point, with the same zero-coordinate rule
		/// as the constructor.
		/// </summary>
		public void UpdateSlopeInfos(GeoPoint lastPnt)
		{
			if (lastPnt.Longitude != 0 && lastPnt.Latitude != 0)
			{
				var hSplit = lastPnt.Height - Point.Height;
				var hDifference = this.Point.ToGeocenticPoint3D().BuildVectorwithEndPoint(lastPnt.ToGeocenticPoint3D());
				var hAspect = Math.Sqrt(Math.Max(0, Math.Pow(hDifference.X, 2) + Math.Pow(hDifference.Y, 2) + Math.Pow(hDifference.Z, 2) - Math.Pow(hSplit, 2)));
				this.SlopeAngle = hSplit == 0 ? 0 : Math.Round((Math.Atan2(hSplit, hAspect) * 180 / Math.PI), 2, MidpointRounding.AwayFromZero);
				this.SlopeRatio = hSplit == 0 ? 0 : Math.Abs(Math.Round((1 / (hSplit / hAspect)), 2, MidpointRounding.AwayFromZero));
			}
			else
			{
				this.SlopeAngle = 0;
				this.SlopeRatio = 0;
			}
		}
	}
}
