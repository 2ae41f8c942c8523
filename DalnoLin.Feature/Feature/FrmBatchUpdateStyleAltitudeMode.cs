/*
 * Lets the user pick one altitude mode and write it onto every feature in a collection, and also
 * onto a layer when the layer constructor was used. Load records a starting mode and selects it in
 * the combo. Apply turns the combo index back into a mode, writes it through setAltitudeMode and
 * sets isHasApply. OK applies and then clears the flag before closing, so the change is kept. Any
 * other close while the flag is set asks the user, then either cancels the close or restores the
 * recorded mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace DalnoLin.Feature
{
    /// <summary>
    /// Editor that previews an altitude mode on every feature, and on the layer when one is given.
    /// If the dialog closes after Apply without OK, the mode is reverted.
    /// </summary>
    public class FrmBatchUpdateStyleAltitudeMode : DalnoLin.Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// Feature path: layer stays null, so only the passed features change. fs may arrive null,
        /// and the length checks in Load and setAltitudeMode guard against that.
        /// </summary>
        public FrmBatchUpdateStyleAltitudeMode(GeoScene.Globe.GSOGlobeControl globe, GeoScene.Data.GSOFeatures fs)
        {
            InitializeComponent();
            this.globe = globe;
            this.fs = fs;
        }
        public FrmBatchUpdateStyleAltitudeMode(GeoScene.Globe.GSOGlobeControl globe, GeoScene.Globe.GSOLayer layer)
        {
            InitializeComponent();
            this.globe = globe;
            this.layer = layer;
            // The layer field stays set here, so later updates change the layer's mode as well as
            // each feature's.
            if (layer != null)
            {
                this.fs = DalnoLin.Feature.Class.Utility.getRealFeaturesByLayer(layer, false);
                layer = null;
            }
        }
        private void FrmBatchUpdateStyleAltitudeMode_Load(object sender, EventArgs e)
        {
            // With no features and no layer, oldAltitude stays Undefined and the combo shows item
            // 0.
            if (fs != null && fs.Length > 0)
            {
                oldAltitude = fs[0].Geometry.AltitudeMode;
            }
            // A layer's own mode takes precedence over the first feature's as the starting value.
            if (layer != null)
                oldAltitude = layer.AltitudeMode;
            // Item 0 stands for Undefined, and every other mode sits one slot after its enum
            // value. For example, enum value 2 shows as item 3.
            comboBoxAltitude.SelectedIndex = oldAltitude == GeoScene.Data.EnumAltitudeMode.Undefined ? 0 : ((int)oldAltitude) + 1;
        }
        GeoScene.Data.GSOFeatures fs = new GeoScene.Data.GSOFeatures();
        /// <summary>
        /// Only one starting mode is kept. Reverting writes this value to every feature and to the
        /// layer.
        /// </summary>
        GeoScene.Data.EnumAltitudeMode oldAltitude = GeoScene.Data.EnumAltitudeMode.Undefined;
        /// <summary>
        /// True once Apply has written a mode that OK has not confirmed. FormClosing reads it to
        /// decide whether to ask and revert.
        /// </summary>
        bool isHasApply = false;

        private void simpleButtonApply_Click(object sender, EventArgs e)
        {
            int index = comboBoxAltitude.SelectedIndex;
            GeoScene.Data.EnumAltitudeMode altitude = GeoScene.Data.EnumAltitudeMode.Undefined;
            // Inverse of the Load mapping. Index 0 and -1 (nothing selected) both give Undefined.
            if (index > 0)
                altitude = (GeoScene.Data.EnumAltitudeMode)(index - 1);
            // Apply can run many times, and each run overwrites the previous preview while
            // oldAltitude keeps the value from Load, so a revert always goes back to the starting
            // mode.
            setAltitudeMode(altitude);
            isHasApply = true;
            Core.GarneVex.Instance.MainForm.WorkSpaceMgr.SetWorKSpaceStatusEdit();
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // The Apply handler does not use its sender or arguments, so passing null is enough to
            // reuse it here.
            simpleButtonApply_Click(null, null);
            // Cleared after applying, so FormClosing neither asks nor reverts.
            isHasApply = false;
            this.Close();
        }

        private void simpleButtonCanel_Click(object sender, EventArgs e)
        {
            // Does not revert by itself. FormClosing restores the starting mode if Apply was
            // pressed and the user confirms.
            this.Close();
        }
        private void setAltitudeMode(GeoScene.Data.EnumAltitudeMode altitudeMode)
        {
            // A null or empty collection skips the loop, but the layer is still updated if it is
            // set.
            if (fs != null && fs.Length > 0)
            {
                for (int i = 0; i < fs.Length; i++)
                {
                    fs[i].Geometry.AltitudeMode = altitudeMode;
                }
            }
            if (layer != null)
                layer.AltitudeMode = altitudeMode;
            // Redraws so the preview shows; skipped when no globe was passed.
            globe?.Refresh();
        }
        /// <summary>
        /// Runs on every close path, including the window's close box. No keeps the dialog open
        /// with the preview; Yes writes oldAltitude back.
        /// </summary>
        private void FrmBatchUpdateStyleAltitudeMode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without an Apply there is nothing to undo, so the close goes ahead with no prompt.
            if (isHasApply)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("高程模式已经修改，是否确定放弃修改？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // e.Cancel is left false, so the window closes once the starting mode has been
                    // written back.
                    setAltitudeMode(oldAltitude);
                }
            }
        }
        GeoScene.Globe.GSOGlobeControl globe;
        GeoScene.Globe.GSOLayer layer;

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxAltitude;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCanel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonApply;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The five combo items must line up with the index mapping in Load and Apply: item 0 is
        /// Undefined and item n stands for enum value n - 1, so for example item 4 gives enum value
        /// 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxAltitude = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonCanel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonApply = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAltitude.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxAltitude
            // 
            this.comboBoxAltitude.EditValue = "未定义高程模式";
            this.comboBoxAltitude.Location = new System.Drawing.Point(78, 45);
            this.comboBoxAltitude.Name = "comboBoxAltitude";
            this.comboBoxAltitude.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxAltitude.Properties.Items.AddRange(new object[] {
            "未定义高程模式",
            "依附地表",
            "相对地表",
            "绝对高度",
            "依附模型"});
            this.comboBoxAltitude.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxAltitude.Size = new System.Drawing.Size(198, 20);
            this.comboBoxAltitude.TabIndex = 21;
            // 
            // simpleButtonCanel
            // 
            this.simpleButtonCanel.Location = new System.Drawing.Point(214, 111);
            this.simpleButtonCanel.Name = "simpleButtonCanel";
            this.simpleButtonCanel.Size = new System.Drawing.Size(62, 27);
            this.simpleButtonCanel.TabIndex = 23;
            this.simpleButtonCanel.Text = "取消";
            this.simpleButtonCanel.Click += new System.EventHandler(this.simpleButtonCanel_Click);
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Location = new System.Drawing.Point(146, 111);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(62, 27);
            this.simpleButtonOk.TabIndex = 22;
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonApply
            // 
            this.simpleButtonApply.Location = new System.Drawing.Point(78, 111);
            this.simpleButtonApply.Name = "simpleButtonApply";
            this.simpleButtonApply.Size = new System.Drawing.Size(62, 27);
            this.simpleButtonApply.TabIndex = 24;
            this.simpleButtonApply.Text = "应用";
            this.simpleButtonApply.Click += new System.EventHandler(this.simpleButtonApply_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 47);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 25;
            this.labelControl1.Text = "高程模式";
            // 
            // FrmBatchUpdateStyleAltitudeMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 150);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.simpleButtonApply);
            this.Controls.Add(this.simpleButtonCanel);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.comboBoxAltitude);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmBatchUpdateStyleAltitudeMode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量设置要素高程模式";
            this.Load += new System.EventHandler(this.FrmBatchUpdateStyleAltitudeMode_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBatchUpdateStyleAltitudeMode_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAltitude.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
