/*
 * Places an embedded Chromium browser inside a DevExpress user control, filling the control, and
 * exposes a BIMBookCefCallback object to the page's JavaScript under the name "BookCefCallback".
 * The constructor creates the browser with an empty address and gives it to the callback before
 * calling Init. It then enables legacy binding and registers the callback before adding the
 * browser to Controls. The Load and button handlers contain no code.
 */
using CefSharp;
using CefSharp.WinForms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;
using DalnoLin.Scene;
using GarneVex.BasePlugin.Classes.BIM;
using GarneVex.BasePlugin.Classes.Flatten;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.UserControl.BIM
{
    public class SimConUc : DevExpress.XtraEditors.XtraUserControl
    {
        private ChromiumWebBrowser chromeBrowser;
        private TxSceneControl _globe;
        private BIMBookCefCallback bIMBookCef;

        private IFormMain formMain => VelviVio.Instance.MainForm;

        private System.ComponentModel.IContainer components = null;

        public SimConUc(TxSceneControl globe)
        {

            _globe = globe;
            InitializeComponent();
            chromeBrowser = new ChromiumWebBrowser("")
            {
                Dock = DockStyle.Fill
            };



            // CefSharpSettings is a static, process-wide settings class, so this value applies to
            // every browser in the process, not only this one.
            CefSharpSettings.WcfEnabled = true;
            //jscallback
            bIMBookCef = new BIMBookCefCallback();
            bIMBookCef.Browser = chromeBrowser;
            bIMBookCef.Init();
            // With legacy binding on, registered objects are bound when the page's script context
            // is created, so script can use BookCefCallback without first calling
            // CefSharp.BindObjectAsync.
            chromeBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;

            // isAsync is false, so the object is registered for synchronous method calls from
            // script.
            chromeBrowser.JavascriptObjectRepository.Register("BookCefCallback", bIMBookCef, false, BindingOptions.DefaultBinder);

            this.Controls.Add(chromeBrowser);
        }

        private void SimConUc_Load(object sender, EventArgs e)
        {

        }

        private void btnCreateBox_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SimConUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SimConUc";
            this.Size = new System.Drawing.Size(294, 614);
            this.Load += new System.EventHandler(this.SimConUc_Load);
            this.ResumeLayout(false);
        }
    }
}
