// Program D's browser host form, missing from DalnoLin.Controls (its twin is program G's GarneVex.Controls.Entity.WebView.FrmWbView).
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.Controls.Entity.WebView
{
    /// <summary>
    /// Fallback host form, used when BaseObjectForJs receives no form. The browser control is added
    /// to it on Load.
    /// </summary>
    public class FrmWbView : XtraFormBase
    {
        private System.ComponentModel.IContainer components = null;

        public FrmWbView()
        {
            InitializeComponent();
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Text = "FrmWbView";
        }
    }
}
