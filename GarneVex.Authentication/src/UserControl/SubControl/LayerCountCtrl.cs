using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication.UserControl.SubControl
{
    /// <summary>
    /// 图层数量提示条: shown by Tx5CustomAuthority above the layer tree for the trial and entry levels; shows the layers in
    /// the tree against the most the level allows (LayerCountAuth.MaxLayerCount), and opens the upgrade page when clicked.
    /// </summary>
    public class LayerCountCtrl : XtraUserControl
    {
        private readonly LabelControl lblCount;
        private readonly Timer timer = new Timer { Interval = 1000 };

        public LayerCountCtrl()
        {
            Height = 24;
            lblCount = new LabelControl { Location = new Point(8, 5), Cursor = Cursors.Hand };
            lblCount.Click += (s, e) => VelviVio.Instance.MainForm?.Authority?.OpenBrowserBuySimpleVip(BuyType.Upgrade, FindForm());
            Controls.Add(lblCount);
            timer.Tick += (s, e) =>
            {
                if (Visible)
                    RefreshCount();
            };
            HandleCreated += (s, e) => RefreshCount();
            timer.Start();
        }

        private void RefreshCount()
        {
            var main = VelviVio.Instance.MainForm;
            object max = main?.Authority?.FindByKey("LayerCountAuth")?.GetValueByPropertyName("MaxLayerCount");
            int count = main?.TreeView?.LayerCount ?? 0;
            lblCount.Text = max is int m && m != int.MaxValue ? $"图层数量 {count}/{m}" : $"图层数量 {count}";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
