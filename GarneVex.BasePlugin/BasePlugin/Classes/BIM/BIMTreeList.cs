/*
 * Shows a hierarchy of BIMFeature records as a single-column checkbox tree and keeps each record's
 * CheckState matching its node. As each node is created, it takes its check state from its record,
 * and the record gets a reference back to the node. A check change is written to the record,
 * pushed down to every descendant, then rolled up through each ancestor. An ancestor becomes
 * Indeterminate when its children disagree. Double-clicking a row with the left button calls
 * Location on that row's record.
 */
using System;
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using GarneVex.Core;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Extensions;
using System.Drawing;
using System.Linq;

namespace GarneVex.BasePlugin.Classes.BIM
{
    /// <summary>
    /// 简单树形控件
    /// </summary>
    public class BIMTreeList : TreeList
    {
        public BIMTreeList() : base()
        {
            InitTreeView();
        }

        private void InitTreeView()
        {
            var column = Columns.Add();
            column.FieldName = "Name";
            column.Caption = "名称";
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = 0;

            OptionsFind.AllowFindPanel = false;
            Dock = DockStyle.Fill;
            OptionsView.ShowColumns = false;
            OptionsView.ShowIndicator = false;

            OptionsSelection.InvertSelection = true;
            Appearance.FocusedRow.BackColor = Color.Gainsboro;
            OptionsView.ShowVertLines = false;
            OptionsView.ShowHorzLines = false;
            OptionsView.ShowCheckBoxes = true;
            OptionsBehavior.Editable = true;
            OptionsBehavior.AllowExpandOnDblClick = false;
            OptionsMenu.EnableNodeMenu = false;
            // Nodes are keyed by Id, and each node's children come from its record's BIMFeatures
            // list, so the bound objects define the tree shape.
            ChildListFieldName = "BIMFeatures";
            KeyFieldName = "Id";

            OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.RowSelect;
            OptionsSelection.MultiSelect = false;

            // Every check change goes through this handler, which keeps the records and the rest
            // of the tree consistent.
            AfterCheckNode += TreeList_AfterCheckNode;

            this.MouseDoubleClick += _TreeViewList_MouseDoubleClick;
        }

        private void _TreeViewList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                var info = CalcHitInfo(e.Location);
                // Only hits on a row's cell or state image count, so double-clicks on the expand
                // button or empty space do nothing.
                if (info != null && (info.InRowCell || info.InRowStateImage))
                {
                    var node = info.Node;
                    if (node != null)
                    {
                        var data = GetDataRecordByNode(node) as BIMFeature;
                        data?.Location();
                    }
                }
            }
        }

        /// <summary>
        /// Runs as each node is built from the data source, so the record's saved state is shown at
        /// creation. Any error is logged and the node is still returned.
        /// </summary>
        protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner)
        {
            TreeListNode node = base.CreateNode(nodeID, owner);
            try
            {
                var data = GetDataRecordByNode(node) as BIMFeature;
                try
                {
                    if (data != null)
                    {
                        node.CheckState = data.CheckState;
                        // Stores the node on the record so the record can reach its own node.
                        data.TreeListNode = node;
                    }
                }
                catch (Exception ex)
                {
                        VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            }
            catch (Exception ex)
            {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
            }
            return node;
        }

        private void TreeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Assumes every node is bound to a BIMFeature record.
            var data = GetDataRecordByNode(e.Node) as BIMFeature;
            data.CheckState = e.Node.CheckState;

            if (e.Node.Nodes.Count > 0)
                SetChildNodes(e.Node);
            if (e.Node.ParentNode != null)
                SetParentNodeCheck(e.Node.ParentNode);
        }

        /// <summary>
        /// Recursively copies the node's state to each descendant and its record, depth first. For
        /// example, checking a parent also checks all of its grandchildren.
        /// </summary>
        private void SetChildNodes(TreeListNode node)
        {
            node.Nodes.ForEach(o =>
            {
                o.CheckState = node.CheckState;
                BIMFeature data = GetDataRecordByNode(o) as BIMFeature;
                data.CheckState = o.CheckState;
                if (o.Nodes.Count > 0)
                    SetChildNodes(o);
            });
        }

        /// <summary>
        /// Climbs from the given node to the root, recomputing each ancestor from its own children,
        /// so a change at any depth reaches the top.
        /// </summary>
        private void SetParentNodeCheck(TreeListNode parentNode)
        {
            SetNodeCheck(parentNode);
            if (parentNode.ParentNode != null)
                SetParentNodeCheck(parentNode.ParentNode);
        }

        /// <summary>
        /// Worked cases: children Checked and Unchecked give Indeterminate; all Checked gives
        /// Checked; all Unchecked gives Unchecked; any Indeterminate child gives Indeterminate.
        /// </summary>
        private void SetNodeCheck(TreeListNode node)
        {
            var state = node.CheckState;
            BIMFeature data;
            if (node.Nodes.Count > 0)
            {
                bool haveIndeter = node.Nodes.Where(n => n.CheckState == System.Windows.Forms.CheckState.Indeterminate).Any();
                bool haveCheck = node.Nodes.Where(n => n.CheckState == System.Windows.Forms.CheckState.Checked).Any();
                bool haveUncheck = node.Nodes.Where(n => n.CheckState == System.Windows.Forms.CheckState.Unchecked).Any();
                var b = haveCheck & haveUncheck;
                if (b || haveIndeter)
                    state = System.Windows.Forms.CheckState.Indeterminate;
                else
                    state = haveCheck ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            }
            else
            {
                // A leaf has no children that could be partly checked, so an Indeterminate leaf is
                // treated as Checked.
                if (node.CheckState == System.Windows.Forms.CheckState.Indeterminate)
                    state = System.Windows.Forms.CheckState.Checked;
            }
            node.CheckState = state;
            data = GetDataRecordByNode(node) as BIMFeature;
            data.CheckState = node.CheckState;
        }
    }
}
