// Stand-in for GeoScene.Data.EnumAction3D (GeoScene globe engine, not served): the enum values the callers name; names the callers use for the same setting share a value.
namespace GeoScene.Data
{
    public enum EnumAction3D
    {
        _3D_none = 1,
        ActionNone = 1,
        ActionNull = 1,
        Default = 1,
        NoAction = 1,
        None = 1,
        NullAction = 1,
        _3D_edit = 2,
        action_addvertex = 3,
        action_markupmove = 4,
        action_markupselect = 5,
        ActionEditFeature = 6,
        ActionVertexEdit = 7,
        Cursor = 8,
        DrawArrow = 9,
        DrawLine = 10,
        DrawPolygon = 11,
        DrawPolyline = 12,
        DrawTube = 13,
        FeatureMove = 14,
        FeatureRotate = 15,
        FeatureScale = 16,
        FeatureSelect = 17,
        GetNormalHitLoc = 18,
        Pick = 19,
        PickObject = 20,
        SelectedObject = 21,
        SelectObject = 22,
        SimplePaintPolygon = 23,
        TexturePaintPolygon = 24,
        TrackRect = 25,
        ViewEnvelopeAnalysis = 26,
        ViewshedAnalysis = 27,
        VisibilityAnalysis = 28
    }
}
