/*
 * Shows and hides a place-name search web page laid over the globe as a HUD, driven by the ribbon
 * button's check state. The constructor waits for the main form to load before hooking ribbon page
 * changes and project opening, both of which hide the page. Showing creates the web view once and
 * reuses it, turns off keyboard roaming and adds a search point layer; hiding undoes each of these
 * and reloads the page. Check reads the web view's visibility, so the button stays in step with
 * the HUD.
 */
using System;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Core.Interface.Control.Ribbon;
using DalnoLin.FuncTools.Classes;
using DalnoLin.FuncTools.Classes.Search;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("地名搜索", "地名搜索")]
    public class OnPlaceNameSearchCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Created on first show and kept afterwards; hiding only makes it invisible.
        /// </summary>
        private _GSOHudImgWebView hudButton;
        public OnPlaceNameSearchCtrlAction()
        {
            // Hooks are deferred to the form-load event rather than made here.
            Main.FormLoaded += Main_FormLoaded;
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            Main.RibbonManager.RibbonPageChanging += RibbonManager_RibbonPageChanging;
            Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
        }

        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            HideHudButton();
        }

        public override void Run(params object[] data)
        {
            // A checked button means the HUD is showing, so running flips it; with no control call
            // only the status refresh happens.
            SetButtonCheckState();
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5021);
            });
        }
        private void SetButtonCheckState()
        {
            if (ControlCall != null)
            {
                if (ControlCall.itemChecked == CheckState.Checked)
                {
                    HideHudButton();
                }
                else
                {
                    ShowHudButton();
                }
            }
            RefreshStatus();
        }

        private void ShowHudButton()
        {
            if (hudButton == null)
            {
                float scale = WinFormCommonHelper.GetComputerScreenScale();

                // Size is divided by the screen scale, e.g. a 1920 by 1080 globe at scale 1.5
                // gives 1280 by 720; SetSize below then applies the unscaled size.
                var height = Globe.Height / scale;
                var width = Globe.Width / scale;
                SearchObjectForJs searchObject = new SearchObjectForJs();
                hudButton = new _GSOHudImgWebView(width, height, GeoScene.Data.EnumAlign.SE, "placeNameSearchWebview", ConfigPathBase.SearchPlaceNameHtmlPath, searchObject, "searchObject", Globe);
                hudButton.SetSize(Globe.Width, Globe.Height);
                searchObject.webBrowser = hudButton.WebUI.mBrowser;
            }
            Globe.Globe.KeyBoradRoamingEnable = false;
            hudButton.Visible = true;
            // A fresh layer is added on every show; hiding removes it by name and clears the
            // reference, so show and hide pairs stay balanced.
            PointManager.SearchPointLayer = Globe.Globe.Layers.Add(PointManager.SearchPointLayerName);
            PointManager.SearchPointLayer.Editable = false;
            PointManager.SearchPointLayer.Selectable = false;
            PointManager.SearchPointLayer.Snapable = false;
            ControlCall.itemChecked = CheckState.Checked;
        }

        private void HideHudButton()
        {
            if (hudButton != null)
            {
                hudButton.Visible = false;
            }

            if (PointManager.SearchPointLayer != null)
            {
                PointManager.SearchPointLayer.RemoveAllFeature();
                PointManager.SearchPointLayer = null;
                Globe.Globe.Layers.Remove(PointManager.SearchPointLayerName);
            }
            if (ControlCall != null)
            {
                ControlCall.itemChecked = CheckState.Unchecked;
            }
            // Reloading resets the page for the next show.
            hudButton?.ReloadUrl();
            Globe.Globe.KeyBoradRoamingEnable = true;
        }

        private void RibbonManager_RibbonPageChanging(object sender, RibbonChangingArgs e)
        {
            HideHudButton();
            if (ControlCall != null)
                ControlCall.itemChecked = CheckState.Unchecked;
            RefreshStatus();
        }

        public override CheckState Check()
        {
            if (hudButton != null)
            {
                if (hudButton.Visible)
                {
                    return CheckState.Checked;
                }
            }
            return CheckState.Unchecked;
        }
    }
}
