// Stand-in for DevExpress.XtraEditors.Controls.ButtonPredefines (DevExpress is not served): the kind of an editor button.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Close,
        Right,
        Left,
        Up,
        Down,
        Ellipsis,
        Combo,
        OK,
        Plus,
        Minus,
        Redo,
        Undo,
        Delete,
        Search,
        Clear,
        Separator,
        DropDown
    }
}
