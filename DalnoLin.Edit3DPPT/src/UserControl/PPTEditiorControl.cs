// Program D's page editor of the presentation plug-in, missing from DalnoLin.Edit3DPPT: written from its callers (the plug-in's
// close prompt, the page panel, CallbackObjectForJs): the project's web page editor in a browser, shown by the main
// form in place of the globe.
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using DalnoLin.Core;
using DalnoLin.Edit3DPPT.Classes;

namespace DalnoLin.Edit3DPPT.UserControl
{
    /// <summary>
    /// The editor of one page. Its browser talks to the plug-in through a CallbackObjectForJs bound as
    /// "callbackObj"; saving writes the page into pageinfo.js, previewing goes back to the globe.
    /// </summary>
    public class PPTEditiorControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// True while a page is open in the editor; previewing or closing clears it.
        /// </summary>
        public static bool IsEditing { get; set; } = false;

        private static PPTEditiorControl current;

        private readonly ChromiumWebBrowser browser;

        private static IFormMain Main => GarneVex.Instance.MainForm;

        private PPTEditiorControl(PageInfo page, int index, PagesManagerControl manager)
        {
            string dir = PageDataHandle.CurWorkPathDir.Replace("#", "%23");
            string route = Regex.Split(page.PageRoute, "/")[1];
            // The editor part of the project's web pages, opened at the page's route.
            browser = new ChromiumWebBrowser("file:///" + dir + "/ppt/index.html#/edit/" + route) { Dock = DockStyle.Fill };
            var callback = new CallbackObjectForJs(Main.WorkSpaceMgr.WorkPath)
            {
                Globe = Main.GlobeControl,
                webUI = PPTWebViewHelper.pptWebUI,
                managerControl = manager,
                webBrowser = browser,
                mainFrm = Main,
                currentJObject = PageDataHandle.PageInfoJsDatas,
                strPageGUID = page.PageID,
                curRoute = route,
                pageIndex = index + 1,
            };
            browser.JavascriptObjectRepository.Register("callbackObj", callback, isAsync: true, options: BindingOptions.DefaultBinder);
            Controls.Add(browser);
        }

        /// <summary>
        /// The browser of the open editor, or null when no page is being edited.
        /// </summary>
        public static ChromiumWebBrowser GetBrowser()
        {
            return IsEditing ? current?.browser : null;
        }

        /// <summary>
        /// Opens the page in the editor, in place of the globe; a page already open is left first.
        /// </summary>
        public static void Open(PageInfo page, int index, PagesManagerControl manager)
        {
            Close();
            current = new PPTEditiorControl(page, index, manager);
            PPTWebViewHelper.setVisible(false);
            Main.AddPPtControl(current);
            Main.MainFormType = MainFormType.PPtView;
            IsEditing = true;
        }

        /// <summary>
        /// Leaves the editor and shows the globe again; nothing happens when no page is open.
        /// </summary>
        public static void Close()
        {
            if (current == null) return;
            if (Main.MainFormType == MainFormType.PPtView)
            {
                Main.MainFormType = MainFormType.Default;
            }
            Main.ExitPPtControl();
            current = null;
            IsEditing = false;
        }
    }
}
