/*
 * Lists the oblique-photography 3D Tiles layers of the main form's layer tree in a FlattenTree and
 * lets the user draw a ground-clamped polygon that becomes a flattening area on the selected
 * layer. The list first loads when the tree's Load event fires, which also subscribes to scene
 * layer add and remove events that rebuild the list; Closed removes those subscriptions. Focusing
 * a FlattenObliquePhotography record enables the add button. Clicking it starts polygon drawing
 * and stores that record in operationFbp, which DrawPolygonEnd reads and OverAction clears. A
 * finished polygon goes into the record's flatten feature layer and opens FrmFlattenInfo, and only
 * an OK close adds the flatten to the record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarneVex.BasePlugin.Classes.Dig;
using GarneVex.BasePlugin.Classes.Flatten;
using GarneVex.BasePlugin.Forms.Flatten;
using GarneVex.Core;
using GarneVex.Core.Classes.Flatten;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;

namespace GarneVex.BasePlugin.UserControl.Flatten
{
    public class Control_Flatten : DevExpress.XtraEditors.XtraUserControl
    {
        private TxSceneControl _globeCtl;
        FlattenTree flattenTree;
        /// <summary>
        /// Target record of the current drawing session; OverAction sets it back to null, after
        /// which DrawPolygonEnd ignores finished features.
        /// </summary>
        private FlattenObliquePhotography operationFbp = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btn_add;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private System.ComponentModel.IContainer components = null;

        public Control_Flatten(TxSceneControl globeCtl)
        {
            this._globeCtl = globeCtl;
            InitializeComponent();
            InitTreeList();
            // Stays disabled until a focused tree node's record is a FlattenObliquePhotography.
            btn_add.Enabled = false;
        }
        private void InitTreeList()
        {
            flattenTree = new FlattenTree();
            // Loading and layer-event subscription wait for the tree's Load, so the control handle
            // needed by BeginInvoke in Layers_LayerAddedEvent exists before any event arrives.
            flattenTree.Load += DigTree_Load;
            flattenTree.Dock = System.Windows.Forms.DockStyle.Fill;
            flattenTree.FocusedNodeChanged += FlattenTree_FocusedNodeChanged;
            panelControl.Controls.Add(flattenTree);
        }

        /// <summary>
        /// A focused record of any other type, or one that is not a FlattenObliquePhotography,
        /// disables the add button again.
        /// </summary>
        private void FlattenTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            var currentData = flattenTree.GetDataRecordByNode(e.Node);
            var fbp = currentData as FlattenObliquePhotography;
            if (fbp != null)
                btn_add.Enabled = true;
            else
                btn_add.Enabled = false;
        }

        private void DigTree_Load(object sender, EventArgs e)
        {
            LoadData();
            _globeCtl.Scene.Layers.LayerAddedEvent += Layers_LayerAddedEvent;
            _globeCtl.Scene.Layers.LayerRemovedEvent += Layers_LayerRemovedEvent;
        }

        /// <summary>
        /// Rebuilds the list on every removal whatever the layer type, running directly on the
        /// raising thread rather than through BeginInvoke.
        /// </summary>
        private void Layers_LayerRemovedEvent(DalnoLin.Scene.LayerRemovedEventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Posted to the UI thread; only a newly added Txe3DTilesLayer triggers a rebuild, since
        /// other layer types cannot add oblique-photography records.
        /// </summary>
        private void Layers_LayerAddedEvent(DalnoLin.Scene.LayerAddedEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (e.Layer is DalnoLin.Scene.Txe3DTilesLayer)
                    LoadData();
            }));
        }

        /// <summary>
        /// Replaces the tree's whole data set from the main form's layer group; no incremental
        /// update is made.
        /// </summary>
        private void LoadData()
        {
            var ITxNode = VelviVio.Instance.MainForm.TreeView.LayerGroup;
            var list = GetObliquePhotography(ITxNode);
            flattenTree.LoadData(list);
        }
        /// <summary>
        /// Walks the group depth first in tree order. 3D Tiles nodes with TilesType
        /// ObliquePhotography become new records that share the layer's FlattenManager and copy its
        /// caption, image key and node type. LayerGroup nodes recurse and all other nodes are
        /// skipped. For a group holding oblique layer A and a subgroup holding oblique layer B, the
        /// result is [A, B].
        /// </summary>
        private List<FlattenObliquePhotography> GetObliquePhotography(ITxNode group)
        {
            List<FlattenObliquePhotography> list = new List<FlattenObliquePhotography>();
            foreach (var node in group.TxNodes)
            {
                if (node.TxNodeType == NodeType.Txe3DTilesLayer)
                {
                    TxTxe3DTilesLayer txTxe3DTilesLayer = node as TxTxe3DTilesLayer;
                    if (txTxe3DTilesLayer.TilesType == DalnoLin.Scene.Txe3DTileDataType.ObliquePhotography)
                    {
                        FlattenObliquePhotography fbp = new FlattenObliquePhotography(txTxe3DTilesLayer.FlattenManager)
                        {
                            NodeCaption = txTxe3DTilesLayer.NodeCaption,
                            ImageKey = txTxe3DTilesLayer.ImageKey,
                            TxNodeType = txTxe3DTilesLayer.TxNodeType
                        };
                        list.Add(fbp);
                    }
                }
                else if (node.TxNodeType == NodeType.LayerGroup)
                {
                    var digList = GetObliquePhotography(node);
                    list.AddRange(digList);
                }
            }
            return list;
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // DrawPolygonEnd receives the finished polygon and OverAction is the second callback;
            // the prompt tells the user to left-click to draw and double-click to finish.
            _globeCtl.SetAction(EnumMouseAction.DrawPolygon, DrawPolygonEnd, "单击左键绘制，双击结束", OverAction);
            // A new style each session, set to ClampToGround, makes the drawn outline follow the
            // terrain.
            _globeCtl.PolygonEditor.Style = new TxPolygonStyle();
            _globeCtl.PolygonEditor.Style.HeightReference = HeightReference.ClampToGround;
            // Read at click time; because the button is only enabled for a
            // FlattenObliquePhotography, the cast normally succeeds.
            var itr = flattenTree.GetDataRecordByNode(flattenTree.FocusedNode);
            operationFbp = itr as FlattenObliquePhotography;
        }
        private void OverAction()
        {
            operationFbp = null;
            _globeCtl.PolygonEditor.StopEditing(true);
        }
        /// <summary>
        /// Does nothing unless the editor produced a feature and a target record is set.
        /// </summary>
        private void DrawPolygonEnd(MouseActionEventArgs args)
        {
            if (args.Feature != null && operationFbp != null)
            {
                FlattenObliquePhotography fbp = operationFbp;
                // Needs at least three positions for an area; one or two points only reset the
                // cursor and print a warning.
                if (((PolygonGeometry)args.Feature.Geometry).Hierarchy.Positions.Length > 2)
                {
                    Feature feature = args.Feature.Clone();
                    if (fbp != null)
                    {
                        // The name uses the prefix 压平面_ and is built by Tools.GetName from the
                        // captions of the record's existing child nodes.
                        feature.Name = Tools.GetName("压平面_", fbp.TxNodes.Select(o => o.NodeCaption).ToList());
                        // The feature joins the flatten feature layer before the dialog opens, so
                        // it stays there even if the dialog is not closed with OK; only AddFlatten
                        // is skipped in that case.
                        fbp.FlattManager.FlattenFeatureLayer.Root.Add(feature);
                        FlattenInfo flattenInfo = new FlattenInfo(feature);
                        feature.Show = true;
                        TxFlatten txFlatten = new TxFlatten(flattenInfo);
                        flattenInfo.FlattenManager = fbp.FlattManager;
                        feature.Style.LabelSymbol.Enabled = false;
                        var frmFlatten = new FrmFlattenInfo(txFlatten, fbp.FlattManager, true);
                        frmFlatten.FrmShow(_globeCtl, EnumLocation.Center);
                        // On OK the flatten is attached to the record, the record's tree node is
                        // expanded, and the feature's label is turned on while the feature itself
                        // is hidden.
                        frmFlatten.FormClosing += (sender, e) =>
                        {
                            var frmDialog = sender as FrmFlattenInfo;
                            if (frmDialog.DialogResult == DialogResult.OK)
                            {
                                fbp.AddFlatten(txFlatten);
                                var node = flattenTree?.FindNodeByKeyID(fbp.NodeId);
                                node?.Expand();
                                txFlatten.FlattenInfo.Fture.Style.LabelSymbol.Enabled = true;
                                txFlatten.FlattenInfo.Fture.Show = false;
                            }
                        };
                    }
                    // The cursor is reset as soon as the dialog is shown, without waiting for it
                    // to close.
                    _globeCtl.SetDefaultCur();
                }
                else
                {
                    _globeCtl.SetDefaultCur();
                    // The warning asks the user to draw a polygon feature for excavation and notes
                    // that ESC cancels drawing.
                    VelviVio.Instance.MainForm.Output("请绘制面要素进行开挖，ESC取消绘制", InfoType.Warning);
                }
            }
        }

        /// <summary>
        /// The owner calls this when the panel closes. It undoes the Load subscriptions, then calls
        /// LostFocused on the focused record if that record is an ITxNode.
        /// </summary>
        public void Closed()
        {
            _globeCtl.Scene.Layers.LayerAddedEvent -= Layers_LayerAddedEvent;
            _globeCtl.Scene.Layers.LayerRemovedEvent -= Layers_LayerRemovedEvent;
            var node = flattenTree.GetDataRecordByNode(flattenTree.FocusedNode) as ITxNode;
            if (node == null) return;
            node.LostFocused();
        }

        /// <summary>
        /// Attaches a flatten created elsewhere to the record built for tx3d; if the tree holds no
        /// such record, the flatten is not added anywhere.
        /// </summary>
        public void AddTxFlatten(TxFlatten txFlatten, TxTxe3DTilesLayer tx3d)
        {
            var fbp = flattenTree.GetFlattenObliquePhotography(tx3d);
            if (fbp != null)
            {
                fbp.AddFlatten(txFlatten);
                var node= flattenTree?.FindNodeByKeyID(fbp.NodeId);
                node?.Expand();
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Control_Flatten));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_add = new System.Windows.Forms.ToolStripButton();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_add});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(340, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btn_add
            // 
            this.btn_add.Image = ((System.Drawing.Image)(resources.GetObject("btn_add.Image")));
            this.btn_add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(88, 22);
            this.btn_add.Text = "新增压平面";
            this.btn_add.ToolTipText = "选中模型后新增压平面";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // panelControl
            // 
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 25);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(340, 589);
            this.panelControl.TabIndex = 11;
            // 
            // Control_Flatten
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Control_Flatten";
            this.Size = new System.Drawing.Size(340, 614);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
