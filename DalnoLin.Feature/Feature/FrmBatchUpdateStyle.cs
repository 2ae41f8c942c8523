/*
 * Offers a five-choice radio list of style kinds and, on OK, builds the matching batch editor and
 * shows it. One constructor takes a layer and the other a feature folder. Both fill the feature
 * collection, but only the layer constructor sets the layer field, and the OK handler passes the
 * layer when it is set and the features otherwise. The chooser closes itself only after an editor
 * has been shown, while the Close button just closes it and opens nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace DalnoLin.Feature
{
    /// <summary>
    /// Chooser that opens one batch style editor for a layer or a feature folder, then closes
    /// itself once an editor is shown.
    /// </summary>
    public class FrmBatchUpdateStyle : DalnoLin.Controls.FormBase.XtraFormBase
    {
        public FrmBatchUpdateStyle(GeoScene.Globe.GSOGlobeControl globe,GeoScene.Globe.GSOLayer layer)
        {
            InitializeComponent();
            this.globe = globe;
            this.layer = layer;
            // Features are collected here too, but when a layer is set the click handler passes
            // the layer instead.
            fs = DalnoLin.Feature.Class.Utility.getRealFeaturesByLayer(layer,false);
        }
        /// <summary>
        /// Leaves layer null, so every editor opened from here receives the collected features.
        /// </summary>
        public FrmBatchUpdateStyle(GeoScene.Globe.GSOGlobeControl globe, GeoScene.Data.GSOFeatureFolder featureFolder)
        {
            InitializeComponent();
            this.globe = globe;
            // Both flags go unchanged to the Utility call, which builds the collection that every
            // editor opened from this chooser will edit.
            fs = DalnoLin.Feature.Class.Utility.getRealFeaturesByFolder(featureFolder, false,true);
        }
        private void FrmBatchUpdateStyle_Load(object sender, EventArgs e)
        {
            int len = this.radioGroup1.Properties.Items.Count;
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // Stays null unless one of the five cases runs, and the check after the switch depends
            // on that to tell whether anything was picked.
            DalnoLin.Controls.FormBase.XtraFormBase frm = null;
            // The cases follow the order of the radio items: altitude mode, marker icon, marker
            // text, line, polygon. Reordering the items means reordering the cases.
            switch (radioGroup1.SelectedIndex)
            {
                case 0:
                    if (layer == null)
                        frm = new FrmBatchUpdateStyleAltitudeMode(globe, fs);
                    else
                        frm = new FrmBatchUpdateStyleAltitudeMode(globe, layer);
                    break;
                case 1:
                    if(layer == null)
                        frm = new FrmBatchUpdateStyleMarkerIcon(globe, fs);
                    else
                        frm = new FrmBatchUpdateStyleMarkerIcon(globe, layer);
                    break;
                case 2:
                    if (layer == null)
                        frm = new FrmBatchUpdateStyleMarkerText(globe, fs);
                    else
                        frm = new FrmBatchUpdateStyleMarkerText(globe, layer);
                    break;
                case 3:
                    if (layer == null)
                        frm = new FrmBatchUpdateStyleLine(globe, fs);
                    else
                        frm = new FrmBatchUpdateStyleLine(globe, layer);
                    break;
                case 4:
                    if (layer == null)
                        frm = new FrmBatchUpdateStylePolygon(globe, fs);
                    else
                        frm = new FrmBatchUpdateStylePolygon(globe, layer);
                    break;
                default:
                    break;
            }
            // With no item picked, SelectedIndex is -1, no case matches and no editor is made.
            if (frm == null)
            {
                // Shows a prompt asking the user to select a style first and leaves the chooser
                // open, so a choice can still be made.
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选中要修改的样式！", "提示");
            }
            else
            {
                // The editor is shown through FrmShow with the globe and the Centre location, and
                // only then is the chooser closed, so the editor is already open when this window
                // goes away.
                frm.FrmShow(globe, DalnoLin.Controls.FormBase.EnumLocation.Centre);
                this.Close();
            }
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Starts as an empty collection, and both constructors replace it with whatever the
        /// Utility call returns.
        /// </summary>
        GeoScene.Data.GSOFeatures fs = new GeoScene.Data.GSOFeatures();
        GeoScene.Globe.GSOGlobeControl globe;
        GeoScene.Globe.GSOLayer layer;

        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private System.ComponentModel.IContainer components = null;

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
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroup1
            // 
            this.radioGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioGroup1.Location = new System.Drawing.Point(0, 0);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "高程模式"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "图标风格"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "文字风格"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "线风格"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "面风格")});
            this.radioGroup1.Size = new System.Drawing.Size(270, 219);
            this.radioGroup1.TabIndex = 0;
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Location = new System.Drawing.Point(119, 228);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(57, 23);
            this.simpleButtonOk.TabIndex = 1;
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Location = new System.Drawing.Point(201, 228);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(57, 23);
            this.simpleButtonClose.TabIndex = 2;
            this.simpleButtonClose.Text = "关闭";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // FrmBatchUpdateStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 258);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.radioGroup1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmBatchUpdateStyle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量设置要素";
            this.Load += new System.EventHandler(this.FrmBatchUpdateStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
