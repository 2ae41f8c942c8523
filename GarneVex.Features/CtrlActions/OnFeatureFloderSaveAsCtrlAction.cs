/*
 * Writes a tree node's content to a file chosen in a save dialog. Run takes the node from its
 * first argument or, failing that, from the focused tree node. LCAD imagery nodes with a
 * resolvable path go to RunLcadSaveAsKmlOrTpkg, which first checks the license and then exports
 * through FrmLcadVectorKmlExport. Feature groups and feature layers are cloned and written by
 * FormSaveAsProgress. ControlCall.args chooses the dialog filter and the usage event that is
 * recorded: empty or "kml/kmz" gives KML/KMZ, and "tpkg" gives TPKG.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ActionAttr = GarneVex.Core.ActionAttr;
using _CtrlAction = GarneVex.Core._CtrlAction;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using Path = System.IO.Path;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("要素文件夹,图层另存为", "要素另存到一个图层文件中")]
    public class OnFeatureFloderSaveAsCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            FeatureGroup group = null;

            // An explicit argument wins; the focused tree node is used only when no argument is
            // passed or it is not an ITxNode.
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }

            if (node == null)
            {
                node = TreeView.FocuseNode;
            }

            // The LCAD test runs before the feature tests, so an LCAD imagery node is exported
            // from its file path. If that path cannot be resolved, the node falls through to the
            // feature checks below.
            if (node != null && LcadLayerPathHelper.IsLcadImageryNode(node)
                             && LcadLayerPathHelper.TryGetLcadAbsolutePath(node, out string lcadPath))
            {
                RunLcadSaveAsKmlOrTpkg(lcadPath, node);
                return;
            }

            if (node != null)
            {
                if (node is TxFeatureGroup featlay)
                {
                    group = featlay.Group;
                }
                else if (node is TxFeatureLayer txLayer)
                {
                    // A feature layer contributes its root group. A null FteLayer leaves group
                    // null, and then nothing is saved.
                    group = txLayer.FteLayer?.Root;
                }
            }

            if (group != null)
            {
                // The clone is what gets written, while the original group still supplies the
                // target layer through group.Layer.
                var newGrp = group.Clone();
                SaveFileDialog fileDlg = new SaveFileDialog();
                fileDlg.FileName = Path.GetFileNameWithoutExtension(node.NodeCaption);
                fileDlg.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
                if (string.IsNullOrEmpty(ControlCall.args))
                {
                    BuriedMgr.BuriedInfo(5109);
                }
                // A null or unrecognised args matches no case, which leaves the KML/KMZ filter set
                // above in place.
                switch (ControlCall.args)
                {
                    case "":
                    case "kml/kmz":
                        fileDlg.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
                        BuriedMgr.BuriedInfo(5109);
                        break;
                    case "tpkg":
                        fileDlg.Filter = "tpkg数据(*.tpkg)|*.tpkg";
                        BuriedMgr.BuriedInfo(5111);
                        break;
                }
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    // Only a name ending in "kml", in any case, gets the warning that attachments
                    // and some styles are lost. KMZ and TPKG targets go straight to the progress
                    // form.
                    if (fileDlg.FileName.ToLower().EndsWith("kml"))
                    {
                        DialogResult dlg = XtraMessageBox.Show(Globe, "另存为KML格式，附件和部分样式将不会被保留，是否继续另存为KML文件?",
                           "提示",
                           MessageBoxButtons.OKCancel,
                           MessageBoxIcon.Warning);
                        if (dlg == DialogResult.OK)
                        {
                            FormSaveAsProgress dlg_m = new FormSaveAsProgress(newGrp, group.Layer as FeatureLayer, fileDlg.FileName);
                            dlg_m.ShowDialog();
                        }
                    }
                    else
                    {
                        FormSaveAsProgress dlg_m = new FormSaveAsProgress(newGrp, group.Layer as FeatureLayer, fileDlg.FileName);
                        dlg_m.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the export kind from args and from the chosen extension, then confirms any
        /// overwrite before handing the LCAD file to FrmLcadVectorKmlExport.
        /// </summary>
        private void RunLcadSaveAsKmlOrTpkg(string lcadPath, ITxNode node)
        {
            string fmt = ControlCall?.args;
            // The license check runs before any dialog, so a user below Introduction sees only the
            // purchase prompt.
            if (!EnsureLcadSaveAsIntroductionVip(fmt))
                return;

            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.FileName = Path.GetFileNameWithoutExtension(node.NodeCaption);
            fileDlg.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
            // The null-coalescing here sends null args to the KML/KMZ case and its event 5166.
            switch (fmt ?? string.Empty)
            {
                case "":
                case "kml/kmz":
                    fileDlg.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
                    BuriedMgr.BuriedInfo(5166);
                    break;
                case "tpkg":
                    fileDlg.Filter = "tpkg数据(*.tpkg)|*.tpkg";
                    // For TPKG the suggested name already carries the .tpkg extension.
                    fileDlg.FileName = Path.GetFileNameWithoutExtension(node.NodeCaption) + ".tpkg";
                    BuriedMgr.BuriedInfo(5165);
                    break;
            }

            if (fileDlg.ShowDialog() != DialogResult.OK)
                return;

            string target = fileDlg.FileName;
            string exportFmt = fmt ?? string.Empty;
            // TPKG is chosen by args, compared ignoring case; otherwise the file extension
            // decides. For example, args "kml/kmz" with "a.kmz" exports KMZ, with "a.kml" exports
            // KML, and with "a.txt" only shows a message.
            if (string.Equals(exportFmt, "tpkg", StringComparison.OrdinalIgnoreCase))
            {
                if (!target.EndsWith(".tpkg", StringComparison.OrdinalIgnoreCase))
                {
                    XtraMessageBox.Show(Globe, "请选择 .tpkg 文件作为导出目标。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Answering No to the overwrite question ends the method without exporting.
                if (File.Exists(target) &&
                    XtraMessageBox.Show(Globe, "目标文件已存在，是否覆盖？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                VelviVio.Instance.LogManager.Logger.Info("LCAD另存为TPKG: " + lcadPath + " -> " + target);
                // The using block disposes the export form once its modal dialog closes.
                using (FrmLcadVectorKmlExport exportForm = new FrmLcadVectorKmlExport(lcadPath, target, LcadVectorExportTarget.Tpkg))
                {
                    exportForm.ShowDialog(Globe);
                }
            }
            else if (target.EndsWith(".kmz", StringComparison.OrdinalIgnoreCase))
            {
                DialogResult dlg = XtraMessageBox.Show(Globe, "另存为 KMZ 格式，附件和部分样式将不会被保留，是否继续另存为 KMZ 文件？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (dlg != DialogResult.OK)
                    return;
                if (File.Exists(target) &&
                    XtraMessageBox.Show(Globe, "目标文件已存在，是否覆盖？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                VelviVio.Instance.LogManager.Logger.Info("LCAD另存为KMZ: " + lcadPath + " -> " + target);
                using (FrmLcadVectorKmlExport exportForm = new FrmLcadVectorKmlExport(lcadPath, target, LcadVectorExportTarget.Kmz))
                {
                    exportForm.ShowDialog(Globe);
                }
            }
            else if (!target.EndsWith(".kml", StringComparison.OrdinalIgnoreCase))
            {
                XtraMessageBox.Show(Globe, "请选择 .kml 文件作为导出目标。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                DialogResult dlg = XtraMessageBox.Show(Globe, "另存为KML格式，附件和部分样式将不会被保留，是否继续另存为KML文件?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (dlg != DialogResult.OK)
                    return;
                if (File.Exists(target) &&
                    XtraMessageBox.Show(Globe, "目标文件已存在，是否覆盖？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                VelviVio.Instance.LogManager.Logger.Info("LCAD另存为KML: " + lcadPath + " -> " + target);
                using (FrmLcadVectorKmlExport exportForm = new FrmLcadVectorKmlExport(lcadPath, target, LcadVectorExportTarget.Kml))
                {
                    exportForm.ShowDialog(Globe);
                }
            }
        }

        /// <summary>
        /// Returns true when the license VIP type is at least Introduction; this relies on the
        /// enum's ordering. A missing main form, authority or license yields null, which fails the
        /// check. The purchase message then names TPKG or KML according to menuArgs and is tagged
        /// "5157".
        /// </summary>
        private static bool EnsureLcadSaveAsIntroductionVip(string menuArgs)
        {
            var vt = VelviVio.Instance.MainForm?.Authority?.UserLicense?.VipType;
            if (vt.HasValue && vt.Value >= EnumVipType.Introduction)
                return true;

            string msg = string.Equals(menuArgs ?? string.Empty, "tpkg", StringComparison.OrdinalIgnoreCase)
                ? "LCAD导出TPKG需入门版会员"
                : "LCAD导出KML需入门版会员";
            VelviVio.Instance.MainForm?.Authority?.FindByKey("ActionAuth")?.ShowFormPurchaseMsg(msg, "5157");
            return false;
        }

        /// <summary>
        /// Saves a FeatureLayer's root group, not a clone, to KML only, after the attachment-loss
        /// warning. It returns true whether the user saves or cancels.
        /// </summary>
        public override object RunAction(object obj)
        {
            FeatureGroup group = (obj as FeatureLayer)?.Root;

            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.FileName = Path.GetFileNameWithoutExtension((obj as FeatureLayer).Name);
            fileDlg.Filter = "KML数据(*.kml)|*.kml";
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                DialogResult dlg = XtraMessageBox.Show(Globe, "另存为KML格式，附件和部分样式将不会被保留，是否继续另存为KML文件?",
                   "提示",
                   MessageBoxButtons.OKCancel,
                   MessageBoxIcon.Warning);
                if (dlg == DialogResult.OK)
                {
                    FormSaveAsProgress dlg_m = new FormSaveAsProgress(group, group.Layer as FeatureLayer, fileDlg.FileName);
                    dlg_m.ShowDialog();
                }
            }
            return true;
        }

        public override bool Visible()
        {
            // Visibility follows the node passed in ControlCall.data; any other data, including
            // null, hides the action.
            ITxNode node = ControlCall.data as ITxNode;
            if (node != null)
            {
                return node.TxNodeType == NodeType.FeatureGroup
                    || node.TxNodeType == NodeType.FeatureLayer
                    || LcadLayerPathHelper.IsLcadImageryNode(node);
            }
            else
                return false;
        }

    }
}
