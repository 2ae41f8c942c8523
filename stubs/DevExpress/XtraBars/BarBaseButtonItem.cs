// Stand-in for DevExpress.XtraBars.BarBaseButtonItem (DevExpress is not served): the base of bar buttons; check style keeps a pressed state, drop-down style opens its menu or container.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarBaseButtonItem : BarItem
    {
        private BarButtonStyle buttonStyle;
        private bool down;
        private bool actAsDropDown;
        private bool dropDownEnabled = true;
        private PopupControl dropDownControl;

        public BarButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                if (buttonStyle == value) return;
                buttonStyle = value;
                RebuildViews();
            }
        }

        /// <summary>The pressed state of a check-style button.</summary>
        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value) return;
                down = value;
                UpdateViews();
            }
        }

        /// <summary>Whether a click anywhere on a drop-down button opens the drop-down (otherwise only its arrow does).</summary>
        public bool ActAsDropDown
        {
            get { return actAsDropDown; }
            set
            {
                if (actAsDropDown == value) return;
                actAsDropDown = value;
                RebuildViews();
            }
        }

        public bool DropDownEnabled
        {
            get { return dropDownEnabled; }
            set
            {
                if (dropDownEnabled == value) return;
                dropDownEnabled = value;
                RebuildViews();
            }
        }

        public PopupControl DropDownControl
        {
            get { return dropDownControl; }
            set
            {
                if (dropDownControl == value) return;
                dropDownControl = value;
                RebuildViews();
            }
        }

        private bool HasDropDown
        {
            get { return buttonStyle == BarButtonStyle.DropDown && dropDownEnabled && dropDownControl != null; }
        }

        /// <summary>Whether a click toggles Down.</summary>
        internal virtual bool IsCheckButton
        {
            get { return buttonStyle == BarButtonStyle.Check; }
        }

        internal override void OnLinkClick(BarItemLink link)
        {
            if (!Enabled) return;
            if (IsCheckButton)
                Down = !down;
            base.OnLinkClick(link);
        }

        internal override ToolStripItem CreateViewCore(BarItemLink link, BarItemViewKind kind)
        {
            if (!HasDropDown)
                return base.CreateViewCore(link, kind);
            ToolStripDropDownItem view;
            if (kind == BarItemViewKind.Menu)
            {
                view = new ToolStripMenuItem();
                if (!actAsDropDown) view.Click += (s, e) => OnLinkClick(link);
            }
            else if (actAsDropDown)
            {
                view = new ToolStripDropDownButton();
                view.Click += (s, e) => OnLinkClick(link);
            }
            else
            {
                var split = new ToolStripSplitButton();
                split.ButtonClick += (s, e) => OnLinkClick(link);
                view = split;
            }
            var popup = dropDownControl;
            BarLinkViews.FillDropDown(view, popup);
            view.DropDownOpening += (s, e) => BarLinkViews.FillDropDown(view, popup);
            var container = popup as PopupControlContainer;
            if (container != null)
            {
                view.DropDown.Opening += (s, e) => e.Cancel = container.RaiseBeforePopup();
                view.DropDownOpened += (s, e) => container.RaisePopup(view.DropDown);
                view.DropDownClosed += (s, e) => container.RaiseCloseUp();
            }
            return view;
        }

        internal override void ApplyView(ToolStripItem view, BarItemViewKind kind)
        {
            base.ApplyView(view, kind);
            var button = view as ToolStripButton;
            if (button != null) button.Checked = IsCheckButton && down;
            var menuItem = view as ToolStripMenuItem;
            if (menuItem != null) menuItem.Checked = IsCheckButton && down;
        }
    }
}
