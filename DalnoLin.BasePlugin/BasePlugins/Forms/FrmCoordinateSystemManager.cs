/*
 * Shows the shared coordinate-system list (CoordinateHelper.coordinates) as a tree under three
 * group nodes: favorites, the user's own systems, and system entries grouped by datum. The focused
 * entry is loaded into an embedded editor control. Each node's Tag holds its CoordinateEntity, and
 * group nodes have no entity in their Tag; that difference drives button states, filtering and
 * default selection. Each action (save, copy, delete, create, favorite, import) first updates
 * CoordinateHelper and then patches the matching tree nodes by hand. An entity with type 0 is
 * treated as read-only, and one with a nonzero favorite flag also gets a second node, holding the
 * same object, under the favorites group. Load must run before any handler that touches the group
 * node fields.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.BasePlugin.UserControl;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls.FormBase;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugins.Forms
{
    public partial class FrmCoordinateSystemManager : XtraFormBase
    {
        /// <summary>
        /// Editor for the focused coordinate system; the save button reads its
        /// CurrentCoordinateEntity, and the focus handler drives InitControls and readOnly.
        /// </summary>
        Control_CoordinateSystemEntity coordSetControl;
        /// <summary>
        /// Load replaces a null value here with a new CoordinateInfo, so the editor has something
        /// to show before any tree node is focused.
        /// </summary>
        CoordinateInfo currentCoordInfo;

        /// <summary>
        /// Only whether this is null is used: when it is non-null, default selection picks the last
        /// "mine" node instead of the first favorite.
        /// </summary>
        CoordinateEntity selectedEntity = null;

        /// <summary>
        /// The three group roots are created by initTreeList and have no entity in their Tag; they
        /// are null until Load has run.
        /// </summary>
        TreeListNode nodeFavorite = null;
        TreeListNode nodeMine = null;
        TreeListNode nodeSystem = null;

        /// <summary>
        /// Checked first in the focus handler; while true, focus changes leave the editor and
        /// buttons as they are.
        /// </summary>
        bool ignoreNodeChange = false;

        /// <summary>
        /// The optional entity only switches which node setDefaultSelectedNode picks; its values
        /// are not looked up in the tree.
        /// </summary>
        public FrmCoordinateSystemManager(CoordinateEntity selectedEntity = null)
        {
            InitializeComponent();
            this.selectedEntity = selectedEntity;

            //坐标系控件初始化
            coordSetControl = new Control_CoordinateSystemEntity();
            coordSetControl.Dock = DockStyle.Fill;
            // The editor raises this when its conversion-type radio group changes, and the form
            // resizes to fit the editor's extra rows.
            coordSetControl.AfterParamConvertTypeChanged += CoordSetControl_AfterParamConvertTypeChanged;
           
            // groupControl1 is the right-hand panel, and Dock.Fill makes the editor fill it.
            groupControl1.Controls.Add(coordSetControl);

            
        }

        private void CoordSetControl_AfterParamConvertTypeChanged(object sender, AfterParamConvertTypeChangedEventArgs e)
        {
            // Index 0 shrinks the form by 72 pixels and any other index grows it by 72, so
            // switching 1→0→1 brings the height back to where it started.
            bool visible4 = (sender as RadioGroup).SelectedIndex == 0;
            Height += visible4 ? -72:72;
        }

        /// <summary>
        /// Wired to Load in the designer. The editor is initialised first, then the tree is built,
        /// and building the tree ends with a default selection.
        /// </summary>
        private void FrmCoordSetting_Load(object sender, EventArgs e)
        {
            if (currentCoordInfo == null)
                currentCoordInfo = new CoordinateInfo();

            this.coordSetControl.InitControls(currentCoordInfo.toCoordinateEntity());
            

            // Builds the tree from the same list that CoordinateHelper's insert, update and delete
            // act on.
            initTreeList(CoordinateHelper.coordinates);
        }


        /// <summary>
        /// 初始化列表
        /// </summary>
        /// <param name="coordinates"></param>
        private void initTreeList(System.Collections.Generic.List<CoordinateEntity> coordinates)
        {

            // Subscribed on each call. Only Load calls initTreeList here, so the handler is
            // attached once; a second call would attach it twice.
            treeList1.KeyDown += TreeList1_KeyDown;

            treeList1.Nodes.Clear();

            //收藏节点
            nodeFavorite = createNode("收藏");
            // Favorites are copies: the same entity also gets a node under "mine" or "system",
            // which is why later handlers search these groups by id.
            foreach (CoordinateEntity entity in coordinates)
            {
                if (entity.favorite == 0)
                    continue;
                createNode(entity, nodeFavorite);
            }
            nodeFavorite.Expand();

            //我的坐标系
            nodeMine = createNode("我的坐标系");
            // Every entity with a nonzero type is listed under "mine", whether or not it is also a
            // favorite.
            foreach (CoordinateEntity entity in coordinates)
            {
                if (entity.type == 0)
                    continue;
                createNode(entity, nodeMine);
            }
            nodeMine.Expand();


            //系统坐标系
            nodeSystem = createNode("系统坐标系");
            {
                //先创建基准节点
                System.Collections.Generic.Dictionary<string, TreeListNode> dicDatumNodes = new System.Collections.Generic.Dictionary<string, TreeListNode>();
                // Datum groups appear in list order of first occurrence: entities with datum names
                // A, B, A yield groups A (two children) and B (one child).
                for (int i = 0; i < coordinates.Count; i++)
                {
                    CoordinateEntity entity = coordinates[i];
                    if (entity.type != 0)
                        continue;

                    string datum_cn_name = entity.datum_cn_name;
                    // Dictionary rejects a null key, so every type-0 entity needs a non-null
                    // datum_cn_name or building the tree throws.
                    if (!dicDatumNodes.ContainsKey(datum_cn_name))
                    {
                        dicDatumNodes.Add(datum_cn_name, createNode(entity.datum_cn_name, nodeSystem));
                    }

                    
                    createNode(entity, dicDatumNodes[datum_cn_name]);
                }
            }
            nodeSystem.Expand();


            setDefaultSelectedNode(selectedEntity);
        }


        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeList1_KeyDown(object sender, KeyEventArgs e)
        {
            // The delete button is enabled only while a user (type ≠ 0) entity is focused, so the
            // Delete key cannot remove system entries.
            if (e.KeyCode == Keys.Delete && simpleButtonDelete.Enabled)
            {
                simpleButtonDelete_Click(sender, e);
            }
        }


        /// <summary>
        /// 选中默认节点
        /// </summary>
        /// <param name="entity"></param>
        private void setDefaultSelectedNode(CoordinateEntity entity = null)
        {
            // With no entity passed, the first favorite is preferred, then the first "mine" entry,
            // then the first entry of the first datum group; if all are empty, nothing is
            // selected.
            if (entity == null)
            {
                if (nodeFavorite.Nodes.Count > 0)
                    nodeFavorite.Nodes[0].Selected = true;
                else if (nodeMine.Nodes.Count > 0)
                    nodeMine.Nodes[0].Selected = true;
                else
                {
                    if (nodeSystem.Nodes.Count > 0 && nodeSystem.Nodes[0].Nodes.Count > 0)
                    {
                        nodeSystem.Nodes[0].Nodes[0].Selected = true;
                    }
                }
            }
            else
            {
                // Copy, create and import all append to nodeMine, so the last child is the most
                // recently added user entry.
                if (nodeMine.Nodes.Count > 0)
                {
                    nodeMine.Nodes[nodeMine.Nodes.Count - 1].Selected = true;
                }
            }
        }


        /// <summary>
        /// 更新坐标系节点信息
        /// </summary>
        /// <param name="node"></param>
        private void refreshNode(TreeListNode node)
        {
            // Group nodes carry no entity and are skipped, so their captions are never
            // overwritten.
            CoordinateEntity entity = (node?.Tag as CoordinateEntity);
            if (entity == null)
                return;

            refreshNode(node, entity);
        }
        /// <summary>
        /// 更新坐标系节点信息
        /// </summary>
        /// <param name="node"></param>
        /// <param name="entity"></param>
        private void refreshNode(TreeListNode node, CoordinateEntity entity)
        {
            node.SetValue(treeListColumn1, entity.cn_name);

            // Column two reads "datum | meridian", or "datum | zone度带 | meridian" when zone is
            // set, e.g. D, "3", 117 → "D | 3度带 | 117".
            string str = entity.datum_cn_name + " | " + entity.meridian;
            if (!string.IsNullOrWhiteSpace(entity.zone))
            {
                str = entity.datum_cn_name + " | " + entity.zone + "度带 | " + entity.meridian;
            }
            node.SetValue(treeListColumn2, str);
            // Re-linking the Tag keeps the node pointing at the entity that was just written into
            // it.
            node.Tag = entity;
        }


        /// <summary>
        /// 创建坐标系节点
        /// 根目录：我的坐标系，系统坐标系
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        public TreeListNode createNode(CoordinateEntity entity, TreeListNode parentNode)
        {
            //创建节点
            TreeListNode node = createNode(entity.cn_name, parentNode, entity);

            //更新节点信息
            refreshNode(node);

            // The node is fully filled in by refreshNode before callers select it.
            return node;
        }

        /// <summary>
        /// 创建节点
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="parentNode"></param>
        /// <param name="nodeTag"></param>
        /// <returns></returns>
        public TreeListNode createNode(string caption, TreeListNode parentNode = null, Object nodeTag = null)
        {
            // A null parent appends at the root, which is how the three group nodes are created.
            var node = treeList1.AppendNode(new[] { caption }, parentNode);
            node.SetValue(treeListColumn1, caption);
           
            node.Tag = nodeTag;
            node.Checked = true;
            node.Expanded = true;
            return node;
        }



        /// <summary>
        /// 选中节点发送变换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeList1_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // Only the top of this handler runs when ignoreNodeChange is set; the editor and
            // buttons keep their last state.
            if (ignoreNodeChange)
                return;

            // A null here means a group node, or no node at all, is focused.
            var entity = e.Node?.Tag as CoordinateEntity;

            if (entity != null)
            {
                this.coordSetControl.InitControls(entity);
                
                //设置按钮权限
                pictureEditFavorite.Enabled = entity.favorite==0;
                pictureEditUnFavorite.Enabled = entity.favorite != 0;
                pictureEditExportCfg.Enabled = true;

                // Type 0 (system) entries are read-only: they cannot be saved or deleted, only
                // copied into "mine".
                if (entity.type == 0)
                {
                    this.coordSetControl.readOnly(true);
                    simpleButtonOk.Enabled = false;
                    simpleButtonCopy.Enabled = true;
                    simpleButtonDelete.Enabled = false;
                }
                else
                {
                    this.coordSetControl.readOnly(false);
                    simpleButtonOk.Enabled = true;
                    simpleButtonCopy.Enabled = true;
                    simpleButtonDelete.Enabled = true;
                }
            }
            else
            {
                // For a group node, the editor is cleared, made read-only and every action is
                // disabled.
                this.coordSetControl.InitControls(null);
                this.coordSetControl.readOnly(true);

                //设置按钮权限
                pictureEditExportCfg.Enabled = false;
                pictureEditFavorite.Enabled = false;
                pictureEditUnFavorite.Enabled = false;
                simpleButtonOk.Enabled = false;
                simpleButtonCopy.Enabled = false;
                simpleButtonDelete.Enabled = false;

                // Clicking a group header toggles its expansion.
                if (e.Node != null)
                    e.Node.Expanded = !e.Node.Expanded;

                // If focus came from a coordinate system node, that node is selected again.
                if (e.OldNode != null && e.OldNode.Tag is CoordinateEntity)
                    e.OldNode.Selected = true;

            }
        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // Save acts only on an entity node; for a group node it does nothing.
            var entity = treeList1.FocusedNode?.Tag as CoordinateEntity;

            if (entity == null)
                return;

            //更新坐标系信息
            coordSetControl.CurrentCoordinateEntity.CopyTo(ref entity);

            //更新坐标系
            CoordinateHelper.update(entity);
            // By this point the editor's values have been copied into the Tag entity itself and
            // persisted, so only the focused row's text needs redrawing.
            refreshNode(treeList1.FocusedNode, entity);


            //更新收藏列表
            if (entity.favorite == 1)
            {
                // A favorited entity has two nodes; both groups are searched by id so the copy
                // that was not focused shows the new values too. System nodes need no update
                // because type-0 entries cannot be saved.
                for (int i = 0; i < nodeFavorite.Nodes.Count; i++)
                {
                    CoordinateEntity temp = nodeFavorite.Nodes[i].Tag as CoordinateEntity;
                    if (entity.id.Equals(temp?.id))
                    {
                        refreshNode(nodeFavorite.Nodes[i], entity);
                        break;
                    }
                }
                for (int i = 0; i < nodeMine.Nodes.Count; i++)
                {
                    CoordinateEntity temp = nodeMine.Nodes[i].Tag as CoordinateEntity;
                    if (entity.id.Equals(temp?.id))
                    {
                        refreshNode(nodeMine.Nodes[i], entity);
                        break;
                    }
                }
            }

            // Shown after every save of an entity node.
            XtraMessageBox.Show(this,"保存成功！","提示");
        }

        /// <summary>
        /// 复制坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonCopy_Click(object sender, EventArgs e)
        {
            var entity = treeList1.FocusedNode?.Tag as CoordinateEntity;
            if (entity == null)
                return;
            // The clone always becomes a user entry, and its name gets a suffix, e.g. "X" →
            // "X-副本".
            var newEntity = entity.Clone(true);
            newEntity.type = 1;
            newEntity.cn_name += "-副本";
            CoordinateHelper.insert(newEntity);

            // Added to "mine" and selected, so it also becomes the node that default selection
            // would pick.
            var newNode=createNode(newEntity, nodeMine);
            newNode.Selected = true;
        }


        /// <summary>
        /// 删除坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            var entity = treeList1.FocusedNode?.Tag as CoordinateEntity;
            if (entity == null)
                return;


            // Nothing is changed unless the user confirms.
            if (XtraMessageBox.Show("是否删除该坐标系？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The focused node is removed first; for a favorite, the loops below then find and
                // remove its other copy by id.
                treeList1.FocusedNode.Remove();

                //从收藏列表也删除
                if (entity.favorite == 1)
                {
                    for (int i = 0; i < nodeFavorite.Nodes.Count; i++)
                    {
                        CoordinateEntity temp = nodeFavorite.Nodes[i].Tag as CoordinateEntity;
                        if (entity.id.Equals(temp?.id))
                        {
                            nodeFavorite.Nodes[i].Remove();
                            break;
                        }
                    }
                    for (int i = 0; i < nodeMine.Nodes.Count; i++)
                    {
                        CoordinateEntity temp = nodeMine.Nodes[i].Tag as CoordinateEntity;
                        if (entity.id.Equals(temp?.id))
                        {
                            nodeMine.Nodes[i].Remove();
                            break;
                        }
                    }
                }

                // The entry is removed from CoordinateHelper only after its tree nodes are gone.
                CoordinateHelper.delete(entity);


                // If focus ends up on a group node or nowhere, a default node is chosen so the
                // editor shows an entity again.
                if (!(treeList1.FocusedNode?.Tag is CoordinateEntity))
                {
                    setDefaultSelectedNode(selectedEntity);
                }
            }
        }


        /// <summary>
        /// 新建坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditCreate_Click(object sender, EventArgs e)
        {
            // A new entry starts as a clone of the first coordinate in the list, so that list must
            // not be empty.
            var entity = CoordinateHelper.coordinates[0].Clone(true);
            entity.type = 1;
            entity.cn_name = "新建工程坐标系";
            CoordinateHelper.insert(entity);

            var newNode = createNode(entity, nodeMine);
            newNode.Selected = true;
        }


        /// <summary>
        /// 收藏坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditFavorite_Click(object sender, EventArgs e)
        {
            var entity = treeList1.FocusedNode?.Tag as CoordinateEntity;
            if (entity != null)
            {
                // The same object is flagged, persisted, and then given a second node under
                // favorites.
                entity.favorite = 1;
                CoordinateHelper.update(entity);

                createNode(entity, nodeFavorite);
                nodeFavorite.Expand();

                // Focus does not change here, so the icons are toggled by hand rather than through
                // the focus handler.
                pictureEditFavorite.Enabled = false;
                pictureEditUnFavorite.Enabled = true;
            }

           
        }



        /// <summary>
        /// 取消收藏坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditUnFavorite_Click(object sender, EventArgs e)
        {
            var entity = treeList1.FocusedNode?.Tag as CoordinateEntity;
            if (entity != null)
            {
                entity.favorite=0;
                CoordinateHelper.update(entity);

                // Every entity node has a parent: a group node or a datum node.
                if (treeList1.FocusedNode.ParentNode.Equals(nodeFavorite))
                {
                    // Unfavoriting from inside the favorites group removes the focused node
                    // itself, and the focus handler recomputes the buttons.
                    treeList1.FocusedNode.Remove();
                }
                else
                {
                    // Unfavoriting from "mine" or "system" removes the favorites copy found by id
                    // and keeps focus where it is.
                    for (int i = 0; i < nodeFavorite.Nodes.Count; i++)
                    {
                        CoordinateEntity temp = nodeFavorite.Nodes[i].Tag as CoordinateEntity;
                        if (entity.id.Equals(temp?.id))
                        {
                            nodeFavorite.Nodes[i].Remove();
                            break;
                        }
                    }

                    pictureEditFavorite.Enabled = true;
                    pictureEditUnFavorite.Enabled = false;
                }

                // After removing a focused favorite, focus may land on a group node, so a default
                // entity is selected again.
                if (!(treeList1.FocusedNode?.Tag is CoordinateEntity))
                {
                    setDefaultSelectedNode(selectedEntity);
                }
            }
            
        }


        /// <summary>
        /// 导入坐标系文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditImportCfg_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Filter = "配置文件(*.cfg)|*.cfg";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // A null result, meaning the file could not be read as a CoordinateInfo, stops the
                // import with a warning.
                var info = XmlHelper.ReadXml<CoordinateInfo>(ofd.FileName);
                if (info == null)
                {
                    XtraMessageBox.Show("该配置文件无法解析！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }

                var entity = info.toCoordinateEntity();
                // The name comes from the file name, e.g. "abc.cfg" → "abc-导入的坐标系".
                entity.cn_name = System.IO.Path.GetFileNameWithoutExtension(ofd.FileName) + "-导入的坐标系";
                CoordinateHelper.insert(entity);

                // Imported entries are always placed under "mine" and selected.
                var newNode = createNode(entity, nodeMine);
                newNode.Selected = true;
            }
        }


        /// <summary>
        /// 导出坐标系文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditExportCfg_Click(object sender, EventArgs e)
        {
            var entity = treeList1.FocusedNode?.Tag as CoordinateEntity;

            if (entity == null)
            {
                XtraMessageBox.Show("请先选中要导出的坐标系！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Filter = "投影文件(*.cfg)|*.cfg";
            // Proposes the entity's display name as the file name.
            sfd.FileName = entity.cn_name;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Written in the same CoordinateInfo XML form that import reads.
                XmlHelper.WriteXml(entity.toCoordinateInfo(), sfd.FileName);
            }

        }






        #region 搜索坐标系
        /// <summary>
        /// Group nodes have no entity, so isContains returns true and they always stay visible.
        /// </summary>
        private void isContains(TreeListNode node, string keyStr)
        {
            if (node == null)
                return;

            CoordinateEntity entity = node.Tag as CoordinateEntity;
            node.Visible = isContains(entity, keyStr);
        }

        private bool isContains(CoordinateEntity entity, string keyStr)
        {
            // An empty or whitespace filter matches every entity.
            if (entity == null || string.IsNullOrWhiteSpace(keyStr))
                return true;

            {
                // Keys are split on single spaces, so a double space yields an empty key;
                // Contains("") is true, so an empty key always matches.
                string[] keys = keyStr.Split(' ');

                bool result = true;
                // Every key must match at least one field; fields are OR-ed and keys are AND-ed.
                // Matching is case-sensitive substring matching, and numbers are matched on their
                // ToString text, e.g. epsg 1234 matches "23".
                foreach (var key in keys)
                {
                    if (entity.en_name?.Contains(key) != true &&
                        entity.cn_name?.Contains(key) != true &&
                        !entity.epsg.ToString().Contains(key) &&
                        entity.datum?.Contains(key) != true &&
                        entity.datum_cn_name?.Contains(key) != true &&
                        entity.projection?.Contains(key) != true &&
                        entity.projection_real?.Contains(key) != true &&
                        entity.ellipsoid?.Contains(key) != true &&
                        !entity.ellipsoid_a.ToString().Contains(key) &&
                        !entity.ellipsoid_b.ToString().Contains(key) &&
                        !entity.meridian.ToString().Contains(key) &&
                        !entity.false_east.ToString().Contains(key) &&
                        !entity.false_north.ToString().Contains(key) &&
                        entity.desc?.Contains(key) != true)
                    {
                        result = false;
                        break;
                    }
                }

                return result;

            }

        }


        private void textEditKey_KeyUp(object sender, KeyEventArgs e)
        {
            // The filter is applied only when Enter is released; a null edit value becomes "" and
            // shows everything again.
            if (e.KeyCode == Keys.Return)
            {
                var keyStr = this.textEditKey.EditValue == null ? "" : this.textEditKey.EditValue.ToString();

                //过滤收藏
                for (int i = 0; i < nodeFavorite.Nodes.Count; i++)
                {
                    isContains(nodeFavorite.Nodes[i], keyStr);
                }
                nodeFavorite.Expand();

                //过滤自定义
                for (int i = 0; i < nodeMine.Nodes.Count; i++)
                {
                    isContains(nodeMine.Nodes[i], keyStr);
                }
                nodeMine.Expand();

                //过滤系统坐标系
                for (int i = 0; i < nodeSystem.Nodes.Count; i++)
                {
                    // System entries are grandchildren under datum groups; the datum nodes
                    // themselves stay visible even when all their children are hidden.
                    for (int j = 0; j < nodeSystem.Nodes[i].Nodes.Count; j++)
                    {
                        isContains(nodeSystem.Nodes[i].Nodes[j], keyStr);
                    }
                    // Datum groups are expanded only when there is a filter, so clearing it leaves
                    // their expansion as it was.
                    if (!string.IsNullOrWhiteSpace(keyStr))
                    {
                        nodeSystem.Nodes[i].Expand();
                    }
                }
                nodeSystem.Expand();
            }
        }
        #endregion
    }
}
