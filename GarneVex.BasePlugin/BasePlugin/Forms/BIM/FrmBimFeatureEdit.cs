// The element editor of a BIM book node, missing from the tree (BIMBookCefCallback opens it): the node's building
// elements as a check-box tree; checking shows or hides them, a double click flies to one, and OK hands the
// choice back to the caller.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarneVex.BasePlugin.Classes.BIM;
using GarneVex.Controls.FormBase;

namespace GarneVex.BasePlugin.Forms.BIM
{
    public class FrmBimFeatureEdit : XtraFormBase
    {
        private readonly List<BIMFeature> _features;
        private readonly Action _confirmed;
        private readonly TreeList _tree = new TreeList();
        private readonly SimpleButton _btnOk = new SimpleButton();
        private readonly SimpleButton _btnCancel = new SimpleButton();

        /// <summary>
        /// features are the top elements (each holding its children); confirmed runs when OK is pressed.
        /// </summary>
        public FrmBimFeatureEdit(List<BIMFeature> features, Action confirmed)
        {
            _features = features ?? new List<BIMFeature>();
            _confirmed = confirmed;

            Text = "构件显隐";
            ClientSize = new Size(360, 480);

            var column = _tree.Columns.Add();
            column.FieldName = "Name";
            column.Caption = "名称";
            column.Visible = true;
            column.VisibleIndex = 0;
            column.OptionsColumn.AllowEdit = false;
            _tree.OptionsView.ShowColumns = false;
            _tree.OptionsView.ShowCheckBoxes = true;
            _tree.OptionsBehavior.AllowRecursiveNodeChecking = true;
            _tree.Dock = DockStyle.Fill;
            _tree.AfterCheckNode += Tree_AfterCheckNode;
            _tree.MouseDoubleClick += Tree_MouseDoubleClick;

            _btnOk.Text = "确定";

            _btnOk.Size = new Size(75, 26);
            _btnOk.Click += BtnOk_Click;
            _btnCancel.Text = "取消";
            _btnCancel.Size = new Size(75, 26);
            _btnCancel.Click += (s, e) => Close();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            buttons.Controls.Add(_btnCancel);
            buttons.Controls.Add(_btnOk);

            Controls.Add(_tree);
            Controls.Add(buttons);
            LoadFeatures();
        }

        private void LoadFeatures()
        {
            _tree.BeginUnboundLoad();
            foreach (BIMFeature feature in _features)
            {
                AddNode(feature, null);
            }
            _tree.EndUnboundLoad();
        }

        private void AddNode(BIMFeature feature, TreeListNode parent)
        {
            TreeListNode node = _tree.AppendNode(new object[] { feature.Name }, parent, feature);
            node.CheckState = feature.CheckState;
            feature.TreeListNode = node;
            foreach (BIMFeature child in feature.BIMFeatures)
            {
                AddNode(child, node);
            }
        }

        /// <summary>
        /// The tree checks the children and parents of a clicked node itself; every element then takes its
        /// node's state, which shows or hides it.
        /// </summary>
        private void Tree_AfterCheckNode(object sender, NodeEventArgs e)
        {
            foreach (BIMFeature feature in _features)
            {
                SyncFromNode(feature);
            }
        }

        private static void SyncFromNode(BIMFeature feature)
        {
            if (feature.TreeListNode != null)
            {
                feature.CheckState = feature.TreeListNode.CheckState;
            }
            foreach (BIMFeature child in feature.BIMFeatures)
            {
                SyncFromNode(child);
            }
        }

        private void Tree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var feature = _tree.CalcHitInfo(e.Location).Node?.Tag as BIMFeature;
            if (feature?.BoundingBoxe != null && feature.BoundingBoxe.Count >= 6 && feature.TilesLayer != null)
            {
                feature.Location();
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            _confirmed?.Invoke();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
