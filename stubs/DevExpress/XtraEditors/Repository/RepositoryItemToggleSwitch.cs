// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch (DevExpress is not served): toggle switch settings (on/off texts).
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
        private string onText = "On";
        private string offText = "Off";
        private bool showText = true;

        public string OnText
        {
            get { return onText; }
            set { onText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public string OffText
        {
            get { return offText; }
            set { offText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public bool ShowText
        {
            get { return showText; }
            set { showText = value; OnPropertiesChanged(); }
        }

        public HorzAlignment ContentAlignment { get; set; }
    }
}
