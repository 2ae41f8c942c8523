// Stand-in for DevExpress.XtraEditors.CheckedListBoxControl (DevExpress is not served): a list of check boxes (a Windows Forms CheckedListBox); ItemChecking may refuse a change.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : BaseListBoxControl
    {
        private bool syncing;

        public CheckedListBoxControl()
        {
            CheckList.ItemCheck += CheckList_ItemCheck;
            Items.Changed += (s, e) => ShowCheckStates();
        }

        internal override ListBox CreateList()
        {
            return new CheckedListBox();
        }

        internal override ListBoxItemCollection CreateItemCollection()
        {
            return new CheckedListBoxItemCollection();
        }

        private CheckedListBox CheckList { get { return (CheckedListBox)List; } }

        public CheckedListBoxItemCollection Items { get { return (CheckedListBoxItemCollection)ItemList; } }

        public bool CheckOnClick
        {
            get { return CheckList.CheckOnClick; }
            set { CheckList.CheckOnClick = value; }
        }

        public event DevExpress.XtraEditors.Controls.ItemCheckingEventHandler ItemChecking;

        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        public int CheckedItemsCount { get { return Items.Count(i => ((CheckedListBoxItem)i).CheckState == CheckState.Checked); } }

        public List<CheckedListBoxItem> CheckedItems
        {
            get { return Items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).ToList(); }
        }

        public CheckState GetItemCheckState(int index)
        {
            return Items[index].CheckState;
        }

        public void SetItemChecked(int index, bool value)
        {
            SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked);
        }

        private void SetItemCheckState(int index, CheckState state)
        {
            var item = Items[index];
            if (item.CheckState == state) return;
            var checking = new ItemCheckingEventArgs(index, state, item.CheckState);
            ItemChecking?.Invoke(this, checking);
            if (checking.Cancel)
            {
                ShowCheckStates();
                return;
            }
            item.CheckState = checking.NewValue;
            ShowCheckStates();
            ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, item.CheckState));
        }

        private void CheckList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (syncing || e.Index < 0 || e.Index >= Items.Count) return;
            var item = Items[e.Index];
            var wanted = e.NewValue;
            e.NewValue = e.CurrentValue;
            if (!item.Enabled) return;
            int index = e.Index;
            BeginInvoke(new MethodInvoker(() => SetItemCheckState(index, wanted)));
        }

        /// <summary>Shows each item's check state in the Windows Forms list.</summary>
        private void ShowCheckStates()
        {
            syncing = true;
            try
            {
                for (int i = 0; i < Items.Count && i < CheckList.Items.Count; i++)
                    CheckList.SetItemCheckState(i, Items[i].CheckState);
            }
            finally
            {
                syncing = false;
            }
        }
    }
}
