/*
 * Renames scene tree nodes by replacing a fixed search text in their captions, either one node at
 * a time or all at once. The constructor walks the visible tree once to build filteredNodes, the
 * ordered list of matches that Previous, Next and both replace buttons step through. After each
 * rename, validNodeIndices and the button states are recomputed from that list. Only Feature,
 * FeatureGroup and FeatureLayer nodes whose caption still contains the search text count as
 * targets, so a renamed node drops out of navigation unless the replacement still contains that
 * text. While open, the form follows the tree's focus changes to keep index in step, and on
 * closing it saves each affected feature layer once.
 */
using Ookii.Dialogs.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.GlobeEngineExtension;

namespace GarneVex.BasePlugin.Forms
{
    /// <summary>
    /// Matches are captured only once, in the constructor, so nodes added to the tree or made
    /// visible later are not picked up by this instance.
    /// </summary>
    public class FormReplaceFeaturesName : XtraFormBase
    {
        /// <summary>
        /// Fixed at construction and matched with string.Contains, which is an ordinal,
        /// case-sensitive substring test, by the search walk, IsValidNode and both replace paths.
        /// </summary>
        private string searchContent;
        /// <summary>
        /// Holds every visible matching node of any type in tree pre-order; index, featureIndex and
        /// validNodeIndices are all positions in this list.
        /// </summary>
        private List<ITxNode> filteredNodes = new List<ITxNode>();
        private int replaceCount = 0;
        /// <summary>
        /// Positions in filteredNodes whose node currently passes IsValidNode.
        /// </summary>
        private List<int> validNodeIndices = new List<int>();//合法数据索引
        /// <summary>
        /// NodeType.FeatureLayer nodes are handled as TxLayerBase when renamed.
        /// </summary>
        private List<NodeType> validNodeTypes = new List<NodeType>() { NodeType.Feature, NodeType.FeatureGroup, NodeType.FeatureLayer };
        /// <summary>
        /// Counts feature-typed matches found during the constructor's walk; when it is zero, all
        /// four action buttons stay disabled.
        /// </summary>
        private int featureCount = 0;
        /// <summary>
        /// Position of the focused node in filteredNodes; it is -1 when the focused node is not a
        /// match, and navigation can leave it at -1 or at Count.
        /// </summary>
        private int index = 0;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnReplaceAll;
        private DevExpress.XtraEditors.SimpleButton btnReplaceSingle;
        private DevExpress.XtraEditors.SimpleButton btnPrevious;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.TextEdit txtSearchText;
        private DevExpress.XtraEditors.TextEdit txtReplaceText;
        private System.ComponentModel.IContainer components = null;

        public FormReplaceFeaturesName(string searchText)
        {
            InitializeComponent();
            txtSearchText.Text = searchText;
            this.searchContent = searchText;
            // GetFilterNode must run before featureCount is read below, because featureCount is
            // only incremented as a side effect of that walk.
            filteredNodes = GetFilterNode();
            if (filteredNodes.Count > 0)
            {
                // The first match is focused whatever its type, so it may be a folder-like node
                // rather than a rename target.
                VelviVio.Instance.MainForm.TreeView.FocuseNode = filteredNodes[index];
            }
            btnPrevious.Enabled = false;
            btnNext.Enabled = filteredNodes.Count > 1;
            // Overrides the Next state set just above when no feature-typed node matched.
            if (featureCount == 0)
            {
                btnReplaceAll.Enabled = false;
                btnReplaceSingle.Enabled = false;
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
            }
            UpdateVaildNodes();

            // The focus handler is attached only after the initial focus is set, so the button
            // states chosen above are not recomputed by it.
            this.FormClosing += FormReplaceFeaturesName_FormClosing;
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FocusedNodeChanged += FormReplaceFeaturesName_FocusedNodeChanged;
        }

