namespace GarneVex.AiCoordsAssistant.Models
{
    /// <summary>Outcome of drawing a parse preview on the globe (<see cref="AiGlobePlotService.ApplyPreview"/>).</summary>
    public class AiPlotResult
    {
        public bool success { get; set; }
        public string error { get; set; }

        /// <summary>Features added to the preview layer (points, plus the line and the polygon when drawn).</summary>
        public int plottedCount { get; set; }
    }
}
