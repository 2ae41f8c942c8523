// Stand-in for DevExpress.XtraEditors.DropDownButton (DevExpress is not served): a button that opens its drop-down menu below itself.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors
{
    public class DropDownButton : SimpleButton
    {
        private readonly AppearanceObject appearanceDropDown = new AppearanceObject();
        private DropDownArrowStyle dropDownArrowStyle = DropDownArrowStyle.Default;

        public DropDownButton()
        {
            // This stub shows the drop-down arrow as a ▾ character appended to the inner button's
            // text, while the real DropDownButton draws a separate arrow glyph beside its text.
            Button.Text = Text + " \u25BE";
        }

        public AppearanceObject AppearanceDropDown { get { return appearanceDropDown; } }

        public PopupControl DropDownControl { get; set; }

        public DropDownArrowStyle DropDownArrowStyle
        {
            get { return dropDownArrowStyle; }
            set { dropDownArrowStyle = value; ShowArrow(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                ShowArrow();
            }
        }

        private void ShowArrow()
        {
            Button.Text = dropDownArrowStyle == DropDownArrowStyle.Hide ? Text : Text + " \u25BE";
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (dropDownArrowStyle != DropDownArrowStyle.SplitButton) ShowDropDown();
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dropDownArrowStyle == DropDownArrowStyle.SplitButton && e.X > Width - 18) ShowDropDown();
        }

        private void ShowDropDown()
        {
            DropDownControl?.ShowPopup(PointToScreen(new Point(0, Height)));
        }
    }
}
