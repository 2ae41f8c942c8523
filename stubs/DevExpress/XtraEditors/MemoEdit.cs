// Stand-in for DevExpress.XtraEditors.MemoEdit (DevExpress is not served): a multi-line text editor (a multi-line TextBox).
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MemoEdit : TextEdit
    {
        internal override Control CreateTextControl()
        {
            return new TextBox { Multiline = true, AutoSize = false, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var box = (TextBox)TextControl;
            box.ScrollBars = Properties.ScrollBars;
            box.WordWrap = Properties.WordWrap;
        }
    }
}
