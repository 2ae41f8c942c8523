/*
 * Material control contract: load data and react to selection changes.
 */
namespace GarneVex.Features.Class.FeatureStyle.Polygon
{
    public interface IMaterialCtrl
    {
        void LoadData();
        void Selected();
        void UnSelected();
    }
}
