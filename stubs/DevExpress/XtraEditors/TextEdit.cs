// Stand-in for DevExpress.XtraEditors.TextEdit (DevExpress is not served): a text editor hosting a Windows Forms TextBox; EditValue follows the text.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        private readonly Control textControl;
        private readonly PictureBox contextImage = new PictureBox { Dock = DockStyle.Left, SizeMode = PictureBoxSizeMode.CenterImage, Visible = false, Width = 20 };
        private bool showing;
        private bool settingText;
        private bool focusRaised;
        private object lastMaskMatch;

        public TextEdit()
        {
            textControl = CreateTextControl();
            SetInnerControl(textControl);
            Controls.Add(contextImage);
            textControl.TextChanged += TextControl_TextChanged;
            textControl.KeyPress += TextControl_KeyPress;
            textControl.KeyDown += TextControl_KeyDown;
            textControl.Leave += TextControl_Leave;
            textControl.GotFocus += (s, e) => OnGotFocus(e);
            textControl.LostFocus += (s, e) => OnLostFocus(e);
            Size = new Size(100, 20);
        }

        /// <summary>Creates the Windows Forms control the text is typed in.</summary>
        internal virtual Control CreateTextControl()
        {
            return new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        }

        /// <summary>The Windows Forms control the text is typed in.</summary>
        internal Control TextControl { get { return textControl; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        public override string Text
        {
            get { return textControl.Text; }
            set
            {
                settingText = true;
                try
                {
                    textControl.Text = value ?? string.Empty;
                }
                finally
                {
                    settingText = false;
                }
            }
        }

        public int SelectionStart
        {
            get { return textControl is TextBoxBase tb ? tb.SelectionStart : textControl is ComboBox cb ? cb.SelectionStart : 0; }
            set
            {
                if (textControl is TextBoxBase tb) tb.SelectionStart = value;
                else if (textControl is ComboBox cb) cb.SelectionStart = value;
            }
        }

        public int SelectionLength
        {
            get { return textControl is TextBoxBase tb ? tb.SelectionLength : textControl is ComboBox cb ? cb.SelectionLength : 0; }
            set
            {
                if (textControl is TextBoxBase tb) tb.SelectionLength = value;
                else if (textControl is ComboBox cb) cb.SelectionLength = value;
            }
        }

        public override void SelectAll()
        {
            if (textControl is TextBoxBase tb) tb.SelectAll();
            else if (textControl is ComboBox cb) cb.SelectAll();
        }

        public void ScrollToCaret()
        {
            (textControl as TextBoxBase)?.ScrollToCaret();
        }

        private void TextControl_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(EventArgs.Empty);
            if (showing) return;
            OnTextTyped(textControl.Text, !settingText);
        }

        /// <summary>Turns text typed (or set through Text) into the edit value.</summary>
        internal virtual void OnTextTyped(string text, bool byUser)
        {
            ChangeEditValue(Properties.ParseEditText(text), byUser);
        }

        private void TextControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!e.Handled && !Properties.AcceptsChar(e.KeyChar, textControl.Text)) e.Handled = true;
        }

        private void TextControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) DoValidate();
        }

        private void TextControl_Leave(object sender, EventArgs e)
        {
            if (!Properties.MatchesRegexMask(textControl.Text))
            {
                EditValue = lastMaskMatch;
                ShowEditValue();
            }
            else if (Properties.IsNumericMask)
            {
                ShowEditValue();
            }
        }

        /// <summary>The editor and its text box take focus as one: GotFocus when focus comes into either, LostFocus when it leaves both.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (focusRaised)
            {
                if (textControl.CanFocus && !textControl.Focused) textControl.Focus();
                return;
            }
            focusRaised = true;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (!focusRaised || ContainsFocus) return;
            focusRaised = false;
            base.OnLostFocus(e);
        }

        protected override void OnEditValueChanged()
        {
            if (Properties.MatchesRegexMask(EditValue as string)) lastMaskMatch = EditValue;
            base.OnEditValueChanged();
        }

        /// <summary>Puts text in the control without treating it as typed.</summary>
        internal void ShowText(string text)
        {
            if (textControl.Text == text) return;
            showing = true;
            try
            {
                textControl.Text = text;
            }
            finally
            {
                showing = false;
            }
        }

        protected override void ShowEditValue()
        {
            ShowText(DisplayTextFor(EditValue));
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties;
            if (textControl is TextBox tb)
            {
                tb.ReadOnly = p.ReadOnly;
                tb.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
                tb.PasswordChar = p.PasswordChar;
                tb.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
                if (p.Appearance.Options.UseTextOptions)
                {
                    var h = p.Appearance.TextOptions.HAlignment;
                    tb.TextAlign = h == HorzAlignment.Center ? HorizontalAlignment.Center : h == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                }
            }
            contextImage.Image = p.ContextImageOptions.Image;
            contextImage.Visible = p.ContextImageOptions.Image != null;
            contextImage.BackColor = textControl.BackColor;
            ShowEditValue();
        }
    }
}
