/*
 * Contract for batch-edit user controls: OK, cancel, selection and deselection hooks.
 */
namespace DalnoLin.Feature.Class.AdvanceStyle
{
    /// <summary>
    /// 批量修改要素uc接口
    /// </summary>
    public interface IBatchFeaturesUc
    {
        void BtnCancel();

        void BtnOk();

        void Selected();
        void UnSelected();
    }
}
