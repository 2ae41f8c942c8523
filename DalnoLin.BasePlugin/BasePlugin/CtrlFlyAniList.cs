/*
 * Shows the current workspace's fly animation list in an embedded Chromium page. Init reads the
 * items from a JSON file beside the workspace and creates the browser. It registers a callback
 * object that page script can call, and hooks mouse events on the globe control. When the page
 * first finishes loading, the list is sent to it as JSON. Releasing the mouse on the globe pauses
 * a running animation.
 */
using CefSharp.WinForms;

using DevExpress.XtraEditors;

using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;


using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin
{
    public partial class CtrlFlyAniList : XtraUserControl
    {
        private ChromiumWebBrowser chromeBrowser;
        private FlyAniHandleCefCallback flyAniHandleCefCallback;
        private string url = System.IO.Path.Combine(ConfigPathBase.DllConfigDirPath, "treeFly.html");
        private string lineFilePath = string.Empty;
        private List<FlyAniListItem> flyAniListItems = new List<FlyAniListItem>();
        /// <summary>
        /// Stays true until the list has been sent to the page, so later load events of the same
        /// browser don't send it again; Init sets it back for each new browser.
        /// </summary>
        private bool isInit = true;
        public CtrlFlyAniList()
        {
            InitializeComponent();
        }

        private IFormMain formMain { 
            get 
            {
                return GarneVex.Instance.MainForm;
            } 
        }


        public void Init()
        {
            // Removes the browser added by any earlier Init, so only the new one fills the
            // control.
            this.Controls.Clear();

            isInit = true;
            // For a workspace path like D:\p\a.tpz this gives D:\p\a\FlyAniInfos.json.
            lineFilePath = Path.Combine(formMain.WorkSpaceMgr.WorkPath.Replace(".tpz", ""), "FlyAniInfos.json");
            if (File.Exists(lineFilePath))
            {
                flyAniListItems = JsonHelp.Readjson<List<FlyAniListItem>>(lineFilePath);
            }
            else
            {
                flyAniListItems = new List<FlyAniListItem>();
            }
           
            chromeBrowser = new ChromiumWebBrowser(url);
            chromeBrowser.Dock = DockStyle.Fill; 
            CefSharp.CefSharpSettings.WcfEnabled = true;
            // Legacy binding lets the page reach the registered object by name without binding it
            // from script first.
            chromeBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
        
            // The callback gets the same list instance and file path, so it works on the items
            // loaded here.
            flyAniHandleCefCallback = new FlyAniHandleCefCallback(flyAniListItems, formMain, lineFilePath);
            flyAniHandleCefCallback.webBrowser = chromeBrowser;
            chromeBrowser.JavascriptObjectRepository.Register(
           "FlyAniHandleCefCallback",
           flyAniHandleCefCallback, false, CefSharp.BindingOptions.DefaultBinder);


            chromeBrowser.LoadingStateChanged += ChromeBrowser_LoadingStateChanged;
            this.Controls.Add(chromeBrowser);
           


            // Unsubscribing first keeps repeated Init calls from attaching the handler twice.
            formMain.GlobeControl.MouseClick -= GlobeControl_MouseClick;
            formMain.GlobeControl.MouseClick += GlobeControl_MouseClick;

            formMain.GlobeControl.MouseUp -= GlobeControl_MouseUp;
            formMain.GlobeControl.MouseUp += GlobeControl_MouseUp;

        }

        private void GlobeControl_MouseUp(object sender, MouseEventArgs e)
        {
          
            try
            {

                // Only pauses when a page exists and is playing; errors are logged so globe mouse
                // handling goes on.
                if(flyAniHandleCefCallback.currentPage != null && flyAniHandleCefCallback.isPlay)
                {
                    flyAniHandleCefCallback.currentPage.Pause();
                  
                }
               


            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }

        }

        private void GlobeControl_MouseClick(object sender, MouseEventArgs e)
        {
          
        }

        private void ChromeBrowser_LoadingStateChanged(object sender, CefSharp.LoadingStateChangedEventArgs e)
        {
            if (!e.IsLoading)
            {
                if (isInit)
                {
                    string json = JsonHelp.ObjectToJson(flyAniListItems);
                    // The JSON goes inside a single-quoted script literal, so backslashes are
                    // doubled before quotes are escaped; for example it's becomes it\'s.
                    string escapedJson = (json ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
                    chromeBrowser?.GetBrowser().MainFrame.ExecuteJavaScriptAsync($"setRoamList('{escapedJson}')");
                    isInit = false;
                }
               
                
            }
        }
        public void StopAni()
        {
            flyAniHandleCefCallback?.StopAni();

        }

        public void DisposeBrowser()
        {
            chromeBrowser?.Dispose();
        }
    }
}
