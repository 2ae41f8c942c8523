/*
 * Menu action that turns a selected polyline feature into a saved fly-along-line path. Run takes
 * the feature from the call data or from the tree's focused node and opens the parameter form.
 * When that form closes with OK, the new item is appended to FlyAniInfos.json beside the workspace
 * and handed to OnOpenFlyAniCtrlAction through RunAction, so the fly panel shows it. Visible
 * limits the menu entry to polyline features.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarneVex.BasePlugin.Forms.View;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 漫游路径
    /// </summary>
    public class OnSelectLineToFlyCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            TxFeature txFeature = null;
            if (data.Length > 0)
            {
                // Data passed by the caller wins; the tree's focused node is only a fallback.
                txFeature = data[0] as TxFeature;
            }
            if (txFeature == null)
            {
                txFeature = TreeView.FocuseNode as TxFeature;
            }
            // When neither source gives a TxFeature no form opens, but usage is still recorded
            // below.
            if (txFeature != null)
            {
                FormFlyAlongLineParams form = new FormFlyAlongLineParams(txFeature.Fture.Geometry as DalnoLin.Data.PolylineGeometry);
                form.FormClosed += FrmFlyAlongLineParams_FormClosed;
                form.FrmShow(Globe);
            }

            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)EnumFunctionOperationCategory.视点漫游_沿线飞行, true);
            });
        }


        private void FrmFlyAlongLineParams_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            var form = sender as FormFlyAlongLineParams;
            if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Replace removes every .tpz occurrence, e.g. a workspace scene.tpz gives
                // scene\FlyAniInfos.json.
                var path = Path.Combine(Main.WorkSpaceMgr.WorkPath.Replace(".tpz", ""), "FlyAniInfos.json");
                List<Classes.FlyAniListItem> items;
                if (File.Exists(path))
                {
                    items = JsonHelp.Readjson<List<Classes.FlyAniListItem>>(path);
                }
                else
                {
                    items = new List<Classes.FlyAniListItem>();
                }


                // The number counts only FlyAlongLine entries, so with two such paths already
                // stored the new one gets suffix 3.
                form.flyAniListItem.Name = $"沿线漫游路径{items.Where(a => a.FlyType == Classes.EnumFlyType.FlyAlongLine)?.ToList().Count + 1}";

                items.Add(form.flyAniListItem);

                JsonHelp.Writejson(items, path);

                // Hands the item to OnOpenFlyAniCtrlAction by its full type name, which adds it to
                // an open panel or opens the panel.
                VelviVio.Instance.RunAction(null, "GarneVex.BasePlugin.CtrlActions.OnOpenFlyAniCtrlAction", form.flyAniListItem);

                Main.Output("漫游路径创建成功！", InfoType.Success);

               
            }

        }

        public override bool Visible()
        {
            // Shown only when the menu's data is a TxFeature whose geometry is a polyline.
            TxFeature txFeature = this.ControlCall.data as TxFeature;
            if (txFeature != null)
            {
                if (txFeature.Fture.Geometry.Type == DalnoLin.Data.GeometryType.Polyline)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }


        }

    }
}
