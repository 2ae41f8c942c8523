/*
 * Hosts the given style controls as pages of a TabPane, one page for each IStyleControl, in list
 * order. While building the pages, the constructor remembers the page whose FeatureType matches
 * the requested type. On Load it selects that page, or the first page if none matched. When the
 * page changes, the handler calls UnSelected on the old page's hosted control and Selected on the
 * new one, when those controls implement IFeaturesUc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars.Navigation;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    public partial class CtrlFeatureAdvancedStyle : DevExpress.XtraEditors.XtraUserControl
    {
        private TxFeatureType _featureType;
        public TabPane TabPages => this.tabControlMain;
        /// <summary>
        /// Stays null when no control matches the feature type. When several match, the last one
        /// wins.
        /// </summary>
        private TabNavigationPage SelectedPage = null;
        private List<IStyleControl> _tabList;

        public CtrlFeatureAdvancedStyle(List<IStyleControl> tabList, TxFeatureType featureType)
        {
            SelectedPage = null;
            InitializeComponent();
            this._tabList = tabList;
            this._featureType = featureType;
            InitContrl();
            this.tabControlMain.SelectedPageChanged += this.tabControlMain_SelectedPageChanged;
            // The handler is attached first and selection is cleared; the real choice waits for
            // Load.
            this.tabControlMain.SelectedPage = null;
            this.Load += CtrlFeatureAdvancedStyle_Load;
        }

        private void CtrlFeatureAdvancedStyle_Load(object sender, EventArgs e)
        {
            if (SelectedPage != null)
            {
                tabControlMain.SelectedPage = SelectedPage;
            }
            else
            {
                tabControlMain.SelectedPage = this.tabControlMain.Pages.FirstOrDefault() as TabNavigationPage;
            }
        }

        private void InitContrl()
        {
            foreach (var control in _tabList)
            {
                // The page Name is first set to the caption in InitPage and then replaced by the
                // control's type name in AddNewCtrlPage.
                TabNavigationPage temp = AddNewCtrlPage(control as System.Windows.Forms.Control, control.GetType().Name, control.TabCaption);

                if (control.FeatureType == _featureType)
                {
                    SelectedPage = temp;
                }
            }
        }

        private void tabControlMain_SelectedPageChanged(object sender, SelectedPageChangedEventArgs e)
        {
            // Controls[0] is the hosted control that InitPage added as the page's only child.
            IFeaturesUc OldPage = (e.OldPage as TabNavigationPage)?.Controls[0] as IFeaturesUc;
            OldPage?.UnSelected();

            IFeaturesUc temp = (e.Page as TabNavigationPage)?.Controls[0] as IFeaturesUc;
            temp?.Selected();
        }

        private TabNavigationPage AddNewCtrlPage(System.Windows.Forms.Control newCtrlPage, string key, string text, string toolTipStr = "")
        {
            TabNavigationPage newPage = InitPage(newCtrlPage, text);
            newPage.Name = key;
            if (!string.IsNullOrEmpty(toolTipStr))
            {
                newPage.ToolTip = toolTipStr;
            }
            this.tabControlMain.Pages?.Add(newPage);
            newCtrlPage.Dock = System.Windows.Forms.DockStyle.Top;
            return newPage;
        }
        private TabNavigationPage InitPage(System.Windows.Forms.Control control, string text)
        {
            TabNavigationPage newPage = new TabNavigationPage();
            newPage.Name = text;
            newPage.Caption = text;
            newPage.Controls.Add(control);
            // The control grows to the hosted control's height plus 34 pixels times the screen
            // scale. For example, at scale 1.5 that adds 51 pixels.
            if (control.Height > this.tabControlMain.Height)
            {
                this.Height = control.Height + (int)(34 * GarneVex.CommonTools.WinFormCommonHelper.GetComputerScreenScale());
            }
            return newPage;
        }
    }
}
