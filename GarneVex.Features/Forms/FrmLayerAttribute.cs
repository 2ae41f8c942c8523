// Missing from program G's feature plug-in: the layer property window of the layer tree (its name, whether it is
// shown and where it comes from), written from OnLayerAttributeCtrlAction.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// A tabbed window for one layer; the "常规" tab edits the layer's caption (not 收藏夹's) and visibility and shows its source and,
    /// for a feature layer, its number of features and fields. 确定 applies, 取消 leaves the layer as it was.
    /// </summary>
    public class FrmLayerAttribute : XtraFormBase
    {
        private readonly ITxNode node;
        private readonly Layer layer;
        private readonly TxSceneControl globe;
        private readonly TextEdit txtName = new TextEdit();
        private readonly CheckEdit checkShow = new CheckEdit();

        public FrmLayerAttribute(ITxNode layerNode, Layer sceneLayer, TxSceneControl globeControl)
        {
            node = layerNode;
            layer = sceneLayer;
            globe = globeControl;
            Text = "图层属性";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(400, 260);

            var tabs = new XtraTabControl { Dock = DockStyle.Top, Height = 210 };
            var page = new XtraTabPage { Text = "常规" };
            page.Controls.Add(new LabelControl { Text = "图层名称：", Location = new System.Drawing.Point(16, 20) });
            txtName.Location = new System.Drawing.Point(96, 17);
            txtName.Size = new Size(280, 20);
            txtName.Text = node?.NodeCaption ?? layer?.Name ?? string.Empty;
            txtName.Properties.ReadOnly = node is GarneVex.Core.Scene.TxLayer.TxFavoritesLayer; // 收藏夹 keeps its name, as its own menu has no 重命名
            checkShow.Text = "显示图层";
            checkShow.Location = new System.Drawing.Point(94, 50);
            checkShow.Checked = node?.GetCheckStat() ?? layer?.Show ?? true;
            page.Controls.Add(txtName);
            page.Controls.Add(checkShow);
            page.Controls.Add(new LabelControl { Text = "数据来源：", Location = new System.Drawing.Point(16, 86) });
            page.Controls.Add(new TextBox { Text = layer?.Url ?? string.Empty, ReadOnly = true, Location = new System.Drawing.Point(96, 83), Size = new Size(280, 20) });
            if (layer is FeatureLayer featureLayer)
            {
                int count = CountFeatures(featureLayer.Root);
                page.Controls.Add(new LabelControl { Text = $"要素数量：{count}    字段数量：{featureLayer.AttributeSchema.Length}", Location = new System.Drawing.Point(16, 122) });
            }
            tabs.TabPages.Add(page);

            var btnOk = new SimpleButton { Text = "确定", Location = new System.Drawing.Point(232, 222), Size = new Size(72, 24) };
            var btnCancel = new SimpleButton { Text = "取消", Location = new System.Drawing.Point(312, 222), Size = new Size(72, 24), DialogResult = DialogResult.Cancel };
            Controls.Add(tabs);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnOk.Click += BtnOk_Click;
            btnCancel.Click += (s, e) => Close();
        }

        private static int CountFeatures(DalnoLin.Data.FeatureGroup group)
        {
            int count = 0;
            foreach (DalnoLin.Data.Feature f in group)
                count += f is DalnoLin.Data.FeatureGroup g ? CountFeatures(g) : 1;
            return count;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text?.Trim();
            var tree = GarneVex.Core.VelviVio.Instance?.MainForm?.TreeView;
            // The check change first: renaming a feature layer replaces its node (and moves its file).
            if (node != null && tree != null && checkShow.Checked != node.GetCheckStat())
            {
                // As a click on the node's check box does: the node and its parents, all below it, then its layer saved.
                tree.SetNodeCheck(node, checkShow.Checked);
                tree.SetTxChildNodesCheckState(node, checkShow.Checked ? NodeCheckState.Checked : NodeCheckState.Unchecked);
                node.SaveLayer();
            }
            if (!string.IsNullOrEmpty(name) && node != null && name != node.NodeCaption)
                node.NodeCaption = name;
            if (node != null)
                tree?.RefreshNode(node);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
