namespace GarneVex.AiCoordsAssistant.Models
{
    /// <summary>
    /// The name and elevation columns the user picked in the result step, as pick keys of
    /// <see cref="AiTextCoordsParseOptions.namePick"/>/<see cref="AiTextCoordsParseOptions.elevPick"/>
    /// ("none", "auto" or "col:N"); null means the analysis chooses.
    /// </summary>
    public class TextCoordsColumnOverrides
    {
        public string NamePick { get; set; }
        public string ElevPick { get; set; }
    }
}
