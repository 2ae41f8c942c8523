// Missing from the tree: the check-box tree of ITxTreeNode items (GarneVex.Controls.UserControl, beside ITxTreeNode in
// GarneVex.Controls), written from its caller FormPolygonSelect.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace GarneVex.Controls.UserControl
{
    /// <summary>
    /// Shows a list of <see cref="ITxTreeNode"/> with their children as a tree with check boxes, each row showing the
    /// node's name and its image (looked up by ImageKey in the image list given). Checking a row checks or unchecks its
    /// children and updates its parents; the check states are written back to the items before AfterCheckNode is
    /// raised.
    /// </summary>
    public class TxTreeList : TreeList
    {
        private ImageList imageList;

        public TxTreeList()
        {
            OptionsView.ShowCheckBoxes = true;
            OptionsView.ShowColumns = false;
            OptionsView.ShowIndicator = false;
            OptionsView.ShowHorzLines = false;
            OptionsView.ShowVertLines = false;
            OptionsBehavior.Editable = false;
            OptionsBehavior.AllowRecursiveNodeChecking = true;
            OptionsBehavior.AutoPopulateColumns = false;
            var column = Columns.Add();
            column.FieldName = "Name";
            column.Caption = "名称";
            column.Visible = true;
            column.VisibleIndex = 0;
            AfterCheckNode += TxTreeList_AfterCheckNode;
            DoubleClick += TxTreeList_DoubleClick;
        }

        /// <summary>The images the items name by ImageKey.</summary>
        public void SetImageList(ImageList images)
        {
            imageList = images;
            SelectImageList = images;
        }

        /// <summary>Shows <paramref name="dataSource"/> (a list of ITxTreeNode); anything else empties the tree.</summary>
        public void SetDataSource(object dataSource)
        {
            BeginUnboundLoad();
            Nodes.Clear();
            if (dataSource is IEnumerable<ITxTreeNode> items)
            {
                foreach (var item in items)
                {
                    AddNode(item, null);
                }
            }
            EndUnboundLoad();
        }

        private void AddNode(ITxTreeNode item, TreeListNode parent)
        {
            TreeListNode node = AppendNode(new object[] { item.Name }, parent, item);
            node.CheckState = item.CheckState;
            int image = imageList != null && !string.IsNullOrEmpty(item.ImageKey) ? imageList.Images.IndexOfKey(item.ImageKey) : -1;
            node.ImageIndex = image;
            node.SelectImageIndex = image;
            item.TreeListNode = node;
            if (item.Nodes == null) return;
            foreach (var child in item.Nodes)
            {
                AddNode(child, node);
            }
        }

        private void TxTreeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // The changed row, its children and its parents all follow the tree; copy their states to the items.
            SyncCheckState(e.Node);
            for (var parent = e.Node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                if (parent.Tag is ITxTreeNode item) item.CheckState = parent.CheckState;
            }
        }

        private static void SyncCheckState(TreeListNode node)
        {
            if (node.Tag is ITxTreeNode item) item.CheckState = node.CheckState;
            foreach (TreeListNode child in node.Nodes)
            {
                SyncCheckState(child);
            }
        }

        private void TxTreeList_DoubleClick(object sender, System.EventArgs e)
        {
            (FocusedNode?.Tag as ITxTreeNode)?.DoubleClick();
        }
    }
}
