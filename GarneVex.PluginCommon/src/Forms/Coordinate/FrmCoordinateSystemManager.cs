using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.UserControl.CoordinateControl;

namespace GarneVex.PluginCommon.Forms.Coordinate
{
    /// <summary>
    /// 坐标系管理: lists the coordinate catalogue (CoordinateHelper.coordinates) under "我的坐标系"
    /// (user entries, type other than 0) and "系统坐标系" (type 0, one group per datum). A system entry
    /// is read-only and can only be copied into mine; a user entry can be edited and saved, copied or
    /// deleted. New, copied, saved and deleted entries go to the catalogue database at once.
    /// </summary>
    public class FrmCoordinateSystemManager : XtraFormBase
    {
        private readonly CoordinateSQLData selectedEntity;
        private readonly Control_CoordinateSystemEntity coordSetControl;
        private TreeView treeView;
        private PanelControl panelRight;
        private PanelControl panelButtons;
        private SimpleButton simpleButtonNew;
        private SimpleButton simpleButtonSave;
        private SimpleButton simpleButtonCopy;
        private SimpleButton simpleButtonDelete;
        private SimpleButton simpleButtonClose;
        private TreeNode nodeMine;
        private TreeNode nodeSystem;

        /// <param name="selectedEntity">Entry to select first; null selects the first user entry, else the first system entry.</param>
        public FrmCoordinateSystemManager(CoordinateSQLData selectedEntity = null)
        {
            InitializeComponent();
            this.selectedEntity = selectedEntity;

            coordSetControl = new Control_CoordinateSystemEntity();
            coordSetControl.Dock = DockStyle.Fill;
            panelRight.Controls.Add(coordSetControl);

            Load += FrmCoordinateSystemManager_Load;
        }

        private void FrmCoordinateSystemManager_Load(object sender, EventArgs e)
        {
            InitTree(CoordinateHelper.coordinates);
        }

        private void InitTree(List<CoordinateSQLData> coordinates)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            nodeMine = treeView.Nodes.Add("我的坐标系");
            nodeSystem = treeView.Nodes.Add("系统坐标系");
            var datumNodes = new Dictionary<string, TreeNode>();
            foreach (CoordinateSQLData entity in coordinates ?? new List<CoordinateSQLData>())
            {
                if (entity.type != CoordinateType.Projection)
                {
                    CreateNode(entity, nodeMine);
                    continue;
                }
                // Datum groups appear in the order of their first entry.
                string datum = entity.datum_cn_name ?? "";
                if (!datumNodes.TryGetValue(datum, out TreeNode datumNode))
                {
                    datumNode = nodeSystem.Nodes.Add(datum);
                    datumNodes.Add(datum, datumNode);
                }
                CreateNode(entity, datumNode);
            }
            nodeMine.Expand();
            nodeSystem.Expand();
            treeView.EndUpdate();

            TreeNode first = FindNode(selectedEntity)
                ?? (nodeMine.Nodes.Count > 0 ? nodeMine.Nodes[0] : null)
                ?? (nodeSystem.Nodes.Count > 0 && nodeSystem.Nodes[0].Nodes.Count > 0 ? nodeSystem.Nodes[0].Nodes[0] : null);
            treeView.SelectedNode = first;
            if (first == null)
                ShowEntity(null);
        }

