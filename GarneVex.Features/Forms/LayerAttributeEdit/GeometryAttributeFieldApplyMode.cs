/*
 * How a geometry attribute field is applied: add it, overwrite it, or replace it.
 */
namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    internal enum GeometryAttributeFieldApplyMode
    {
        AddNewField,
        OverwriteSameType,
        ReplaceDifferentType
    }
}
