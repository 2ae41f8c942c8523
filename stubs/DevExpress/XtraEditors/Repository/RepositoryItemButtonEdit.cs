// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit (DevExpress is not served): button editor settings (buttons, text editing style).
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();
        private TextEditStyles textEditStyle = TextEditStyles.Standard;
        private BorderStyles buttonsStyle = BorderStyles.Default;

        public RepositoryItemButtonEdit()
        {
            buttons.Changed += (s, e) => OnPropertiesChanged();
        }

        public EditorButtonCollection Buttons { get { return buttons; } }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        public BorderStyles ButtonsStyle
        {
            get { return buttonsStyle; }
            set { buttonsStyle = value; OnPropertiesChanged(); }
        }

        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
    }
}