        private TreeNode FindNode(CoordinateSQLData entity)
        {
            if (entity == null)
                return null;
            IEnumerable<TreeNode> all = nodeMine.Nodes.Cast<TreeNode>()
                .Concat(nodeSystem.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()));
            return all.FirstOrDefault(n => (n.Tag as CoordinateSQLData)?.id == entity.id);
        }

        private static string NodeText(CoordinateSQLData entity)
        {
            // Name, then datum, zone and central meridian, e.g. "name (datum | 3度带 | 120)".
            string str = entity.datum_cn_name + " | " + entity.meridian;
            if (!string.IsNullOrWhiteSpace(entity.zone))
                str = entity.datum_cn_name + " | " + entity.zone + "度带 | " + entity.meridian;
            return entity.cn_name + " (" + str + ")";
        }

        private TreeNode CreateNode(CoordinateSQLData entity, TreeNode parent)
        {
            TreeNode node = parent.Nodes.Add(NodeText(entity));
            node.Tag = entity;
            return node;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowEntity(e.Node?.Tag as CoordinateSQLData);
        }

        private void ShowEntity(CoordinateSQLData entity)
        {
            coordSetControl.InitControls(entity);
            bool isMine = entity != null && entity.type != CoordinateType.Projection;
            coordSetControl.readOnly(!isMine);
            simpleButtonSave.Enabled = isMine;
            simpleButtonDelete.Enabled = isMine;
            simpleButtonCopy.Enabled = entity != null;
        }

        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            var node = treeView.SelectedNode;
            var entity = node?.Tag as CoordinateSQLData;
            if (entity == null || entity.type == CoordinateType.Projection)
                return;
            coordSetControl.CurrentCoordinateSqlData.CopyTo(ref entity);
            CoordinateHelper.update(entity);
            node.Tag = entity;
            node.Text = NodeText(entity);
            XtraMessageBox.Show(this, "保存成功！", "提示");
        }

        private void simpleButtonCopy_Click(object sender, EventArgs e)
        {
            var entity = treeView.SelectedNode?.Tag as CoordinateSQLData;
            if (entity == null)
                return;
            // The copy is a user entry with a new id, e.g. "X" becomes "X-副本".
            var newEntity = entity.Clone(true);
            newEntity.type = 1;
            newEntity.cn_name += "-副本";
            CoordinateHelper.insert(newEntity);
            treeView.SelectedNode = CreateNode(newEntity, nodeMine);
        }

        private void simpleButtonNew_Click(object sender, EventArgs e)
        {
            if (CoordinateHelper.coordinates == null || CoordinateHelper.coordinates.Count == 0)
                return;
            // The first catalogue entry is the template of a new user entry.
            var entity = CoordinateHelper.coordinates[0].Clone(true);
            entity.type = 1;
            entity.cn_name = "新建工程坐标系";
            CoordinateHelper.insert(entity);
            treeView.SelectedNode = CreateNode(entity, nodeMine);
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            var node = treeView.SelectedNode;
            var entity = node?.Tag as CoordinateSQLData;
            if (entity == null || entity.type == CoordinateType.Projection)
                return;
            if (XtraMessageBox.Show("是否删除该坐标系？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            node.Remove();
            CoordinateHelper.delete(entity);
            if (!(treeView.SelectedNode?.Tag is CoordinateSQLData))
                ShowEntity(null);
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void treeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && simpleButtonDelete.Enabled)
                simpleButtonDelete_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.treeView = new System.Windows.Forms.TreeView();
            this.panelRight = new DevExpress.XtraEditors.PanelControl();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonNew = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCopy = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(300, 560);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
            // 
            // panelRight
            // 
            this.panelRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Name = "panelRight";
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.simpleButtonNew);
            this.panelButtons.Controls.Add(this.simpleButtonSave);
            this.panelButtons.Controls.Add(this.simpleButtonCopy);
            this.panelButtons.Controls.Add(this.simpleButtonDelete);
            this.panelButtons.Controls.Add(this.simpleButtonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(840, 44);
            SetButton(this.simpleButtonNew, "新建", 10, this.simpleButtonNew_Click);
            SetButton(this.simpleButtonSave, "保存", 105, this.simpleButtonSave_Click);
            SetButton(this.simpleButtonCopy, "复制", 200, this.simpleButtonCopy_Click);
            SetButton(this.simpleButtonDelete, "删除", 295, this.simpleButtonDelete_Click);
            SetButton(this.simpleButtonClose, "关闭", 745, this.simpleButtonClose_Click);
            this.simpleButtonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // FrmCoordinateSystemManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 604);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.panelButtons);
            this.Name = "FrmCoordinateSystemManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "坐标系管理";
            this.ResumeLayout(false);
        }

        private static void SetButton(SimpleButton button, string text, int x, EventHandler click)
        {
            button.Location = new System.Drawing.Point(x, 10);
            button.Size = new System.Drawing.Size(85, 26);
            button.Text = text;
            button.Click += click;
        }
    }
}
