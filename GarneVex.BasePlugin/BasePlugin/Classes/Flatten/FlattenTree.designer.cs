using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Interface.Control.TreeView;
using System.ComponentModel;
using GarneVex.Frame;
using System.Drawing;
using GarneVex.Controls;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.BasePlugin.Forms.Flatten;

namespace GarneVex.BasePlugin.Classes.Flatten
{
    /// <summary>
    /// Flatten目录树
    /// </summary>
    public class FlattenTree : TreeList
    {
        /// <summary>
        /// 右键菜单
        /// </summary>
        private Dictionary<string, _ContextMenuStrip> rightButtons = null;
        private FlattenTreeRoot treeRoot = null;

        /// <summary> 
        /// 名称列
        /// </summary>
        protected DevExpress.XtraTreeList.Columns.TreeListColumn column;

        protected string columnCaption;

        public event EventHandler MouseLeftClick = null;

        /// <summary>
        /// 场景控件
        /// </summary>
        private TxSceneControl _globeCtl
        {
            get { return VelviVio.Instance.MainForm.GlobeControl; }
        }

        public FlattenTree()
        {
            rightButtons = new Dictionary<string, _ContextMenuStrip>();
            treeRoot = new FlattenTreeRoot();
            columnCaption = "NodeCaption";
            LoadPic();

            column = Columns.Add();
            column.FieldName = columnCaption;
            column.Caption = "名称";
            column.OptionsColumn.AllowEdit = false;//设置不允许编辑
            column.Visible = true;
            column.VisibleIndex = 0;
            this.OptionsFind.AllowFindPanel = false;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OptionsView.ShowColumns = false;//判断是否显示列

            this.OptionsView.ShowIndicator = false;//不显示行指示器

            //设置选中某个节点背景颜色
            OptionsSelection.InvertSelection = true;
            Appearance.FocusedRow.BackColor = Color.Gainsboro;

            this.OptionsView.ShowVertLines = false; //是否显示表格垂直分割线
            this.OptionsView.ShowHorzLines = false;	//表格水平分割线
            this.OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.RowSelect;// 设置整行选中
            this.OptionsBehavior.AllowExpandOnDblClick = false;//双击事件是否允许展开和关闭节点
            this.OptionsMenu.EnableNodeMenu = false;//判断是否弹出系统菜单
            this.AllowDrop = false;//判断控件是否可以拖动
            this.OptionsSelection.MultiSelect = false;//禁用多选
            this.OptionsSelection.SelectNodesOnRightClick = false;//鼠标右键点击是否选中节点	
            this.OptionsView.ShowCheckBoxes = false;//复选框
            this.ChildListFieldName = "TxNodes";//子节点列表字段名
            this.KeyFieldName = "NodeId";//节点ID字段名
            this.Load += new EventHandler(FlattenTree_Load);
            this.KeyDown += new KeyEventHandler(FlattenTree_KeyDown);

            InitButtons();
            this.MouseClick += FlattenTree_MouseClick;
            this.MouseDoubleClick += FlattenTree_MouseDoubleClick;
            this.FocusedNodeChanged += FlattenTree_FocusedNodeChanged;//焦点改变结束时触发事件

            DataSource = new BindingList<ITxNode>() { treeRoot };
        }

        private void FlattenTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {

            var node = e.Node;
            //当前
            var txtree = GetDataRecordByNode(node) as ITxNode;
            //之前
            var oldtxtree = GetDataRecordByNode(e.OldNode) as ITxNode;

            if (oldtxtree != null)
            {
                //之前的失去焦点
                oldtxtree.LostFocused();
            }

            if (txtree == null) return;

            txtree.Focused();

        }

        protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner)
        {
            TreeListNode node = base.CreateNode(nodeID, owner);

            ITxNode validateRec = GetDataRecordByNode(node) as ITxNode;

            if (validateRec != null)
            {
                node.StateImageIndex = GetNodeImage(validateRec.ImageKey);
            }

            return node;
        }

        /// <summary>
        /// Flatten树目录新增单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlattenTree_MouseClick(object sender, MouseEventArgs e)
        {
            var hitInfo = this.CalcHitInfo(e.Location);

            if (hitInfo.Node != null)
            {
                if (hitInfo.InRowCell == false && hitInfo.InRowStateImage == false && hitInfo.InRowCheckBox == false)
                {
                    //设置选中事件
                    this.FocusedNode = hitInfo.Node;
                }

                OneNodeClick(hitInfo.Node, e);
            }
        }

        private void FlattenTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeListHitInfo hitInfo = this.CalcHitInfo(e.Location);

