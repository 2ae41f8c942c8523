// Stand-in for DevExpress.XtraEditors.Controls.RadioGroupItem (DevExpress is not served): one choice of a radio group (value and text).
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        private string description;
        private bool enabled = true;
        internal event EventHandler Changed;

        public RadioGroupItem()
            : this(null, string.Empty)
        {
        }

        public RadioGroupItem(object value, string description)
            : this(value, description, true, null)
        {
        }

        public RadioGroupItem(object value, string description, bool enabled, object tag)
        {
            Value = value;
            this.description = description ?? string.Empty;
            this.enabled = enabled;
            Tag = tag;
        }

        public RadioGroupItem(object value, string description, bool enabled, object tag, string tagName)
            : this(value, description, enabled, tag)
        {
            Name = tagName;
        }

        public object Value { get; set; }

        public string Description
        {
            get { return description; }
            set { description = value ?? string.Empty; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public object Tag { get; set; }

        public string Name { get; set; }
    }
}
