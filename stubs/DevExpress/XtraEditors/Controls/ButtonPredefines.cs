// Stand-in for DevExpress.XtraEditors.Controls.ButtonPredefines (DevExpress is not served): the kind of an editor button.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Down,
        Ellipsis,
        Combo,
        Delete,
        Search,
        Clear,
        DropDown
    }
}
