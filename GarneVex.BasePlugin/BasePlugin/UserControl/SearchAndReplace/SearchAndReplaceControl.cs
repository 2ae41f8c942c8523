/*
 * Filters and highlights the main form's layer tree using text from a search box, and opens a
 * rename dialog for the matches. The constructor binds the search box to the main tree view as its
 * client. ShowControl attaches the tree's FilterNode handler and the box's EditValueChanged
 * handler, and ClearSearch detaches them, so the two calls must come in pairs. Each filter pass
 * hides nodes whose column-0 text lacks the search text and enables the replace button once a
 * match is visible; editing the text disables it again. Replace disables this control until the
 * dialog closes, after which the tree is filtered again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using GarneVex.BasePlugin.Forms;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;

namespace GarneVex.BasePlugin.UserControl.SearchAndReplace
{
    public class SearchAndReplaceControl : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraEditors.SearchControl searchControl1;
        private DevExpress.XtraEditors.SimpleButton btnReplace;
        /// <summary>
        /// Counts search-text edits since the last ClearSearch, which resets it to zero.
        /// </summary>
        private int editValueChangeCount = 0;
        private System.ComponentModel.IContainer components = null;

        public SearchAndReplaceControl()
        {
            InitializeComponent();
            // Set only if the designer left Client empty; the main tree view must be a
            // _TreeViewList, otherwise the cast yields null.
            if (searchControl1.Client == null)
            {
                searchControl1.Client = VelviVio.Instance.MainForm.TreeView as _TreeViewList;
            }
            
        }

        /// <summary>
        /// With text entered, a node that fits the default filter stays visible only if its
        /// column-0 text contains the search text, using case-sensitive ordinal Contains. For the
        /// key "Road", "Main Road" stays and "road 2" is hidden. Setting Handled keeps the default
        /// filter from overriding this result.
        /// </summary>
        private void SearchAndReplaceControl_FilterNode(object sender, FilterNodeEventArgs e)
        {
            //判断是否是模糊匹配.默认的规则不依赖
            e.Node.Visible = e.IsFitDefaultFilter;
            if (!string.IsNullOrEmpty(searchControl1.EditValue?.ToString()))
            {
                if (e.IsFitDefaultFilter)
                {
                    var nodeText = e.Node.GetDisplayText(0);//获取到的是treeList第0列的值
                    if (nodeText.Contains(searchControl1.EditValue.ToString()))
                    {
                        e.Node.Visible = true;
                    }
                    else
                    {
                        e.Node.Visible = false;
                    }

                    if (e.Node.Visible)
                    {
                        // This only ever enables the button; disabling happens in the edit
                        // handler, so one visible match in a pass leaves it enabled.
                        btnReplace.Enabled = e.Node.Visible;
                    }
                    // 在展开节点时不让默认的过滤机制生效
                    e.Handled = true;
                }
            }

            // When the focused node is filtered, repositioning its focus tool is deferred with
            // BeginInvoke so it runs after the current filter pass.
            if (e.Node == e.Node.TreeList.FocusedNode)
            {
                (VelviVio.Instance.MainForm.TreeView as _TreeViewList).BeginInvoke(new MethodInvoker(() =>
                {
                    (VelviVio.Instance.MainForm.TreeView as _TreeViewList).RePositionFocuseTool();
                }));
            }
        }

        private void SearchControl1_EditValueChanged(object sender, System.EventArgs e)
        {
            // Reports 5100 to BuriedMgr before resetting state.
            VelviVio.Instance.BuriedMgr.BuriedInfo(5100);
            editValueChangeCount++;
            // Replace stays disabled until the next filter pass finds a visible match.
            btnReplace.Enabled = false;

            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FocuseNode = null;
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).HideFocuseTool();
            //隐藏浮动窗口
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).SetFloatToolHide();
        }

        /// <summary>
        /// 匹配搜索的文字
        /// </summary>
        /// <returns></returns>
        public bool FindMatchNode()
        {
            // Requires a non-null EditValue. The search order is the favorites caption, then
            // favorites descendants, then layer-group descendants; the layer group's own caption
            // is never tested.
            var treeView = VelviVio.Instance.MainForm.TreeView as _TreeViewList;
            if (treeView.Favorites.NodeCaption.Contains(searchControl1.EditValue.ToString()))
            {
                VelviVio.Instance.MainForm.TreeView.FocuseNode = VelviVio.Instance.MainForm.TreeView.Favorites;
                return true;
            }

            else if (FindMatchNode(treeView.Favorites.TxNodes))
            {
                return true;
            }

            else if (FindMatchNode(treeView.LayerGroup.TxNodes))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pre-order, depth first: each caption is tested before its children, and the first hit
        /// becomes FocuseNode and ends the whole search. With [A[B "river"], C "river"], B is
        /// focused and C is never tested.
        /// </summary>
        private bool FindMatchNode(BindingList<ITxNode> txNodes)
        {
            foreach (ITxNode node in txNodes)
            {
                if (node.NodeCaption.Contains(searchControl1.EditValue.ToString()))
                {
                    VelviVio.Instance.MainForm.TreeView.FocuseNode = node;
                    return true;
                }
                else
                {
                    if (node.TxNodes?.Count > 0)
                    {
                        if (FindMatchNode(node.TxNodes))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }




        private void btnReplace_Click(object sender, System.EventArgs e)
        {
            // Reports 5101, then opens the rename dialog seeded with the current text at the
            // globe's top right.
            VelviVio.Instance.BuriedMgr.BuriedInfo(5101);
            var formReplace = new FormReplaceFeaturesName(searchControl1.EditValue.ToString());
            //界面置灰
            Enabled = false;
            // Re-enabling this control relies on this handler, so the control stays disabled until
            // the dialog actually closes.
            formReplace.FormClosed += FormReplaceFeaturesName_FormClosed;

            formReplace.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.TopRight);
            formReplace.SetTreeEnabled(true);

        }

        /// <summary>
        /// Must pair with an earlier ShowControl, since both handlers are removed here.
        /// </summary>
        public void ClearSearch()
        {
            searchControl1.ClearFilter();

            // A disabled button cannot take focus, so replace is enabled just long enough to
            // receive focus, then disabled again.
            btnReplace.Enabled = true;
            btnReplace.Focus();
            //还原
            btnReplace.Enabled = false;

            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FilterNode -= SearchAndReplaceControl_FilterNode;
            searchControl1.EditValueChanged -= SearchControl1_EditValueChanged;
            editValueChangeCount = 0;
        }

        /// <summary>
        /// Each call adds the handlers again, so calling it twice without ClearSearch makes each
        /// handler run twice.
        /// </summary>
        public void ShowControl()
        {
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FilterNode += SearchAndReplaceControl_FilterNode;
            searchControl1.EditValueChanged += SearchControl1_EditValueChanged;
        }

        /// <summary>
        /// Highlights the first ordinal occurrence of the search text. The width of the text before
        /// the match sets the x offset, and the width of the match sets the rectangle width,
        /// trimmed by one and two pixels. The full text is then drawn over the orange rectangle.
        /// For the cell "Main Road" and the key "Road", the box starts at the width of "Main "
        /// minus one.
        /// </summary>
        private void SearchAndReplaceControl_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (!string.IsNullOrEmpty(searchControl1.EditValue?.ToString()))
            {
                var key = searchControl1.EditValue.ToString();

                if (!string.IsNullOrEmpty(key))
                {
                    // Get the text in the cell
                    string txt = e.CellText;

                    // Compute the text size
                    int selectionStart = txt.IndexOf(key, StringComparison.Ordinal); // Highlighted text start position

                    // A cell without the key keeps Handled false, so the default painting draws
                    // it.
                    if (selectionStart >= 0)
                    {
                        // The areas before and after the highlighted text
                        string txt1 = txt.Substring(0, selectionStart);
                        string txt2 = txt.Substring(selectionStart, key.Length);

                        Size txt1Size = TextRenderer.MeasureText(txt1, e.Appearance.Font);
                        Size txt2Size = TextRenderer.MeasureText(txt2, e.Appearance.Font);

                        // Draw the highlight rectangle
                        var hl = new Rectangle(e.Bounds.X + txt1Size.Width-1, e.Bounds.Y, txt2Size.Width - 2, e.Bounds.Height);

                        e.Graphics.FillRectangle(System.Drawing.Brushes.Orange, hl);
                        e.Graphics.FillRectangle(System.Drawing.Brushes.Orange, hl);

                        // Draw the text in the bordered cell
                        e.Appearance.DrawString(e.Cache, txt, e.Bounds);

                        // Mark the drawing action as processed to prevent default painting of this node cell
                        e.Handled = true;
                    }

                }
            }
        }

        /// <summary>
        /// 替换窗口关闭
        /// </summary>
        private void FormReplaceFeaturesName_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Re-enabled first; the button is disabled here, but the refilter below may enable it
            // again through FilterNode if renamed captions still match.
            Enabled = true;
            btnReplace.Enabled = false;
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).FilterNodes();
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).HideFocuseTool();
            (VelviVio.Instance.MainForm.TreeView as _TreeViewList).SetFloatToolHide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnReplace = new DevExpress.XtraEditors.SimpleButton();
            this.searchControl1 = new DevExpress.XtraEditors.SearchControl();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReplace
            // 
            this.btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReplace.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReplace.Appearance.Options.UseFont = true;
            this.btnReplace.Enabled = false;
            this.btnReplace.Location = new System.Drawing.Point(242, 8);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(52, 24);
            this.btnReplace.TabIndex = 1;
            this.btnReplace.Text = "替换";
            this.btnReplace.ToolTip = "替换名称";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // searchControl1
            // 
            this.searchControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.searchControl1.Location = new System.Drawing.Point(8, 8);
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl1.Properties.ImmediatePopup = false;
            this.searchControl1.Properties.NullValuePrompt = "输入图层、要素或文件夹名称";
            this.searchControl1.Size = new System.Drawing.Size(222, 20);
            this.searchControl1.TabIndex = 0;
            // 
            // SearchAndReplaceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.searchControl1);
            this.Name = "SearchAndReplaceControl";
            this.Size = new System.Drawing.Size(310, 40);
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
