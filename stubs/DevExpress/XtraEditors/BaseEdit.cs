// Stand-in for DevExpress.XtraEditors.BaseEdit (DevExpress is not served): an editor holding an EditValue, raising EditValueChanging/EditValueChanged.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : BaseControl
    {
        private static ErrorProvider errorProvider;
        private readonly RepositoryItem properties;
        private object editValue;
        private object oldEditValue;
        private string errorText = string.Empty;
        private Timer bufferTimer;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.SetOwnerEdit(this);
            properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
        }

        /// <summary>Creates the settings object of this kind of editor.</summary>
        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        public RepositoryItem Properties { get { return properties; } }

        public virtual object EditValue
        {
            get { return editValue; }
            set { ChangeEditValue(value, false); }
        }

        public object OldEditValue { get { return oldEditValue; } }

        /// <summary>The editor's back colour, which is its appearance's back colour (a see-through one shows the parent's).</summary>
        public override Color BackColor
        {
            get { return properties.Appearance.Options.UseBackColor && properties.Appearance.BackColor.A != 0 ? properties.Appearance.BackColor : base.BackColor; }
            set { properties.Appearance.BackColor = value; }
        }

        public IDXMenuManager MenuManager { get; set; }

        public bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        public BorderStyles BorderStyle
        {
            get { return properties.BorderStyle; }
            set { properties.BorderStyle = value; }
        }

        /// <summary>Selects the editor's whole text (editors without text do nothing).</summary>
        public virtual void SelectAll()
        {
        }

        /// <summary>The error shown by an error icon beside the editor (empty for none).</summary>
        public string ErrorText
        {
            get { return errorText; }
            set
            {
                errorText = value ?? string.Empty;
                if (errorProvider == null) errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                errorProvider.SetError(this, errorText);
            }
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>The text shown for a value: the Properties' text, changed by CustomDisplayText handlers.</summary>
        internal string DisplayTextFor(object value)
        {
            return DisplayTextFor(value, properties.GetDisplayText(value));
        }

        /// <summary>The given text for a value, changed by CustomDisplayText handlers.</summary>
        internal string DisplayTextFor(object value, string text)
        {
            if (CustomDisplayText != null)
            {
                var e = new CustomDisplayTextEventArgs(value, text);
                CustomDisplayText(this, e);
                text = e.DisplayText;
            }
            return text ?? string.Empty;
        }

        /// <summary>Where the editor shows its content.</summary>
        public BaseEditViewInfo GetViewInfo()
        {
            var content = InnerControl != null && InnerControl.Visible ? InnerControl.Bounds : ClientRectangle;
            return new BaseEditViewInfo(ClientRectangle, content);
        }

        /// <summary>Validates the editor as when focus leaves it; false when a Validating handler cancels.</summary>
        public bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (e.Cancel) return false;
            OnValidated(EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Sets the edit value after EditValueChanging lets it through. A change typed by the user is not shown again
        /// (the control already shows it) and, in Buffered mode, EditValueChanged waits for the typing to pause.
        /// </summary>
        protected bool ChangeEditValue(object value, bool byUser)
        {
            if (Equals(value, editValue)) return true;
            var args = new ChangingEventArgs(editValue, value);
            OnEditValueChanging(args);
            if (args.Cancel)
            {
                ShowEditValue();
                return false;
            }
            oldEditValue = editValue;
            editValue = args.NewValue;
            if (!byUser || !Equals(args.NewValue, value)) ShowEditValue();
            if (byUser && properties.EditValueChangedFiringMode == EditValueChangedFiringMode.Buffered)
            {
                if (bufferTimer == null)
                {
                    bufferTimer = new Timer();
                    bufferTimer.Tick += (s, e) =>
                    {
                        bufferTimer.Stop();
                        OnEditValueChanged();
                    };
                }
                bufferTimer.Stop();
                bufferTimer.Interval = Math.Max(1, properties.EditValueChangedDelay);
                bufferTimer.Start();
            }
            else
            {
                OnEditValueChanged();
            }
            return true;
        }

        /// <summary>Sets the value without raising events (used when the hosted control already shows it).</summary>
        internal void SetEditValueSilently(object value)
        {
            editValue = value;
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(this, e);
            properties.RaiseEditValueChanging(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
        }

        /// <summary>Shows EditValue in the hosted control.</summary>
        protected virtual void ShowEditValue()
        {
        }

        /// <summary>Applies changed Properties to the hosted control.</summary>
        protected virtual void OnPropertiesChanged()
        {
            if (InnerControl != null)
            {
                BaseStyleControl.ApplyAppearance(InnerControl, properties.Appearance);
                if (properties.ReadOnly) BaseStyleControl.ApplyAppearance(InnerControl, properties.AppearanceReadOnly);
            }
            Padding = properties.Padding;
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            properties.RaiseClick(this, e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            properties.RaiseLeave(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            properties.RaiseKeyDown(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            properties.RaiseKeyPress(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                bufferTimer?.Dispose();
                errorProvider?.SetError(this, null);
            }
            base.Dispose(disposing);
        }
    }
}
