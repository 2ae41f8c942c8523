// Stand-in for DevExpress.XtraEditors.ButtonEdit (DevExpress is not served): a text editor with buttons at its side that raise ButtonClick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> buttonControls = new List<Button>();

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>False for the kinds of button the hosted control already shows (a combo box's arrow, a spin box's arrows).</summary>
        internal virtual bool ShowsButton(EditorButton button)
        {
            return button.Visible;
        }

        /// <summary>Called when a button is clicked, before ButtonClick.</summary>
        internal virtual void OnEditorButtonClick(EditorButton button)
        {
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties;
            if (TextControl is TextBox tb && p.TextEditStyle != TextEditStyles.Standard) tb.ReadOnly = true;
            // For a combo box the list itself is the text control: hiding the text editor means a list that cannot be typed into.
            TextControl.Visible = p.TextEditStyle != TextEditStyles.HideTextEditor || TextControl is ComboBox;
            RebuildButtons();
        }

        private void RebuildButtons()
        {
            foreach (var b in buttonControls)
            {
                Controls.Remove(b);
                b.Dispose();
            }
            buttonControls.Clear();
            foreach (EditorButton button in Properties.Buttons)
            {
                if (!ShowsButton(button)) continue;
                string caption = button.ImageOptions.Image == null ? ButtonText(button) : string.Empty;
                var b = new Button
                {
                    Dock = button.IsLeft ? DockStyle.Left : DockStyle.Right,
                    Enabled = button.Enabled,
                    TabStop = false,
                    FlatStyle = FlatStyle.Flat,
                    BackColor = SystemColors.Control,
                    Image = button.ImageOptions.Image,
                    Tag = button,
                };
                if (button.Appearance.Options.UseForeColor) b.ForeColor = button.Appearance.ForeColor;
                b.Width = button.Width > 0 ? button.Width : Math.Max(20, TextRenderer.MeasureText(caption, Font).Width + 10);
                // The caption is drawn over the whole button: a short editor leaves too little room for the button's own text margins.
                b.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, caption, b.Font, b.ClientRectangle, b.Enabled ? b.ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
                if (!string.IsNullOrEmpty(button.ToolTip)) DevExpress.Utils.ToolTipController.DefaultController.SetToolTip(b, button.ToolTip);
                b.Click += (s, e) => PerformButtonClick(button);
                buttonControls.Add(b);
                Controls.Add(b);
            }
        }

        private static string ButtonText(EditorButton button)
        {
            if (!string.IsNullOrEmpty(button.Caption)) return button.Caption;
            switch (button.Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.Down:
                case ButtonPredefines.DropDown:
                    return "\u25BE";
                case ButtonPredefines.Delete:
                case ButtonPredefines.Clear:
                    return "\u00D7";
                case ButtonPredefines.Search:
                    return "\u2315";
                default:
                    return "...";
            }
        }

        /// <summary>Raises the button's Click and ButtonClick, as a click on it does.</summary>
        internal void PerformButtonClick(EditorButton button)
        {
            button.RaiseClick();
            var args = new ButtonPressedEventArgs(button);
            OnEditorButtonClick(button);
            ButtonClick?.Invoke(this, args);
            Properties.RaiseButtonClick(this, args);
        }
    }
}
