// Stand-in for DevExpress.XtraEditors.ColorPickDialogClosedEventHandler (DevExpress is not served).
namespace DevExpress.XtraEditors
{
    public delegate void ColorPickDialogClosedEventHandler(object sender, ColorPickDialogClosedEventArgs e);
}
