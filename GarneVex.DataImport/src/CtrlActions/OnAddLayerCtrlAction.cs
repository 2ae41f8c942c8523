/*
 * Keeps the old add-layer menu entry working by passing its arguments straight to
 * OnAddDataCtrlAction, and offers AddLayer for subclasses that pick their own file filter.
 */
using System;
using System.Linq;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using ITxNode = GarneVex.Core.Interface.Control.TreeView.ITxNode;
using GarneVex.Core.Scene;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("添加图层", "")]
    public partial class OnAddLayerCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // 旧入口（菜单/工具栏）统一委派给 OnAddDataCtrlAction 处理
            var onAddData = new OnAddDataCtrlAction();
            onAddData.Run(data);
        }

        /// <summary>
        /// Takes the parent tree node from data[0] when it is an ITxNode, then calls the AddLayer
        /// overload with the filter, the current item caption and false.
        /// </summary>
        public void AddLayer(object[] data, string filter, bool isBigVector = false)
        {
            ITxNode pNode = null;
            if (data.Count() > 0)
            {
                pNode = data[0] as ITxNode;
            }

            AddLayer(filter, ControlCall.itemCaption, false, pNode);
        }

        private Controls.FormProgressBar frm = null;

        private bool isStrict = true;
    }
}
