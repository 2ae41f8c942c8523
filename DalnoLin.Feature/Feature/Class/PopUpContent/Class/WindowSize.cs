// Program D's pop-up window size choice (missing from the tree; program G's twin is GarneVex.Features.Class.PopupContent.WindowSize).
namespace DalnoLin.Feature.Class.PopupContent.Class
{
    /// <summary>
    /// A named bubble window size offered by a pop-up content; 0 x 0 marks the custom and adaptive entries.
    /// </summary>
    public class WindowSize
    {
        public string Name { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
