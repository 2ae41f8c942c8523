// Program D's layer attribute window (missing from the tree): written from its caller, OnLayerAttributeCtrlAction, after
// program G's GarneVex.Features.Forms.FrmBatchFeaturesInfo.
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Feature.Class.AdvanceStyle;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// One tab per page: the layer's attributes and a template style page per kind of feature (points, lines,
    /// polygons ...). 确定 applies every style page; any other close lets the pages put the features back.
    /// </summary>
    public class FrmBatchFeaturesInfo : XtraFormBase
    {
        private readonly XtraTabControl tabControl = new XtraTabControl();
        private readonly PanelControl panelButtons = new PanelControl();
        private readonly SimpleButton btnOk = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();
        private readonly List<IBatchFeaturesUc> featuresUcs = new List<IBatchFeaturesUc>();
        private bool applied;

        /// <summary>The layer whose features are shown.</summary>
        public GSOLayer Layer { get; set; }

        /// <summary>All the features of the style pages.</summary>
        public List<FeatureInfo> FeaturesInfo { get; set; } = new List<FeatureInfo>();

        public FrmBatchFeaturesInfo()
        {
            SuspendLayout();
            ClientSize = new Size(420, 520);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            btnOk.Text = "确定";
            btnOk.Size = new Size(72, 26);
            btnCancel.Text = "取消";
            btnCancel.Size = new Size(72, 26);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            panelButtons.Controls.Add(btnOk);
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Resize += (s, e) => LayoutButtons();

            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
            Controls.Add(panelButtons);
            ResumeLayout(false);
            LayoutButtons();

            tabControl.SelectedPageChanged += TabControl_SelectedPageChanged;
            btnOk.Click += BtnOk_Click;
            btnCancel.Click += (s, e) => Close();
            FormClosing += FrmBatchFeaturesInfo_FormClosing;
        }

        private void LayoutButtons()
        {
            int top = (panelButtons.Height - btnOk.Height) / 2;
            btnCancel.Location = new Point(panelButtons.Width - btnCancel.Width - 12, top);
            btnOk.Location = new Point(btnCancel.Left - btnOk.Width - 8, top);
        }

        /// <summary>Adds a tab holding the control; a style page takes part in 确定 and 取消.</summary>
        public void AddPage(string text, Control control)
        {
            var page = new XtraTabPage { Text = text, Name = "page" + tabControl.TabPages.Count };
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            tabControl.TabPages.Add(page);
            if (control is IBatchFeaturesUc uc)
            {
                featuresUcs.Add(uc);
                if (tabControl.TabPages.Count == 1)
                    uc.Selected();
            }
        }

        private void TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            ((e.PrevPage?.Controls.Count > 0 ? e.PrevPage.Controls[0] : null) as IBatchFeaturesUc)?.UnSelected();
            ((e.Page?.Controls.Count > 0 ? e.Page.Controls[0] : null) as IBatchFeaturesUc)?.Selected();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            foreach (var uc in featuresUcs)
            {
                uc.BtnOk();
            }
            // The pages change the features in memory; the layer's file is written once here.
            Class.Utility.SaveLayerStyle(Layer);
            applied = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FrmBatchFeaturesInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (applied) return;
            foreach (var uc in featuresUcs)
            {
                uc.BtnCancel();
            }
        }
    }
}
