/*
 * Shows the pits of the pit layer as a checkable tree under one root node, with a toolbar for
 * creating, configuring and deleting pits and an in-place rename. refreshNode rebuilds the whole
 * tree from the layer's features and caches, for each pit name, a depth and a bottom width offset
 * in dicPolygons. Checking a node toggles visibility: the root acts on the layer and all pits,
 * while a pit node either re-adds its pit with its cached parameters or hides it, and then the
 * tree is rebuilt. Renaming is driven by editorName and nodeOldName across the menu, F2,
 * ShowingEditor, EditorKeyDown and FocusedNodeChanged handlers, and is committed through
 * renameNode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.BasePlugin.Properties;
using DalnoLin.Core;
using TreeNode = System.Windows.Forms.TreeNode;

namespace DalnoLin.BasePlugin
{
    public class Control_PitList : DevExpress.XtraEditors.XtraUserControl
    {

        /// <summary>
        /// Shared by every instance and replaced on each Init; state image 0 marks a pit node and 1
        /// marks the root node.
        /// </summary>
        internal static ImageList imagelist;

        TreeListNode RootNode = null;
        /// <summary>
        /// Maps a pit name to the depth and bottom width offset read in refreshNode; it is cleared
        /// and refilled on every refresh.
        /// </summary>
        Dictionary<string, PitParam> dicPolygons = new Dictionary<string, PitParam>();
        /// <summary>
        /// Holds the name being edited while a rename is armed and is "" otherwise; ShowingEditor
        /// and FocusedNodeChanged both test it.
        /// </summary>
        private string editorName = "";
        /// <summary>
        /// The name the node had before editing began, used to detect an unchanged name and to
        /// revert a rejected one.
        /// </summary>
        private string nodeOldName = "";

        /// <summary>
        /// Resolved through the main form on each access, so nothing is cached in this control.
        /// </summary>
        GSOGlobeControl globe
        {
            get { return GarneVex.Instance.MainForm.GlobeControl; }
        }


        public Control_PitList()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Building the tree is deferred until the control loads, when the designer controls exist.
        /// </summary>
        private void Control_SensorList_Load(object sender, EventArgs e)
        {
            Init();

        }

        /// <summary>
        /// Sets up the state images before the first refreshNode so that the node image indices
        /// resolve.
        /// </summary>
        public void Init()
        {
            imagelist = new ImageList();

            imagelist.ColorDepth = ColorDepth.Depth24Bit;
            imagelist.ImageSize = new Size(16, 16);
            imagelist.Images.Add(Resources.挖坑);
            imagelist.Images.Add(Resources.坑列表);
            treeView1.StateImageList = imagelist;

            refreshNode();
        }

        /// <summary>
        /// Rebuilds the tree from scratch; when isRefreshData is false, the layer is read as it
        /// already stands, without calling PitHelper.InitPit.
        /// </summary>
        public void refreshNode(bool isRefreshData = true)
        {
            if (isRefreshData)
                PitHelper.InitPit();

            //清空
            treeView1.Nodes.Clear();
            dicPolygons.Clear();
            //创建根节点
            RootNode = treeView1.AppendNode(new object[] { "坑列表" }, -1);
            RootNode.Checked = false;
            RootNode.StateImageIndex = 1;

            // With no pit layer, the tree holds only the unchecked root.
            GSOFeatures features = PitHelper.PitLayer?.GetAllFeatures();
            if (features != null)
            {
                // Walks the features from last to first, so the nodes appear in reverse layer
                // order.
                for (int i = features.Length - 1; i >= 0; i--)
                {
                    GSOFeature item = features[i];
                    // Only 3D polygon features become pit nodes; anything else in the layer is
                    // skipped.
                    if (item == null || item.Geometry == null || item.Geometry.Type != GSOGeoType.GSOGeoPolygon3D)
                        continue;
                    TreeListNode node = treeView1.AppendNode(new string[] { item.Name }, RootNode);
                    node.Tag = item;
                    node.Checked = item.Visible;
                    node.StateImageIndex = 0;
                    // The root ends up checked if at least one pit is visible.
                    if (node.Checked)
                    {
                        RootNode.Checked = true;
                    }

                    // When two features share a name, only the first one met in this reverse walk
                    // supplies the cached parameters.
                    if (!dicPolygons.ContainsKey(item.Name))
                    {
                        double pitDepth = 0;
                        double pitWidthDiffBottom = 0;
                        // User-defined fields 3, 4 and 5 are read as numbers: 3 is the depth, and
                        // half the gap from 4 to 5 is the bottom offset; for example, 4 = "2" and
                        // 5 = "6" give (6 - 2) / 2 = 2.
                        if (item.GetUserDefine(3) != null && item.GetUserDefine(3) != "")
                        {
                            pitWidthDiffBottom = (Convert.ToDouble(item.GetUserDefine(5)) - Convert.ToDouble(item.GetUserDefine(4))) / 2;
                            pitDepth = Convert.ToDouble(item.GetUserDefine(3));
                        }
                        else
                        {
                            // A pit without field 3 takes the current global dig settings.
                            pitWidthDiffBottom = PitInfo.dDigPitBottomDiffWidth;
                            pitDepth = PitInfo.dDigPitValue;
                        }
                        dicPolygons.Add(item.Name, new PitParam(pitDepth, pitWidthDiffBottom));
                    }
                }
            }
            // Tagging the root with the layer lets AfterCheckNode tell the root apart from pit
            // nodes.
            RootNode.Tag = PitHelper.PitLayer;
            RootNode.Expanded = true;
        }

        private void btn_ref_ItemClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            refreshNode();
            Cursor = Cursors.Default;
        }

        //双击定位对象
        private void TreeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {

                if (e.Button == MouseButtons.Left)
                {
                    // Hit-tests the click point to find the node under the cursor.
                    TreeListNode node = treeView1.CalcHitInfo(e.Location).Node;
                    if (node.Tag is GSOLayer)
                    {

                    }
                    else if (node.Tag is GSOFeature)
                    {
                        GSOFeature item = node.Tag as GSOFeature;
                        if (item.Geometry.Type == GSOGeoType.GSOGeoPolygon3D)
                        {
                            Utility.flyToLayerOrTerrain(globe, item.Geometry.Bounds);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the handler is logged, not shown to the user.
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Applies a check change to the globe, then rebuilds the tree, so every node object taken
        /// before the refreshNode call is stale afterwards.
        /// </summary>
        private void treeView1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            TreeListNode node = e.Node;
            if (node == null)
                return;

            // The root toggles the layer's visibility and shows or hides all pits together.
            if (node.Tag is GSOLayer)
            {
                (node.Tag as GSOLayer).Visible = node.Checked;
                if (node.Checked)
                {
                    PitHelper.DisplayAllPits();
                }
                else
                {
                    PitHelper.HideAllPits();
                }

            }
            else if (node.Tag is GSOFeature)
            {
                GSOFeature item = node.Tag as GSOFeature;
                item.Visible = node.Checked;
                // Flags the feature's style as modified after its visibility changes.
                item.MarkModifyFlag(EnumModifyFlag.Style);
                if (node.Checked)
                {
                    // Writes the cached values into the shared PitInfo settings before AddPit;
                    // they stay there afterwards, so later pits use them too.
                    if (dicPolygons.ContainsKey(item.Name))
                    {
                        PitInfo.bDigPitByDepth = true;
                        PitInfo.dDigPitValue = dicPolygons[item.Name].PitDepth;
                        // Bottom width is twice the cached offset plus the line width; offset 2
                        // and line width 3 give 2 * 2 + 3 = 7.
                        PitInfo.dDigPitWidthAlongLineBottom = dicPolygons[item.Name].WidthDiffBottom * 2 + PitInfo.dDigPitWidthAlongLine;

                    }
                    
                    PitHelper.AddPit((node.Tag as GSOFeature).Geometry as GSOGeoPolygon3D, false, false);
                    PitHelper.SaveAllPits();
                }
                else
                {
                    // Hides the pit by the node's display text, which is the feature name.
                    PitHelper.HidePit(node.GetDisplayText(0), false, false);
                }
            }
            globe.ImmediatelyRefresh();
            globe.Refresh();
            refreshNode();
        }

        private void TvLayersOnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node.Focused)
            {

            }
        }

        private void toolStripButtonAddPitByLine_Click(object sender, EventArgs e)
        {
            // Each tool button creates a fresh action and runs it; none of these handlers
            // refreshes the list itself.
            OnPitWithLineCtrlAction action = new OnPitWithLineCtrlAction();
            action.Run();
        }
        private void toolStripButtonAddPitByLineSelect_Click(object sender, EventArgs e)
        {
            OnPitWithExistingLineCtrlAction action = new OnPitWithExistingLineCtrlAction();
            action.Run();
        }
        private void toolStripButtonAddPitByPolygon_Click(object sender, EventArgs e)
        {
            OnPitWithPolygonCtrlAction action = new OnPitWithPolygonCtrlAction();
            action.Run();
        }

        private void toolStripButtonSetting_Click(object sender, EventArgs e)
        {
            OnPitOptionCtrlAction action = new OnPitOptionCtrlAction();
            action.Run();
        }

        private void toolStripButtonDeleteSelect_Click(object sender, EventArgs e)
        {
            // Only a focused pit node can be deleted; the root or an empty focus gets a prompt
            // instead.
            TreeListNode node = treeView1.FocusedNode;
            if (node == null || !(node.Tag is GSOFeature))
            {
                XtraMessageBox.Show("请先选中要删除的坑！", "提示");
                return;
            }
            string keyName = node.GetDisplayText(0);
            if (XtraMessageBox.Show($"确定要删除选中的坑[{keyName}]吗？", "",MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Deletes the pit by its display name and removes just that node, so dicPolygons
                // keeps the entry until the next refreshNode.
                PitHelper.DeletePit(keyName, true, true);
                node.Remove();
            }

        }

        private void toolStripButtonDeleteAll_Click(object sender, EventArgs e)
        {
            OnClearAllPitCtrlAction action = new OnClearAllPitCtrlAction();
            action.Run();
        }

        private void treeView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeListHitInfo hitInfo = treeView1.CalcHitInfo(e.Location);
                if (hitInfo == null || hitInfo.Node == null)
                    return;

                // Focuses the right-clicked node first, so the rename command acts on it; the menu
                // opens only for pit nodes.
                treeView1.FocusedNode = hitInfo.Node;

                if (hitInfo.Node.Tag is GSOFeature)
                {
                    popupMenu2.ShowPopup(Control.MousePosition);
                }
            }
        }

        //重命名
        private void barButtonItemRename_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Arms a rename by recording the current name in both fields and unlocking editing;
            // the same steps run for F2.
            TreeListNode node = treeView1.FocusedNode;
            if (node.Tag is GSOFeature)
            {
                editorName = node.GetValue(0).ToString();
                nodeOldName = editorName;
                treeView1.OptionsBehavior.ReadOnly = false;
                treeView1.OptionsBehavior.Editable = true;
                treeView1.ShowEditor();
            }
        }
        //修改名称
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    TreeListNode node = treeView1.FocusedNode;
                    if (node.Tag is GSOFeature)
                    {
                        editorName = node.GetValue(0).ToString();
                        nodeOldName = editorName;
                        treeView1.OptionsBehavior.ReadOnly = false;
                        treeView1.OptionsBehavior.Editable = true;
                        treeView1.ShowEditor();
                    }
                    break;
            }
        }
        //编辑时
        private void treeView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraTreeList.TreeList f = sender as DevExpress.XtraTreeList.TreeList;

            if (f != null && f.FocusedNode != null)
            {
                TreeListNode node = f.FocusedNode;

                // Lets the editor open only on a cell whose value equals editorName, so with no
                // armed rename ("" against a non-empty name) editing is refused.
                e.Cancel = !node.GetValue(0).ToString().Equals(editorName);
            }
        }

        //获取编辑的新名称
        private void treeView1_EditorKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {

                case Keys.Return:

                    // editorName is cleared before CloseEditor, so the FocusedNodeChanged handler
                    // does not run a second renameNode for this edit.
                    editorName = "";
                    treeView1.CloseEditor();
                    renameNode(treeView1.FocusedNode);
                    break;
                default:
                    break;
            }
        }
        //node失去焦点事件
        private void treeView1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Leaving a node while a rename is still armed commits the edit on the node just left.
            if (editorName != "")
            {
                renameNode(e.OldNode);
            }
        }

        /// <summary>
        /// Commits the node's edited text as the pit's new name; an unchanged name only ends the
        /// edit and relocks the tree.
        /// </summary>
        private void renameNode(TreeListNode node)
        {
            if (node != null && node.Tag is GSOFeature)
            {
                string name = node.GetValue(0).ToString();
                if (nodeOldName.Equals(name))
                {
                    editorName = "";
                    nodeOldName = "";
                    treeView1.OptionsBehavior.ReadOnly = true;
                    treeView1.OptionsBehavior.Editable = false;
                    return;
                }

                // A false result from RenamePit is reported as a duplicate name; the cell reverts
                // to the old name, and editing stays unlocked with editorName re-armed, so the
                // next renameNode call sees an unchanged name and resets.
                if (!PitHelper.RenamePit(nodeOldName, name))
                {
                    //如果坑名称已在列表中
                    XtraMessageBox.Show($"坑名称[{name}]已存在！", "提示");

                    //设置回原来的名称
                    node.SetValue(0, nodeOldName);
                    editorName = nodeOldName;
                }
                else
                {
                    editorName = "";
                    nodeOldName = "";
                    treeView1.OptionsBehavior.ReadOnly = true;
                    treeView1.OptionsBehavior.Editable = false;
                    (node.Tag as GSOFeature).Name = name;
                    (node.Tag as GSOFeature).Geometry.Name = name;

                    
                    // The description uses the pit's own depth from field 3 when it is set,
                    // otherwise the global depth.
                    double pitDepth = PitInfo.dDigPitValue;
                    if ((node.Tag as GSOFeature).GetUserDefine(3) != null && (node.Tag as GSOFeature).GetUserDefine(3) != "")
                    {
                        pitDepth = Convert.ToDouble((node.Tag as GSOFeature).GetUserDefine(3));
                    }

                    (node.Tag as GSOFeature).Description = PitHelper.SetDescription(name, pitDepth);

                    // Saves all pits so that the new name, geometry name and description are
                    // written.
                    PitHelper.SaveAllPits();
                }
            }
        }

        private void toolStripButtonAddPitBySelectPolygon_Click(object sender, EventArgs e)
        {
            OnPitWithExistingPolygonCtrlAction action = new OnPitWithExistingPolygonCtrlAction();
            action.Run();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only when disposing explicitly, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tree, toolbar, bar manager and rename popup, and hooks up every event
        /// handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeView1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonAddPitByLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddPitByLineSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddPitByPolygon = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddPitBySelectPolygon = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_ref = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDeleteSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteAll = new System.Windows.Forms.ToolStripButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barButtonItemRename = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(128, 205, 230, 247);
            this.treeView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeView1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 33);
            this.treeView1.Name = "treeView1";
            this.treeView1.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeView1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeView1.OptionsBehavior.Editable = false;
            this.treeView1.OptionsBehavior.ReadOnly = true;
            this.treeView1.OptionsMenu.ShowExpandCollapseItems = false;
            this.treeView1.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.treeView1.OptionsView.ShowColumns = false;
            this.treeView1.OptionsView.ShowHorzLines = false;
            this.treeView1.OptionsView.ShowIndicator = false;
            this.treeView1.OptionsView.ShowVertLines = false;
            this.treeView1.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
            this.treeView1.Size = new System.Drawing.Size(285, 581);
            this.treeView1.TabIndex = 4;
            this.treeView1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeView1_AfterCheckNode);
            this.treeView1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeView1_FocusedNodeChanged);
            this.treeView1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TvLayersOnCustomDrawNodeCell);
            this.treeView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeView1_ShowingEditor);
            this.treeView1.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_EditorKeyDown);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseClick);
            this.treeView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeView1_MouseDoubleClick);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAddPitByLine,
            this.toolStripButtonAddPitByLineSelect,
            this.toolStripButtonAddPitByPolygon,
            this.toolStripButtonAddPitBySelectPolygon,
            this.toolStripSeparator2,
            this.btn_ref,
            this.toolStripButtonSetting,
            this.toolStripSeparator3,
            this.toolStripButtonDeleteSelect,
            this.toolStripButtonDeleteAll});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(285, 33);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonAddPitByLine
            // 
            this.toolStripButtonAddPitByLine.AutoSize = false;
            this.toolStripButtonAddPitByLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddPitByLine.Image = Resources.沿线挖坑2;
            this.toolStripButtonAddPitByLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddPitByLine.Name = "toolStripButtonAddPitByLine";
            this.toolStripButtonAddPitByLine.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripButtonAddPitByLine.Size = new System.Drawing.Size(30, 30);
            this.toolStripButtonAddPitByLine.Text = "沿线挖坑";
            this.toolStripButtonAddPitByLine.ToolTipText = "绘制线，沿线挖坑";
            this.toolStripButtonAddPitByLine.Click += new System.EventHandler(this.toolStripButtonAddPitByLine_Click);
            // 
            // toolStripButtonAddPitByLineSelect
            // 
            this.toolStripButtonAddPitByLineSelect.AutoSize = false;
            this.toolStripButtonAddPitByLineSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddPitByLineSelect.Image = Resources.选中线挖坑1;
            this.toolStripButtonAddPitByLineSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddPitByLineSelect.Name = "toolStripButtonAddPitByLineSelect";
            this.toolStripButtonAddPitByLineSelect.Size = new System.Drawing.Size(30, 30);
            this.toolStripButtonAddPitByLineSelect.Text = "选中线挖坑";
            this.toolStripButtonAddPitByLineSelect.ToolTipText = "选中已绘制的线，沿线挖坑";
            this.toolStripButtonAddPitByLineSelect.Click += new System.EventHandler(this.toolStripButtonAddPitByLineSelect_Click);
            // 
            // toolStripButtonAddPitByPolygon
            // 
            this.toolStripButtonAddPitByPolygon.AutoSize = false;
            this.toolStripButtonAddPitByPolygon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddPitByPolygon.Image = Resources.多边形挖坑2;
            this.toolStripButtonAddPitByPolygon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddPitByPolygon.Name = "toolStripButtonAddPitByPolygon";
            this.toolStripButtonAddPitByPolygon.Size = new System.Drawing.Size(30, 30);
            this.toolStripButtonAddPitByPolygon.Text = "多边形挖坑";
            this.toolStripButtonAddPitByPolygon.ToolTipText = "绘制多边形，沿多边形挖坑";
            this.toolStripButtonAddPitByPolygon.Click += new System.EventHandler(this.toolStripButtonAddPitByPolygon_Click);
            // 
            // toolStripButtonAddPitBySelectPolygon
            // 
            this.toolStripButtonAddPitBySelectPolygon.AutoSize = false;
            this.toolStripButtonAddPitBySelectPolygon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddPitBySelectPolygon.Image = Resources.多边形挖坑2;
            this.toolStripButtonAddPitBySelectPolygon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddPitBySelectPolygon.Name = "toolStripButtonAddPitBySelectPolygon";
            this.toolStripButtonAddPitBySelectPolygon.Size = new System.Drawing.Size(30, 30);
            this.toolStripButtonAddPitBySelectPolygon.Text = "选择已有多边形挖坑";
            this.toolStripButtonAddPitBySelectPolygon.Click += new System.EventHandler(this.toolStripButtonAddPitBySelectPolygon_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // btn_ref
            // 
            this.btn_ref.AutoSize = false;
            this.btn_ref.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ref.Image = Resources._ref;
            this.btn_ref.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_ref.Name = "btn_ref";
            this.btn_ref.Size = new System.Drawing.Size(30, 30);
            this.btn_ref.Text = "刷新坑列表";
            this.btn_ref.ToolTipText = "刷新坑列表";
            this.btn_ref.Click += new System.EventHandler(this.btn_ref_ItemClick);
            // 
            // toolStripButtonSetting
            // 
            this.toolStripButtonSetting.AutoSize = false;
            this.toolStripButtonSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSetting.Image = Resources.挖坑设置;
            this.toolStripButtonSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSetting.Name = "toolStripButtonSetting";
            this.toolStripButtonSetting.Size = new System.Drawing.Size(30, 30);
            this.toolStripButtonSetting.Text = "挖坑参数设置";
            this.toolStripButtonSetting.Click += new System.EventHandler(this.toolStripButtonSetting_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 33);
            // 
            // toolStripButtonDeleteSelect
            // 
            this.toolStripButtonDeleteSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteSelect.Image = Resources.清除最后一个挖坑;
            this.toolStripButtonDeleteSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteSelect.Name = "toolStripButtonDeleteSelect";
            this.toolStripButtonDeleteSelect.Size = new System.Drawing.Size(23, 30);
            this.toolStripButtonDeleteSelect.Text = "清除选中坑";
            this.toolStripButtonDeleteSelect.Click += new System.EventHandler(this.toolStripButtonDeleteSelect_Click);
            // 
            // toolStripButtonDeleteAll
            // 
            this.toolStripButtonDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteAll.Image = Resources.清除所有挖坑;
            this.toolStripButtonDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteAll.Name = "toolStripButtonDeleteAll";
            this.toolStripButtonDeleteAll.Size = new System.Drawing.Size(23, 30);
            this.toolStripButtonDeleteAll.Text = "清除所有坑";
            this.toolStripButtonDeleteAll.Click += new System.EventHandler(this.toolStripButtonDeleteAll_Click);
            // 
            // barManager1
            // 
            this.barManager1.DockingEnabled = false;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemRename});
            this.barManager1.MaxItemId = 2;
            this.barManager1.OptionsLayout.AllowAddNewItems = false;
            this.barManager1.PopupMenuAlignment = DevExpress.XtraBars.PopupMenuAlignment.Left;
            this.barManager1.ShowFullMenus = true;
            // 
            // barButtonItemRename
            // 
            this.barButtonItemRename.Caption = "重命名";
            this.barButtonItemRename.Id = 0;
            this.barButtonItemRename.Name = "barButtonItemRename";
            this.barButtonItemRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRename_ItemClick);
            // 
            // popupMenu2
            // 
            this.popupMenu2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRename)});
            this.popupMenu2.Manager = this.barManager1;
            this.popupMenu2.Name = "popupMenu2";
            // 
            // Control_PitList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Control_PitList";
            this.Size = new System.Drawing.Size(285, 614);
            this.Load += new System.EventHandler(this.Control_SensorList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraTreeList.TreeList treeView1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btn_ref;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddPitByLine;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddPitByPolygon;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddPitByLineSelect;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteSelect;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRename;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddPitBySelectPolygon;
    }

    /// <summary>
    /// Holds one pit's depth and bottom width offset, as cached in dicPolygons by refreshNode.
    /// </summary>
    class PitParam
    {
        public PitParam()
        { }
        public PitParam(double pitDepth, double widthDiffBottom)
        {
            PitDepth = pitDepth;
            WidthDiffBottom = widthDiffBottom;
        }
        public double PitDepth { get; set; }
        public double WidthDiffBottom { get; set; }
    }
}
