/*
 * Lets the user pick a 3D analysis layer and, if their license permits, starts elevation sampling
 * for the given features. The constructor stores the features and target layer. Load fills the
 * lookup from ExtractElevationLayers.layerDataSource and rescales the confirm icon. Confirm hands
 * the chosen entry's LayerObj, with the stored features and layer, to
 * FrmFeaturesExtractElevationBar, which is shown modally over the main form; this dialog then
 * closes.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Features.Class;
using GarneVex.Features.Properties;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// Dialog that picks the 3D layer to sample and hands the chosen features to the progress
    /// window.
    /// </summary>
    public class FrmFeaturesExtractElevation : XtraFormBase
    {
        /// <summary>
        /// Features and layer are passed unchanged to the progress window; this dialog never reads
        /// or edits them itself.
        /// </summary>
        private List<Feature> _features;
        private FeatureLayer _layer;

        /// <summary>
        /// Read from VelviVio on each access rather than cached in a field.
        /// </summary>
        private IFormMain main => VelviVio.Instance.MainForm;

        public FrmFeaturesExtractElevation(List<Feature> features, FeatureLayer layer)
        {
            _layer = layer;
            _features = features;
            InitializeComponent();
        }

        private void btnSection_Click(object sender, EventArgs e)
        {
            // Visitor accounts only get the purchase prompt. When Authority is null the comparison
            // is false, so extraction goes ahead.
            if (VelviVio.Instance.MainForm.Authority?.UserLicense.VipType == EnumVipType.Unvip)
            { 
                // When FindByKey returns null, the ?. skips the prompt and the click does nothing.
                VelviVio.Instance.MainForm.Authority.FindByKey("ActionAuth")?.ShowFormPurchaseMsg("赋予高程需购买入门版会员", "5188");
            }
            else
            {
                var obj = lookupAnalysisLayers.EditValue as AnalysisLayerInfo;
                // With an empty layer list nothing is preselected, so the click returns and the
                // dialog stays open.
                if (obj == null)
                    return;
                // LayerObj is the layer sampled for heights, while _layer is the feature layer the
                // progress window saves on close.
                FrmFeaturesExtractElevationBar frm = new FrmFeaturesExtractElevationBar(_features, obj.LayerObj, _layer);
                frm.ShowDialog(main as Form);
                // ShowDialog is modal, so this dialog closes only after the progress window has
                // closed.
                this.Close();
            }
           
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmFeaturesExtractElevation_Load(object sender, EventArgs e)
        {
            this.InitLayers();

            // Rescales the button icon by the screen DPI factor so it keeps its size on scaled
            // displays.
            float zoom = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            Bitmap bit = ImgHelper.GetImageByScale(GarneVex.Features.Properties.Resources.入门小, zoom);
            btnSection.ImageOptions.Image = bit;
        }

        private void InitLayers()
        {
            var layers = ExtractElevationLayers.layerDataSource;
            List<AnalysisLayerInfo> loadLayers = layers.Select(o => new AnalysisLayerInfo
            {
                LayerObj = o,
                Show = o.Show,
            }).ToList();

            // Preselects the first layer with IsIntersect, otherwise the first layer. The value is
            // null when the layer list is empty.
            var defaultValue = loadLayers.Where(O => O.IsIntersect).FirstOrDefault() ?? loadLayers.FirstOrDefault();

            // With DisplayMember set to LayerCaption and no ValueMember, EditValue holds the whole
            // AnalysisLayerInfo, which btnSection_Click casts back.
            lookupAnalysisLayers.Properties.DataSource = loadLayers;
            lookupAnalysisLayers.EditValue = defaultValue;
        }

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
        /// The icon set here is replaced in Load by a DPI-scaled copy.
        /// </summary>
        private void InitializeComponent()
        {
            this.lookupAnalysisLayers = new DevExpress.XtraEditors.LookUpEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSection = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAnalysisLayers.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lookupAnalysisLayers
            // 
            this.lookupAnalysisLayers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookupAnalysisLayers.Location = new System.Drawing.Point(12, 55);
            this.lookupAnalysisLayers.Name = "lookupAnalysisLayers";
            this.lookupAnalysisLayers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupAnalysisLayers.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LayerCaption", "")});
            this.lookupAnalysisLayers.Properties.DisplayMember = "LayerCaption";
            this.lookupAnalysisLayers.Properties.NullText = "";
            this.lookupAnalysisLayers.Properties.PopupSizeable = false;
            this.lookupAnalysisLayers.Properties.ShowFooter = false;
            this.lookupAnalysisLayers.Properties.ShowHeader = false;
            this.lookupAnalysisLayers.Size = new System.Drawing.Size(291, 20);
            this.lookupAnalysisLayers.TabIndex = 45;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(228, 89);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 44;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSection
            // 
            this.btnSection.ImageOptions.Image = GarneVex.Features.Properties.Resources.入门小;
            this.btnSection.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnSection.Location = new System.Drawing.Point(135, 89);
            this.btnSection.Name = "btnSection";
            this.btnSection.Size = new System.Drawing.Size(75, 23);
            this.btnSection.TabIndex = 43;
            this.btnSection.Text = "确定";
            this.btnSection.Click += new System.EventHandler(this.btnSection_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(12, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(291, 38);
            this.labelControl1.TabIndex = 42;
            this.labelControl1.Text = "请选择高程提取的目标三维图层，软件自动将矢量要素每个顶点高程替换为图层上的真实高程。";
            // 
            // FrmFeaturesExtractElevation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(315, 124);
            this.Controls.Add(this.lookupAnalysisLayers);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSection);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmFeaturesExtractElevation";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "赋予高程";
            this.Load += new System.EventHandler(this.FrmFeaturesExtractElevation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lookupAnalysisLayers.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LookUpEdit lookupAnalysisLayers;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSection;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }

}
