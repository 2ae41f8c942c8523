// Stand-in for GeoScene.Data.GSOTextureParam (GeoScene globe engine, not served): how a texture is laid on a surface.
namespace GeoScene.Data
{
    public class GSOTextureParam
    {
        // A new texture parameter has an empty path (the style windows read it before one is chosen).
        public string TexturePath { get; set; } = "";

        public double StartU { get; set; }

        public double StartV { get; set; }

        public float USize { get; set; }

        public float VSize { get; set; }

        public EnumTexSizeType USizeType { get; set; }

        public EnumTexSizeType VSizeType { get; set; }

        internal GSOTextureParam Copy() => (GSOTextureParam)MemberwiseClone();
    }
}
