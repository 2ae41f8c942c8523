// Stand-in for DevExpress.XtraEditors.Mask.MaskProperties (DevExpress is not served): an editor's input mask (numeric format or regular expression).
using System;

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        private MaskType maskType = MaskType.None;
        private string editMask = string.Empty;
        private bool useMaskAsDisplayFormat;
        internal event EventHandler Changed;

        public MaskType MaskType
        {
            get { return maskType; }
            set { maskType = value; OnChanged(); }
        }

        public string EditMask
        {
            get { return editMask; }
            set { editMask = value ?? string.Empty; OnChanged(); }
        }

        /// <summary>The same as EditMask.</summary>
        public string Mask
        {
            get { return EditMask; }
            set { EditMask = value; }
        }

        public bool UseMaskAsDisplayFormat
        {
            get { return useMaskAsDisplayFormat; }
            set { useMaskAsDisplayFormat = value; OnChanged(); }
        }

        public bool ShowPlaceHolders { get; set; } = true;

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
