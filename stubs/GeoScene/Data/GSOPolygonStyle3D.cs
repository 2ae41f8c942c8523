// Stand-in for GeoScene.Data.GSOPolygonStyle3D (GeoScene globe engine, not served): the base of polygon styles, with an outline style.
namespace GeoScene.Data
{
    public class GSOPolygonStyle3D : GSOStyle
    {
        public GSOStyle OutlineStyle { get; set; }

        internal override void CopyParts() => OutlineStyle = OutlineStyle?.Clone();
    }
}
