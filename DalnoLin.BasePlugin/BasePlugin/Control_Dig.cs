/*
 * Shows excavation schemes (DigCase) and their pits (DigPit) as a two-level tree beside a 3D
 * globe, and lets the user add, import, draw, select, rename, reorder, copy, cut, paste, export
 * and delete them. The tree's node Tags and each model's Node property link every node to its
 * object both ways, and most handlers read that Tag, call a DigCase, DigPit or DigManager method,
 * update the tree to match, and then call DigManager.SaveLayer. Clicks on the globe pick a pit and
 * focus its node, unless a draw or select action is running. Hover, focus and right-click tools
 * are looked up by the Tag's IDig.Key in dictionaries built once by InitButton. The call order is:
 * constructor, then Load (attaches globe mouse handlers and fills the tree), then Disposed
 * (detaches them).
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using DalnoLin.Frame.Entity.Control.Menu;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.Frame;
using DalnoLin.BasePlugin.Properties;
using System.IO;
using System.Drawing;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin
{
    public partial class Control_Dig : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Globe this panel works with; its Globe gives hit tests, screen-to-scene conversion and
        /// the data manager used to read KML files. Set once in the constructor.
        /// </summary>
        GSOGlobeControl _globeCtl = null;
        /// <summary>
        /// Tree with one root node per DigCase and one child node per DigPit, created in
        /// InitTreeList and placed inside panelControl.
        /// </summary>
        DigTreeList digTree;
        /// <summary>
        /// Buttons shown while the mouse hovers over a node, keyed by the IDig.Key of the node's
        /// Tag; InitButton fills the "case" and "dig" entries, and indexing with a Key that has no
        /// entry throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, List<_FloatMenuButton>> floatButtons = new Dictionary<string, List<_FloatMenuButton>>();
        /// <summary>
        /// Buttons for the focused node, with the same keys as floatButtons but holding separate
        /// CloneControl copies rather than the same instances.
        /// </summary>
        private Dictionary<string, List<_FloatMenuButton>> focuseButtons = new Dictionary<string, List<_FloatMenuButton>>();
        /// <summary>
        /// Context menus by IDig.Key, opened from DigTree_MouseClick on right click.
        /// </summary>
        private Dictionary<string, _ContextMenuStrip> rightButtons = new Dictionary<string, _ContextMenuStrip>();
        /// <summary>
        /// Point of the last globe MouseDown; MouseUp only picks a pit when the release is at
        /// exactly this point, so any drag between press and release leaves the selection alone.
        /// </summary>
        private System.Drawing.Point mouseDownLocation;
        /// <summary>
        /// Kept as a field so CaseStrip_Opening can enable or disable paste each time the case menu
        /// opens.
        /// </summary>
        private _ContextMenuButton digPaste;
        /// <summary>
        /// Pit held by the last copy or cut; with copyOrCut it forms this panel's clipboard. It is
        /// reset after a cut is pasted or when Escape is pressed.
        /// </summary>
        private DigPit copyCutFDigPit;
        /// <summary>
        /// The two values copyOrCut can hold while something is pending.
        /// </summary>
        private const string CopyStr = "copy";
        private const string CutStr = "cut";
        /// <summary>
        /// Null or empty means nothing is pending, and PasteToDigCase then returns at once.
        /// </summary>
        private string copyOrCut;
        /// <summary>
        /// Its check mark is re-read from DigCaseSet.ExcavationOnTerrain each time the case menu
        /// opens.
        /// </summary>
        private _ContextMenuButton digOnTerrain;
        /// <summary>
        /// Enabled only while the focused case has at least one pit.
        /// </summary>
        private _ContextMenuButton clearDig;

        /// <summary>
        /// Only builds the controls, the tree and the button tables; the tree stays empty and the
        /// globe is not hooked until Load runs.
        /// </summary>
        public Control_Dig(GSOGlobeControl globeCtl)
        {
            _globeCtl = globeCtl;
            // Must run before InitTreeList, which adds the tree into the panelControl created
            // here.
            InitializeComponent();
            
            InitTreeList();
            InitButton();
        }

        private void Control_Dig_Load(object sender, EventArgs e)
        {
            // These globe handlers are detached again in Disposed.
            _globeCtl.MouseDown += _globeCtl_MouseDown;
            _globeCtl.MouseUp += _globeCtl_MouseUp;
            InitData();
        }

        /// <summary>
        /// Turns a plain click on the globe into focusing the pit that was hit, and a click
        /// anywhere else into releasing the focused pit.
        /// </summary>
        private void _globeCtl_MouseUp(object sender, MouseEventArgs e)
        {
            // 如果action非空则退出
            if (MouseActionType.ActionType.CurrentAction != null)
                return;

            // Ignored when the mouse moved since MouseDown, when a draw or select is running
            // (isDrawOrSelect), or when the event is not a single click, e.g. the second click of
            // a double click.
            if (e.Location != mouseDownLocation || isDrawOrSelect || e.Clicks != 1)
                return;
            // The hit feature's Name is matched against PitId across the pits of every case; the
            // first match wins.
            var feature = _globeCtl.Globe.HitTestPits(e.X, e.Y);
            if (feature != null)
            {
                var all = DigManager.DigCases.SelectMany(o => o.Digs);
                var select = all.Where(o => o.PitId == feature.Name).FirstOrDefault();
                // A hit that belongs to no listed pit releases the focused pit instead.
                if (select == null)
                {
                    Clear();
                    return;
                }
                // For polygon pits the scene point under the cursor must also lie inside the
                // polygon; a zero point, where no scene position was found, skips this test and
                // keeps the hit.
                if (select.Feature.Geometry is GSOGeoPolygon3D polygon)
                {
                    var pos = _globeCtl.Globe.ScreenToScene(e.X, e.Y);
                    if (!pos.IsZero())
                    {
                        var in3d = GSOMath.IsPointWithinPolygon(pos, polygon, true);
                        if (!in3d)
                        {
                            Clear();
                            return;
                        }
                    }
                }
                // Focusing the node moves the tree selection, and GetFocuse is then called on the
                // pit directly as well.
                digTree.FocusedNode = select.Node;
                select.GetFocuse();
            }
            else if (feature == null)
            {
                // A click on empty globe space releases the focused pit.
                Clear();
            }
        }

        private void _globeCtl_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownLocation = e.Location;
        }

        /// <summary>
        /// Called from Load; cases become root nodes in ascending Index order, so Index decides the
        /// starting tree order, and pits follow the order of each case's Digs list.
        /// </summary>
        public void InitData()
        {
            // 初始化树列表数据
            var cases = DigManager.DigCases.OrderBy(o => o.Index);
            foreach (var d in cases)
            {
                AppendNode(d);
            }
        }

        /// <summary>
        /// The case node is appended first because AppendDigNode uses digCase.Node as the parent;
        /// the case's check state is then derived from its pits.
        /// </summary>
        private void AppendNode(DigCase digCase)
        {
            var node = AppendCaseNode(digCase);
            foreach (var d in digCase.Digs)
            {
                AppendDigNode(d);
            }
            RefreshCheckState(node);
        }

        private TreeListNode AppendDigNode(DigPit dig)
        {
            string name = dig.Name;
            // Node text is cut to 30 characters, the same limit SetEditMaxLength puts on editing;
            // e.g. a 45-character name shows only its first 30. The model keeps the full name.
            if (dig.Name.Length > 30)
            {
                name = dig.Name.Substring(0, 30) ?? "";
            }
            // The node is appended as the last child of the pit's case node, which must already
            // exist; callers that want it on top move it with SetNodeIndex afterwards.
            var node = digTree.AppendNode(new string[] { name }, dig.DigCase.Node);
            // The node's check box starts from the pit's saved DigSet.Checked value.
            node.Checked = dig.DigSet.Checked;
            node.Tag = dig;
            // The state icon is chosen by the object's Key, matching the image lists registered in
            // InitTreeList.
            node.StateImageIndex = digTree.GetNodeImage(dig.Key);
            // Back link from the model to its node, used later by refresh, delete, cut and paste.
            dig.Node = node;
            return node;
        }

        /// <summary>
        /// Same as AppendDigNode but for a root node; it is appended last among the roots, with its
        /// check box from DigCaseSet.Checked.
        /// </summary>
        private TreeListNode AppendCaseNode(DigCase digCase)
        {
            string name = digCase.Name;
            if (digCase.Name.Length > 30)
            {
                name = digCase.Name.Substring(0, 30) ?? "";
            }
            var node = digTree.AppendNode(new string[] { name }, (TreeListNode)null);
            node.Checked = digCase.DigCaseSet.Checked;
            node.Tag = digCase;
            node.StateImageIndex = digTree.GetNodeImage(digCase.Key);
            digCase.Node = node;
            return node;
        }

        /// <summary>
        /// One-shot Layout handler: it waits until the first root row has been laid out, then shows
        /// the focus tool on that node.
        /// </summary>
        private void Control_Dig_Layout(object sender, LayoutEventArgs e)
        {
            if (digTree.Nodes.Count > 0)
            {
                var node = digTree.Nodes[0];
                // RowsInfo only has an entry for the first node once the tree has measured that
                // row; until then the handler stays attached and waits for a later Layout.
                RowInfo info = digTree.ViewInfo.RowsInfo[node];
                if (info != null)
                {
                    // Detached first so that showing the tool, which can itself cause layout, does
                    // not run this again.
                    digTree.Layout -= Control_Dig_Layout;
                    ShowFocusedTool(node);
                }
            }
        }

        /// <summary>
        /// Derives a parent node's tri-state check box from its children and copies the result into
        /// the case's saved setting.
        /// </summary>
        private void RefreshCheckState(TreeListNode node)
        {
            // Nodes with no children, such as pits or a case without pits, keep their current
            // state.
            if (node.Nodes == null || node.Nodes.Count == 0)
                return;

            // Mixed children give Indeterminate; e.g. a case with three pits, two checked, becomes
            // Indeterminate, three checked gives Checked and none gives Unchecked.
            if (node.Nodes.Any(o => !o.Checked) && node.Nodes.Any(o => o.Checked))
            {
                node.CheckState = CheckState.Indeterminate;
            }
            else if (!node.Nodes.Any(o => !o.Checked))
            {
                node.CheckState = CheckState.Checked;
            }
            else if (!node.Nodes.Any(o => o.Checked))
            {
                node.CheckState = CheckState.Unchecked;
            }

            // Only case nodes write back: the node's Checked value goes into DigCaseSet.Checked
            // and UpdateDesc is called on the case.
            var obj = node.Tag as DigCase;
            if (obj != null)
            {
                obj.DigCaseSet.Checked = node.Checked;
                
                obj.UpdateDesc();
            }

        }

        /// <summary>
        /// Builds the hover buttons, focus buttons and context menus once and files them under
        /// "case" and "dig"; every handler below finds its controls through these keys.
        /// </summary>
        private void InitButton()
        {
            //开挖按钮组
            var floatMenus = new List<_FloatMenuButton>();
            var focuseMenus = new List<_FloatMenuButton>();
            _FloatMenuButton BtnDrawDig = new _FloatMenuButton
            {
                index = 1,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "绘制开挖面",
                itemImage = Resources.绘制开挖面
            };
            BtnDrawDig.ItemMouseClick += BtnDrawDig_ItemMouseClick;
            floatMenus.Add(BtnDrawDig);
            // The focus toolbar gets a CloneControl copy, not the same button instance that the
            // hover toolbar uses.
            focuseMenus.Add(BtnDrawDig.CloneControl() as _FloatMenuButton);

            _FloatMenuButton BtnSelectDig = new _FloatMenuButton
            {
                index = 2,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "选择开挖面",
                itemImage = Resources.选择开挖面
            };
            BtnSelectDig.ItemMouseClick += BtnSelectDig_ItemMouseClick;
            floatMenus.Add(BtnSelectDig);
            focuseMenus.Add(BtnSelectDig.CloneControl() as _FloatMenuButton);


            _FloatMenuButton BtnRenameCase = new _FloatMenuButton
            {
                index = 3,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "重命名",
                itemImage = Resources.rename
            };
            BtnRenameCase.ItemMouseClick += BtnRenameCase_ItemMouseClick;
            floatMenus.Add(BtnRenameCase);
            focuseMenus.Add(BtnRenameCase.CloneControl() as _FloatMenuButton);


            _FloatMenuButton BtnDeleteCase = new _FloatMenuButton
            {
                index = 4,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "删除",
                itemImage = Resources.删除
            };

            BtnDeleteCase.ItemMouseClick += BtnDeleteCase_ItemMouseClick;
            floatMenus.Add(BtnDeleteCase);
            focuseMenus.Add(BtnDeleteCase.CloneControl() as _FloatMenuButton);


            // The handlers look these lists up by the node Tag's IDig.Key, so case objects must
            // report "case" for the lookup to succeed.
            floatButtons.Add("case", floatMenus);
            focuseButtons.Add("case", focuseMenus);


            //开挖按钮组
            var digFloatMenus = new List<_FloatMenuButton>();
            var digFocuseMenus = new List<_FloatMenuButton>();
            _FloatMenuButton BtnEditDig = new _FloatMenuButton
            {
                index = 1,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "编辑开挖面",
                itemImage = Resources.编辑
            };
            BtnEditDig.ItemMouseClick += BtnEditDig_ItemMouseClick;
            digFloatMenus.Add(BtnEditDig);
            digFocuseMenus.Add(BtnEditDig.CloneControl() as _FloatMenuButton);


            _FloatMenuButton BtnRenameDig = new _FloatMenuButton
            {
                index = 2,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "重命名",
                itemImage = Resources.rename
            };
            BtnRenameDig.ItemMouseClick += BtnRenameDig_ItemMouseClick;
            digFloatMenus.Add(BtnRenameDig);
            digFocuseMenus.Add(BtnRenameDig.CloneControl() as _FloatMenuButton);


            _FloatMenuButton BtnDeleteDig = new _FloatMenuButton
            {
                index = 3,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "删除",
                itemImage = Resources.删除
            };
            BtnDeleteDig.ItemMouseClick += BtnDeleteDig_ItemMouseClick;
            digFloatMenus.Add(BtnDeleteDig);
            digFocuseMenus.Add(BtnDeleteDig.CloneControl() as _FloatMenuButton);


            // Pit nodes are looked up under "dig", the same key used for the pit state images.
            floatButtons.Add("dig", digFloatMenus);
            focuseButtons.Add("dig", digFocuseMenus);


            //开挖右键菜单
            var digRightMenus = new _ContextMenuStrip
            {
                itemVisible = true,
                itemEnable = true,
            };
            // Pit context menu: copy, cut, save as and delete.
            var digCopy = new _ContextMenuButton
            {
                itemCaption = "复制",
                itemVisible = true,
                itemEnable = true,
            };
            digCopy.ItemMouseClick += DigCopy_ItemMouseClick;
            digRightMenus.addChildItem(digCopy);

            var digCut = new _ContextMenuButton
            {
                itemCaption = "剪切",
                itemVisible = true,
                itemEnable = true,
            };
            digCut.ItemMouseClick += DigCut_ItemMouseClick;
            digRightMenus.addChildItem(digCut);

            var digSave = new _ContextMenuButton
            {
                itemCaption = "另存为",
                itemVisible = true,
                itemEnable = true,
            };
            digSave.ItemMouseClick += DigSave_ItemMouseClick;
            digRightMenus.addChildItem(digSave);
            var digDelete = new _ContextMenuButton
            {
                itemCaption = "删除",
                itemVisible = true,
                itemEnable = true,
            };
            // Delete reuses the hover button's handler; both read the target node from e.Data.
            digDelete.ItemMouseClick += BtnDeleteDig_ItemMouseClick;
            digRightMenus.addChildItem(digDelete);
            rightButtons.Add("dig", digRightMenus);


            // Case context menu; its Opening handler sets the paste, terrain and clear items from
            // the focused case just before the menu shows.
            var caseRightMenus = new _ContextMenuStrip
            {
                itemVisible = true,
                itemEnable = true,
            };
            caseRightMenus.Opening += CaseStrip_Opening;

            digPaste = new _ContextMenuButton
            {
                itemCaption = "粘贴",
                itemVisible = true,
                itemEnable = true,
            };
            digPaste.ItemMouseClick += DigPaste_ItemMouseClick;

            caseRightMenus.addChildItem(digPaste);


            digOnTerrain = new _ContextMenuButton
            {
                itemCaption = "允许开挖地形",
                itemVisible = true,
                itemEnable = true,
            };
            digOnTerrain.ItemMouseClick += DigOnTerrain_ItemMouseClick;
            caseRightMenus.addChildItem(digOnTerrain);
            // The move items act on digTree.FocusedNode rather than e.Data; DigTree_MouseClick
            // focuses the clicked node before it opens the menu, so both refer to the same node.
            var menuMove = new _ContextMenuDropDown()
            {
                itemCaption = "移动",
                itemVisible = true,
                itemEnable = true,
            };
            var digTop = new _ContextMenuButton
            {
                itemCaption = "置顶",
                itemVisible = true,
                itemEnable = true,
            };
            digTop.ItemMouseClick += CasTop_ItemMouseClick;
            menuMove.addChildItem(digTop);


            var digMoveup = new _ContextMenuButton
            {
                itemCaption = "上移",
                itemVisible = true,
                itemEnable = true,
            };
            digMoveup.ItemMouseClick += CasMoveup_ItemMouseClick;
            menuMove.addChildItem(digMoveup);


            var digMoveDown = new _ContextMenuButton
            {
                itemCaption = "下移",
                itemVisible = true,
                itemEnable = true,
            };
            digMoveDown.ItemMouseClick += CasMoveDown_ItemMouseClick;
            menuMove.addChildItem(digMoveDown);
            var digBottom = new _ContextMenuButton
            {
                itemCaption = "置底",
                itemVisible = true,
                itemEnable = true,
            };
            digBottom.ItemMouseClick += CasBottom_ItemMouseClick;
            menuMove.addChildItem(digBottom);
            caseRightMenus.addChildItem(menuMove);
            var digSave2 = new _ContextMenuButton
            {
                itemCaption = "另存为",
                itemVisible = true,
                itemEnable = true,
            };
            digSave2.ItemMouseClick += CasSave_ItemMouseClick;
            caseRightMenus.addChildItem(digSave2);
            caseRightMenus.addChildItem(new _ContextMenuSeparator());
            
            var loadKml = new _ContextMenuButton
            {
                itemCaption = "导入KML",
                itemVisible = true,
                itemEnable = true,
            };
            loadKml.ItemMouseClick += LoadKml_ItemMouseClick;
            caseRightMenus.addChildItem(loadKml);

            clearDig = new _ContextMenuButton
            {
                itemCaption = "清除开挖面",
                itemVisible = true,
                itemEnable = true,
            };
            clearDig.ItemMouseClick += ClearDig_ItemMouseClick;
            caseRightMenus.addChildItem(clearDig);

            rightButtons.Add("case", caseRightMenus);

        }

        /// <summary>
        /// Exports every pit of a case into one KML file chosen by the user, adding a clone of each
        /// pit feature rather than the live feature.
        /// </summary>
        private void CasSave_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            DigCase digCase = node?.Tag as DigCase;
            if (digCase != null)
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Filter = "KML数据(*.kml)|*.kml";
                saveFileDialog.Title = "另存数据";
                saveFileDialog.AddExtension = true;
                // Path.GetFileName drops any directory part of the case name before it is offered
                // as the default file name.
                saveFileDialog.FileName = Path.GetFileName(digCase.Name);
                if (saveFileDialog.ShowDialog() ==  System.Windows.Forms.DialogResult.OK)
                {
                    var localKmlPath = saveFileDialog.FileName;

                    using (var dataManager = new GSODataManager())
                    {
                        // The dataset is opened from the chosen path; a null result ends the
                        // export without writing anything.
                        var resultDataset = dataManager.AddFileDataset(localKmlPath) as GSOFeatureDataset;
                        if (resultDataset != null)
                        {
                            // Pits are added from the last index down to 0, so the file lists them
                            // in the reverse of the Digs order.
                            for(int i= digCase.Digs.Count-1; i>=0; i--)
                            {
                                var dig = digCase.Digs[i];
                                resultDataset.AddFeature(dig.Feature.Clone());
                            }
                            resultDataset.SaveAs(localKmlPath);
                            resultDataset.DataSource.RemoveAllDatasets(); //如果要写入的数据文件正好在全局中被加载过，则后面的导出将会失败
                            // Data sources are dropped before the using block disposes the
                            // manager.
                            dataManager.RemoveAllDataSources();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After a Yes answer, removes every pit of a case from the model and from the tree.
        /// </summary>
        private void ClearDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            DigCase digCase = node?.Tag as DigCase;
            if(digCase != null)
            {
                // A case without pits is left alone and no question is asked.
                if (digCase.Digs.Count > 0)
                {
                    XtraMessageBoxArgs args = MessageArgs.GetYesNo(this, "提示", "是否清除该方案中所有开挖面？", MessageBoxIcon.Exclamation, "是", "否");
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(args);
                    if (result == DialogResult.Yes)
                    {
                        digCase?.Clear();
                        // Clear changes the model; the child nodes are removed separately so the
                        // tree matches it.
                        digCase.Node.Nodes.Clear();
                        DigManager.SaveLayer();
                    }
                }
            }
        }

        /// <summary>
        /// Imports the polygons of a KML file as new pits of the case the menu was opened on.
        /// </summary>
        private void LoadKml_ItemMouseClick(object sender, ControlClickArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog();

            openFile.Filter = "*.kml|*.kml";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                var kmlPath = openFile.FileName;
                // Features are read through the globe's data manager and filtered to 3D polygons;
                // a file with none shows a message and nothing is added.
                var res = _globeCtl.Globe.DataManager.ReadFeatureData(kmlPath);
                
                var polys = DigManager.GetAllGeoPolygon3D(res);
                if (polys.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, "该文件中不包含面要素，请选择其他文件！", "提示");
                    return;
                }

                TreeListNode node = e.Data as TreeListNode;
                DigCase digCase = node?.Tag as DigCase;
                if(digCase != null)
                {
                    // Only unnamed polygons take a number, and the counter moves only for them;
                    // e.g. [named "A", unnamed, unnamed] gives names "A", number 1 and number 2.
                    int i = 1;
                    foreach (var poly in polys)
                    {
                        if (string.IsNullOrEmpty(poly.Name))
                        {
                            poly.Name = string.Format("开挖面{0}", i);
                            i++;
                        }
                        // Each polygon is placed in the case's feature folder of the dig layer
                        // before a DigPit is built on it.
                        DigManager.DigLayer.AddFeatureToFolder(digCase.FeatureFolder, poly);
                        var dig = new DigPit(poly, digCase);
                        // Each polygon goes to index 0 of Digs and its node to index 0 of the
                        // case, so after the loop the file's last polygon is on top in both lists.
                        digCase.Digs.Insert(0, dig);
                        AppendDigNode(dig);
                        digTree.SetNodeIndex(dig.Node, 0);
                    }
                    // The case check state is recomputed once after all pits are added, then the
                    // layer is saved and the case expanded.
                    RefreshCheckState(digCase.Node);
                    DigManager.SaveLayer();
                    digCase.Node.ExpandAll();
                }
            }
        }

        /// <summary>
        /// Moves the focused case to the last root position, in the model through MoveBottom and in
        /// the tree through SetNodeIndex.
        /// </summary>
        private void CasBottom_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = digTree.FocusedNode;
            var index = digTree.GetNodeIndex(node);
            // count is the last root index; e.g. with four cases it is 3, and a case already at 3
            // is left where it is.
            var count = digTree.Nodes.Count - 1;
            if (index == count)
                return;
            var digcase = node.Tag as DigCase;
            if (digcase != null)
            {
                digcase.MoveBottom();
                digTree?.SetNodeIndex(node, count);
            }
        }

        /// <summary>
        /// Moves the focused case one root position down, with the same end check as
        /// CasBottom_ItemMouseClick.
        /// </summary>
        private void CasMoveDown_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = digTree.FocusedNode;
            var index = digTree.GetNodeIndex(node);
            var count = digTree.Nodes.Count - 1;
            if (index == count)
                return;

            var digcase = node.Tag as DigCase;
            if (digcase != null)
            {
                digcase.MoveDown();
                // Tree and model move by one step together so their orders stay aligned.
                digTree?.SetNodeIndex(node, index + 1);
            }

        }

        /// <summary>
        /// Moves the focused case one root position up; index 0 is already the top.
        /// </summary>
        private void CasMoveup_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = digTree.FocusedNode;
            var index = digTree.GetNodeIndex(node);
            if (index <= 0)
                return;

            var digcase = node.Tag as DigCase;
            if (digcase != null)
            {
                digcase.MoveUp();
                digTree.SetNodeIndex(node, index - 1);
            }
        }

        /// <summary>
        /// Moves the focused case to root position 0, model first and then tree.
        /// </summary>
        private void CasTop_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = digTree.FocusedNode;
            var index = digTree.GetNodeIndex(node);
            if (index <= 0)
                return;

            var digcase = node.Tag as DigCase;
            if (digcase != null)
            {
                digcase.MoveTop();
                digTree.SetNodeIndex(node, 0);
            }
        }

        /// <summary>
        /// SetExcavationOnTerrain runs on every click; the menu's check mark is only re-read from
        /// DigCaseSet when the menu next opens.
        /// </summary>
        private void DigOnTerrain_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            DigCase digCase = node?.Tag as DigCase;
            if (digCase != null)
            {
                digCase.SetExcavationOnTerrain();
                DigManager.SaveLayer();
            }
        }

        /// <summary>
        /// Called as the case menu opens; sets the terrain check mark, whether paste is allowed and
        /// whether clear is allowed, all from the focused case.
        /// </summary>
        private void CaseStrip_Opening(object sender, CancelEventArgs e)
        {
            var node = digTree.FocusedNode;
            var digcase = node.Tag as DigCase;
            if (digOnTerrain != null)
                digOnTerrain.itemChecked = digcase.DigCaseSet.ExcavationOnTerrain ? CheckState.Checked : CheckState.Unchecked;
            if (digPaste != null)
            {
                // Paste starts disabled and is enabled by a pending copy, or by a pending cut
                // whose pit sits under a different case than the focused one.
                digPaste.itemEnable = false;
                if (copyCutFDigPit != null)
                {
                    if (!string.IsNullOrEmpty(copyOrCut))
                    {
                        if (copyOrCut == CopyStr)
                        {
                            digPaste.itemEnable = true;
                        }
                        else if (copyOrCut == CutStr)
                        {
                            // A cut whose pit has no parent node, or whose parent is this same
                            // case, leaves paste disabled.
                            if (copyCutFDigPit.Node.ParentNode != null && !copyCutFDigPit.Node.ParentNode.Equals(node))
                            {
                                digPaste.itemEnable = true;
                            }
                        }
                    }
                }
            }
            if (clearDig != null)
                clearDig.itemEnable = digcase.Digs.Count > 0;
        }

        private void DigPaste_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = e.Data as TreeListNode;
            var digCase = node?.Tag as DigCase;
            PasteToDigCase(digCase);
        }

        /// <summary>
        /// Adds a copy of the clipboard pit to the given case; for a cut it then deletes the source
        /// pit, so the net effect is a move.
        /// </summary>
        private void PasteToDigCase(DigCase digCase)
        {
            if (string.IsNullOrEmpty(copyOrCut))
                return;
            if(copyCutFDigPit != null)
            {
                if (digCase != null)
                {
                    // A cut into the case the pit already belongs to would change nothing, so it
                    // is refused.
                    if (digCase == copyCutFDigPit.DigCase && copyOrCut == CutStr)
                    {
                        return;
                    }
                    ///复制操作
                    var dig = copyCutFDigPit;
                    // Paste always makes a new pit over a cloned feature in the target case's
                    // folder, for copy and cut alike.
                    var newfeature = dig.Feature.Clone();
                    DigManager.DigLayer.AddFeatureToFolder(digCase.FeatureFolder, newfeature);
                    var newDig = new DigPit(newfeature, digCase);
                    AppendDigNode(newDig);
                    // The new node is moved to the top and the pit inserted at index 0 of Digs,
                    // keeping tree and list order the same.
                    digTree.SetNodeIndex(newDig.Node, 0);
                    digCase.Digs.Insert(0, newDig);
                    digCase.Node.ExpandAll();
                    // Only a cut removes the source node and deletes the source pit.
                    if (copyOrCut == CutStr)
                    {
                        copyCutFDigPit.Node.Remove();
                        copyCutFDigPit.Delete();
                        // The clipboard is emptied after a cut so the deleted pit cannot be pasted
                        // again; a copy stays pending and can be pasted into several cases.
                        copyOrCut = "";
                        copyCutFDigPit = null;
                    }
                    // The target case's tri-state is refreshed once the new pit is in place.
                    RefreshCheckState(digCase.Node);
                    DigManager.SaveLayer();
                }
            }
        }

        private void DigCut_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = e.Data as TreeListNode;
            CutDigPit(node);
        }

        /// <summary>
        /// Marks a pit for cut; only nodes whose Tag is a DigPit are accepted.
        /// </summary>
        private void CutDigPit(TreeListNode node)
        {
            var digPit = node?.Tag as DigPit;
            if (digPit != null)
            {
                copyCutFDigPit = digPit;
                copyOrCut = CutStr;
                // Gray text marks the pending cut until a copy or Escape clears node colors.
                digTree.SetNodeForeColor(node, Color.Gray);
            }
        }

        private void DigCopy_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = e.Data as TreeListNode;
            CopyDigPit(node);
        }

        /// <summary>
        /// Marks a pit for copy and clears any gray cut marking from the tree.
        /// </summary>
        private void CopyDigPit(TreeListNode node)
        {
            var digPit = node?.Tag as DigPit;
            if (digPit != null)
            {
                copyCutFDigPit = digPit;
                copyOrCut = CopyStr;
                digTree.ClearNodeForeColor();
            }
        }

        /// <summary>
        /// Keyboard shortcuts on the tree: Ctrl+X and Ctrl+C take the focused pit, Ctrl+V pastes
        /// into the focused case, and Escape empties the clipboard.
        /// </summary>
        private void DigTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.X)
            {
                ///剪切
                CutDigPit(digTree.FocusedNode);
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                //copy
                CopyDigPit(digTree.FocusedNode);
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                // Keyboard paste needs a case node focused; with a pit node focused nothing
                // happens.
                var digCase = digTree.FocusedNode?.Tag as DigCase;
                if (digCase != null)
                {
                    PasteToDigCase(digCase);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ///清除
                copyOrCut = "";
                // Escape resets both clipboard fields and removes the gray cut marking.
                copyCutFDigPit = null;
                digTree.ClearNodeForeColor();
            }
        }

        /// <summary>
        /// Exports a single pit to a KML file chosen by the user.
        /// </summary>
        private void DigSave_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            DigPit pit = node?.Tag as DigPit;
            if (pit != null)
            {
                var kmlData = pit.Feature;
                var wasVisible = kmlData.Visible;
                // The pit's feature is made visible before it is cloned, so the exported copy is
                // visible in the KML. The live feature's visibility is restored afterwards.
                kmlData.Visible = true;
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Filter = "KML数据(*.kml)|*.kml";
                saveFileDialog.Title = "另存数据";
                saveFileDialog.AddExtension = true;
                saveFileDialog.FileName = Path.GetFileName(kmlData.Name);
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var localKmlPath = saveFileDialog.FileName;
                    using (var dataManager = new GSODataManager())
                    {
                        var resultDataset = dataManager.AddFileDataset(localKmlPath) as GSOFeatureDataset;
                        if (resultDataset != null)
                        {
                            // A clone of the feature is written, taken while it is still forced
                            // visible.
                            resultDataset.AddFeature(kmlData.Clone());
                            resultDataset.SaveAs(localKmlPath);
                            resultDataset.DataSource.RemoveAllDatasets(); //如果要写入的数据文件正好在全局中被加载过，则后面的导出将会失败
                            dataManager.RemoveAllDataSources();
                        }
                    }
                }
                // Runs whether or not the dialog was confirmed, so a cancelled save still restores
                // the original visibility.
                kmlData.Visible = wasVisible;

            }
        }

        /// <summary>
        /// Deletes a pit after an OK answer; called by both the hover button and the pit context
        /// menu.
        /// </summary>
        private void BtnDeleteDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            DigPit pit = node?.Tag as DigPit;

            if (pit != null)
            {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(this, "确定要删除选中的“" + pit.Name + "”吗？", "提示", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    // The node is removed before the pit's Delete; pit.DigCase is read afterwards
                    // to refresh the parent case's tri-state.
                    node.Remove();
                    pit?.Delete();

                    DigManager.SaveLayer();
                    // The focus tool moves to whichever node the tree focuses after the removal,
                    // and the hover tool is hidden.
                    ShowFocusedTool(digTree.FocusedNode);
                    digTree.HideFloatingTool();

                    RefreshCheckState(pit.DigCase.Node);
                }
            }
        }

        /// <summary>
        /// Starts editing the pit's node text; the change is handled in
        /// DigTree_AfterNodeEditChanged.
        /// </summary>
        private void BtnRenameDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            if (node != null)
            {
                digTree.SetColumnEdit(node);
            }
        }

        /// <summary>
        /// Opens FrmDigPit for the node, shown on the globe control.
        /// </summary>
        private void BtnEditDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            var digPitFrom = new FrmDigPit(node, _globeCtl);
            digPitFrom.FrmShow(_globeCtl);
        }


        /// <summary>
        /// Applies an edited node text as the new name of the case or pit in its Tag.
        /// </summary>
        private void DigTree_AfterNodeEditChanged(object sender, AfterNodeEditChangedArgs e)
        {
            IDig d = e.ListNode.Tag as IDig;
            if (string.IsNullOrEmpty(e.Text))
            {
                // An empty name puts the current name back into column 0 and reopens the editor,
                // so the user has to enter some name.
                e.ListNode.SetValue(0, d.Name);
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "名称不能为空，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                digTree.SetColumnEdit(e.ListNode);
            }
            else
            {
                // Unchanged text skips SetName but still refreshes the focus tool and saves.
                if (e.OldTex != e.Text)
                {
                    if (d == null)
                        return;

                    d.SetName(e.Text);
                }
                ShowFocusedTool(digTree.FocusedNode);
                DigManager.SaveLayer();
            }
        }

        /// <summary>
        /// Keeps typed names free of characters that file names cannot contain.
        /// </summary>
        private void DigTree_EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace and the standard control codes of Ctrl+A (1), Ctrl+C (3), Ctrl+V (22) and
            // Ctrl+X (24) pass through so editing and clipboard keys keep working.
            if (e.KeyChar == '\b' || e.KeyChar == 1 || e.KeyChar == 3 || e.KeyChar == 22 || e.KeyChar == 24)
            {
                return;
            }
            char ch = e.KeyChar;
            var result = IsValidFileNameChar(ch);
            if (!result)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// True when the character is not in Path.GetInvalidFileNameChars; on Windows, for example,
        /// ':' and '?' are rejected.
        /// </summary>
        private bool IsValidFileNameChar(char inputChar)
        {
            char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();
            int index = Array.IndexOf(invalidPathChars, inputChar);
            return index < 0;
        }

        private void BtnRenameCase_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            if (node != null)
            {
                digTree.SetColumnEdit(node);
            }
        }

        /// <summary>
        /// Deletes a case after confirmation, first ending any draw or select action that still
        /// targets it.
        /// </summary>
        private void BtnDeleteCase_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            DigCase digCase = node?.Tag as DigCase;

            if (digCase != null)
            {
                ///检查是否与PPT有关联
                var res = GarneVex.Instance.RunAction(null, "DalnoLin.Edit3DPPT.CtrlAction.OnCheckIsPitSchemesRelativeToPPTPage", digCase.DigCaseSet.Id);
                // RunAction calls a named action with the case's DigCaseSet.Id; only a result
                // equal to a boxed true picks the first prompt, and with either prompt No or
                // Cancel ends the delete.
                if (res != null && res.Equals(true))
                {
                    XtraMessageBoxArgs args = MessageArgs.GetYesNo(this, "提示", "该方案已跟PPT进行关联，是否要清除该方案开挖效果，并将该方案从列表中移除？", MessageBoxIcon.None, "是", "否");
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(args);
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                else
                {
                    XtraMessageBoxArgs args = MessageArgs.GetYesNo(this, "提示", "是否要清除该方案开挖效果，并将该方案从列表中移除？", MessageBoxIcon.None, "是", "否");
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(args);
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // When this case's node is the target of a running draw or select and that
                // action's key is still the current one, the action is cleared, since its end
                // callback would otherwise add the pit to operationCase, the case being deleted.
                if(operationNode != null)
                {
                    if (node.Equals(operationNode))
                    {
                        if (!string.IsNullOrEmpty(operationKeys) && operationKeys == MouseActionType.ActionType.CurrentKey)
                            MouseActionType.ActionType.ClearKeyAndAction();
                    }
                }
                // Tree node first, then the model's Delete, then SaveLayer, then the tools move to
                // the newly focused node.
                node.Remove();
                digCase?.Delete();
                DigManager.SaveLayer();                
                ShowFocusedTool(digTree.FocusedNode);
                digTree.HideFloatingTool();
            }
        }


        #region 开挖面绘制
        /// <summary>
        /// Shared state of a running draw or select: the target case and node, the key AddAction
        /// returned, and a flag that blocks globe picking.
        /// </summary>
        DigCase operationCase;
        TreeListNode operationNode;
        string operationKeys = "";
        bool isDrawOrSelect = false;
        /// <summary>
        /// Starts a polygon drawing action for the case node the button was pressed on.
        /// </summary>
        private void BtnDrawDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TreeListNode node = e.Data as TreeListNode;
            operationNode = node;
            operationCase = operationNode.Tag as DigCase;
            // AddAction gets DrawPolygonEnd as the finish callback and OverAction as the end
            // callback; the returned key is kept for the check in BtnDeleteCase_ItemMouseClick.
            operationKeys = MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolygon, DrawPolygonEnd, OverAction, "单击左键绘制，双击结束");
            isDrawOrSelect = true;

        }

        /// <summary>
        /// 选择一个面开挖
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSelectDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            // Same set-up as drawing, but the finish callback receives the object the user picked.
            TreeListNode node = e.Data as TreeListNode;
            operationNode = node;
            operationCase = operationNode.Tag as DigCase;
            operationKeys = MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, SelectedPolygonEnd, OverAction, "选择一个面进行开挖");
            isDrawOrSelect = true;
        }

        /// <summary>
        /// Resets the action state but leaves operationCase; AddPologonDig clears it itself after a
        /// pit is added.
        /// </summary>
        private void OverAction()
        {
            MouseActionType.ActionType.SetMouseText("");
            operationKeys = "";
            operationNode = null;
            isDrawOrSelect = false;
        }

        private void SelectedPolygonEnd(MouseActionEventArgs obj)
        {
            // The mouse action is ended before the result is checked, so after a pick that is not
            // a polygon the user must press the select button again.
            MouseActionType.ActionType.ClearKeyAndAction();
            var polygon = obj?.Feature?.Geometry as GSOGeoPolygon3D;
            if (polygon != null)
            {
                AddPologonDig(polygon);
            }
            else
            {
                GarneVex.Instance.MainForm.Output("请选择面要素进行开挖，ESC取消选择", InfoType.Warning);
            }
        }

        private void DrawPolygonEnd(MouseActionEventArgs obj)
        {
            MouseActionType.ActionType.ClearKeyAndAction();
            var polygon = obj.Feature.Geometry as GSOGeoPolygon3D;
           // Duplicate vertices of the first ring are dropped before counting; e.g. two clicks
           // give two points and are rejected, while three distinct points are kept.
           List<GSOPoint3d> points = polygon[0].ToArray().Distinct().ToList();
            if (points.Count <= 2) 
            {
                GarneVex.Instance.MainForm.Output("请绘制面要素进行开挖，ESC取消绘制", InfoType.Warning);
                return;
            }
            AddPologonDig(polygon);
        }

        /// <summary>
        /// Turns a drawn or selected polygon into a new pit at the top of the target case; nothing
        /// happens when no case is pending.
        /// </summary>
        private void AddPologonDig(GSOGeoPolygon3D p)
        {
            if (operationCase != null)
            {
               // A clone of the geometry is used, so the picked or drawn feature is not shared
               // with the new pit.
               var geometry = p.Clone() as GSOGeometry;
                GSOFeature feature = new GSOFeature();
                feature.Geometry = geometry;
                // GetName receives the prefix and the names already in this case.
                string newName = DigManager.GetName("坑", operationCase.Digs.Select(o => o.Name).ToList());
                feature.Name = newName;
                // The new feature starts hidden in the layer.
                feature.Visible = false;
                DigManager.DigLayer.AddFeatureToFolder(operationCase.FeatureFolder, feature);
                var pit = new DigPit(feature, operationCase);
                operationCase.Digs.Insert(0,pit);
                AppendDigNode(pit);
                digTree.SetNodeIndex(pit.Node, 0);
                RefreshCheckState(operationCase.Node);
                DigManager.SaveLayer();
                operationCase.Node.ExpandAll();

                // Clearing the target means one button press adds at most one pit.
                operationCase = null;
                operationNode = null;
            }
        }
        #endregion

        #region 树列表事件
        /// <summary>
        /// Creates the tree inside panelControl, hooks its events to the handlers below and
        /// registers one state image list per Key.
        /// </summary>
        private void InitTreeList()
        {
            digTree = new DigTreeList();
            digTree.Dock = DockStyle.Fill;
            panelControl.Controls.Add(digTree);
            digTree.Layout += Control_Dig_Layout;
            digTree.AfterNodeEditChanged += DigTree_AfterNodeEditChanged;
            digTree.AfterNodeFocused += DigTree_AfterNodeFocused;
            digTree.AfterNodeLostFocused += DigTree_AfterNodeLostFocused;
            digTree.AfterNodeOutHover += DigTree_AfterNodeOutHover;
            digTree.AfterNodeInHoverChanged += DigTree_AfterNodeInHoverChanged;
            digTree.AfterCheckNode += DigTree_AfterCheckNode;
            digTree.MouseDoubleClick += DigTree_MouseDoubleClick;
            digTree.MouseClick += DigTree_MouseClick;
            digTree.EditorKeyPress += DigTree_EditorKeyPress;
            digTree.AfterCollapse += DigTree_AfterCollapse;
            digTree.KeyDown += DigTree_KeyDown;
            digTree.SetStateImageList("case", Resources.digCase);
            digTree.SetStateImageList("dig", Resources.digPit);
            digTree.MouseLeave += DigTree_MouseLeave;
            // Editing is capped at 30 characters, the same length node texts are cut to in
            // AppendDigNode and AppendCaseNode.
            digTree.SetEditMaxLength(30);

        }

        /// <summary>
        /// After a collapse the hover tool is hidden and the focus tool is redrawn at the collapsed
        /// node.
        /// </summary>
        private void DigTree_AfterCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            digTree.HideFloatingTool();
            ShowFocusedTool(e.Node);
        }

        /// <summary>
        /// Leaving the tree hides the hover tool and forgets the hover node; Refresh redraws the
        /// tree.
        /// </summary>
        private void DigTree_MouseLeave(object sender, EventArgs e)
        {
            digTree.HideFloatingTool();
            digTree.HoverNode = null;
            digTree.Refresh();
        }

        /// <summary>
        /// 为兼容右键显示列表项特定窗体增加响应右键代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DigTree_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click on a node focuses it first, so later menu handlers can rely on
            // FocusedNode.
            TreeListNode node = digTree.CalcHitInfo(e.Location).Node;
            if (node != null)
            {
                digTree.FocusedNode = node;
                var obj = node.Tag as IDig;
                if (obj is DigPit)
                {
                    (obj as DigPit)?.GetFocuse();
                }
                if (e.Button == MouseButtons.Right)
                {
                    if (obj != null)
                    {
                        // The menu is found by the Tag's Key and given the clicked node as data;
                        // the menu handlers expect a TreeListNode in e.Data.
                        _ContextMenuStrip menuStrip = rightButtons[obj.Key];
                        menuStrip.ClickControl = digTree;
                        menuStrip.data = node;
                        menuStrip.ShowMenuStripToControl(e.Location);
                    }
                }
            }

        }

        /// <summary>
        /// Double-click with the left button calls Poition on the case or pit under the cursor.
        /// </summary>
        private void DigTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeListNode node = digTree.CalcHitInfo(e.Location).Node;
                if (node != null)
                {
                    var obj = node.Tag as IDig;
                    if (obj != null)
                    {
                        obj.Poition();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a check box change into the model, copies it to every child node, saves, and
        /// refreshes the parent's tri-state.
        /// </summary>
        private void DigTree_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            IDig digCase = e.Node.Tag as IDig;
            if (digCase != null)
            {
                digCase.Checked(e.Node.Checked);
            }
            if(e.Node.Nodes != null && e.Node.Nodes.Count > 0)
            {
                // Children follow a case's check box; e.g. unchecking a case with three pits
                // unchecks all three nodes.
                foreach(TreeListNode node in e.Node.Nodes)
                {
                    node.Checked = e.Node.Checked;
                }
            }
            DigManager.SaveLayer();
            // Only pit nodes have a parent, so this refresh runs only when a single pit changed.
            if(e.Node.ParentNode != null)
                RefreshCheckState(e.Node.ParentNode);
        }

        /// <summary>
        /// The focused node already carries the focus tool, so no hover tool is shown on it.
        /// </summary>
        private void DigTree_AfterNodeInHoverChanged(object sender, NodeArgs e)
        {
            if (digTree.FocusedNode == e.ListNode)
                return;

            IDig node = e.ListNode.Tag as IDig;
            if (node != null)
            {
                var button = floatButtons[node.Key].ToArray();
                digTree.ShowFloatingTool(e.ListNode, button);
            }
        }

        /// <summary>
        /// Leaving a node hides its hover tool.
        /// </summary>
        private void DigTree_AfterNodeOutHover(object sender, NodeArgs e)
        {
            digTree.HideFloatingTool();
        }

        /// <summary>
        /// A pit node losing focus calls LostFocuse on its pit.
        /// </summary>
        private void DigTree_AfterNodeLostFocused(object sender, NodeArgs e)
        {
            DigPit pit = e.ListNode?.Tag as DigPit;
            if (pit != null)
            {
                pit.LostFocuse();
            }
        }

        /// <summary>
        /// A node with a Tag gets the focus tool, and a pit node also calls GetFocuse; a node
        /// without a Tag, or none, hides both tools.
        /// </summary>
        private void DigTree_AfterNodeFocused(object sender, NodeArgs e)
        {
            if (e.ListNode?.Tag != null)
            {
                ShowFocusedTool(e.ListNode);
                DigPit pit = e.ListNode?.Tag as DigPit;
                if (pit != null)
                {
                    pit.GetFocuse();
                }
            }
            else
            {
                digTree.HideFocuseTool();
                digTree.HideFloatingTool();
            }
        }

        /// <summary>
        /// A null node is ignored, but a non-null node must carry an IDig Tag, since obj.Key is
        /// read without a check.
        /// </summary>
        private void ShowFocusedTool(TreeListNode node)
        {
            if (node != null)
            {
                IDig obj = node.Tag as IDig;
                var buttons = focuseButtons[obj.Key].ToArray();
                digTree.ShowFocuseTool(node, buttons);
            }
        }
        #endregion

        /// <summary>
        /// Creates a new case through DigManager, appends its root node and opens the editor so the
        /// user names it at once.
        /// </summary>
        private void btn_addPlan_Click(object sender, EventArgs e)
        {
            DigCase digCase = DigManager.AddNewDigCase();
            TreeListNode node = AppendCaseNode(digCase);
            digTree.SetColumnEdit(node);
            ShowFocusedTool(digTree.FocusedNode);
        }

        /// <summary>
        /// Imports a whole KML file as a new case, with its pits, at the end of the tree.
        /// </summary>
        private void btn_loadKml_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog();

            openFile.Filter = "*.kml|*.kml";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                var kmlPath = openFile.FileName;
                var res = _globeCtl.Globe.DataManager.ReadFeatureData(kmlPath);
                // The file is read once through the globe only to check that it holds polygons;
                // AnalysisKml then builds the case from the same path.
                var polys = DigManager.GetAllGeoPolygon3D(res);
                if(polys.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, "该文件中不包含面要素，请选择其他文件！", "提示");
                    return;
                }
                DigCase digCase = DigManager.AnalysisKml(kmlPath);
                // The node is appended before Poition is called on the case.
                AppendNode(digCase);
                digCase.Poition();
                ShowFocusedTool(digTree.FocusedNode);
            }

        }

        /// <summary>
        /// Runs the conversion action with SuccessConvertAction passed as the only element of its
        /// argument array.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            Action<string> action = new Action<string>(SuccessConvertAction);
            OnTonghaoTXT2KmlCtrlAction onTonghaoTXT2KmlCtrlAction = new OnTonghaoTXT2KmlCtrlAction();
            onTonghaoTXT2KmlCtrlAction.Run(new object[] { action });
        }

        /// <summary>
        /// Called with the path of the converted KML; adds the case it describes like
        /// btn_loadKml_Click, but without the polygon check.
        /// </summary>
        public void SuccessConvertAction(string filePath)
        {
            DigCase digCase = DigManager.AnalysisKml(filePath);
            AppendNode(digCase);
            digCase.Poition();
            ShowFocusedTool(digTree.FocusedNode);
        }

#region MouseUp与Dispose的清除处理
        /// <summary>
        /// 将MouseUp的清除事件抽取到该函数解决Dock共用实例问题
        /// </summary>
        public void Clear() 
        {
            // Only a focused pit node is affected; a focused case, or no focused node, does
            // nothing.
            DigPit pit = digTree.FocusedNode?.Tag as DigPit;
            if (pit != null)
            {
                pit.LostFocuse();
            }
        }
        /// <summary>
        /// Dispose部分移交DockpanelControl的OnDisposeControl事件处理
        /// </summary>
        public void Disposed()
        {
            // Releases the focused pit before the globe handlers attached in Load are removed.
            Clear();
            _globeCtl.MouseDown -= _globeCtl_MouseDown;
            _globeCtl.MouseUp -= _globeCtl_MouseUp;
        }
#endregion


    }
}
