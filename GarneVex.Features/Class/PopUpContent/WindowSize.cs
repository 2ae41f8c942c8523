/*
 * Names a width and height pair as plain settable properties.
 */
namespace GarneVex.Features.Class.PopupContent
{
    public class WindowSize
    {
        public string Name { get; set; }

        public int Width { get; set; }


        public int Height { get; set; }
        /// <summary>
        /// The text form is Name alone, which may be null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
