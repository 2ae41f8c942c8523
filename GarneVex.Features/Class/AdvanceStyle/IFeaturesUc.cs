/*
 * Contract for a feature control: validation, OK/cancel, refresh from a BaseGeometryCtrls manager,
 * and selection changes.
 */
namespace GarneVex.Features.Class.AdvanceStyle
{
    public interface IFeaturesUc
    {
        bool GetValidate();

        void BtnCancel();

        void BtnOk();

        void RefreshManager(BaseGeometryCtrls manager);

        void Selected();

        void UnSelected();
    }
}
