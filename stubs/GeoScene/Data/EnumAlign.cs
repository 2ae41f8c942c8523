// Stand-in for GeoScene.Data.EnumAlign (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Data
{
    public enum EnumAlign
    {
        alLEFTTOP = 1,
        EnumAlignLeftTop = 1,
        LeftTop = 1,
        TopLeft = 1,
        alCENTERTOP = 2,
        Top = 2,
        TOP_CENTER = 2,
        TopCenter = 2,
        alRIGHTTOP = 3,
        TopRight = 3,
        alLEFTCENTER = 4,
        CenterLeft = 4,
        alCENTER = 5,
        atCenter = 5,
        Center = 5,
        CENTER = 5,
        CenterCenter = 5,
        alRIGHTCENTER = 6,
        CenterRight = 6,
        MiddleRight = 6,
        AlignLeftBottom = 7,
        alLEFTBOTTOM = 7,
        Bottom_Left = 7,
        BOTTOM_LEFT = 7,
        BottomLeft = 7,
        LeftBottom = 7,
        alCENTERBOTTOM = 8,
        AlignBottom = 8,
        AlignCentreBottom = 8,
        Bottom = 8,
        BOTTOM_CENTER = 8,
        BottomCenter = 8,
        alRIGHTBOTTOM = 9,
        BottomRight = 9,
        EnumAlignRightBottom = 9,
        SE = 9
    }
}
