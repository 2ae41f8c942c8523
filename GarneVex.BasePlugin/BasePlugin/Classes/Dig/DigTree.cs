/*
 * Shows excavation cases (TxDigCase) and their pits (TxDigPit) as a tree, and drives editing them
 * from floating buttons, right-click menus and keyboard shortcuts. InitButton builds the buttons
 * and menus once, keyed "case" and "dig", and each node picks its set through its FloatMenuKey or
 * StripMenuKey. Copy, cut and paste share one clipboard, copyCutFDigPit plus copyOrCut, which the
 * shortcuts, the menu handlers and CaseStrip_Opening all read or write. Draw and select start a
 * globe mouse action and store the target case in operationCase until the callback or OverAction
 * runs. Almost every change ends with TxDigManager.SaveDigLayer() so the layer is persisted right
 * away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Frame;
using GarneVex.Frame.Entity.Control.Menu;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene;
using GarneVex.BasePlugin.Properties;
using GarneVex.BasePlugin.Forms;

namespace GarneVex.BasePlugin.Classes.Dig
{
    public class DigTree : _TreeViewList
    {
        /// <summary>
        /// Read from the main form on every access, so it always returns whatever GlobeControl the
        /// main form holds at call time.
        /// </summary>
        private GarneVex.Core.Scene.TxSceneControl _globeCtl
        {
            get { return VelviVio.Instance.MainForm.GlobeControl; }
        }
        #region 字段
        /// <summary>
        /// The pit held by the last copy or cut, or null when nothing is held; it only has meaning
        /// together with copyOrCut.
        /// </summary>
        TxDigPit copyCutFDigPit;
        const string CopyStr = "copy";
        const string CutStr = "cut";
        /// <summary>
        /// Holds CopyStr or CutStr while a pit is held. It is null before any copy and "" after
        /// Escape or a finished cut-paste, and both of those count as empty in the IsNullOrEmpty
        /// checks.
        /// </summary>
        string copyOrCut;
        /// <summary>
        /// Filled once in InitButton under "case" and "dig". GetFloatMenus indexes it directly, so
        /// a node whose FloatMenuKey is not one of these keys throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, List<_FloatMenuButton>> floatButtons = new Dictionary<string, List<_FloatMenuButton>>();
        /// <summary>
        /// Context menus keyed like floatButtons. OneNodeClick indexes this by the node's
        /// StripMenuKey with no fallback.
        /// </summary>
        Dictionary<string, _ContextMenuStrip> rightButtons = new Dictionary<string, _ContextMenuStrip>();

        /// <summary>
        /// Kept as fields so CaseStrip_Opening can update the paste button's enabled state each
        /// time the case menu opens.
        /// </summary>
        private _ContextMenuButton digPaste;
        /// <summary>
        /// Its checked mark is refreshed from the case's DigCaseSet in CaseStrip_Opening.
        /// </summary>
        private _ContextMenuButton digOnTerrain;
        private _ContextMenuButton clearDig;

        /// <summary>
        /// 方案操作的方案
        /// </summary>
        TxDigCase operationCase;
        #endregion

        #region 构造函数
        /// <summary>
        /// Single selection only, and right-click does not select by itself, because OneNodeClick
        /// focuses the hit node itself. InitButton must run here, before any node asks for its
        /// menus.
        /// </summary>
        public DigTree()
        {
            this.AllowDrop = false;
            this.OptionsSelection.MultiSelect = false;
            this.OptionsSelection.SelectNodesOnRightClick = false;
            // Ending a caption edit and changing a check box both persist the dig layer.
            HiddenEditor += _TreeViewList_HiddenEditor;
            AfterCheckNode += DigTree_AfterCheckNode;
            this.KeyDown += DigTree_KeyDown;
            InitButton();
        }

        #endregion

        #region 方法
        /// <summary>
        /// 设置结点及子节点状态
        /// </summary>
        /// <param name="node"></param>
        public override void SetTxNodeState(ITxNode node)
        {
            // Derives the node's state from its direct children only, with no recursion and no
            // update of its parent. For example, children Checked and Unchecked give
            // Indeterminate. Any Indeterminate child gives Indeterminate. All Checked gives
            // Checked, and all Unchecked gives Unchecked.
            if (node != null)
            {
                NodeCheckState state = NodeCheckState.Unchecked;
                if (node.TxNodes.Count > 0)
                {
                    bool check = node.TxNodes.Where(n => n.TxCheckState == NodeCheckState.Checked).Any();
                    bool uncheck = node.TxNodes.Where(n => n.TxCheckState == NodeCheckState.Unchecked).Any();
                    bool unshow = node.TxNodes.Where(n => n.TxCheckState == NodeCheckState.Indeterminate).Any();
                    bool horizontalunchecl = check & uncheck;

                    // A mix of checked and unchecked children, or any child that is itself
                    // Indeterminate, makes the parent Indeterminate.
                    if (horizontalunchecl || unshow)
                        state = NodeCheckState.Indeterminate;
                    else
                        state = check ? NodeCheckState.Checked : NodeCheckState.Unchecked;
                }
                else
                {
                    // A node with no children is marked Checked, so a case emptied by ClearDig or
                    // by deleting its last pit shows as checked.
                    state = NodeCheckState.Checked;
                }
                // The state is first stored on the data node, then mirrored onto the DevExpress
                // node. FindByTxNode can return null, and the null check skips the visual update
                // in that case.
                node.SetCheckState(state);
                DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = FindByTxNode(node);
                // Reads TxCheckState back after SetCheckState, so the tree shows the state as the
                // node actually stored it.
                if (treeListNode != null) treeListNode.CheckState = GetCheckState(node.TxCheckState);
            }
        }


        /// <summary>
        /// Left empty so nothing happens on key-up; the clipboard shortcuts are handled in
        /// DigTree_KeyDown instead.
        /// </summary>
        public override void TreeViewListKeyUp(object sender, KeyEventArgs e)
        {
        }

        private void DigTree_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+X and Ctrl+C act only when the focused node is a pit, and Ctrl+V only when it
            // is a case; any other focused node is ignored silently.
            if (e.Control && e.KeyCode == Keys.X)
            {
                TxDigPit pit = FocuseNode as TxDigPit;
                if (pit != null) CutDigPit(pit);
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                TxDigPit pit = FocuseNode as TxDigPit;
                if (pit != null) CopyDigPit(pit);
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                TxDigCase digCase = FocuseNode as TxDigCase;

                if (digCase != null)
                {
                    PasteToDigCase(digCase);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape drops the clipboard and restores node colours, undoing the gray mark that
                // CutDigPit puts on a cut pit.
                copyOrCut = "";
                copyCutFDigPit = null;
                ClearNodeForeColor();
            }
        }

        /// <summary>
        /// 树勾选状态改变的时候需要更新相应的开挖效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DigTree_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Every check change rewrites the saved dig layer, so the visibility of each
            // excavation is persisted as soon as it is toggled.
            TxDigManager.SaveDigLayer();
        }

        /// <summary>
        /// 编辑节点名称时保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _TreeViewList_HiddenEditor(object sender, EventArgs e)
        {
            // Persists the caption after an inline edit started by Rename() on a case or pit.
            TxDigManager.SaveDigLayer();
        }

        /// <summary>
        /// Empty because the constructor turns off multi-select, so only single-node clicks are
        /// handled.
        /// </summary>
        public override void MultiNodeClick(List<DevExpress.XtraTreeList.Nodes.TreeListNode> nodes, MouseEventArgs e, DevExpress.XtraTreeList.Nodes.TreeListNode clickNode)
        {
        }

        public override void OneNodeClick(DevExpress.XtraTreeList.Nodes.TreeListNode node, MouseEventArgs e)
        {
            // Only right-clicks open a menu. The node under the mouse is resolved through
            // CalcHitInfo, so a right-click on empty space does nothing.
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraTreeList.TreeListHitInfo hitinfo = CalcHitInfo(e.Location);
                DevExpress.XtraTreeList.Nodes.TreeListNode hitNode = hitinfo.Node;
                if (hitNode != null)
                {
                    // Focus is set by hand because SelectNodesOnRightClick is off in the
                    // constructor.
                    this.FocusedNode = hitNode;
                    ITxNode txNode = GetDataRecordByNode(hitNode) as ITxNode;
                    if (txNode != null)
                    {
                        // The strip shared by all nodes of this kind is rebound to the clicked
                        // node through data, and CaseStrip_Opening reads that node back from
                        // strip.data.
                        _ContextMenuStrip strip = rightButtons[txNode.StripMenuKey];
                        strip.ClickControl = this;
                        strip.data = txNode;
                        strip.ShowMenuStripToControl(e.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Registers the two node icons under "case" and "dig", scaled by the screen's DPI factor
        /// so they match the scaled button images.
        /// </summary>
        public override void LoadPic()
        {
            float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            this.AddImage("case", ImgHelper.GetImageByScale(Resources.digCase, scale));
            this.AddImage("dig", ImgHelper.GetImageByScale(Resources.digPit, scale));
        }

        public override void SetDataSource(object dataSource)
        {
            // Everything is expanded after binding, so the pits of every case are visible at once.
            this.DataSource = dataSource;
            this.ExpandAll();
        }

        public override List<IControl> GetFloatMenus(ITxNode txNode)
        {
            List<IControl> floatMenus = new List<IControl>();
            // The shared template buttons get their data set to txNode before each clone is made,
            // so each clone is produced while the template points at this node.
            List<IControl> buttons = floatButtons[txNode.FloatMenuKey].ToList<IControl>();
            foreach (var b in buttons)
            {
                b.data = txNode;
                floatMenus.Add(b.CloneControl());
            }

            return floatMenus;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 初始化按钮
        /// </summary>
        private void InitButton()
        {
            //计算图标的缩放比例
            float containerScale = WinFormCommonHelper.GetComputerScreenScaleByDpi();

            //开挖方案的按钮
            List<_FloatMenuButton> buttons_case = new List<_FloatMenuButton>();
            List<_FloatMenuButton> cloneButtons = new List<_FloatMenuButton>();
            //btnDrawDig
            _FloatMenuButton btnDrawDig = new _FloatMenuButton
            {
                index = 1,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "绘制开挖面",
                itemImage = ImgHelper.GetImageByScale(Resources.绘制开挖面, containerScale)
            };
            // Click handlers are attached to the template buttons. The handlers read the clicked
            // node from e.Data and null-check it with as-casts.
            btnDrawDig.ItemMouseClick += new EventHandler<ControlClickArgs>(BtnDrawDig_ItemMouseClick);
            buttons_case.Add(btnDrawDig);
            cloneButtons.Add(btnDrawDig.CloneControl() as _FloatMenuButton);

            //btnSelectDig
            _FloatMenuButton btnSelectDig = new _FloatMenuButton
            {
                index = 2,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "选择开挖面",
                itemImage = ImgHelper.GetImageByScale(Resources.选择开挖面, containerScale)
            };
            btnSelectDig.ItemMouseClick += new EventHandler<ControlClickArgs>(BtnSelectDig_ItemMouseClick);
            buttons_case.Add(btnSelectDig);
            cloneButtons.Add(btnSelectDig.CloneControl() as _FloatMenuButton);

            //btnRenameCase
            _FloatMenuButton btnRenameCase = new _FloatMenuButton
            {
                index = 3,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "重命名",
                itemImage = ImgHelper.GetImageByScale(Resources.rename, containerScale)
            };
            btnRenameCase.ItemMouseClick += new EventHandler<ControlClickArgs>(BtnRenameCase_ItemMouseClick);
            buttons_case.Add(btnRenameCase);
            cloneButtons.Add(btnRenameCase.CloneControl() as _FloatMenuButton);


            //btnDeleteCase
            _FloatMenuButton btnDeleteCase = new _FloatMenuButton()
            {
                index = 4,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "删除",
                itemImage = ImgHelper.GetImageByScale(Resources.删除, containerScale)
            };
            btnDeleteCase.ItemMouseClick += new EventHandler<ControlClickArgs>(BtnDeleteCase_ItemMouseClick);
            buttons_case.Add(btnDeleteCase);
            cloneButtons.Add(btnDeleteCase.CloneControl() as _FloatMenuButton);

            // Registered under "case"; a case node's FloatMenuKey must be "case" for GetFloatMenus
            // to find these four buttons.
            floatButtons.Add("case", buttons_case);

            //开挖面的按钮
            List<_FloatMenuButton> buttons_dig = new List<_FloatMenuButton>();
            List<_FloatMenuButton> cloneButtons_dig = new List<_FloatMenuButton>();

            //btnEditDig
            _FloatMenuButton btnEditDig = new _FloatMenuButton
            {
                index = 1,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "编辑开挖面",
                itemImage = ImgHelper.GetImageByScale(Resources.编辑, containerScale)
            };
            btnEditDig.ItemMouseClick += new EventHandler<ControlClickArgs>(BtnEditDig_ItemMouseClick);
            buttons_dig.Add(btnEditDig);
            cloneButtons_dig.Add(btnEditDig.CloneControl() as _FloatMenuButton);

            //btnRenameDig
            _FloatMenuButton btnRenameDig = new _FloatMenuButton
            {
                index = 2,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "重命名",
                itemImage = ImgHelper.GetImageByScale(Resources.rename, containerScale)
            };
            btnRenameDig.ItemMouseClick += new EventHandler<ControlClickArgs>(BtnRenameDig_ItemMouseClick);
            buttons_dig.Add(btnRenameDig);
            cloneButtons_dig.Add(btnRenameDig.CloneControl() as _FloatMenuButton);

            //btnDeleteDig
            _FloatMenuButton btnDeleteDig = new _FloatMenuButton()
            {
                index = 3,
                width = 16,
                height = 16,
                itemVisible = true,
                itemEnable = true,
                tip = "删除",
                itemImage = ImgHelper.GetImageByScale(Resources.删除, containerScale)
            };
            btnDeleteDig.ItemMouseClick += new EventHandler<ControlClickArgs>(BtnDeleteDig_ItemMouseClick);
            buttons_dig.Add(btnDeleteDig);
            cloneButtons_dig.Add(btnDeleteDig.CloneControl() as _FloatMenuButton);

            // Pit buttons are numbered 1 to 3 in their own sequence, independent of the case
            // buttons.
            floatButtons.Add("dig", buttons_dig);
            #region 开挖面右键菜单
            // The right-click menu for pits: copy, cut, save as and delete.
            _ContextMenuStrip stripDig = new _ContextMenuStrip()
            {
                itemVisible = true,
                itemEnable = true
            };

            _ContextMenuButton digCopy = new _ContextMenuButton()
            {
                itemCaption = "复制",
                itemVisible = true,
                itemEnable = true
            };
            digCopy.ItemMouseClick += new EventHandler<ControlClickArgs>(DigCopy_ItemMouseClick);
            stripDig.addChildItem(digCopy);

            _ContextMenuButton digCut = new _ContextMenuButton()
            {
                itemCaption = "剪切",
                itemVisible = true,
                itemEnable = true
            };
            digCut.ItemMouseClick += new EventHandler<ControlClickArgs>(DigCut_ItemMouseClick);
            stripDig.addChildItem(digCut);
            _ContextMenuButton digSave = new _ContextMenuButton()
            {
                itemCaption = "另存为",
                itemVisible = true,
                itemEnable = true,
            };
            digSave.ItemMouseClick += new EventHandler<ControlClickArgs>(DigSave_ItemMouseClick);
            stripDig.addChildItem(digSave);

            _ContextMenuButton deleteDig = new _ContextMenuButton()
            {
                itemCaption = "删除",
                itemVisible = true,
                itemEnable = true
            };
            // The menu's delete shares BtnDeleteDig_ItemMouseClick with the floating delete
            // button, so both go through the same confirmation and parent-state refresh.
            deleteDig.ItemMouseClick += new EventHandler<ControlClickArgs>(BtnDeleteDig_ItemMouseClick);
            stripDig.addChildItem(deleteDig);

            rightButtons.Add("dig", stripDig);
            #endregion
            #region 开挖案例右键菜单
            _ContextMenuStrip strip = new _ContextMenuStrip()
            {
                itemVisible = true,
                itemEnable = true
            };

            // Opening recalculates the paste and terrain items every time the case menu is shown,
            // because the clipboard and the case settings change between openings.
            strip.Opening += CaseStrip_Opening;
            digPaste = new _ContextMenuButton()
            {
                itemCaption = "粘贴",
                itemVisible = true,
                itemEnable = true
            };
            digPaste.ItemMouseClick += new EventHandler<ControlClickArgs>(DigPaste_ItemMouseClick);
            strip.addChildItem(digPaste);

            digOnTerrain = new _ContextMenuButton()
            {
                itemCaption = "允许开挖地形",
                itemVisible = true,
                itemEnable = true
            };
            digOnTerrain.ItemMouseClick += new EventHandler<ControlClickArgs>(DigOnTerrain_ItemMouseClick);
            strip.addChildItem(digOnTerrain);

            _ContextMenuButton caseSave = new _ContextMenuButton()
            {
                itemCaption = "另存为",
                itemVisible = true,
                itemEnable = true,
            };
            caseSave.ItemMouseClick += new EventHandler<ControlClickArgs>(CasSave_ItemMouseClick);
            strip.addChildItem(caseSave);

            strip.addChildItem(new _ContextMenuSeparator());

            _ContextMenuButton loadKml = new _ContextMenuButton()
            {
                itemCaption = "导入开挖面",
                itemVisible = true,
                itemEnable = true
            };
            loadKml.ItemMouseClick += new EventHandler<ControlClickArgs>(LoadKml_ItemMouseClick);
            strip.addChildItem(loadKml);

            // Clear is stored in a field like paste and terrain, but its state is not changed when
            // the menu opens.
            clearDig = new _ContextMenuButton()
            {
                itemCaption = "清除开挖面",
                itemVisible = true,
                itemEnable = true
            };
            clearDig.ItemMouseClick += new EventHandler<ControlClickArgs>(ClearDig_ItemMouseClick);
            strip.addChildItem(clearDig);

            rightButtons.Add("case", strip);
            #endregion
        }

        private void ClearDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            // Does nothing unless the case has at least one pit, so an empty case never shows the
            // confirmation.
            TxDigCase digCase = e.Data as TxDigCase;

            if ((digCase != null) && (digCase.TxNodes.Count > 0))
            {
                XtraMessageBoxArgs args = GarneVex.Controls.MessageArgs.GetYesNo(this, "提示", "是否清除该方案中所有开挖面？", MessageBoxIcon.Warning, "是", "否");
                DialogResult result = XtraMessageBox.Show(args);
                if (result == DialogResult.Yes)
                {
                    // After Clear the case has no children, so SetTxNodeState then marks it
                    // Checked.
                    digCase?.Clear();
                    TxDigManager.SaveDigLayer();
                    if (digCase != null) SetTxNodeState(digCase);
                }
            }
        }

        private void LoadKml_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigCase digCase = e.Data as TxDigCase;
            // Accepts .kml and .tpkg files. Cancelling the dialog leaves the case unchanged.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "*.kml;*.tpkg|*.kml;*.tpkg";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = openFileDialog.FileName;
                FeatureLayer kmlLayer = new FeatureLayer(filePath);
                // Root holds the file's top-level features. An empty array means there is nothing
                // to import, and the user is asked to pick another file.
                if (kmlLayer.Root.Length == 0)
                {
                    XtraMessageBox.Show(this, "该文件中不包含面要素，请选择其他文件！", "提示");
                }
                else
                {
                    //添加开挖面
                    TxDigManager.AddTxDigPits(kmlLayer.Root, digCase);
                    TxDigManager.SaveDigLayer();

                    SetTxNodeState(digCase);
                    RePositionFocuseTool();

                    digCase.Expend();

                    // The layer is disposed only after its features have been handed to
                    // TxDigManager.
                    kmlLayer.Dispose();
                }
            }
        }

        private void CasSave_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigCase digcase = e.Data as TxDigCase;
            if (digcase != null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "(*.kml)|*.kml;|(*.tpkg)|*.tpkg";
                saveFileDialog.Title = "另存数据";
                saveFileDialog.AddExtension = true;
                // The suggested file name comes from the case caption. GetFileName keeps only the
                // part after the last directory separator, so a caption containing a slash does
                // not become a path.
                saveFileDialog.FileName = System.IO.Path.GetFileName(digcase.NodeCaption);

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string path = saveFileDialog.FileName;
                    DalnoLin.Data.FeatureGroup fGroup = digcase.FeatureFolder;
                    // Exports the case's whole feature folder, so the saved file holds every pit
                    // in the case.
                    TxDigManager.DigLayer.ExportFeature(fGroup, path);
                }
            }
        }

        private void DigOnTerrain_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigCase digcase = e.Data as TxDigCase;
            if (digcase != null)
            {
                // The menu's check mark is not updated here; the next opening reads it from
                // DigCaseSet.ExcavationOnTerrain.
                digcase.SetExcavationOnTerrain();
                TxDigManager.SaveDigLayer();
            }
        }

        private void CaseStrip_Opening(object sender, CancelEventArgs e)
        {
            _ContextMenuStrip strip = (_ContextMenuStrip)sender;
            TxDigCase digCase = strip?.data as TxDigCase;
            if (digCase != null)
            {
                if (digOnTerrain != null)
                    digOnTerrain.itemChecked = digCase.DigCaseSet.ExcavationOnTerrain ? CheckState.Checked : CheckState.Unchecked;
                if (digPaste != null)
                {
                    // Paste starts disabled and is enabled only when a pit is held. For example, a
                    // pit cut from case A leaves paste disabled on A's menu, since the move would
                    // change nothing, but enabled on case B's menu. A copied pit enables paste on
                    // every case.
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
                                // Equals compares the held pit's parent node with the case the
                                // menu belongs to.
                                if (!Equals(copyCutFDigPit.ParentNode, digCase))
                                {
                                    digPaste.itemEnable = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void DigSave_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigPit digPit = e.Data as TxDigPit;
            if (digPit != null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "(*.kml)|*.kml;|(*.tpkg)|*.tpkg";
                saveFileDialog.Title = "另存数据";
                saveFileDialog.AddExtension = true;
                saveFileDialog.FileName = System.IO.Path.GetFileName(digPit.NodeCaption);

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string path = saveFileDialog.FileName;
                    // Only the pit's own feature is exported, unlike the case export, which writes
                    // the whole folder.
                    TxDigManager.DigLayer.ExportFeature(digPit.PitFeature, path);
                }
            }
        }

        private void DigCut_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigPit digPit = e.Data as TxDigPit;
            if (digPit != null) CutDigPit(digPit);
        }

        private void CutDigPit(TxDigPit digPit)
        {
            if (digPit != null)
            {
                // Only records the pit. Nothing moves until a paste, and the gray colour marks the
                // pending move until a paste or Escape.
                copyCutFDigPit = digPit;
                copyOrCut = CutStr;
                SetNodeForeColor(digPit, Color.Gray);
            }
        }

        private void DigCopy_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigPit digPit = e.Data as TxDigPit;
            if (digPit != null) CopyDigPit(digPit);
        }

        private void CopyDigPit(TxDigPit digPit)
        {
            if (digPit != null)
            {
                copyCutFDigPit = digPit;
                copyOrCut = CopyStr;
                // A copy replaces any pending cut, so the gray mark from that cut is cleared.
                ClearNodeForeColor();
            }
        }

        private void DigPaste_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigCase digCase = e.Data as TxDigCase;
            if (digCase != null)
                PasteToDigCase(digCase);
        }

        private void PasteToDigCase(TxDigCase digCase)
        {
            // Nothing happens without a held pit. Pasting a cut pit into its own case returns
            // early and keeps the clipboard.
            if (!string.IsNullOrEmpty(copyOrCut) && copyCutFDigPit != null)
            {
                if (digCase != null)
                {
                    if (digCase == copyCutFDigPit.DigCase && copyOrCut == CutStr) return;

                    TxDigPit fc = copyCutFDigPit;
                    // The feature is cloned before the source can be removed further down, so the
                    // new pit does not depend on the cut pit that is about to go.
                    Feature pitData = fc.PitFeature.Clone();

                    var pit = digCase.AddDigPit(pitData, false);
                    digCase.Expend();

                    // A cut is a move: the source pit is removed and the clipboard cleared, so a
                    // second paste does nothing. A copy keeps the clipboard, so each further paste
                    // adds another clone.
                    if (copyOrCut == CutStr)
                    {
                        copyCutFDigPit.Remove();
                        copyOrCut = "";
                        copyCutFDigPit = null;
                    }

                    // Refreshes the focus tool and saves last, after both the add and any removal.
                    RePositionFocuseTool();
                    TxDigManager.SaveDigLayer();
                }

            }
        }

        private void BtnDeleteDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = e.Data as ITxNode;
            if (node != null)
            {
                DialogResult result = XtraMessageBox.Show(this, "确定要删除选中的“" + node.NodeCaption + "”吗？", "提示", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    // The parent is read before Remove so its check state can be recomputed
                    // afterwards. For example, a case with one checked and one unchecked pit shows
                    // Indeterminate, and after the unchecked one is deleted it becomes Checked.
                    var upNode = node.ParentNode;

                    node.Remove();
                    RePositionFocuseTool();
                    TxDigManager.SaveDigLayer();
                    if (upNode != null) SetTxNodeState(upNode);
                }
            }
        }

        private void BtnRenameDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = e.Data as ITxNode;
            if (node != null)
            {
                // Starts the inline caption edit. The change is saved when the editor hides,
                // through _TreeViewList_HiddenEditor.
                node.Rename();
            }
        }

        private void BtnEditDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigPit node = e.Data as TxDigPit;
            if (node != null)
            {
                // Opens the pit edit form against the current globe control.
                FrmDigPit frm = new FrmDigPit(node, _globeCtl);
                frm.FrmShow(_globeCtl);
            }
        }

        private void BtnDeleteCase_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = e.Data as TxDigCase;
            if (node != null)
            {
                // Asks another module, by action name, whether this case's Id is linked to a PPT
                // page. Only a boxed true selects the stronger warning; null or any other result
                // uses the plain one.
                object result = VelviVio.Instance.RunAction(null, "DalnoLin.Edit3DPPT.CtrlAction.OnCheckIsPitSchemesRelativeToPPTPage", node.DigCaseSet.Id);
                if ((result != null) && (result.Equals(true)))
                {
                    XtraMessageBoxArgs msgTemp = GarneVex.Controls.MessageArgs.GetYesNo(this, "提示", "该方案已跟PPT进行关联，是否要清除该方案开挖效果，并将该方案从列表中移除？", MessageBoxIcon.None, "是", "否");
                    DialogResult resultTemp = XtraMessageBox.Show(msgTemp);
                    // Answering No, or closing the dialog, aborts the deletion in either branch.
                    if (resultTemp == DialogResult.No || resultTemp == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                else
                {
                    XtraMessageBoxArgs msgTemp = GarneVex.Controls.MessageArgs.GetYesNo(this, "提示", "是否要清除该方案开挖效果，并将该方案从列表中移除？", MessageBoxIcon.None, "是", "否");
                    DialogResult resultTemp = XtraMessageBox.Show(msgTemp);
                    if (resultTemp == DialogResult.No || resultTemp == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                node.Remove();
                TxDigManager.SaveDigLayer();
                RePositionFocuseTool();
                // With the last case gone there is no node left for the focus and floating tools,
                // so both are hidden.
                if (TxDigManager.DigCases.Count == 0)
                {
                    HideFocuseTool();
                    HideFloatingTool();
                }
            }
        }

        private void BtnRenameCase_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = e.Data as ITxNode;
            if (node != null)
            {
                node.Rename();
            }
        }

        private void BtnSelectDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigCase node = e.Data as TxDigCase;
            if (node != null)
            {
                // The globe now calls SelectPolygonEnd when a pick finishes and OverAction when
                // the action ends. operationCase holds the target case between these calls.
                _globeCtl.SetAction(EnumMouseAction.SelectObject, SelectPolygonEnd, "选择一个面进行开挖", OverAction);
                operationCase = node;
            }
        }

        private void SelectPolygonEnd(MouseActionEventArgs args)
        {
            if (args.Feature != null && operationCase != null)
            {
                // Only polygon features can become pits. Any other pick prints a hint and leaves
                // the cursor as it is, so the user can pick again or press Escape.
                if (args.Feature.Geometry.Type == GeometryType.Polygon)
                {
                    var data = args.Feature.Clone();
                    // The description on the clone is cleared, so the new pit does not carry the
                    // picked feature's description.
                    data.Description = "";
                    TxDigCase digcase = operationCase;
                    if (digcase != null)
                    {
                        TxDigPit digpit = digcase.AddDigPit(data, true);
                        digcase.Expend();
                        TxDigManager.SaveDigLayer();
                        // Invoke runs the focus change on the tree's UI thread.
                        this.Invoke(new MethodInvoker(delegate
                        {
                            FocuseNode = digpit;

                        }));
                    }
                    this._globeCtl.SetDefaultCur();
                }
                else
                {
                    VelviVio.Instance.MainForm.Output("请选择面要素进行开挖，ESC取消选择", InfoType.Info);
                }
            }
        }

        private void BtnDrawDig_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxDigCase node = e.Data as TxDigCase;
            if (node != null)
            {
                // Starts polygon drawing on the globe. The finished shape arrives in
                // DrawPolygonEnd, and operationCase again holds the target case.
                _globeCtl.SetAction(EnumMouseAction.DrawPolygon, DrawPolygonEnd, "单击左键绘制，双击结束", OverAction);
                operationCase = node;
            }
        }

        private void DrawPolygonEnd(MouseActionEventArgs args)
        {
            if (args.Feature != null && operationCase != null)
            {
                GeoPoint[] points = (args.Feature.Geometry as PolygonGeometry).Hierarchy.Positions;
                // Two or fewer positions cannot enclose an area. For example, a double-click after
                // one click gives no pit, only a hint and a reset cursor.
                if (points.Length <= 2)
                {
                    this._globeCtl.SetDefaultCur();
                    VelviVio.Instance.MainForm.Output("请绘制面要素进行开挖，ESC取消绘制", InfoType.Info);
                    return;
                }
                var data = args.Feature.Clone();
                var digcase = operationCase;
                if (digcase != null)
                {
                    TxDigPit digpit = digcase.AddDigPit(data, true);
                    TxDigManager.SaveDigLayer();

                    // Expanding the case and focusing the new pit both happen on the tree's UI
                    // thread through Invoke.
                    this.Invoke(new MethodInvoker(delegate
                    {
                        digcase.Expend();
                        FocuseNode = digpit;
                    }));
                }
                this._globeCtl.SetDefaultCur();
                return;
            }
        }

        private void OverAction()
        {
            // Clears the target case so a late callback cannot add a pit to it, then stops the
            // scene's polygon editor.
            operationCase = null;
            ((DalnoLin.Controls.SceneControl)_globeCtl).PolygonEditor.StopEditing(true);
        }

        /// <summary>
        /// 获取子节点状态
        /// </summary>
        /// <param name="txNodes"></param>
        /// <returns></returns>
        public NodeCheckState GetNodeCheckStat(BindingList<ITxNode> txNodes)
        {
            // Uses different rules from SetTxNodeState. An empty or null list gives Checked. A mix
            // of checked and unchecked gives Indeterminate. Children with no Unchecked give
            // Checked, and children with no Checked give Unchecked. So children that are all
            // Indeterminate give Checked here, but give Indeterminate in SetTxNodeState.
            if (txNodes == null || txNodes.Count == 0) return NodeCheckState.Checked;

            if (txNodes.Any(o => o.TxCheckState == NodeCheckState.Unchecked) && txNodes.Any(o => o.TxCheckState == NodeCheckState.Checked))
                return NodeCheckState.Indeterminate;

            if (!txNodes.Any(o => o.TxCheckState == NodeCheckState.Unchecked))
                return NodeCheckState.Checked;

            if (!txNodes.Any(o => o.TxCheckState == NodeCheckState.Checked))
                return NodeCheckState.Unchecked;

            return NodeCheckState.Checked;
        }
        #endregion
    }
}
