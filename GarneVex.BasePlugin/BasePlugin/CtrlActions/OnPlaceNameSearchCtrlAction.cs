/*
 * Toggles a place-name search overlay on the globe together with a feature layer for result
 * points. Showing turns off keyboard roaming, creates the SearchWebView if it is missing, and adds
 * a new non-selectable, editable layer held in PointManager.SearchPointLayer. Hiding reverses all
 * of this: it clears and removes the layer, removes the view and marks the command unchecked. Once
 * the main form has loaded, the search is also hidden before a project opens and when the ribbon
 * page changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Scene;
using GarneVex.BasePlugin.Classes;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.Ribbon;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Frame;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 地名搜索
    /// </summary>
    [ActionAttr("地名搜索", "地名搜索")]
    public class OnPlaceNameSearchCtrlAction : _CtrlAction
    {
        private SearchWebView searchWebView;

        public OnPlaceNameSearchCtrlAction()
        {
            // The workspace and ribbon handlers are attached only after the main form has loaded.
            Main.FormLoaded += Main_FormLoaded;
        }

        /// <summary>
        /// Leaving the current ribbon page closes the search, then refreshes how the command looks.
        /// </summary>
        private void RibbonManager_RibbonPageChanging(object sender, RibbonChangingArgs e)
        {
            HideHudButton();
            if (ControlCall != null)
                ControlCall.itemChecked = CheckState.Unchecked;
            RefreshStatus();
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
            Main.RibbonManager.RibbonPageChanging += RibbonManager_RibbonPageChanging;
        }

        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            HideHudButton();
        }

        public override void Run(params object[] data)
        {
            if (ControlCall != null)
            {
                // The toggle follows the command's own checked flag, not Check; without a
                // ControlCall nothing toggles and only the status refreshes.
                if (this.ControlCall.itemChecked == CheckState.Checked)//被选中 就取消
                {
                    HideHudButton();
                }
                else
                {
                    //增加埋点功能
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5021, true, null);
                    // ShowHudButton also sets the checked flag, so the next Run goes down the hide
                    // branch.
                    ShowHudButton();
                }
            }
            this.RefreshStatus();
        }

        /// <summary>
        /// 显示界面
        /// </summary>
        private void ShowHudButton()
        {
            //关闭按键漫游
            Globe.KeyBoradRoamingEnable = false;

            if (null == searchWebView)
            {
                // A view is built whenever none exists; HideHudButton nulls it, so every show
                // after a hide creates a new one.
                searchWebView = new SearchWebView(ConfigPathBase.SearchPlaceNameHtmlPath, Globe);
            }

            searchWebView.Show = true;

            // A new layer is assigned each time the search is shown, and HideHudButton empties and
            // detaches it.
            PointManager.SearchPointLayer = new FeatureLayer();
            Globe.Scene.Layers.Add(PointManager.SearchPointLayer);
            PointManager.SearchPointLayer.Selectable = false;
            PointManager.SearchPointLayer.Editable = true;
            ControlCall.itemChecked = CheckState.Checked;
        }

        /// <summary>
        /// 隐藏界面元素
        /// </summary>
        private void HideHudButton()
        {
            //开启按键漫游
            Globe.KeyBoradRoamingEnable = true;

            if (null != searchWebView)
            {
                searchWebView.Show = false;
            }

            if (null != PointManager.SearchPointLayer)
            {
                // Features are removed before the layer leaves the scene, and the shared reference
                // is nulled so PointManager holds no search layer afterwards.
                PointManager.SearchPointLayer.Root.RemoveAllFeature();
                Globe.Scene.Layers.Remove(PointManager.SearchPointLayer);
                PointManager.SearchPointLayer = null;
            }

            if (ControlCall != null)
            {
                ControlCall.itemChecked = CheckState.Unchecked;
            }

            if (null != searchWebView)
            {
                // Removing the view and dropping the reference means Check reports Unchecked and
                // the next show rebuilds the view.
                searchWebView.Remove();
                searchWebView = null;
            }
        }

        /// <summary>
        /// Checked only while a view exists and is visible, which after a hide is never the case
        /// because the view is gone.
        /// </summary>
        public override CheckState Check()
        {
            if (searchWebView != null)
            {
                if (searchWebView.Show)
                    return CheckState.Checked;
            }

            return CheckState.Unchecked;
        }
    }
}
