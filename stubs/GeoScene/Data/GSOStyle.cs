// Stand-in for GeoScene.Data.GSOStyle (GeoScene globe engine, not served): the base of every drawing style; a copy has its own copies of the styles and settings it holds.
namespace GeoScene.Data
{
    public class GSOStyle
    {
        /// <summary>A copy of this style with the same settings; the styles and settings it holds (text, arrow, outline, texture, body and tail) are copied too.</summary>
        public GSOStyle Clone()
        {
            GSOStyle copy = (GSOStyle)MemberwiseClone();
            copy.CopyParts();
            return copy;
        }

        /// <summary>Lets a style kind copy what it holds after MemberwiseClone.</summary>
        internal virtual void CopyParts()
        {
        }
    }
}
