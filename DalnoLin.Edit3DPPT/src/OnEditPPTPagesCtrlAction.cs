/*
 * Opens the page-navigation dock panel for the 3D presentation editor and ties its life to a
 * ribbon page. Run hides the status bar, control panel and tree panel. It then either builds the
 * left dock bar with a PagesManagerControl and two header buttons or shows the existing bar again,
 * and it closes every other _Dockbar. The shared bar field is read by the header-button handlers
 * and by Page_LostFocused, so Run must have set it first. Focus on the ribbon page attaches the
 * F5/Escape key handler, and losing focus hides the bar, restores the main UI and walks the layer
 * tree.
 */
using DevExpress.XtraBars.Docking;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Frame;
using DalnoLin.Edit3DPPT.Classes;
using DalnoLin.Edit3DPPT.UserControls;

namespace DalnoLin.Edit3DPPT
{
    [ActionAttr("PPT页面导览", "PPT页面导览")]
    class OnEditPPTPagesCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Dock bar that holds the PagesManagerControl. Run sets it, and later runs find it again
        /// through the manager lookup.
        /// </summary>
        IDockbar bar;
        public override void Run(params object[] data)
        {
            try
            {
                Globe.Globe.StatusBar.Visible = false;
                Globe.Globe.ControlPanel.Visible = false;
                Main.TreeDockPanel.BarHide();

                // The manager is looked up by control type, so the bar is built only when none
                // exists yet and is shown again on later runs.
                bar = Main.DockBarManager[typeof(PagesManagerControl)];

                if (bar == null)
                {
                    PagesManagerControl control = new PagesManagerControl();
                    bar = Main.DockBarManager.CreateDockBar(DockStyle.Left);
                    bar.Title = "页面";
                    bar.AllowFloating = false;
                    bar.ShowCloseButton = false;
                    bar.AutoHide = false;
                    bar.ShowAutoHideButton = false;

                    // The two header buttons act as a pair. Each click handler checks its own
                    // button and unchecks every other header button whose caption differs.
                    HeaderButton btnTextList = new HeaderButton()
                    {
                        Caption = "textList",
                        UseCaption = false,
                        Style = BtnStyle.Checked,
                        Image = DalnoLin.Edit3DPPT.Properties.Resources.PPT列表模式
                    };
                    btnTextList.Click += BtnTextList_Click;
                    bar.AddHeaderButton(btnTextList);

                    HeaderButton btnImgList = new HeaderButton()
                    {
                        Caption = "imgList",
                        UseCaption = false,
                        Style = BtnStyle.Checked,
                        Image = DalnoLin.Edit3DPPT.Properties.Resources.PPT缩略图模式,
                        IsChecked = true
                    };
                    bar.AddHeaderButton(btnImgList);
                    // Click is subscribed only after BtnClick, so BtnImgList_Click is not attached
                    // when the thumbnail button is first activated here.
                    btnImgList.BtnClick();
                    btnImgList.Click += BtnImgList_Click;

                    // Removing the handler before adding it keeps a single Bar_BarClosed
                    // subscription.
                    bar.BarClosed -= Bar_BarClosed;
                    bar.BarClosed += Bar_BarClosed;

                    // The control gets a reference to its bar before BarBuild hosts it, and
                    // isBarVisible and Init are applied to bar.Control after hosting.
                    control.dockbar = bar;
                    bar.BarBuild(control);
                    ((bar.Control) as PagesManagerControl).isBarVisible = true;
                    (bar.Control as PagesManagerControl)?.Init();
                }
                else
                {
                    bar.BarShow();
                    ((bar.Control) as PagesManagerControl).isBarVisible = true;
                    // When there are no pages, the web view shows the new-page HTML instead of a
                    // page.
                    if (PagesManagerControl.pageList.Count == 0)
                    {
                        PPTWebViewHelper.setPPTUrl(PluginResourceFilePaths.NewPageAddHtmlPath);
                    }
                    else
                    {
                        (bar.Control as PagesManagerControl)?.SetSelectIndex(-1);
                        (bar.Control as PagesManagerControl)?.SetSelectIndex(PagesManagerControl.CurrentIndex);
                    }
                }
                (bar.Control as PagesManagerControl)?.RefreshPagesPitSchemes();
                // Every other dock bar that is a _Dockbar is closed, and bars of any other type
                // are skipped and stay open.
                foreach (IDockbar dockbar2 in Main.DockBarManager.Dockbars)
                {
                    if (!dockbar2.Equals(bar))
                    {
                        _Dockbar dockbar3 = dockbar2 as _Dockbar;
                        if (dockbar3 == null)
                        {
                            continue;
                        }
                        else
                        {
                            dockbar3.Close();
                        }
                    }
                }
                // Focus hooks are wired only when the action was invoked from an IRibbonPage. The
                // -=/+= pairs keep one subscription each across repeated runs.
                IRibbonPage page = ControlCall as IRibbonPage;
                if (page == null)
                {
                    return;
                }
                page.LostFocused -= Page_LostFocused;
                page.LostFocused += Page_LostFocused;

                page.Focused -= Page_Focused;
                page.Focused += Page_Focused;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Thumbnail mode: checks the sender, unchecks the other header buttons, closes any open
        /// editor and passes 0 to SetPageListControl. BtnTextList_Click does the same with 1.
        /// </summary>
        private void BtnImgList_Click(object sender, EventArgs e)
        {
            (sender as HeaderButton).IsChecked = true;
            for (int i = 0; i < bar.HeaderButtons.Count; i++)
            {
                if (!bar.HeaderButtons[i].Caption.Equals((sender as HeaderButton).Caption))
                {
                    bar.HeaderButtons[i].IsChecked = false;
                }
            }
            (bar.Control as PagesManagerControl)?.CloseEditor();
            (bar.Control as PagesManagerControl)?.SetPageListControl(0);
        }

        private void BtnTextList_Click(object sender, EventArgs e)
        {
            (sender as HeaderButton).IsChecked = true;
            for (int i = 0; i < bar.HeaderButtons.Count; i++)
            {
                if (!bar.HeaderButtons[i].Caption.Equals((sender as HeaderButton).Caption))
                {
                    bar.HeaderButtons[i].IsChecked = false;
                }
            }
            (bar.Control as PagesManagerControl)?.CloseEditor();
            (bar.Control as PagesManagerControl)?.SetPageListControl(1);
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            (bar.Control as PagesManagerControl).AddNewPage(null, null);
        }

        /// <summary>
        /// Attaches _Edit3DPPTPlugin_KeyDown to the main form's KeyUp while the ribbon page has
        /// focus, and Page_LostFocused detaches it.
        /// </summary>
        private void Page_Focused(object sender, EventArgs e)
        {
            (Main as Form).KeyUp += _Edit3DPPTPlugin_KeyDown;
        }

        /// <summary>
        /// Reverses Run when the ribbon page loses focus: it restores the status bar, control
        /// panel, tree panel and ribbon, hides the pages bar, clears its selection and hides the
        /// web view.
        /// </summary>
        private void Page_LostFocused(object sender, EventArgs e)
        {
            Globe.Globe.StatusBar.Visible = true;
            Globe.Globe.ControlPanel.Visible = true;

            (Main as Form).KeyUp -= _Edit3DPPTPlugin_KeyDown;

            bar?.BarHide();
            ((bar.Control) as PagesManagerControl).isBarVisible = false;
            (bar.Control as PagesManagerControl)?.SetSelectIndex(-1);

            // The page-attribute bar is both hidden and removed from the dock bar manager.
            IDockbar bar2 = Main.DockBarManager[typeof(Control_PageAttribute)];
            if (bar2 != null)
            {
                bar2.BarHide();
                Main.DockBarManager.RemoveDockBar(bar2);
            }

            PPTWebViewHelper.setPPTUrl(PluginResourceFilePaths.NewPageAddHtmlPath);
            PPTWebViewHelper.setVisible(false);
            Main.MainFormType = MainFormType.None;
            Main.TreeDockPanel.BarShow();
            Main.ShowRibbonPage();

            LayerVisibleManager.resetPitVisible(Globe);

            // The workspace status is captured before the tree walk and set back to Edit
            // afterwards if it was Edit, so calling AfterCheck on the nodes leaves that status in
            // place.
            bool wasEditing = false;
            if (GarneVex.Instance.MainForm.WorkSpaceMgr.WorKSpaceStatus == WorKSpaceStatus.Edit)
            {
                wasEditing = true;
            }
            System.Collections.Generic.IList<ITreeNode> troot = GarneVex.Instance.MainForm.TreeView.RootLayerNode.ChildNodes;
            // The favorite node is placed at index 0, so it is visited before the root layer's
            // children.
            troot.Insert(0, GarneVex.Instance.MainForm.TreeView.FavoriteNode);
            SysNcdNodes(troot);
            if (wasEditing)
            {
                GarneVex.Instance.MainForm.WorkSpaceMgr.WorKSpaceStatus = WorKSpaceStatus.Edit;
            }

        }

        /// <summary>
        /// Subscribed to KeyUp despite its name. Escape without Shift re-enables keyboard roaming,
        /// shows the HUD quick bar when it is a _HudQuickBarControl with child controls, hides the
        /// toolbar and leaves full screen. F5 starts manual play and Shift+F5 starts continuous
        /// play, each with a new action instance. Any exception is caught and ignored.
        /// </summary>
        private void _Edit3DPPTPlugin_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape && !e.Shift)
                {
                    Globe.Globe.KeyBoradRoamingEnable = true;
                    if (GarneVex.Instance.MainForm.ToolButton as DalnoLin.Frame.Entity.Control.HudQuickBar._HudQuickBarControl != null && (GarneVex.Instance.MainForm.ToolButton as DalnoLin.Frame.Entity.Control.HudQuickBar._HudQuickBarControl).childControls != null)
                    {
                        (GarneVex.Instance.MainForm.ToolButton as DalnoLin.Frame.Entity.Control.HudQuickBar._HudQuickBarControl).setVisible(true);
                    }
                    ToolBarHelper.setVisible(false);
                    Main.ExitFillScreen();
                }

                if (e.KeyCode == Keys.F5 && !e.Shift)
                {
                    OnManualPlayPageCtrlAction action = new OnManualPlayPageCtrlAction();
                    action.Run();
                }
                else if (e.KeyCode == Keys.F5 && e.Shift)
                {
                    OnKeepPlayPageCtrlAction action = new OnKeepPlayPageCtrlAction();
                    action.Run();
                }
            }
            catch { }
        }

        /// <summary>
        /// Depth-first walk in which each node's AfterCheck runs before its children are visited. A
        /// null child list ends that branch.
        /// </summary>
        private void SysNcdNodes(System.Collections.Generic.IList<ITreeNode> nodes)
        {
            if (nodes == null)
            {
                return;
            }
            else
            {
                foreach (ITreeNode tree in nodes)
                {
                    tree.AfterCheck();
                    SysNcdNodes(tree.ChildNodes);
                }
            }
        }

        /// <summary>
        /// When the pages bar closes, the web view is hidden and layer visibility is reset through
        /// LayerVisibleManager.
        /// </summary>
        private void Bar_BarClosed(object sender, DockBarArgs e)
        {
            try
            {

                PPTWebViewHelper.setVisible(false);
                string currentPath = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
                string pptsceneResourcePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(currentPath), System.IO.Path.GetFileNameWithoutExtension(currentPath));
                LayerVisibleManager.resetLayerVisible(Globe);
            }
            catch (Exception)
            {
            }
            finally
            {

            }
        }


    }
}
