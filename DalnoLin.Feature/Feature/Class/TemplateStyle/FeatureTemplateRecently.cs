// Program D's entry of the recently used feature templates (missing from the tree): program G's twin
// GarneVex.Features.Class.TemplateStyle.FeatureTemplateRecently.
namespace DalnoLin.Feature.Class.TemplateStyle
{
    /// <summary>
    /// A recently used template; only its id is stored in recently.json.
    /// </summary>
    public class FeatureTemplateRecently
    {
        public string TemplateId { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string Kind => Template?.Kind;

        [Newtonsoft.Json.JsonIgnore]
        public FeatureTemplate Template { get; set; }
    }
}
