namespace GarneVex.SurveyTextCoords
{
    /// <summary>How the template's atm value is found: as set, from a line of the file, or derived from the data.</summary>
    public enum FindAtm
    {
        Auto,
        Line,
        Derive,
    }

    /// <summary>The atm mode persisted with the export settings ("line" or "derive"; anything else is Auto).</summary>
    public static class Mode13GridTransformHelper
    {
        public static FindAtm GetAtmResolvedMode()
        {
            var v = TextCoordsExportMainWindow.LoadValuePersisted("atmMode");
            if (string.Equals(v, "line", System.StringComparison.OrdinalIgnoreCase))
                return FindAtm.Line;
            if (string.Equals(v, "derive", System.StringComparison.OrdinalIgnoreCase))
                return FindAtm.Derive;
            return FindAtm.Auto;
        }
    }
}
