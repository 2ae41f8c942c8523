/*
 * Plain settable bag holding a description window's size, identifier, size name and feature kind.
 */
namespace DalnoLin.Feature.Class
{
    public class DescriptionParams
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public string Identificatiom { get; set; }
        public string WindowSizeName { get; set; }
        public string FeatureKind { get; set; }
    }
}
