// Stand-in for GeoScene.Data.GSOStyle (GeoScene globe engine, not served): the base of every drawing style.
namespace GeoScene.Data
{
    public class GSOStyle
    {
        /// <summary>A copy of this style with the same settings.</summary>
        public GSOStyle Clone() => (GSOStyle)MemberwiseClone();
    }
}
