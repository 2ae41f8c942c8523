// Missing from the tree: the settings, progress and rollback records of the attribute table's geometry-field
// commands (coordinates, elevation, length, perimeter, area), written from FormTpkgLayerAttribute,
// FormAddGeometryCoordinate and FormGeometryFieldApplyProgress.
using System;
using System.Collections.Generic;
using DalnoLin.Data;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// What the coordinate wizard asked for: the two field names, geographic or projected values, the degree format
    /// and the number of decimals.
    /// </summary>
    public class CoordinateGeometryAttributeSettings
    {
        public string LongitudeColumnName { get; set; }
        public string LatitudeColumnName { get; set; }
        public bool IsGeographicMode { get; set; }
        public GeographicCoordinateFormat GeographicFormat { get; set; }
        public CoordinateInfo ProjectCoordinateInfo { get; set; }
        public int DecimalPlaces { get; set; }

        /// <summary>
        /// The value written for a point: its longitude (or latitude when <paramref name="isLongitude"/> is false) in
        /// degrees, or in projected mode its X (or Y) in the chosen projection, rounded to <see cref="DecimalPlaces"/>.
        /// </summary>
        public double CalculateCoordinateValue(PositionProperty position, bool isLongitude = true)
        {
            GeoPoint point = position.GetValue();
            if (IsGeographicMode)
            {
                double degrees = isLongitude ? point.Longitude : point.Latitude;
                return FormAddGeometryCoordinate.FormatGeographicCoordinateAsDouble(degrees, DecimalPlaces);
            }
            if (ProjectCoordinateInfo == null || !CoordinateHelper.LatLong2Prj(ProjectCoordinateInfo, point, out Point3d projected))
            {
                throw new InvalidOperationException("无法将坐标转换到所选投影坐标系。");
            }
            double value = isLongitude ? projected.X : projected.Y;
            return Math.Round(value, DecimalPlaces, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>
    /// One progress report of a geometry-field apply.
    /// </summary>
    internal class GeometryApplyProgress
    {
        public int Current { get; set; }
        public int Total { get; set; }
        public string StatusText { get; set; }
    }

    /// <summary>
    /// The state of one field before an apply, so that a cancelled or failed apply can be undone.
    /// </summary>
    internal class GeometryFieldRollbackEntry
    {
        public string FieldName { get; set; }
        public GeometryAttributeFieldApplyMode ApplyMode { get; set; }
        public AttributeType TargetFieldType { get; set; }
        public bool FieldExistedBefore { get; set; }
        public AttributeType? PreviousFieldType { get; set; }
        /// <summary>Per feature id: whether the feature had the attribute and its value then.</summary>
        public Dictionary<ulong, (bool hadAttribute, object value)> FeatureStates { get; set; }
    }

    /// <summary>
    /// An apply over the features of one tab of the attribute table, with the entries to undo it.
    /// </summary>
    internal class GeometryFieldApplySession
    {
        public string TabKey { get; set; }
        public IList<Feature> Features { get; set; }
        public List<GeometryFieldRollbackEntry> Fields { get; set; }
    }
}
