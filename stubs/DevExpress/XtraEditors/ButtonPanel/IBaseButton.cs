// Stand-in for DevExpress.XtraEditors.ButtonPanel.IBaseButton (DevExpress is not served): a header button of a panel (group control, dock panel), reached through its properties.
namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IBaseButton
    {
        IButtonProperties Properties { get; }
    }
}
