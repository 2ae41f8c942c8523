namespace GarneVex.SurveyTextCoords
{
    /// <summary>Zone numbers that eastings carry in CGCS2000 over China, per band kind (as Cgcs2000GaussInverse.TryInferPrefixedZone accepts them).</summary>
    public static class ZoneRangeHelper
    {
        /// <summary>"cgcs2000_6": zones 13–23; "cgcs2000_3": zones 25–45; any other kind: no range.</summary>
        public static (int? start, int? end) Resolve(string zoneType)
        {
            if (string.Equals(zoneType, "cgcs2000_6", System.StringComparison.OrdinalIgnoreCase))
                return (13, 23);
            if (string.Equals(zoneType, "cgcs2000_3", System.StringComparison.OrdinalIgnoreCase))
                return (25, 45);
            return (null, null);
        }
    }
}
