// Stand-in for DevExpress.XtraEditors.Controls.EditValueChangedFiringMode (DevExpress is not served): when EditValueChanged is raised while typing.
namespace DevExpress.XtraEditors.Controls
{
    public enum EditValueChangedFiringMode
    {
        Default,
        Buffered
    }
}
