// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress is not served): check editor settings (caption, style, radio group).
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;
        private bool autoWidth;
        private CheckStyles checkStyle = CheckStyles.Standard;
        private HorzAlignment glyphAlignment = HorzAlignment.Default;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public bool AutoWidth
        {
            get { return autoWidth; }
            set { autoWidth = value; OnPropertiesChanged(); }
        }

        public CheckStyles CheckStyle
        {
            get { return checkStyle; }
            set { checkStyle = value; OnPropertiesChanged(); }
        }

        public HorzAlignment GlyphAlignment
        {
            get { return glyphAlignment; }
            set { glyphAlignment = value; OnPropertiesChanged(); }
        }

        /// <summary>Check editors of one parent sharing an index (0 or more) act as radio buttons.</summary>
        public int RadioGroupIndex { get; set; } = -1;

        public event EventHandler CheckedChanged;

        internal void RaiseCheckedChanged(object sender, EventArgs e) { CheckedChanged?.Invoke(sender, e); }
    }
}
