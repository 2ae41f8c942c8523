// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): the settings and events an editor shares with its in-place copies.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly AppearanceObject appearanceReadOnly = new AppearanceObject();
        private readonly AppearanceObject appearanceDisabled = new AppearanceObject();
        private bool readOnly;
        private BorderStyles borderStyle = BorderStyles.Default;
        private Padding padding;
        private string nullText = string.Empty;
        private int updateCount;

        public RepositoryItem()
        {
            appearance.Changed += (s, e) => OnPropertiesChanged();
            appearanceReadOnly.Changed += (s, e) => OnPropertiesChanged();
        }

        /// <summary>The editor these settings belong to (null for an item kept in a repository).</summary>
        public BaseEdit OwnerEdit { get; private set; }

        internal void SetOwnerEdit(BaseEdit edit)
        {
            OwnerEdit = edit;
        }

        /// <summary>Raised when a setting that changes what the editor shows is set.</summary>
        internal event EventHandler PropertiesChanged;

        public string Name { get; set; } = string.Empty;

        public object Tag { get; set; }

        public AppearanceObject Appearance { get { return appearance; } }

        public AppearanceObject AppearanceReadOnly { get { return appearanceReadOnly; } }

        public AppearanceObject AppearanceDisabled { get { return appearanceDisabled; } }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public bool AutoHeight { get; set; } = true;

        public bool AllowFocused { get; set; } = true;

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnPropertiesChanged(); }
        }

        public Padding Padding
        {
            get { return padding; }
            set { padding = value; OnPropertiesChanged(); }
        }

        public string NullText
        {
            get { return nullText; }
            set { nullText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public int EditValueChangedDelay { get; set; } = 500;

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event EventHandler Click;

        public event EventHandler Leave;

        public event KeyEventHandler KeyDown;

        public event KeyPressEventHandler KeyPress;

        public virtual void BeginInit()
        {
            updateCount++;
        }

        public virtual void EndInit()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) OnPropertiesChanged();
        }

        protected void OnPropertiesChanged()
        {
            if (updateCount == 0) PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The text shown for a value (NullText for no value).</summary>
        public virtual string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return nullText;
            return editValue.ToString();
        }

        internal void RaiseEditValueChanged(object sender, EventArgs e) { EditValueChanged?.Invoke(sender, e); }

        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }

        internal void RaiseClick(object sender, EventArgs e) { Click?.Invoke(sender, e); }

        internal void RaiseLeave(object sender, EventArgs e) { Leave?.Invoke(sender, e); }

        internal void RaiseKeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(sender, e); }

        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { KeyPress?.Invoke(sender, e); }
    }
}