        /// <summary>
        /// 当前选中节点变化后，优化按钮状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormReplaceFeaturesName_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            //判断结点是否符合条件
            var itxNode = VelviVio.Instance.MainForm.TreeView.FocuseNode;
            if (itxNode != null)
            {
                // IndexOf gives -1 when the user focuses a non-matching node; then
                // HasOtherValidNode(-1, 1) scans from 0, so Next is enabled if any target exists,
                // and Previous is disabled.
                this.index = this.filteredNodes.IndexOf(itxNode);
                this.btnPrevious.Enabled = index > 0;
                this.btnNext.Enabled = index < filteredNodes.Count - 1;
                // The range-only states just set are replaced here by scans that skip matches that
                // are not targets.
                var nextValid = HasOtherValidNode(index, 1);//当前结点的下一个或前一个无合法节点则禁用下一个/上一个按钮
                var previousValud = HasOtherValidNode(index, -1);
                btnNext.Enabled = nextValid;
                btnPrevious.Enabled = previousValud;
                if (IsValidNode(itxNode))
                {
                    btnReplaceSingle.Enabled = true;
                }
                else
                {
                    btnReplaceSingle.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 判断当前节点前一个/下一个有符合条件结点存在，则可继续使用按钮
        /// </summary>
        /// <param name="currentIndex"></param>
        /// <returns></returns>
        private bool HasOtherValidNode(int currentIndex, int direction)
        {
            // Walks one step at a time in direction until it leaves the list. Example: with [A
            // target, B non-target, C target] and currentIndex 0 forward, B is skipped and C
            // returns true.
            int i = currentIndex + direction;
            while (i >= 0 && i < filteredNodes.Count)
            {
                if (IsValidNode(filteredNodes[i])) return true;
                i += direction;
            }
            return false;
        }

        /// <summary>
        /// 窗口关闭时，保存所有处于编辑的要素类对象
        /// </summary>
        private void FormReplaceFeaturesName_FormClosing(object sender, FormClosingEventArgs e)
        {
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FocusedNodeChanged -= FormReplaceFeaturesName_FocusedNodeChanged;

           
            //保存所有要素类
            List<string> urls = new List<string>();
            foreach (var item in this.filteredNodes)
            {
                // Layers are saved for every feature-typed match, whether or not it was renamed.
                if (item.TxNodeType == NodeType.Feature || item.TxNodeType == NodeType.FeatureGroup || item.TxNodeType == NodeType.FeatureLayer)
                {
                    // Deduplicating by Url saves a layer holding many matched features only once.
                    if (!urls.Contains(item.TxLayer.Url))
                    {
                        (item.TxLayer as FeatureLayer)?.Save();//对替换名称后的要素类进行保存
                        // The Url is recorded even when TxLayer is not a FeatureLayer and Save is
                        // skipped.
                        urls.Add(item.TxLayer.Url);
                    }
                }
            }
        }

        /// <summary>
        /// 更新合法数据索引集合
        /// </summary>
        /// <returns></returns>
        private void UpdateVaildNodes()
        {
            // Rebuilt from scratch after each rename, because a new caption may no longer contain
            // the search text.
            validNodeIndices = new List<int>();
            for (int i = 0; i < filteredNodes.Count; i++)
            {
                ITxNode node = filteredNodes[i];
                if (IsValidNode(node))
                {
                    validNodeIndices.Add(i);
                }
            }
        }

        public int GetCurrentValidIndex(int currentIndex)
        {
            // Maps a filteredNodes position to its rank among targets. Example: with
            // validNodeIndices [0, 2, 5], passing 5 returns 2, and passing 3 returns -1.
            return this.validNodeIndices?.IndexOf(currentIndex) ?? -1;
        }

        private bool IsValidNode(ITxNode node)
        {
            // A target must be non-null, have one of the three feature node types, and have a
            // caption that currently contains searchContent.
            return node != null && validNodeTypes.Contains(node.TxNodeType) && node.NodeCaption?.Contains(searchContent) == true;
        }

        /// <summary>
        /// 不使用定义节点的WHERE方法，手动搜索节点（因为在方法里可能操作需要暂时返回的节点会发生错误）
        /// </summary>
        /// <returns></returns>
        private List<ITxNode> GetFilterNode()
        {
            // The traversal order here fixes the Previous/Next order: the favorites subtree first,
            // then the layer group's descendants, each parent before its children.
            List<ITxNode> filteredNodes = new List<ITxNode>();

            _TreeViewList mTreeviewList = VelviVio.Instance.MainForm.TreeView as _TreeViewList;
            // 处理收藏夹节点
            if ((mTreeviewList.Favorites.TreeListNode as DevExpress.XtraTreeList.Nodes.TreeListNode).Visible)
            {
                if (mTreeviewList.Favorites.NodeCaption.Contains(searchContent))
                {
                    this.filteredNodes.Add(mTreeviewList.Favorites);
                }
                filteredNodes.AddRange(GetChildFilterNode(mTreeviewList.Favorites.TxNodes));
            }

            // 处理图层节点
            filteredNodes.AddRange(GetChildFilterNode(mTreeviewList.LayerGroup.TxNodes));

            return filteredNodes;
        }

        /// <summary>
        /// 递归获取节点集合
        /// </summary>
        /// <param name="txNodes">父节点的子节点</param>
        /// <returns></returns>
        private List<ITxNode> GetChildFilterNode(BindingList<ITxNode> txNodes)
        {
            List<ITxNode> filteredNodes = new List<ITxNode>();

            foreach (var node in txNodes)
            {
                // A node that is not visible hides its whole subtree from the search, because
                // recursion happens only inside this branch.
                if ((node.TreeListNode as DevExpress.XtraTreeList.Nodes.TreeListNode).Visible)
                {
                    if (node.NodeCaption.Contains(searchContent))
                    {
                        filteredNodes.Add(node);
                    }

                    // Uses the same type test as IsValidNode, so featureCount equals the number of
                    // targets at construction.
                    if (node.NodeCaption.Contains(searchContent) && (node.TxNodeType == NodeType.Feature || node.TxNodeType == NodeType.FeatureGroup || node.TxNodeType == NodeType.FeatureLayer))
                    {
                        featureCount++;
                    }

                    // A null TxNodes makes the lifted comparison false, so leaves end the
                    // recursion.
                    if (node.TxNodes?.Count > 0)
                    {
                        filteredNodes.AddRange(GetChildFilterNode(node.TxNodes));
                    }
                }
            }

            return filteredNodes;
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            // Runs in two phases, collect then apply, so the confirmation shows the real count and
            // nothing is renamed on cancel; nodes1 and names stay parallel by position.
            List<ITxNode> nodes1 = new List<ITxNode>();
            List<string> names = new List<string>();
            int replaceCount = 0;
            int unchangeCount = 0;
            foreach (var item in this.filteredNodes)
            {
                if ((item.TxNodeType == NodeType.Feature || item.TxNodeType == NodeType.FeatureGroup || item.TxNodeType == NodeType.FeatureLayer) && item.NodeCaption.Contains(searchContent))
                {
                    // Replace substitutes every occurrence: caption "RoadRoad" with search "Road"
                    // and replacement "St" becomes "StSt". An empty replacement deletes the search
                    // text.
                    string name = item.NodeCaption.Replace(searchContent, txtReplaceText.Text);
                    // The limit applies to the resulting name, so a short replacement can still be
                    // rejected if the caption is long.
                    if (name.Length > 30)//大于30个字符则无法替换
                    {
                        unchangeCount++;
                        continue;
                    }
                    nodes1.Add(item);
                    names.Add(name);
                    replaceCount++;
                }
            }
            if (filteredNodes.Count == 0 || (replaceCount == 0 && unchangeCount == 0))
            {
                VelviVio.Instance.MainForm.Output("找不到任何要替换的名称", InfoType.Warning);
                return;
            }
            DevExpress.XtraEditors.XtraMessageBoxArgs arg = MessageArgs.GetYesCancel(this, "提示", string.Format("本次将批量替换{0}个对象的名称，替换后不会撤销。是否全部替换？", replaceCount), MessageBoxIcon.Warning,
                "确认替换", "取消");
            // Only Cancel aborts; any other dialog result proceeds to rename.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(arg) == DialogResult.Cancel) return;

            //开始替换
            for (int i = 0; i < nodes1.Count; i++)
            {
                ITxNode node = nodes1[i];
                string replaceName = names[i];
                // Feature and FeatureGroup update both the tree caption and the underlying
                // object's Name; FeatureLayer updates only the caption.
                switch (node.TxNodeType)
                {
                    case NodeType.Feature:
                        (node as TxFeature).Caption = replaceName;
                        (node as TxFeature).Fture.Name = replaceName;
                        break;
                    case NodeType.FeatureGroup:
                        (node as TxFeatureGroup).Caption = replaceName;
                        (node as TxFeatureGroup).Group.Name = replaceName;
                        break;
                    case NodeType.FeatureLayer:
                        (node as TxLayerBase).Caption = replaceName;
                        break;
                }
            }

            //临时将焦点切换到收藏夹后再切回
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FocusedNodeChanged -= FormReplaceFeaturesName_FocusedNodeChanged;
            // The handler is detached while focus passes through Favorites, so that interim change
            // cannot overwrite index before the original node is refocused below.
            VelviVio.Instance.MainForm.TreeView.FocuseNode = VelviVio.Instance.MainForm.TreeView.Favorites;
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FocusedNodeChanged += FormReplaceFeaturesName_FocusedNodeChanged;

            // When index is -1 or past the end after navigation, focus is left on Favorites.
            if (index >= 0 && index <= filteredNodes.Count - 1)
            {
                VelviVio.Instance.MainForm.TreeView.FocuseNode = filteredNodes[index];
            }

            if (unchangeCount == 0)
            {
                VelviVio.Instance.MainForm.Output($"已替换{replaceCount}个名称", InfoType.Success);
            }
            else
            {
                VelviVio.Instance.MainForm.Output($"已替换{replaceCount}个名称，{unchangeCount}个因新名称字符超30个字符未修改。", InfoType.Warning);
            }
            // Refreshes the valid-node positions so later lookups see the new captions.
            UpdateVaildNodes();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Steps backward to the nearest target before the focused node.
            CheckFocusNode(false, true);
        }

        /// <summary>
        /// 判断当前鼠标选中结点是否成功
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool CheckFocusNode(bool searchNext, bool isMove)
        {
            // Recomputes index from the focus, optionally steps one place, then keeps stepping in
            // the same direction past non-targets. It returns true on every path, so the caller's
            // check never blocks.
            var itxNode = VelviVio.Instance.MainForm.TreeView.FocuseNode;
            this.index = this.filteredNodes.IndexOf(itxNode);
            if (isMove)
            {
                if (searchNext)
                    index += 1;
                else
                    index -= 1;
            }
            // Example: with [A target, B non-target, C target] and A focused, Next moves to 1,
            // skips B, and focuses C at 2.
            if (index >= 0 && index <= filteredNodes.Count - 1)//索引大于0且所有结点已经循环一次
            {
                while (!IsValidNode(filteredNodes[index]))
                {
                    if (searchNext)
                        index += 1;
                    else
                        index -= 1;

                    // Stepping off either end leaves index at -1 or Count, which the button update
                    // below relies on.
                    if (index > filteredNodes.Count - 1 || index < 0)
                    {
                        break;
                    }
                }
                if (index >= 0 && index <= filteredNodes.Count - 1)
                {
                    VelviVio.Instance.MainForm.TreeView.FocuseNode = filteredNodes[index];
                }
                else
                {
                    // Past the end, index is Count, so Next is disabled and Previous is enabled;
                    // below the start, index is -1, which gives the reverse.
                    btnPrevious.Enabled = index > 0;
                    btnNext.Enabled = index < filteredNodes.Count - 1;
                }
                return true;
            }
            else
            {
                // Here a button can only be turned off, never re-enabled.
                btnNext.Enabled = btnNext.Enabled ? index < filteredNodes.Count - 1 : false;
                btnPrevious.Enabled = btnPrevious.Enabled ? index > 0 : false;
                return true;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            CheckFocusNode(true, true);
        }

        private void btnReplaceSingle_Click(object sender, EventArgs e)
        {
            this.replaceCount++;
            // Without a move, a focused non-target makes CheckFocusNode advance to and focus the
            // next target after it before renaming.
            if (CheckFocusNode(true, false))
            {
                string replaceName = VelviVio.Instance.MainForm.TreeView.FocuseNode.NodeCaption.Replace(searchContent, txtReplaceText.Text);
                // A name that is too long is reported and nothing is changed.
                if (replaceName.Length > 30)
                {
                    VelviVio.Instance.MainForm.Output($"新名称包含 {replaceName.Length}个字符，超过系统规定的30个字符限制。请缩短名称后再进行替换。", InfoType.Warning);
                    return;
                }
                // NodeCaption is set generically first, then the type-specific caption and the
                // underlying Name are kept in step.
                VelviVio.Instance.MainForm.TreeView.FocuseNode.NodeCaption = replaceName;
                switch (VelviVio.Instance.MainForm.TreeView.FocuseNode.TxNodeType)
                {
                    case NodeType.Feature:
                        (VelviVio.Instance.MainForm.TreeView.FocuseNode as TxFeature).Caption = replaceName;
                        (VelviVio.Instance.MainForm.TreeView.FocuseNode as TxFeature).Fture.Name = replaceName;
                        break;
                    case NodeType.FeatureGroup:
                        (VelviVio.Instance.MainForm.TreeView.FocuseNode as TxFeatureGroup).Caption = replaceName;
                        (VelviVio.Instance.MainForm.TreeView.FocuseNode as TxFeatureGroup).Group.Name = replaceName;
                        break;
                    case NodeType.FeatureLayer:
                        (VelviVio.Instance.MainForm.TreeView.FocuseNode as TxLayerBase).Caption = replaceName;
                        break;
                }
                // The renamed node's position is captured before focus moves on; it is used as a
                // fallback focus target.
                var featureIndex = this.filteredNodes.IndexOf(VelviVio.Instance.MainForm.TreeView.FocuseNode);
                this.UpdateVaildNodes();
                // Advances to the next target after the renamed node.
                CheckFocusNode(true, true);
                //临时将焦点切换到收藏夹后再切回
                (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FocusedNodeChanged -= FormReplaceFeaturesName_FocusedNodeChanged;
                VelviVio.Instance.MainForm.TreeView.FocuseNode = VelviVio.Instance.MainForm.TreeView.Favorites;
                (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FocusedNodeChanged += FormReplaceFeaturesName_FocusedNodeChanged;
                if (this.index >= 0 && this.index <= filteredNodes.Count - 1)
                {
                    VelviVio.Instance.MainForm.TreeView.FocuseNode = filteredNodes[index];
                }
                else
                {
                    // When no later target exists, focus returns to the node just renamed.
                    VelviVio.Instance.MainForm.TreeView.FocuseNode = filteredNodes[featureIndex];
                }
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which detaches the focus handler and saves the layers.
            this.Close();
        }

        #region 代码生成器生成的代码
        /// <summary>
        /// Releases the component container only on explicit disposal, then lets the base form
        /// dispose its controls.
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
        /// Builds the dialog layout. The search box is read-only because filteredNodes is computed
        /// once for the text passed to the constructor; the replace box may be left empty.
        /// </summary>
        private void InitializeComponent()
        {
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            btnReplaceAll = new DevExpress.XtraEditors.SimpleButton();
            btnReplaceSingle = new DevExpress.XtraEditors.SimpleButton();
            btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            btnNext = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            txtSearchText = new DevExpress.XtraEditors.TextEdit();
            txtReplaceText = new DevExpress.XtraEditors.TextEdit();
            ((ISupportInitialize)txtSearchText.Properties).BeginInit();
            ((ISupportInitialize)txtReplaceText.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(16, 18);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(60, 14);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "查找内容：";
            // 
            // labelControl2
            // 
            labelControl2.Location = new Point(30, 58);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(48, 14);
            labelControl2.TabIndex = 1;
            labelControl2.Text = "替换为：";
            // 
            // btnReplaceAll
            // 
            btnReplaceAll.Location = new Point(16, 109);
            btnReplaceAll.Name = "btnReplaceAll";
            btnReplaceAll.Size = new Size(72, 24);
            btnReplaceAll.TabIndex = 2;
            btnReplaceAll.Text = "全部替换";
            btnReplaceAll.Click += btnReplaceAll_Click;
            // 
            // btnReplaceSingle
            // 
            btnReplaceSingle.Location = new Point(96, 109);
            btnReplaceSingle.Name = "btnReplaceSingle";
            btnReplaceSingle.Size = new Size(56, 24);
            btnReplaceSingle.TabIndex = 3;
            btnReplaceSingle.Text = "替换";
            btnReplaceSingle.Click += btnReplaceSingle_Click;
            // 
            // btnPrevious
            // 
            btnPrevious.Location = new Point(160, 109);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Size = new Size(56, 24);
            btnPrevious.TabIndex = 4;
            btnPrevious.Text = "上一个";
            btnPrevious.Click += btnPrevious_Click;
            // 
            // btnNext
            // 
            btnNext.Location = new Point(224, 109);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(56, 24);
            btnNext.TabIndex = 5;
            btnNext.Text = "下一个";
            btnNext.Click += btnNext_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(288, 109);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(56, 24);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "取消";
            btnCancel.Click += btnCancel_Click;
            // 
            // txtSearchText
            // 
            txtSearchText.Location = new Point(86, 16);
            txtSearchText.Name = "txtSearchText";
            txtSearchText.Properties.ReadOnly = true;
            txtSearchText.Size = new Size(258, 20);
            txtSearchText.TabIndex = 7;
            // 
            // txtReplaceText
            // 
            txtReplaceText.Location = new Point(86, 56);
            txtReplaceText.Name = "txtReplaceText";
            txtReplaceText.Properties.NullValuePrompt = "请输入替换内容，可为空";
            txtReplaceText.Size = new Size(258, 20);
            txtReplaceText.TabIndex = 8;
            // 
            // FormReplaceFeaturesName
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(358, 145);
            Controls.Add(txtReplaceText);
            Controls.Add(txtSearchText);
            Controls.Add(btnCancel);
            Controls.Add(btnNext);
            Controls.Add(btnPrevious);
            Controls.Add(btnReplaceSingle);
            Controls.Add(btnReplaceAll);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            IconOptions.ShowIcon = false;
            Name = "FormReplaceFeaturesName";
            PointLocation = new Point(15, 15);
            Text = "替换名称";
            ((ISupportInitialize)txtSearchText.Properties).EndInit();
            ((ISupportInitialize)txtReplaceText.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