                if (hitInfo != null && (hitInfo.InRowCell || hitInfo.InRowStateImage))
                {
                    if (hitInfo.Node == null) return;

                    ITxNode validateRec = GetDataRecordByNode(hitInfo.Node) as ITxNode;

                    if (validateRec == null) return;

                    validateRec.DoubleClick();
                }
            }
        }

        /// <summary>
        /// 初始化右键菜单
        /// </summary>
        private void InitButtons()
        {
            _ContextMenuStrip perspectiveImportPop = new _ContextMenuStrip()
            {
                itemVisible = true,
                itemEnable = true

            };


            _ContextMenuButton flattenDelete = new _ContextMenuButton()
            {
                itemCaption = "删除",
                itemVisible = true,
                itemEnable = true
            };
            flattenDelete.ItemMouseClick += FlattenDelete_ItemMouseClick;
            perspectiveImportPop.addChildItem(flattenDelete);

            _ContextMenuButton flattenEdit = new _ContextMenuButton()
            {
                itemCaption = "编辑",
                itemVisible = true,
                itemEnable = true
            };
            flattenEdit.ItemMouseClick += FlattenEdit_ItemMouseClick;
            perspectiveImportPop.addChildItem(flattenEdit);
            rightButtons.Add("FlattenMenus", perspectiveImportPop);
        }

        private void FlattenEdit_ItemMouseClick(object sender, ControlClickArgs e)
        {
            TxFlatten txFlatten = e.Data as TxFlatten;
            if (txFlatten != null)
            {
                FrmFlattenInfo form = new FrmFlattenInfo(txFlatten, (txFlatten.ParentNode as FlattenObliquePhotography).FlattManager, false);

                form.FrmShow(_globeCtl, GarneVex.Controls.FormBase.EnumLocation.Center);
            }
        }

        private void FlattenDelete_ItemMouseClick(object sender, ControlClickArgs e)
        {
            var node = e.Data as TxFlatten;
            if (node != null)
            {
                DialogResult ret = XtraMessageBox.Show(MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form,
                    "提示", "是否要删除 " + node?.NodeCaption + " ？", MessageBoxIcon.Question, "是", "否"));
                if (ret == DialogResult.Yes)
                    node.Remove();
            }
        }

        /// <summary>
        /// 刷新数据源，加载数据
        /// </summary>
        /// <param name="txe3DTilesLayers"></param>
        public void LoadData(List<FlattenObliquePhotography> txe3DTilesLayers)
        {
            treeRoot.TxNodes.Clear();
            foreach (var node in txe3DTilesLayers)
            {
                node.ParentNode = node;
                treeRoot.TxNodes.Add(node);
                node.LoadTxNodes();
            }
            ExpandAll();
        }

        /// <summary>
        /// 获取节点图片
        /// </summary>
        /// <param name="imageKey"></param>
        /// <returns></returns>
        public int GetNodeImage(string imageKey)
        {
            var ls = this.StateImageList as ImageList;
            if (ls != null)
            {
                if (ls.Images.ContainsKey(imageKey))
                {
                    int index = ls.Images.IndexOfKey(imageKey);
                    return index;
                }
            }
            return 0;
        }

        /// <summary>
        /// 加载默认图片
        /// </summary>
        public void LoadPic()
        {
            //加载本地资源文件
            AddImage("rootPic", Properties.Resources.设备列表);
            AddImage("json", Properties.Resources.osgb);
            AddImage("flattenPolygon", Properties.Resources.polygon);
        }

        public void AddImage(string imageKey, Image image)
        {
            var ls = this.StateImageList as ImageList;
            if (ls == null)
            {
                var scaleFactor = WinFormCommonHelper.GetComputerScreenScaleByDpi();
                ls = new ImageList();
                ls.ImageSize = new Size((int)(16 * scaleFactor), (int)(16 * scaleFactor));
                this.StateImageList = ls;
            }
            if (image != null)
            {
                if (!ls.Images.ContainsKey(imageKey))
                {
                    ls.Images.Add(imageKey, image);
                }
                else
                {
                    ls.Images.RemoveByKey(imageKey);
                    ls.Images.Add(imageKey, image);
                }
            }
        }

        private void FlattenTree_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 单节点点击
        /// </summary>
        /// <param name="node"></param>
        public void OneNodeClick(TreeListNode node, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var hit = this.CalcHitInfo(e.Location);

                var treeListNode = hit.Node;

                //将TreeNodes设置为焦点节点
                if (treeListNode != null)
                {
                    this.FocusedNode = treeListNode;
                    ITxNode validateRec = GetDataRecordByNode(treeListNode) as ITxNode;

                    if (validateRec != null && validateRec.StripMenuKey != null)
                    {
                        _ContextMenuStrip Pop = rightButtons[validateRec.StripMenuKey];
                        if (Pop != null)
                        {
                            Pop.ClickControl = this;
                            Pop.data = validateRec;
                            Pop.ShowMenuStripToControl(e.Location);
                        }
                    }
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                MouseLeftClick?.Invoke(node, new EventArgs());
            }
        }

        /// <summary>
        /// Windows删除键触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlattenTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                object obj = GetDataRecordByNode(this.FocusedNode);
                TxFlatten node = obj as TxFlatten;

                if (node != null)
                {
                    DialogResult ret = XtraMessageBox.Show(MessageArgs.GetYesNo(VelviVio.Instance.MainForm as Form,
                        "提示", "是否要删除 " + node?.NodeCaption + " ？", MessageBoxIcon.Question, "是", "否"));
                    if (ret == DialogResult.Yes)
                        node.Remove();
                }
            }
        }

        /// <summary>
        /// 单个倾斜图层
        /// </summary>
        /// <returns></returns>
        public FlattenObliquePhotography GetFlattenObliquePhotography(TxTxe3DTilesLayer tx3d)
        {
            return treeRoot.TxNodes.Where(o => o.TxLayer.Equals(tx3d.Tx3dLayer)).FirstOrDefault() as FlattenObliquePhotography;
        }
    }
}
