// Missing from program G's feature plug-in: the batch style window of several selected features, written from
// OnBatchFeatureAttributeCtrlAction.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using GarneVex.Controls.FormBase;
using GarneVex.Features.Class.AdvanceStyle;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// One tab per kind of feature (points, lines, polygons ...), each holding a style page. 确定 checks every page
    /// and applies them; 取消 lets each page restore what it changed.
    /// </summary>
    public class FrmBatchFeaturesInfo : XtraFormBase
    {
        private readonly XtraTabControl tabControl = new XtraTabControl();
        private readonly PanelControl panelButtons = new PanelControl();
        private readonly SimpleButton btnOk = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();
        private bool applied;

        /// <summary>The style pages added with <see cref="AddPage"/>, in tab order.</summary>
        public List<IFeaturesUc> featuresUcs = new List<IFeaturesUc>();

        /// <summary>The layer of the edited features.</summary>
        public DalnoLin.Scene.Layer CurLayer { get; set; }

        public FrmBatchFeaturesInfo()
        {
            SuspendLayout();
            ClientSize = new Size(420, 520);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;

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
            btnCancel.Click += BtnCancel_Click;
            FormClosing += FrmBatchFeaturesInfo_FormClosing;
        }

        private void LayoutButtons()
        {
            int top = (panelButtons.Height - btnOk.Height) / 2;
            btnCancel.Location = new Point(panelButtons.Width - btnCancel.Width - 12, top);
            btnOk.Location = new Point(btnCancel.Left - btnOk.Width - 8, top);
        }

        /// <summary>
        /// Adds a tab holding <paramref name="control"/>; a control that is an <see cref="IFeaturesUc"/> takes part
        /// in validation, 确定 and 取消.
        /// </summary>
        public void AddPage(string text, Control control, string toolTip)
        {
            var page = new XtraTabPage { Text = text, Name = "page" + tabControl.TabPages.Count };
            if (!string.IsNullOrEmpty(toolTip))
                new ToolTip().SetToolTip(control, toolTip);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            tabControl.TabPages.Add(page);
            if (control is IFeaturesUc uc)
            {
                featuresUcs.Add(uc);
                if (featuresUcs.Count == 1)
                    uc.Selected();
            }
        }

        private void TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            ((e.PrevPage?.Controls.Count > 0 ? e.PrevPage.Controls[0] : null) as IFeaturesUc)?.UnSelected();
            ((e.Page?.Controls.Count > 0 ? e.Page.Controls[0] : null) as IFeaturesUc)?.Selected();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            foreach (var uc in featuresUcs)
            {
                if (!uc.GetValidate())
                    return;
            }
            foreach (var uc in featuresUcs)
            {
                uc.BtnOk();
            }
            // The pages change the features in memory; the layer's file is written once here.
            (CurLayer as DalnoLin.Scene.FeatureLayer)?.Save();
            applied = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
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
