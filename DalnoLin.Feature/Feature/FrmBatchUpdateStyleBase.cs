// Program D's batch style editors of lines and marker texts (missing from the tree): the shared part, after their twin
// FrmBatchUpdateStyleAltitudeMode (preview with 应用, 确定 keeps, closing after 应用 without 确定 asks and puts back).
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature
{
    /// <summary>
    /// Applies one style change to every feature of a kind among the given features (or those of a layer).
    /// </summary>
    public abstract class FrmBatchUpdateStyleBase : DalnoLin.Controls.FormBase.XtraFormBase
    {
        protected readonly GSOGlobeControl globe;
        protected readonly GSOFeatures fs;
        private readonly Dictionary<GSOGeometry, GSOStyle> oldStyles = new Dictionary<GSOGeometry, GSOStyle>();
        private bool isHasApply;
        private protected readonly FormRows rows;

        protected FrmBatchUpdateStyleBase(GSOGlobeControl globe, GSOFeatures fs, string title)
        {
            this.globe = globe;
            this.fs = fs ?? new GSOFeatures();
            SuspendLayout();
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            rows = new FormRows(this);
            AddEditors();
            var btnApply = new SimpleButton { Text = "应用", Size = new Size(80, 26), Location = new Point(rows.Right - 256, rows.Y + 4) };
            btnApply.Click += (s, e) => Apply();
            Controls.Add(btnApply);
            rows.Buttons(this, (s, e) =>
            {
                Apply();
                isHasApply = false;
                Close();
            });
            ResumeLayout(false);
            Load += (s, e) => LoadValues(Targets());
            FormClosing += FrmBatchUpdateStyleBase_FormClosing;
        }

        /// <summary>Adds the editors of the style.</summary>
        protected abstract void AddEditors();

        /// <summary>Whether the feature's geometry is of the kind this editor changes.</summary>
        protected abstract bool IsTarget(GSOGeometry geometry);

        /// <summary>Shows the values of the first target (if any).</summary>
        protected abstract void LoadValues(List<GSOGeometry> targets);

        /// <summary>Writes the editors into a target's style.</summary>
        protected abstract void ApplyTo(GSOGeometry geometry);

        /// <summary>The geometries of the features this editor changes.</summary>
        public List<GSOGeometry> Targets()
        {
            var list = new List<GSOGeometry>();
            for (int i = 0; i < fs.Length; i++)
            {
                GSOGeometry geometry = fs[i].Geometry;
                if (geometry != null && IsTarget(geometry))
                    list.Add(geometry);
            }
            return list;
        }

        /// <summary>Writes the editors into every target, keeping each one's style from before the first change.</summary>
        public void Apply()
        {
            foreach (GSOGeometry geometry in Targets())
            {
                if (!oldStyles.ContainsKey(geometry))
                    oldStyles[geometry] = geometry.Style?.Clone();
                ApplyTo(geometry);
            }
            isHasApply = true;
            globe?.Refresh();
            Core.GarneVex.Instance.MainForm.WorkSpaceMgr.SetWorKSpaceStatusEdit();
        }

        private void FrmBatchUpdateStyleBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isHasApply) return;
            if (XtraMessageBox.Show("样式已经修改，是否确定放弃修改？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            foreach (var pair in oldStyles)
                pair.Key.Style = pair.Value;
            globe?.Refresh();
        }
    }
}
