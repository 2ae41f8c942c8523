/*
 * Shows a tree of excavation cases in a panel below a toolbar, and lets the user add a case,
 * import a KML or TPKG boundary file as a pit, or convert a text file into one. The constructor
 * builds the tree, points each case in TxDigManager.DigCases and each of its nodes at that tree,
 * and then binds the list. Both import paths append the layer to the manager, save, refresh node
 * state, reposition the focus tool and locate the result before disposing the layer.
 */
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using DalnoLin.Scene;
using GarneVex.BasePlugin.Classes.Dig;
using GarneVex.BasePlugin.Classes;
using GarneVex.BasePlugin.Forms;
using GarneVex.Core.Interface;
using GarneVex.Controls;

namespace GarneVex.BasePlugin
{
    public partial class Control_Dig : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Used here only to place the conversion form.
        /// </summary>
        private TxSceneControl _globeCtl;
        private DigTree digTree;
        public Control_Dig(TxSceneControl globeCtl)
        {
            _globeCtl = globeCtl;
            InitializeComponent();
            // InitTreeList must run before InitData, which assigns digTree to every case and calls
            // its methods; in the other order digTree would still be null.
            InitTreeList();
            InitData();
        }

        private void Control_Dig_Load(object sender, EventArgs e)
        {

        }

        private void InitTreeList()
        {
            digTree = new DigTree();
            digTree.Load += DigTree_Load;
            digTree.Dock = DockStyle.Fill;
            panelControl.Controls.Add(digTree);
        }
        private void DigTree_Load(object sender, EventArgs e)
        {
            // FirstOrDefault gives null when there are no cases, so the focused node is then set
            // to null.
            var firstdigcase = TxDigManager.DigCases.FirstOrDefault();
            this.digTree.FocuseNode = firstdigcase;
        }
        public void InitData()
        {
            var cases = TxDigManager.DigCases;
            foreach (var digcase in cases)
            {
                digcase.TreeList = this.digTree;
                foreach (var item in digcase.TxNodes)
                {
                    item.TreeList = this.digTree;
                }
                // The case's check state is derived from its nodes; any state other than Unchecked
                // marks the case set as checked.
                digcase.TxCheckState = digTree.GetNodeCheckStat(digcase.TxNodes);
                digcase.DigCaseSet.Checked = digcase.TxCheckState == NodeCheckState.Unchecked ? false : true;
            }
            this.digTree.SetDataSource(cases);
        }

        private void btn_addPlan_Click(object sender, EventArgs e)
        {
            // The case is added with an empty name and focused before Rename is called on it.
            var item = TxDigManager.AddCase(digTree, "");
            this.digTree.FocuseNode = item;
            item.Rename();
        }

        private void btn_loadKml_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "*.kml;*.tpkg|*.kml;*.tpkg";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var kmlfile = dlg.FileName;
                var layer = new DalnoLin.Scene.FeatureLayer(kmlfile);
                // A layer with an empty Root is rejected before anything is appended or saved.
                if (layer.Root.Length == 0)
                {
                    XtraMessageBox.Show(this, "该文件中不包含面要素，请选择其他文件！", "提示");
                    return;
                }
                var resutlitem = TxDigManager.AppendDigCasePit(layer, digTree);
                TxDigManager.SaveDigLayer();
                digTree.SetTxNodeState(resutlitem);
                digTree.RePositionFocuseTool();
                resutlitem.Location();
                layer.Dispose();
            }
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "(同豪文件)|*.txt";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                FrmTongHaoTXT2Kml form = new FrmTongHaoTXT2Kml("");
                // The format check runs before the form is configured or shown.
                if (!form.CheckTXTFileFormat(dlg.FileName))
                {
                    XtraMessageBox.Show("请选择正确的同豪开挖文件", "提示", MessageBoxButtons.OK);
                    return;
                }
                form.currentTxtFilePath = dlg.FileName;
                // successConvertAction takes the converted file's path and runs the same steps as
                // the boundary import.
                form.pitAction = successConvertAction;
                form.FrmShow(_globeCtl, GarneVex.Controls.FormBase.EnumLocation.CenterLeft);
            }
        }

        private void successConvertAction(string filePath)
        {
            DalnoLin.Scene.FeatureLayer layer = new DalnoLin.Scene.FeatureLayer(filePath); ;
            var resutlitem = TxDigManager.AppendDigCasePit(layer, digTree);
            TxDigManager.SaveDigLayer();
            digTree.SetTxNodeState(resutlitem);
            digTree.RePositionFocuseTool();
            resutlitem.Location();
            layer.Dispose();
        }

        public void Closed()
        {
            digTree.FocusedNode = null;
        }
    }
}
