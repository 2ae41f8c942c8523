/*
 * Opens FormRVTDGNImport for BIM 3D Tiles data under an optional parent tree node taken from the
 * first argument, then records a LayerImport3dTilesBIM entry through BuriedMgr.
 */
using System;
using System.Linq;
using System.Windows;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using ITxNode = GarneVex.Core.Interface.Control.TreeView.ITxNode;
using GarneVex.Core.Scene;
using DevExpress.XtraEditors;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataImport.Forms;
using FormBase = GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("加载BIM数据", "直接加载*.json格式的3dtiles数据")]
    public class OnAddLayerJson3DtilesCtrlAction : OnAddLayerCtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode pNode = null;
            if (data.Count() > 0)
            {
                pNode = data[0] as ITxNode;
            }

            var frmRVTDGNImport = new FormRVTDGNImport (pNode);
            frmRVTDGNImport.FrmShow(Globe, FormBase.EnumLocation.TopLeft);

            // The entry is written as soon as FrmShow returns, whatever the user then does in the
            // form; when BuriedMgr is null the call is skipped.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(PResultEnum.LayerImport3dTilesBIM, true);
            });
        }
    }
}
