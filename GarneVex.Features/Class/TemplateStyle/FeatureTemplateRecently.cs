/*
 * Records a recently used template. Only TemplateId is serialized, and Kind reads Template, so
 * Template must be set first.
 */
namespace GarneVex.Features.Class.TemplateStyle
{
    public class FeatureTemplateRecently
    {
        public string TemplateId { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public string Kind => Template.Kind;
        [Newtonsoft.Json.JsonIgnore]
        public FeatureTemplate Template { get; set; }
    }
}
