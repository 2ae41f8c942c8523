// Stand-in for DevExpress.XtraEditors.SearchControl (DevExpress is not served): a search box that filters its client and remembers the texts searched.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SearchControl : PopupBaseEdit
    {
        private ISearchControlClient client;

        public SearchControl()
        {
            var box = (TextBox)TextControl;
            box.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            box.AutoCompleteSource = AutoCompleteSource.CustomSource;
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) AddMRUItem();
            };
            box.Leave += (s, e) => AddMRUItem();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSearchControl();
        }

        public new RepositoryItemSearchControl Properties { get { return (RepositoryItemSearchControl)base.Properties; } }

        public event AddingMRUItemEventHandler AddingMRUItem;

        /// <summary>The control filtered by the text typed here.</summary>
        public ISearchControlClient Client
        {
            get { return client; }
            set
            {
                client = value;
                client?.ApplyFindFilter(Text);
            }
        }

        public void ClearFilter()
        {
            Text = string.Empty;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            client?.ApplyFindFilter(Text);
        }

        internal override void OnEditorButtonClick(EditorButton button)
        {
            base.OnEditorButtonClick(button);
            if (button.Kind == ButtonPredefines.Clear && !Properties.ReadOnly) ClearFilter();
            else if (button.Kind == ButtonPredefines.Search) AddMRUItem();
        }

        private void AddMRUItem()
        {
            string text = Text;
            var box = (TextBox)TextControl;
            if (string.IsNullOrEmpty(text) || box.AutoCompleteCustomSource.Contains(text)) return;
            var e = new AddingMRUItemEventArgs(text);
            AddingMRUItem?.Invoke(this, e);
            if (!e.Cancel) box.AutoCompleteCustomSource.Add(text);
        }
    }
}
