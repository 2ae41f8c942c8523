/*
 * Ribbon and tree-menu actions for terrain digging, model flattening and 3D Tiles layer editing in
 * the globe scene. The dig panel and flattening panel actions look up their dock bar by the hosted
 * control's type, so they build it once and re-show it afterwards; each closes its bar on a
 * workspace event. The dig-case actions work on TxDigManager.DigCases and are reached through
 * RunAction, taking ids as strings. The layer toggles resolve their target from the first argument
 * or the focused tree node, flip a per-layer flag and set the workspace status to Edit. The
 * flatten drawing action keeps its target layer in a field between Run and the polygon-end
 * callback.
 */
using System;
using System.Linq;
using GarneVex.BasePlugin.Classes.Dig;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.Ribbon;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Frame;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// Opens the dig panel in a right-side tab dock bar, or re-shows the bar the manager already
    /// holds for Control_Dig.
    /// </summary>
    [ActionAttr("地形开挖", "地形开挖")]
    public class OnDigByFileCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Set only when this action builds a new bar; if the bar already existed, it keeps the
        /// value an earlier Run set, and Bar_BarClosing uses that value.
        /// </summary>
        Control_Dig control;
        /// <summary>
        /// Last dock bar found or created by Run; null until Run has been called, which makes the
        /// project-open handler return without doing anything.
        /// </summary>
        IDockbar bar;
        /// <summary>
        /// Both workspace handlers are attached when the action is constructed, not when it runs,
        /// so they fire even if the panel was never opened.
        /// </summary>
        public OnDigByFileCtrlAction() : base()
        {
            Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
            // The dig plans of a project are read from its pit file each time it opens.
            Main.WorkSpaceMgr.AfterOpenProject += (sender, e) => TxDigManager.AnalysisDig();
        }

        /// <summary>
        /// Closes the dig panel before another project opens; skipped when Run never ran or the bar
        /// is already disposed.
        /// </summary>
        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            _Dockbar _bar = bar as _Dockbar;
            if (bar == null || _bar.IsDisposed)
            {
                return;
            }
            _bar.Close();
        }

        public override void Run(params object[] data)
        {
            try
            {
                // The lookup is by the hosted control's type, so a second Run reuses the existing
                // bar instead of building another panel.
                bar = VelviVio.Instance.MainForm.DockBarManager[typeof(Control_Dig)];
                if (bar == null)
                {
                    control = new Control_Dig(Globe);
                    // The caption comes from the ribbon item that triggered this action.
                    bar = Main.DockBarManager.CreateRightTabDockBar(ControlCall.itemCaption);
                    bar.BarBuild(control);
                    // The closing hook is attached only to a bar this action built, not to one
                    // found by the lookup.
                    bar.BarClosing += Bar_BarClosing;
                }
                else
                {
                    bar.BarShow();
                }
                // Runs after either branch, so it is recorded for both a new and a reused panel.
                BuriedMgr.BuriedInfo(5107, true);
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the panel is logged at info level and not
                // rethrown.
                VelviVio.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// The cancel args are not touched, so this handler never stops the bar from closing; it
        /// only forwards the close to the dig control when one was built.
        /// </summary>
        private void Bar_BarClosing(object sender, DockBarCancelArgs e)
        {
            if(control!=null)
                control.Closed();
        }
    }

    /// <summary>
    /// Returns the FeatureFolder of every dig case as a new list, in DigCases order; Run is empty,
    /// so this action is used only through RunAction.
    /// </summary>
    class OnDigCaseCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

        }

        public override object RunAction(object obj)
        {
            return TxDigManager.DigCases.Select(o => o.FeatureFolder).ToList();
        }
    }

    /// <summary>
    /// Shows the dig cases named in a semicolon-separated id list and hides all others; for
    /// example, "a;c" with cases a, b and c shows a and c and hides b.
    /// </summary>
    class OnDigCaseVisibleCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

        }


        public override object RunAction(object obj)
        {
            // A null argument or an empty string falls to the else branch, which hides every case.
            string ids = obj?.ToString();
            if (!string.IsNullOrEmpty(ids))
            {
                // Ids are compared exactly after splitting, with no trimming, so "a; c" yields "
                // c", which would not match a case with id c.
                string[] iDs = ids.Split(';');
                foreach (TxDigCase digCase in TxDigManager.DigCases)
                {
                    digCase.PPtVisible(iDs.Contains(digCase.DigCaseSet.Id));
                }
            }
            else
            {
                foreach (TxDigCase digCase in TxDigManager.DigCases)
                {
                    digCase.PPtVisible(false);
                }
            }
            // Returns true however many ids matched, including none.
            return true;
        }
    }

    /// <summary>
    /// Shows one dig case by id; an empty or unknown id changes nothing and still returns true.
    /// </summary>
    class OnSetdigCaseVisibleCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

        }

        public override object RunAction(object obj)
        {
            string id = obj?.ToString();
            if (!string.IsNullOrEmpty(id))
            {
                // If several cases share the id, only the first one found is shown.
                TxDigCase digCase = TxDigManager.DigCases.Where(o => o.DigCaseSet.Id == id).FirstOrDefault();
                digCase?.PPtVisible(true);
            }
            return true;
        }
    }

    /// <summary>
    /// Hides one dig case by id, the counterpart of the show action above; an empty or unknown id
    /// changes nothing.
    /// </summary>
    class OnSetdigCaseHideCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

        }

        public override object RunAction(object obj)
        {
            string id = obj?.ToString();
            if (!string.IsNullOrEmpty(id))
            {
                TxDigCase digCase = TxDigManager.DigCases.Where(o => o.DigCaseSet.Id == id).FirstOrDefault();
                digCase?.PPtVisible(false);
            }
            return true;
        }
    }

    /// <summary>
    /// Calls Recover on every dig case, then sets the dig layer visible whether or not any case
    /// existed; returns true.
    /// </summary>
    class OnDigCaseRecoverCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

        }

        public override object RunAction(object obj)
        {
            foreach (TxDigCase digCase in TxDigManager.DigCases)
            {
                digCase.Recover();
            }
            TxDigManager.DigLayer.Show = true;
            return true;
        }
    }

    /// <summary>
    /// Toggles the Digable flag of an oblique-photography 3D Tiles layer.
    /// </summary>
    [ActionAttr("允许挖坑", "允许挖坑")]
    public class OnEnableDigCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            // The target is the first argument if it is a tree node, otherwise the tree's focused
            // node.
            if (data.Count() > 0)
            {
                node = data[0] as ITxNode;
            }
            if (node == null) node = TreeView.FocuseNode;
            Core.Scene.TxLayer.TxTxe3DTilesLayer tx3d = node as Core.Scene.TxLayer.TxTxe3DTilesLayer;
            if (tx3d != null)
            {
                // Undefined tile types qualify only when the toolkit check on the layer URL
                // returns true; Visible uses the same test, so the item appears only where Run
                // would act.
                if (tx3d.TilesType == DalnoLin.Scene.Txe3DTileDataType.ObliquePhotography ||
                                (tx3d.TilesType == DalnoLin.Scene.Txe3DTileDataType.Undefined && DalnoLin.Utility.Toolkit.Get3DTilesIsDJITerra(tx3d.TxLayer.Url)))
                {
                    // The flag is flipped first, so SetObliquePhotographyDig is called with the
                    // new value already set.
                    tx3d.Digable = !tx3d.Digable;
                    tx3d.SetObliquePhotographyDig();
                    // Status changes only when a layer was toggled; other nodes leave the
                    // workspace untouched.
                    Main.WorkSpaceMgr.Status = Core.Interface.WorkSpace.WorKSpaceStatus.Edit;
                }
            }
        }

        /// <summary>
        /// Check reads only the focused node, not a Run argument, so the tick shows the focused
        /// layer's Digable state.
        /// </summary>
        public override System.Windows.Forms.CheckState Check()
        {
            System.Windows.Forms.CheckState check = System.Windows.Forms.CheckState.Unchecked;
            Core.Scene.TxLayer.TxTxe3DTilesLayer tx3d = TreeView.FocuseNode as Core.Scene.TxLayer.TxTxe3DTilesLayer;
            if (tx3d != null)
            {
                check = tx3d.Digable ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            }
            return check;
        }

        public override bool Visible()
        {
            Core.Scene.TxLayer.TxTxe3DTilesLayer tx3d = TreeView.FocuseNode as Core.Scene.TxLayer.TxTxe3DTilesLayer;
            if (tx3d != null)
            {
                return tx3d.TilesType == DalnoLin.Scene.Txe3DTileDataType.ObliquePhotography ||
                                (tx3d.TilesType == DalnoLin.Scene.Txe3DTileDataType.Undefined && DalnoLin.Utility.Toolkit.Get3DTilesIsDJITerra(tx3d.TxLayer.Url));
            }
            return false;
        }
    }

    /// <summary>
    /// Run toggles Fuse on any 3D Tiles layer it is given, while Visible shows the item only for
    /// normal-model, oblique-photography and undefined tile types.
    /// </summary>
    [ActionAttr("允许自动融合", "允许自动融合")]
    public class OnLayerCanOverrideCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            Core.Interface.Control.TreeView.ITxNode node = null;
            if (data.Count() > 0)
            {
                node = data[0] as Core.Interface.Control.TreeView.ITxNode;
            }
            if (node == null) node = TreeView.FocuseNode;
            Core.Scene.TxLayer.TxTxe3DTilesLayer layer = node as Core.Scene.TxLayer.TxTxe3DTilesLayer;
            if (layer != null)
            {
                // The flag is flipped before SetOverrideLayer, which is called with the new value
                // already set.
                layer.Fuse = !layer.Fuse;
                layer.SetOverrideLayer();
                Main.WorkSpaceMgr.Status = Core.Interface.WorkSpace.WorKSpaceStatus.Edit;
            }
        }

        /// <summary>
        /// Checked reflects the Fuse flag of the focused node; any non-3D Tiles node reads as
        /// unchecked.
        /// </summary>
        public override System.Windows.Forms.CheckState Check()
        {
            System.Windows.Forms.CheckState check = System.Windows.Forms.CheckState.Unchecked;
            Core.Scene.TxLayer.TxTxe3DTilesLayer layer = TreeView.FocuseNode as Core.Scene.TxLayer.TxTxe3DTilesLayer;
            if (layer != null)
            {
                check = layer.Fuse ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            }
            return check;
        }

        public override bool Visible()
        {
            Core.Scene.TxLayer.TxTxe3DTilesLayer layer = TreeView.FocuseNode as Core.Scene.TxLayer.TxTxe3DTilesLayer;
            if (layer != null)
            {
                if (layer.TilesType == DalnoLin.Scene.Txe3DTileDataType.Normalmodel || layer.TilesType == DalnoLin.Scene.Txe3DTileDataType.ObliquePhotography || layer.TilesType == DalnoLin.Scene.Txe3DTileDataType.Undefined)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Lets the user draw a polygon for a 3D Tiles layer and turns it into a new flatten region of
    /// that layer, confirmed in a dialog.
    /// </summary>
    [ActionAttr("绘制模型压平", "绘制模型压平")]
    public class OnFlattenInclinedModel : _CtrlAction
    {
        /// <summary>
        /// Target layer captured by Run and read later by DrawPolygonEnd; reset to null at the
        /// start of every Run so a failed lookup does not reuse an old layer.
        /// </summary>
        GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer txTxe3DTiles;
        public override void Run(params object[] data)
        {
            txTxe3DTiles = null;
            Core.Scene.TxLayer.TxTxe3DTilesLayer layer = null;
            if (data.Count() > 0)
            {
                // Unlike the toggles, the first argument must itself be a 3D Tiles layer, not just
                // any tree node.
                layer = data[0] as Core.Scene.TxLayer.TxTxe3DTilesLayer;
            }
            if (layer == null) layer = TreeView.FocuseNode as Core.Scene.TxLayer.TxTxe3DTilesLayer;
            if (layer != null)
            {
                txTxe3DTiles = layer;
                // DrawPolygonEnd receives the finished polygon, and OverAction is passed as the
                // ending callback that stops polygon editing.
                Globe.SetAction(Core.Scene.MouseAction.EnumMouseAction.DrawPolygon, DrawPolygonEnd, "单击左键绘制，双击结束", OverAction);
                Globe.PolygonEditor.Style = new GarneVex.Core.Scene.FeatureStyle.TxPolygonStyle();
                // Set on the new style object, so it has to follow the assignment above.
                Globe.PolygonEditor.Style.HeightReference = DalnoLin.Data.HeightReference.None;
                BuriedMgr.BuriedInfo(5108, true);
            }
        }

        private void DrawPolygonEnd(Core.Scene.MouseAction.MouseActionEventArgs args)
        {
            if(args.Feature!=null)
            {
                DalnoLin.Data.GeoPoint[] point = (args.Feature.Geometry as DalnoLin.Data.PolygonGeometry).Hierarchy.Positions;
                // Fewer than three vertices cannot enclose an area, so the cursor is reset, the
                // user is told to draw a polygon, and nothing is added.
                if (point.Length <= 2)
                {
                    Globe.SetDefaultCur();
                    VelviVio.Instance.MainForm.Output(("请绘制面要素进行开挖，ESC取消绘制"), InfoType.Information);
                    return;
                }
                DalnoLin.Data.Feature newFeature = args.Feature.Clone();

                Core.Scene.TxLayer.TxTxe3DTilesLayer tx = txTxe3DTiles;
                if (tx != null)
                {
                    // The name is built from the prefix and the names already used by this layer's
                    // flatten infos, both passed to GetName.
                    newFeature.Name = Core.Scene.TxLayer.Tools.GetName("压平面_", tx.FlattenManager.FlattenInfos.Select(o => o.Name).ToList());
                    Core.Classes.Flatten.FlattenInfo flattenInfo = new Core.Classes.Flatten.FlattenInfo(newFeature);
                    newFeature.Show = true;
                    Classes.Flatten.TxFlatten txFlatten = new Classes.Flatten.TxFlatten(flattenInfo);
                    // The feature is added to the layer's flatten feature layer before the dialog
                    // opens, so the drawn area is shown while the user edits its settings.
                    tx.FlattenManager.FlattenFeatureLayer.Root.Add(newFeature);
                    flattenInfo.FlattenManager = tx.FlattenManager;
                    newFeature.Style.LabelSymbol.Enabled = false;
                    Forms.Flatten.FrmFlattenInfo frmFlattenInfo = new Forms.Flatten.FrmFlattenInfo(txFlatten, tx.FlattenManager, true);
                    frmFlattenInfo.FrmShow(Globe);
                    // Only an OK close registers the flatten with the flattening panel, if that
                    // panel exists, then re-enables the label and hides the outline; any other
                    // result leaves the added feature in the layer as it is.
                    frmFlattenInfo.FormClosing += (sender, e) =>
                    {
                        Forms.Flatten.FrmFlattenInfo frm = sender as Forms.Flatten.FrmFlattenInfo;
                        if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            IDockbar flattenBar = VelviVio.Instance.MainForm.DockBarManager[typeof(UserControl.Flatten.Control_Flatten)];
                            if (flattenBar != null)
                            {
                                UserControl.Flatten.Control_Flatten flattenControl = flattenBar.Control as UserControl.Flatten.Control_Flatten;
                                flattenControl.AddTxFlatten(txFlatten, tx);
                            }
                            txFlatten.FlattenInfo.Fture.Style.LabelSymbol.Enabled = true;
                            txFlatten.FlattenInfo.Fture.Show = false;
                        }
                    };
                }

                // The cursor is reset whether or not a target layer was captured.
                Globe.SetDefaultCur();
            }

        }

        private void OverAction()
        {
            Globe.PolygonEditor.StopEditing(true);
        }

        /// <summary>
        /// Visible reads ControlCall.data rather than the focused node and accepts
        /// oblique-photography layers only, a narrower test than Run, which acts on any 3D Tiles
        /// layer.
        /// </summary>
        public override bool Visible()
        {
            GarneVex.Core.Interface.Control.TreeView.ITxNode node = ControlCall.data as GarneVex.Core.Interface.Control.TreeView.ITxNode;
            if (node != null && node.TxNodeType == Core.Interface.Control.TreeView.NodeType.Txe3DTilesLayer)
            {
                Core.Scene.TxLayer.TxTxe3DTilesLayer tx3d = node as Core.Scene.TxLayer.TxTxe3DTilesLayer;
                if(tx3d.TilesType == DalnoLin.Scene.Txe3DTileDataType.ObliquePhotography) return true;
            }
            return false;
        }

        /// <summary>
        /// Enabled only when the context node is checked in the tree.
        /// </summary>
        public override bool Enable()
        {
            GarneVex.Core.Interface.Control.TreeView.ITxNode node = ControlCall.data as GarneVex.Core.Interface.Control.TreeView.ITxNode;
            if (node != null)
            {
                return node.GetCheckStat();
            }
            return false;
        }

    }

    /// <summary>
    /// Opens the flattening panel, built and reused like the dig panel, but its bar is closed
    /// before a project closes rather than before one opens.
    /// </summary>
    public class OnYaPingCtrlAction : _CtrlAction
    {
        UserControl.Flatten.Control_Flatten control;
        IDockbar bar;
        public OnYaPingCtrlAction() : base()
        {
            // Subscribed at construction, so the handler is in place before the panel is first
            // opened.
            Main.WorkSpaceMgr.BeforeCloseProject += WorkSpaceMgr_BeforeCloseProject;
        }

        private void WorkSpaceMgr_BeforeCloseProject(object sender, EventArgs e)
        {
            _Dockbar _bar = bar as _Dockbar;
            if (bar == null || _bar.IsDisposed)
            {
                return;
            }
            _bar.Close();
        }

        public override void Run(params object[] data)
        {
            try
            {
                bar = VelviVio.Instance.MainForm.DockBarManager[typeof(UserControl.Flatten.Control_Flatten)];
                if (bar == null)
                {
                    control = new UserControl.Flatten.Control_Flatten(Globe);
                    bar = Main.DockBarManager.CreateRightTabDockBar(ControlCall.itemCaption);
                    bar.BarBuild(control);
                    bar.BarClosing += Bar_BarClosing;
                }
                else
                {
                    bar.BarShow();
                }
                BuriedMgr.BuriedInfo(5108, true);
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Never cancels the close; only forwards it to the flatten control when this action built
        /// one.
        /// </summary>
        private void Bar_BarClosing(object sender, DockBarCancelArgs e)
        {
            if(control!=null)
              control.Closed();
        }
    }

    /// <summary>
    /// Opens the layer edit form for the 3D Tiles layer in ControlCall.data and titles it by tile
    /// type.
    /// </summary>
    [ActionAttr("3DTiles图层编辑", "BIM、点云、倾斜图层的平移、旋转、缩放")]
    public class OnLayerEditBIMCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            GarneVex.Core.Interface.Control.TreeView.ITxNode node = ControlCall.data as GarneVex.Core.Interface.Control.TreeView.ITxNode;
            GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer layer = node as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer;
            // A node that is not a 3D Tiles layer, or one without a scene layer, makes Run do
            // nothing.
            DalnoLin.Scene.Txe3DTilesLayer tx3d = layer?.Tx3dLayer;

            if (tx3d != null)
            {
                Features.Forms.FrmBIMLayerEdit o = Features.Forms.FrmBIMLayerEdit.GetFrmModelEdit(tx3d, Globe);
                // Point cloud, oblique photography and Gaussian splat layers get a type-specific
                // title; any other type keeps the form's existing text.
                switch ((node as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer).TilesType)
                {
                    case DalnoLin.Scene.Txe3DTileDataType.PointCloud:
                        o.Text = "点云数据编辑";
                        break;
                    case DalnoLin.Scene.Txe3DTileDataType.ObliquePhotography:
                        o.Text = "倾斜模型编辑";
                        break;
                    case DalnoLin.Scene.Txe3DTileDataType.GaussianSplat:
                        o.Text = "3D高斯数据编辑";
                        break;
                    default:
                        break;
                }
                o.FrmShow(Globe);
            }
        }

        public override bool Visible()
        {
            GarneVex.Core.Interface.Control.TreeView.ITxNode node = ControlCall.data as GarneVex.Core.Interface.Control.TreeView.ITxNode;
            if (node != null)
            {
                if (node is GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Enabled only when the layer's underlying scene layer is shown.
        /// </summary>
        public override bool Enable()
        {
            GarneVex.Core.Interface.Control.TreeView.ITxNode node = ControlCall.data as GarneVex.Core.Interface.Control.TreeView.ITxNode;
            if (node != null)
            {
                if (node is GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer)
                {
                    DalnoLin.Scene.Layer layer = (node as GarneVex.Core.Scene.TxLayer.TxLayerBase).TxLayer;
                    return layer.Show;
                }
            }
            return false;
        }
    }
}
