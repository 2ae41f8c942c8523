/*
 * Edits the extrusion ("stretch") settings of one polyline feature's style through DevExpress
 * editors. The constructor takes the feature from the manager's node. On Load, InitControlValue
 * fills the editors from the style's ExtrusionSymbol, or from its plain LineSymbol when there is
 * none, and only then is m_isLoaded set. After that, editor changes go through
 * StyleSettingChanged, which clamps outline widths, or straight to RefreshStyleSetting.
 * RefreshStyleSetting rebuilds the body and tail symbols from the editors and assigns the
 * ExtrusionSymbol back to the style. The IStyleControl members are empty, and GetValidate returns
 * true without checking anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;
using GarneVex.Core.Scene;
using GarneVex.Core.Classes;
using Path = System.IO.Path;

namespace GarneVex.Features.UserControls
{
    public class CtrlPolylineStretchStylePage : DevExpress.XtraEditors.XtraUserControl,
        GarneVex.Features.Class.FeatureStyleCtrlManager.IStyleControl,
         IFeaturesUc
    {
        /// <summary>
        /// The feature being edited. Every read and write goes through curFeature.Style as
        /// PolylineStyle, so the page depends on the style being a PolylineStyle.
        /// </summary>
        Feature curFeature;
        private Geometry m_Geometry;
        #region 属性
        /// <summary>
        /// 要素类型
        /// </summary>
        public TxFeatureType FeatureType { get; set; }

        /// <summary>
        /// 场景控件
        /// </summary>
        public TxSceneControl m_GlobeControl
        {
            // Looked up on each access from the main form. It is only used to redraw the scene
            // after a texture image is picked.
            get
            {
                return VelviVio.Instance.MainForm.GlobeControl;
            }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string TabCaption { get; set; } = "拉伸";

        //矢量管理器
        BaseGeometryCtrls manager;
        /// <summary>
        /// 加载状态
        /// </summary>
        bool m_isLoaded = false;
        /// <summary>
        /// Unit of the body texture size. It follows the fill mode: RepeatTimes for 拉伸 and 填充,
        /// Meter for 平铺. InitControlValue sets it from a stored style and
        /// cbxBodyFillMode_SelectedIndexChanged resets it.
        /// </summary>
        private DalnoLin.Data.ImageTileSizeUnit bodyTextureSizeType = ImageTileSizeUnit.RepeatTimes;
        #endregion
        /// <summary>
        /// m_isLoaded stays false until the Load handler finishes. Change events raised while the
        /// designer and InitControlValue assign values therefore do not write back to the feature
        /// style.
        /// </summary>
        public CtrlPolylineStretchStylePage(
            BaseGeometryCtrls _manager
            )
        {
            InitializeComponent();
            m_isLoaded = false;
            manager = _manager;
            curFeature = _manager.TxFtureNode.Fture;
            //初始化风格
            this.Load += CtrlStretchPolygonStylePage_Load;
        }


        #region 内部方法
        /// <summary>
        /// groupVisibleSettings must be enabled before InitControlValue runs, because
        /// checkUseExtrude_CheckedChanged only syncs the other groups while that group is enabled.
        /// </summary>
        private void CtrlStretchPolygonStylePage_Load(object sender, EventArgs e)
        {
            groupVisibleSettings.Enabled = true;
            if (checkUseExtrude.Checked)
            {
                groupOutlineStyle.Enabled = true;
                groupTextureMapSettings.Enabled = true;
            }
            // Runs while m_isLoaded is still false, so every value it assigns is shown without
            // triggering RefreshStyleSetting.
            InitControlValue();
            m_isLoaded = true;
        }


        /// <summary>
        /// 初始化控件的值
        /// </summary>
        private void InitControlValue()
        {
            // The page shows extrusion as enabled only when a symbol exists and its Enabled flag
            // is set. A missing symbol and a disabled one both leave the editors locked.
            ExtrusionSymbol exses = (curFeature.Style as PolylineStyle).ExtrusionSymbol;
            if (exses != null && exses.Enabled)
            {

                // Checking the box raises checkUseExtrude_CheckedChanged, which enables the
                // dependent editors and groups.
                checkUseExtrude.Checked = true;
                spinExtrudeValueEdit.Enabled = true;
            }
            else
            {
                // checkUseExtrude starts unchecked, so setting it false again raises no
                // CheckedChanged event. The editors below are therefore disabled explicitly.
                checkUseExtrude.Checked = false;
                groupOutlineStyle.Enabled = false;
                groupTextureMapSettings.Enabled = false;
                colorFillPickEdit.Enabled = false;

                cbxStretchMode.Enabled = false;
                spinExtrudeValueEdit.Enabled = false;
            }


            // Values from an existing but disabled symbol are still loaded, so re-enabling
            // extrusion shows the stored settings.
            if (exses != null)
            {
                // The as casts yield null when the stored symbols are of another type. Such cases
                // fall back to defaults built from the line symbol below.
                PolygonSymbol bodySymbol = exses.BodySymbol as PolygonSymbol;
                LineSymbol tailSymbol = exses.TailSymbol as LineSymbol;
                // HeightReference is shown as its description text so it matches the
                // cbxStretchMode items. RefreshStyleSetting turns that text back into the value
                // with ToExtrudeType.
                spinExtrudeValueEdit.Value = (decimal)exses.Height;
                cbxStretchMode.EditValue = exses.HeightReference.ToDescription();

                // Default body when none is stored: the feature's line symbol becomes the outline,
                // and the fill uses the line colour at alpha 204. For example, an opaque red line
                // gives a fill of (204, 255, 0, 0), 80% opaque.
                if (bodySymbol == null)
                {
                    bodySymbol = new PolygonSymbol()
                    {
                        OutLineSymbol = (curFeature.Style as PolylineStyle).LineSymbol,
                        Material = new ColorMaterial()
                        {
                            Color = Color.FromArgb(204, new LineSymbolStyle((curFeature.Style as PolylineStyle).LineSymbol).LineColor)
                        }
                    };
                }
                //面样式设置
                var sytle = new PolygonSymbolStyle(bodySymbol);
                colorFillPickEdit.EditValue = sytle.FillColor;
                colorBodyOutlinePickEdit.EditValue = sytle.OutlineColor;
                cbxBodyOutlineType.EditValue = sytle.OutlineTypeName;
                spinBodyOutlineWidthEdit.EditValue = sytle.OutlineWidth;
                checkBodyLineVisible.Checked = sytle.UsingOutline;
                checkUseBodyTexture.Checked = sytle.UsingImg;
                // Texture editors are filled only when the style uses an image and the body symbol
                // is enabled. Otherwise they keep their designer defaults.
                if (sytle.UsingImg && bodySymbol.Enabled)
                {
                    if (sytle.ImgData != null)
                    {
                        pictureBodyFillImgEdit.Image = sytle.ImgData;
                        // A non-empty Tag marks the picture as real texture data.
                        // RefreshStyleSetting copies the image into the style only when the Tag is
                        // set, so without this mark a loaded texture would be dropped on the next
                        // refresh.
                        this.pictureBodyFillImgEdit.Tag = 1;
                    }


                    // Any SelectedIndexChanged this raises is ignored while m_isLoaded is false,
                    // so the switch below arranges the repeat panel itself.
                    cbxBodyFillMode.EditValue = sytle.TextureTypeName;

                    // 填充 shows the TextureSize point as horizontal and vertical repeat counts. 平铺
                    // shows its Width and Height as lengths in metres. 拉伸 leaves the panel hidden.
                    // An unrecognised name leaves the panel as designed.
                    switch (sytle.TextureTypeName)
                    {
                        case "拉伸":
                            bodyTextureSizeType = sytle.TextureType;
                            break;
                        case "填充":
                            panelBodyRepeatControl.Visible = true;
                            labelBodyFillUnit.Visible = false;
                            labelBodyFill.Text = "横纵次数";
                            this.txtBodyHorizentalRepeatCount.Text = sytle.TextureSize.ToPointF().X.ToString();
                            this.txtBodyVerticalRepeatCount.Text = sytle.TextureSize.ToPointF().Y.ToString();
                            bodyTextureSizeType = sytle.TextureType;
                            break;
                        case "平铺":
                            panelBodyRepeatControl.Visible = true;
                            labelBodyFillUnit.Visible = true;
                            labelBodyFill.Text = "贴图长度";
                            this.txtBodyHorizentalRepeatCount.Text = sytle.TextureSize.Width.ToString();
                            this.txtBodyVerticalRepeatCount.Text = sytle.TextureSize.Height.ToString();
                            // The "f" mask allows fractional lengths such as 2.5. 填充 keeps the
                            // integer "d" mask set in the designer.
                            this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");

                            bodyTextureSizeType = sytle.TextureType;
                            break;
                        default:
                            break;
                    }
                }


                //轮廓样式
                if (tailSymbol == null)
                {
                    // Without a stored tail symbol, the tail editors show the feature's own line
                    // symbol.
                    tailSymbol = (curFeature.Style as PolylineStyle).LineSymbol;
                }
                var outlineStyle = new LineSymbolStyle(tailSymbol);
                colorTailOutlinePickEdit.EditValue = outlineStyle.LineColor;
                cbxTailOutlineType.EditValue = outlineStyle.LineTypeName;
                spinTailOutlineWidthEdit.EditValue = outlineStyle.LineWidth;
                // Visibility comes from the stored tail symbol when one exists, otherwise from the
                // line symbol used as a fallback.
                checkTailLineVisible.Checked = (exses.TailSymbol ?? tailSymbol).Enabled;
            }
            else
            {

                // With no extrusion symbol, all editors are seeded from the line symbol so that
                // enabling extrusion starts from the feature's current look. The fill is the line
                // colour at alpha 204.
                var sym = new LineSymbolStyle((curFeature.Style as PolylineStyle).LineSymbol);

                colorFillPickEdit.EditValue = Color.FromArgb(204, sym.LineColor);
                colorBodyOutlinePickEdit.EditValue = sym.LineColor;
                cbxBodyOutlineType.EditValue = sym.LineTypeName;
                spinBodyOutlineWidthEdit.EditValue = sym.LineWidth;
                colorTailOutlinePickEdit.EditValue = sym.LineColor;
                cbxTailOutlineType.EditValue = sym.LineTypeName;
                spinTailOutlineWidthEdit.EditValue = sym.LineWidth;
                //新建
            }
        }

        /// <summary>
        /// Shared handler for most editors' change events, also called directly with null arguments
        /// by the check box handlers. Before load it does nothing.
        /// </summary>
        private void StyleSettingChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;
            // The width spins allow up to 999 in the designer, but values are kept in 1–10 here.
            // Typing 15 becomes 10 and 0 becomes 1 before the style is rebuilt.
            if (spinBodyOutlineWidthEdit.Value > 10)
            {
                spinBodyOutlineWidthEdit.EditValue = 10;
                spinBodyOutlineWidthEdit.Refresh();
            }
            if (spinTailOutlineWidthEdit.Value > 10)
            {
                spinTailOutlineWidthEdit.EditValue = 10;
                spinTailOutlineWidthEdit.Refresh();
            }
            if (spinBodyOutlineWidthEdit.Value < 1)
            {
                spinBodyOutlineWidthEdit.EditValue = 1;
                spinBodyOutlineWidthEdit.Refresh();
            }
            if (spinTailOutlineWidthEdit.Value < 1)
            {
                spinTailOutlineWidthEdit.EditValue = 1;
                spinTailOutlineWidthEdit.Refresh();
            }


            RefreshStyleSetting();
        }

        /// <summary>
        /// 刷新样式
        /// </summary>
        private void RefreshStyleSetting()
        {
            // This object is the style's own symbol, so assigning to exses changes the live style
            // even before the final assignment.
            ExtrusionSymbol exses = (curFeature.Style as PolylineStyle).ExtrusionSymbol;
            if (checkUseExtrude.Checked)
            {
                // A first-time symbol gets the same defaults InitControlValue shows: the line
                // symbol as outline and tail, and the line colour at alpha 204 as the fill.
                if (exses == null)
                {
                    exses = new ExtrusionSymbol();
                    LineSymbol outlineSymbol = (curFeature.Style as PolylineStyle).LineSymbol;

                    exses.BodySymbol = new PolygonSymbol()
                    {
                        OutLineSymbol = outlineSymbol,
                        Material = new ColorMaterial()
                        {
                            Color = Color.FromArgb(204, new LineSymbolStyle(outlineSymbol).LineColor)
                        }
                    };
                    exses.TailSymbol = outlineSymbol;
                }
                exses.Enabled = true;
                exses.Height = Convert.ToDouble(spinExtrudeValueEdit.Value);
                // The combo text must be one of the strings ToExtrudeType recognises. The designer
                // offers 拉伸多少米 and 拉伸到固定高度.
                exses.HeightReference = cbxStretchMode.EditValue.ToString().ToExtrudeType();
                spinExtrudeValueEdit.Enabled = true;

                #region 面样式



                // The body symbol is rebuilt from scratch on every refresh. Anything not
                // represented by an editor is not carried over from the previous BodySymbol.
                var bodycolor = colorFillPickEdit.EditValue;
                var bodyStyle = new PolygonSymbolStyle();
                bodyStyle.FillColor = bodycolor;
                bodyStyle.UsingOutline = checkBodyLineVisible.Checked;
                bodyStyle.OutlineColor = colorBodyOutlinePickEdit.EditValue;
                bodyStyle.OutlineWidth = (float)Convert.ToDouble(spinBodyOutlineWidthEdit.Value);
                bodyStyle.OutlineTypeName = cbxBodyOutlineType.EditValue.ToString();
                if (checkUseBodyTexture.Checked)
                {
                    bodyStyle.UsingImg = true;
                    // The Tag is null until an image is loaded from the style (Tag 1) or picked
                    // from a file (Tag is the path). The designer's default picture is therefore
                    // never written into the style.
                    if (!string.IsNullOrEmpty(pictureBodyFillImgEdit.Tag?.ToString()))
                    {
                        bodyStyle.ImgData = (Image)pictureBodyFillImgEdit.Image;
                    }
                    // If either repeat text does not parse, for example an empty box mid-edit, the
                    // method returns early. Neither symbol nor the ExtrusionSymbol is reassigned.
                    // Height and Enabled changes still reach an existing symbol, but a newly
                    // created one is discarded.
                    if (!double.TryParse(txtBodyHorizentalRepeatCount.Text, out double textureX) ||
                        !double.TryParse(txtBodyVerticalRepeatCount.Text, out double textureY))
                        return;
                    bodyStyle.TextureXsize = (float)textureX;
                    bodyStyle.TextureYsize = (float)textureY;
                    bodyStyle.TextureTypeName = cbxBodyFillMode.EditValue.ToString();
                }
                else
                {
                    bodyStyle.UsingImg = false;
                }

                // The body symbol is replaced even when texture is off, so clearing the check box
                // removes the texture from the style.
                exses.BodySymbol = bodyStyle.GetPolygonSymbol();

                #endregion

                #region 线样式
                var tailSymbol = exses.TailSymbol as LineSymbol;
                var tailStyle = new LineSymbolStyle();
                // When the tail line is unchecked, the tail symbol comes from a LineSymbolStyle
                // with no values taken from the editors.
                if (checkTailLineVisible.Checked)
                {
                    tailStyle.LineColor = colorTailOutlinePickEdit.EditValue;
                    tailStyle.LineWidth = (float)Convert.ToDouble(spinTailOutlineWidthEdit.Value);
                    tailStyle.LineTypeName = cbxTailOutlineType.EditValue.ToString();
                }
                else
                {
                }
                exses.TailSymbol = tailStyle.GetLineSymbol();

                #endregion


                (curFeature.Style as PolylineStyle).ExtrusionSymbol = exses;
            }
            else
            {
                //关闭拉伸
                if (exses != null)
                {
                    // Disabling keeps the symbol and its settings with Enabled false, so they
                    // reappear when extrusion is switched back on. A null symbol stays null.
                    exses.Enabled = false;
                    (curFeature.Style as PolylineStyle).ExtrusionSymbol = exses;
                }
            }
        }

        /// <summary>
        /// cbxStretchMode is also wired to StyleSettingChanged through EditValueChanged, so one
        /// selection can rebuild the style twice.
        /// </summary>
        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;
            RefreshStyleSetting();
        }

        /// <summary>
        /// groupVisibleSettings.Enabled is set true on Load. That makes this handler active both
        /// for the check in InitControlValue and for later user clicks.
        /// </summary>
        private void checkUseExtrude_CheckedChanged(object sender, EventArgs e)
        {
            if (groupVisibleSettings.Enabled)
            {
                groupOutlineStyle.Enabled = checkUseExtrude.Checked;
                groupTextureMapSettings.Enabled = checkUseExtrude.Checked;
                colorFillPickEdit.Enabled = checkUseExtrude.Checked;

                cbxStretchMode.Enabled = checkUseExtrude.Checked;
                spinExtrudeValueEdit.Enabled = checkUseExtrude.Checked;
                // The refresh does nothing before load, because StyleSettingChanged returns early
                // while m_isLoaded is false.
                StyleSettingChanged(null, null);
            }
        }

        /// <summary>
        /// Disabling the texture editors leaves their values in place. RefreshStyleSetting then
        /// writes UsingImg false and ignores them.
        /// </summary>
        private void checkUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            this.pictureBodyFillImgEdit.Enabled = checkUseBodyTexture.Checked;
            this.cbxBodyFillMode.Enabled = checkUseBodyTexture.Checked;
            this.panelBodyRepeatControl.Enabled = checkUseBodyTexture.Checked;
            StyleSettingChanged(null, null);
        }


        /// <summary>
        /// Disabling the tail editors makes RefreshStyleSetting take its else branch, which sets no
        /// tail values from the editors.
        /// </summary>
        private void checkTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorTailOutlinePickEdit.Enabled = checkTailLineVisible.Checked;
            cbxTailOutlineType.Enabled = checkTailLineVisible.Checked;
            spinTailOutlineWidthEdit.Enabled = checkTailLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// UsingOutline in RefreshStyleSetting comes directly from this check box.
        /// </summary>
        private void checkBodyLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorBodyOutlinePickEdit.Enabled = checkBodyLineVisible.Checked;
            cbxBodyOutlineType.Enabled = checkBodyLineVisible.Checked;
            spinBodyOutlineWidthEdit.Enabled = checkBodyLineVisible.Checked;
            StyleSettingChanged(null, null);
        }


        private void pictureBodyFillImgEdit_Click(object sender, EventArgs e)
        {

            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            openFileDialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;";
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Reading all bytes first leaves the file on disk unlocked. The MemoryStream must
                // remain open while the Image is in use, as Image.FromStream requires.
                var ms = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(openFileDialog.FileName));
                pictureBodyFillImgEdit.Image = System.Drawing.Image.FromStream(ms);
                // The path in the Tag marks the picture as chosen texture data for
                // RefreshStyleSetting.
                this.pictureBodyFillImgEdit.Tag = openFileDialog.FileName;

                StyleSettingChanged(null, null);
            }
            // The scene is redrawn even when the dialog is cancelled.
            m_GlobeControl.Refresh();
        }

        /// <summary>
        /// Changing the mode resets the repeat boxes to that mode's defaults: 拉伸 1×1 hidden, 平铺 2×2
        /// metres, 填充 2×2 counts. Each text assignment raises EditValueChanged, and the final
        /// RefreshStyleSetting applies the settings once both boxes hold their new values.
        /// </summary>
        private void cbxBodyFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;
            // EditValue is compared as an object to the literal item strings, so the comparison
            // only matches the exact item text.
            if (this.cbxBodyFillMode.EditValue.Equals("拉伸"))
            {
                this.panelBodyRepeatControl.Visible = false;
                this.txtBodyHorizentalRepeatCount.Text = "1";
                this.txtBodyVerticalRepeatCount.Text = "1";
                bodyTextureSizeType = ImageTileSizeUnit.RepeatTimes;
                // Switching back to integer counts restores the "d" mask that 平铺 replaced with
                // "f".
                this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if (this.cbxBodyFillMode.EditValue.Equals("平铺"))
            {
                this.panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = true;
                labelBodyFill.Text = "贴图长度";
                this.txtBodyHorizentalRepeatCount.Text = "2";
                this.txtBodyVerticalRepeatCount.Text = "2";
                bodyTextureSizeType = ImageTileSizeUnit.Meter;
                this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (this.cbxBodyFillMode.EditValue.Equals("填充"))
            {
                this.panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = false;
                labelBodyFill.Text = "横纵次数";
                this.txtBodyHorizentalRepeatCount.Text = "2";
                this.txtBodyVerticalRepeatCount.Text = "2";
                this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                bodyTextureSizeType = ImageTileSizeUnit.RepeatTimes;
            }
            RefreshStyleSetting();
        }
        private void labelControl14_Click(object sender, EventArgs e)
        {

        }

        private void pictureBodyFillImgEdit_EditValueChanged(object sender, EventArgs e)
        {

        }
        #endregion


        #region IStyleControl 实现
        /// <summary>
        /// 取消
        /// </summary>
        public void BtnCancel()
        {

        }

        /// <summary>
        /// 确定
        /// </summary>
        public void BtnOk()
        {

        }

        /// <summary>
        /// 切换到当前页时
        /// </summary>
        public void Selected()
        {

        }
        /// <summary>
        /// 切换到其他页时
        /// </summary>
        public void UnSelected()
        {

        }

        /// <summary>
        /// The passed manager is ignored. The page keeps using the feature taken in the
        /// constructor.
        /// </summary>
        public void RefreshManager(BaseGeometryCtrls manager)
        {
        }


        #endregion
        #region IFeaturesUc 

        /// <summary>
        /// 获取控件信息
        /// </summary>
        /// <returns></returns>
        public bool GetValidate()
        {
            // No editor value is checked here. Unparseable repeat counts are handled by the early
            // return in RefreshStyleSetting.
            return true;

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which holds dxErrorProvider1, then lets the
        /// base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The initial states matter to the handlers: the texture group and body
        /// outline editors start disabled, the repeat panel is hidden, and the fill mode starts at
        /// 拉伸 with integer masks on the repeat boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupOutlineStyle = new DevExpress.XtraEditors.GroupControl();
            this.spinBodyOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.checkBodyLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.checkTailLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.colorBodyOutlinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.spinTailOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxBodyOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbxTailOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.colorTailOutlinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.groupTextureMapSettings = new DevExpress.XtraEditors.GroupControl();
            this.panelBodyRepeatControl = new DevExpress.XtraEditors.PanelControl();
            this.labelBodyFillUnit = new DevExpress.XtraEditors.LabelControl();
            this.txtBodyHorizentalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelBodyFill = new DevExpress.XtraEditors.LabelControl();
            this.txtBodyVerticalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.pictureBodyFillImgEdit = new DevExpress.XtraEditors.PictureEdit();
            this.checkUseBodyTexture = new DevExpress.XtraEditors.CheckEdit();
            this.cbxBodyFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.groupVisibleSettings = new DevExpress.XtraEditors.GroupControl();
            this.checkUseExtrude = new DevExpress.XtraEditors.CheckEdit();
            this.colorFillPickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spinExtrudeValueEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.cbxStretchMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupOutlineStyle)).BeginInit();
            this.groupOutlineStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBodyOutlineWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBodyLineVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTailLineVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTailOutlineWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyOutlineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTailOutlineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextureMapSettings)).BeginInit();
            this.groupTextureMapSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBodyRepeatControl)).BeginInit();
            this.panelBodyRepeatControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyHorizentalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyVerticalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBodyFillImgEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyFillMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).BeginInit();
            this.groupVisibleSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseExtrude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupOutlineStyle
            // 
            this.groupOutlineStyle.Controls.Add(this.spinBodyOutlineWidthEdit);
            this.groupOutlineStyle.Controls.Add(this.checkBodyLineVisible);
            this.groupOutlineStyle.Controls.Add(this.checkTailLineVisible);
            this.groupOutlineStyle.Controls.Add(this.colorBodyOutlinePickEdit);
            this.groupOutlineStyle.Controls.Add(this.spinTailOutlineWidthEdit);
            this.groupOutlineStyle.Controls.Add(this.cbxBodyOutlineType);
            this.groupOutlineStyle.Controls.Add(this.cbxTailOutlineType);
            this.groupOutlineStyle.Controls.Add(this.labelControl7);
            this.groupOutlineStyle.Controls.Add(this.labelControl1);
            this.groupOutlineStyle.Controls.Add(this.labelControl6);
            this.groupOutlineStyle.Controls.Add(this.labelControl3);
            this.groupOutlineStyle.Controls.Add(this.labelControl5);
            this.groupOutlineStyle.Controls.Add(this.colorTailOutlinePickEdit);
            this.groupOutlineStyle.Controls.Add(this.labelControl11);
            this.groupOutlineStyle.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupOutlineStyle.Location = new System.Drawing.Point(0, 229);
            this.groupOutlineStyle.Name = "groupOutlineStyle";
            this.groupOutlineStyle.Size = new System.Drawing.Size(500, 165);
            this.groupOutlineStyle.TabIndex = 8;
            this.groupOutlineStyle.Text = "线样式";
            // 
            // spinBodyOutlineWidthEdit
            // 
            this.spinBodyOutlineWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinBodyOutlineWidthEdit.Enabled = false;
            this.spinBodyOutlineWidthEdit.Location = new System.Drawing.Point(335, 127);
            this.spinBodyOutlineWidthEdit.Name = "spinBodyOutlineWidthEdit";
            this.spinBodyOutlineWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinBodyOutlineWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spinBodyOutlineWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBodyOutlineWidthEdit.Properties.EditValueChangedDelay = 10;
            this.spinBodyOutlineWidthEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinBodyOutlineWidthEdit.Properties.IsFloatValue = false;
            this.spinBodyOutlineWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinBodyOutlineWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinBodyOutlineWidthEdit.Size = new System.Drawing.Size(140, 20);
            this.spinBodyOutlineWidthEdit.TabIndex = 38;
            this.spinBodyOutlineWidthEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // checkBodyLineVisible
            // 
            this.checkBodyLineVisible.EditValue = true;
            this.checkBodyLineVisible.Enabled = false;
            this.checkBodyLineVisible.Location = new System.Drawing.Point(16, 99);
            this.checkBodyLineVisible.Name = "checkBodyLineVisible";
            this.checkBodyLineVisible.Properties.Caption = "显示轮廓线";
            this.checkBodyLineVisible.Size = new System.Drawing.Size(85, 20);
            this.checkBodyLineVisible.TabIndex = 46;
            this.checkBodyLineVisible.CheckedChanged += new System.EventHandler(this.checkBodyLineVisible_CheckedChanged);
            // 
            // checkTailLineVisible
            // 
            this.checkTailLineVisible.EditValue = true;
            this.checkTailLineVisible.Location = new System.Drawing.Point(16, 27);
            this.checkTailLineVisible.Name = "checkTailLineVisible";
            this.checkTailLineVisible.Properties.Caption = "显示顶线";
            this.checkTailLineVisible.Size = new System.Drawing.Size(75, 20);
            this.checkTailLineVisible.TabIndex = 39;
            this.checkTailLineVisible.CheckedChanged += new System.EventHandler(this.checkTailLineVisible_CheckedChanged);
            // 
            // colorBodyOutlinePickEdit
            // 
            this.colorBodyOutlinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorBodyOutlinePickEdit.Enabled = false;
            this.colorBodyOutlinePickEdit.Location = new System.Drawing.Point(335, 95);
            this.colorBodyOutlinePickEdit.Name = "colorBodyOutlinePickEdit";
            this.colorBodyOutlinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorBodyOutlinePickEdit.TabIndex = 36;
            this.colorBodyOutlinePickEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // spinTailOutlineWidthEdit
            // 
            this.spinTailOutlineWidthEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinTailOutlineWidthEdit.Location = new System.Drawing.Point(335, 56);
            this.spinTailOutlineWidthEdit.Name = "spinTailOutlineWidthEdit";
            this.spinTailOutlineWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinTailOutlineWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spinTailOutlineWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinTailOutlineWidthEdit.Properties.EditValueChangedDelay = 10;
            this.spinTailOutlineWidthEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinTailOutlineWidthEdit.Properties.IsFloatValue = false;
            this.spinTailOutlineWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinTailOutlineWidthEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinTailOutlineWidthEdit.Size = new System.Drawing.Size(140, 20);
            this.spinTailOutlineWidthEdit.TabIndex = 38;
            this.spinTailOutlineWidthEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // cbxBodyOutlineType
            // 
            this.cbxBodyOutlineType.EditValue = "实线";
            this.cbxBodyOutlineType.Enabled = false;
            this.cbxBodyOutlineType.Location = new System.Drawing.Point(100, 127);
            this.cbxBodyOutlineType.Name = "cbxBodyOutlineType";
            this.cbxBodyOutlineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxBodyOutlineType.Properties.DropDownRows = 5;
            this.cbxBodyOutlineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.cbxBodyOutlineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxBodyOutlineType.Size = new System.Drawing.Size(140, 20);
            this.cbxBodyOutlineType.TabIndex = 35;
            this.cbxBodyOutlineType.SelectedIndexChanged += new System.EventHandler(this.StyleSettingChanged);
            this.cbxBodyOutlineType.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // cbxTailOutlineType
            // 
            this.cbxTailOutlineType.EditValue = "实线";
            this.cbxTailOutlineType.Location = new System.Drawing.Point(100, 55);
            this.cbxTailOutlineType.Name = "cbxTailOutlineType";
            this.cbxTailOutlineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTailOutlineType.Properties.DropDownRows = 5;
            this.cbxTailOutlineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.cbxTailOutlineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxTailOutlineType.Size = new System.Drawing.Size(140, 20);
            this.cbxTailOutlineType.TabIndex = 35;
            this.cbxTailOutlineType.SelectedIndexChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Enabled = false;
            this.labelControl7.Location = new System.Drawing.Point(264, 131);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(64, 14);
            this.labelControl7.TabIndex = 34;
            this.labelControl7.Text = "轮廓线线宽:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 59);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 33;
            this.labelControl1.Text = "顶线类型：";
            // 
            // labelControl6
            // 
            this.labelControl6.Enabled = false;
            this.labelControl6.Location = new System.Drawing.Point(16, 131);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(72, 14);
            this.labelControl6.TabIndex = 33;
            this.labelControl6.Text = "轮廓线类型：";
            // 
            // labelControl3
            // 
            this.labelControl3.Enabled = false;
            this.labelControl3.Location = new System.Drawing.Point(264, 99);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(64, 14);
            this.labelControl3.TabIndex = 32;
            this.labelControl3.Text = "轮廓线颜色:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(278, 27);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 32;
            this.labelControl5.Text = "顶线颜色:";
            // 
            // colorTailOutlinePickEdit
            // 
            this.colorTailOutlinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorTailOutlinePickEdit.Location = new System.Drawing.Point(335, 24);
            this.colorTailOutlinePickEdit.Name = "colorTailOutlinePickEdit";
            this.colorTailOutlinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorTailOutlinePickEdit.TabIndex = 36;
            this.colorTailOutlinePickEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(278, 59);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(52, 14);
            this.labelControl11.TabIndex = 34;
            this.labelControl11.Text = "顶线线宽:";
            // 
            // groupTextureMapSettings
            // 
            this.groupTextureMapSettings.CaptionImageOptions.Location = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupTextureMapSettings.Controls.Add(this.panelBodyRepeatControl);
            this.groupTextureMapSettings.Controls.Add(this.pictureBodyFillImgEdit);
            this.groupTextureMapSettings.Controls.Add(this.checkUseBodyTexture);
            this.groupTextureMapSettings.Controls.Add(this.cbxBodyFillMode);
            this.groupTextureMapSettings.Controls.Add(this.labelControl14);
            this.groupTextureMapSettings.Controls.Add(this.labelControl15);
            this.groupTextureMapSettings.Enabled = false;
            this.groupTextureMapSettings.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupTextureMapSettings.Location = new System.Drawing.Point(0, 103);
            this.groupTextureMapSettings.Name = "groupTextureMapSettings";
            this.groupTextureMapSettings.Size = new System.Drawing.Size(504, 123);
            this.groupTextureMapSettings.TabIndex = 7;
            this.groupTextureMapSettings.Text = "体样式";
            // 
            // panelBodyRepeatControl
            // 
            this.panelBodyRepeatControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBodyRepeatControl.Controls.Add(this.labelBodyFillUnit);
            this.panelBodyRepeatControl.Controls.Add(this.txtBodyHorizentalRepeatCount);
            this.panelBodyRepeatControl.Controls.Add(this.labelControl12);
            this.panelBodyRepeatControl.Controls.Add(this.labelBodyFill);
            this.panelBodyRepeatControl.Controls.Add(this.txtBodyVerticalRepeatCount);
            this.panelBodyRepeatControl.Location = new System.Drawing.Point(11, 81);
            this.panelBodyRepeatControl.Name = "panelBodyRepeatControl";
            this.panelBodyRepeatControl.Size = new System.Drawing.Size(258, 35);
            this.panelBodyRepeatControl.TabIndex = 67;
            this.panelBodyRepeatControl.Visible = false;
            // 
            // labelBodyFillUnit
            // 
            this.labelBodyFillUnit.Location = new System.Drawing.Point(235, 9);
            this.labelBodyFillUnit.Name = "labelBodyFillUnit";
            this.labelBodyFillUnit.Size = new System.Drawing.Size(12, 14);
            this.labelBodyFillUnit.TabIndex = 69;
            this.labelBodyFillUnit.Text = "米";
            // 
            // txtBodyHorizentalRepeatCount
            // 
            this.txtBodyHorizentalRepeatCount.EditValue = "1";
            this.txtBodyHorizentalRepeatCount.Location = new System.Drawing.Point(75, 6);
            this.txtBodyHorizentalRepeatCount.Name = "txtBodyHorizentalRepeatCount";
            this.txtBodyHorizentalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtBodyHorizentalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtBodyHorizentalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtBodyHorizentalRepeatCount.TabIndex = 64;
            this.txtBodyHorizentalRepeatCount.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(148, 10);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(7, 14);
            this.labelControl12.TabIndex = 66;
            this.labelControl12.Text = "*";
            // 
            // labelBodyFill
            // 
            this.labelBodyFill.Location = new System.Drawing.Point(5, 11);
            this.labelBodyFill.Name = "labelBodyFill";
            this.labelBodyFill.Size = new System.Drawing.Size(60, 14);
            this.labelBodyFill.TabIndex = 63;
            this.labelBodyFill.Text = "横纵次数：";
            // 
            // txtBodyVerticalRepeatCount
            // 
            this.txtBodyVerticalRepeatCount.EditValue = "1";
            this.txtBodyVerticalRepeatCount.Location = new System.Drawing.Point(159, 6);
            this.txtBodyVerticalRepeatCount.Name = "txtBodyVerticalRepeatCount";
            this.txtBodyVerticalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtBodyVerticalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtBodyVerticalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtBodyVerticalRepeatCount.TabIndex = 65;
            this.txtBodyVerticalRepeatCount.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // pictureBodyFillImgEdit
            // 
            this.pictureBodyFillImgEdit.EditValue = global::GarneVex.Features.Properties.Resources.PolygonDefault;
            this.pictureBodyFillImgEdit.Enabled = false;
            this.pictureBodyFillImgEdit.Location = new System.Drawing.Point(334, 58);
            this.pictureBodyFillImgEdit.Name = "pictureBodyFillImgEdit";
            this.pictureBodyFillImgEdit.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.pictureBodyFillImgEdit.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBodyFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureBodyFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureBodyFillImgEdit.Size = new System.Drawing.Size(141, 56);
            this.pictureBodyFillImgEdit.TabIndex = 26;
            this.pictureBodyFillImgEdit.EditValueChanged += new System.EventHandler(this.pictureBodyFillImgEdit_EditValueChanged);
            this.pictureBodyFillImgEdit.Click += new System.EventHandler(this.pictureBodyFillImgEdit_Click);
            // 
            // checkUseBodyTexture
            // 
            this.checkUseBodyTexture.Location = new System.Drawing.Point(16, 27);
            this.checkUseBodyTexture.Name = "checkUseBodyTexture";
            this.checkUseBodyTexture.Properties.Caption = "自定义立面纹理";
            this.checkUseBodyTexture.Size = new System.Drawing.Size(120, 20);
            this.checkUseBodyTexture.TabIndex = 25;
            this.checkUseBodyTexture.CheckedChanged += new System.EventHandler(this.checkUseBodyTexture_CheckedChanged);
            // 
            // cbxBodyFillMode
            // 
            this.cbxBodyFillMode.EditValue = "拉伸";
            this.cbxBodyFillMode.Enabled = false;
            this.cbxBodyFillMode.Location = new System.Drawing.Point(86, 55);
            this.cbxBodyFillMode.Name = "cbxBodyFillMode";
            this.cbxBodyFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxBodyFillMode.Properties.Items.AddRange(new object[] {
            "拉伸",
            "平铺",
            "填充"});
            this.cbxBodyFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxBodyFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxBodyFillMode.TabIndex = 19;
            this.cbxBodyFillMode.SelectedIndexChanged += new System.EventHandler(this.cbxBodyFillMode_SelectedIndexChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(264, 59);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 14);
            this.labelControl14.TabIndex = 11;
            this.labelControl14.Text = "纹理贴图：";
            this.labelControl14.Click += new System.EventHandler(this.labelControl14_Click);
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(16, 59);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(60, 14);
            this.labelControl15.TabIndex = 10;
            this.labelControl15.Text = "填充类型：";
            // 
            // groupVisibleSettings
            // 
            this.groupVisibleSettings.AutoSize = true;
            this.groupVisibleSettings.Controls.Add(this.checkUseExtrude);
            this.groupVisibleSettings.Controls.Add(this.colorFillPickEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl4);
            this.groupVisibleSettings.Controls.Add(this.spinExtrudeValueEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl19);
            this.groupVisibleSettings.Controls.Add(this.labelControl9);
            this.groupVisibleSettings.Controls.Add(this.labelControl18);
            this.groupVisibleSettings.Controls.Add(this.cbxStretchMode);
            this.groupVisibleSettings.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupVisibleSettings.Location = new System.Drawing.Point(0, 0);
            this.groupVisibleSettings.Name = "groupVisibleSettings";
            this.groupVisibleSettings.Size = new System.Drawing.Size(503, 100);
            this.groupVisibleSettings.TabIndex = 1;
            this.groupVisibleSettings.Text = "拉伸参数";
            // 
            // checkUseExtrude
            // 
            this.checkUseExtrude.Location = new System.Drawing.Point(16, 27);
            this.checkUseExtrude.Name = "checkUseExtrude";
            this.checkUseExtrude.Properties.Caption = "启用拉伸";
            this.checkUseExtrude.Size = new System.Drawing.Size(75, 20);
            this.checkUseExtrude.TabIndex = 71;
            this.checkUseExtrude.CheckedChanged += new System.EventHandler(this.checkUseExtrude_CheckedChanged);
            // 
            // colorFillPickEdit
            // 
            this.colorFillPickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorFillPickEdit.Location = new System.Drawing.Point(334, 23);
            this.colorFillPickEdit.Name = "colorFillPickEdit";
            this.colorFillPickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorFillPickEdit.TabIndex = 37;
            this.colorFillPickEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(264, 27);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 31;
            this.labelControl4.Text = "填充颜色：";
            // 
            // spinExtrudeValueEdit
            // 
            this.spinExtrudeValueEdit.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.spinExtrudeValueEdit.Location = new System.Drawing.Point(334, 55);
            this.spinExtrudeValueEdit.Name = "spinExtrudeValueEdit";
            this.spinExtrudeValueEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinExtrudeValueEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spinExtrudeValueEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinExtrudeValueEdit.Properties.EditValueChangedDelay = 10;
            this.spinExtrudeValueEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinExtrudeValueEdit.Properties.MaskSettings.Set("mask", "f");
            this.spinExtrudeValueEdit.Properties.MaxValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.spinExtrudeValueEdit.Size = new System.Drawing.Size(141, 20);
            this.spinExtrudeValueEdit.TabIndex = 30;
            this.spinExtrudeValueEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(477, 58);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(12, 14);
            this.labelControl19.TabIndex = 29;
            this.labelControl19.Text = "米";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(264, 59);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 14);
            this.labelControl9.TabIndex = 27;
            this.labelControl9.Text = "拉伸高度：";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(16, 59);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(60, 14);
            this.labelControl18.TabIndex = 25;
            this.labelControl18.Text = "拉伸模式：";
            // 
            // cbxStretchMode
            // 
            this.cbxStretchMode.EditValue = "拉伸多少米";
            this.cbxStretchMode.Location = new System.Drawing.Point(86, 55);
            this.cbxStretchMode.Name = "cbxStretchMode";
            this.cbxStretchMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxStretchMode.Properties.Items.AddRange(new object[] {
            "拉伸多少米",
            "拉伸到固定高度"});
            this.cbxStretchMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxStretchMode.Size = new System.Drawing.Size(154, 20);
            this.cbxStretchMode.TabIndex = 28;
            this.cbxStretchMode.SelectedIndexChanged += new System.EventHandler(this.cbxStretchMode_SelectedIndexChanged);
            this.cbxStretchMode.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // CtrlPolylineStretchStylePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupOutlineStyle);
            this.Controls.Add(this.groupTextureMapSettings);
            this.Controls.Add(this.groupVisibleSettings);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlPolylineStretchStylePage";
            this.Size = new System.Drawing.Size(508, 400);
            ((System.ComponentModel.ISupportInitialize)(this.groupOutlineStyle)).EndInit();
            this.groupOutlineStyle.ResumeLayout(false);
            this.groupOutlineStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBodyOutlineWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBodyLineVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkTailLineVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTailOutlineWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyOutlineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTailOutlineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextureMapSettings)).EndInit();
            this.groupTextureMapSettings.ResumeLayout(false);
            this.groupTextureMapSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBodyRepeatControl)).EndInit();
            this.panelBodyRepeatControl.ResumeLayout(false);
            this.panelBodyRepeatControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyHorizentalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyVerticalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBodyFillImgEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyFillMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).EndInit();
            this.groupVisibleSettings.ResumeLayout(false);
            this.groupVisibleSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseExtrude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.GroupControl groupVisibleSettings;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.SpinEdit spinExtrudeValueEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxStretchMode;
        private DevExpress.XtraEditors.SpinEdit spinBodyOutlineWidthEdit;
        private GarneVex.Features.UserControl.CustomColorPickControl colorFillPickEdit;
        private GarneVex.Features.UserControl.CustomColorPickControl colorBodyOutlinePickEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxBodyOutlineType;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.GroupControl groupOutlineStyle;
        private DevExpress.XtraEditors.CheckEdit checkBodyLineVisible;
        private DevExpress.XtraEditors.CheckEdit checkTailLineVisible;
        private DevExpress.XtraEditors.SpinEdit spinTailOutlineWidthEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxTailOutlineType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private GarneVex.Features.UserControl.CustomColorPickControl colorTailOutlinePickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.GroupControl groupTextureMapSettings;
        /// <summary>
        /// Visible only for the 平铺 and 填充 fill modes. Its two text boxes hold repeat counts or
        /// lengths in metres depending on the mode.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelBodyRepeatControl;
        private DevExpress.XtraEditors.TextEdit txtBodyHorizentalRepeatCount;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        /// <summary>
        /// Caption switches between 横纵次数 for counts and 贴图长度 for lengths whenever the fill mode
        /// changes.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelBodyFill;
        private DevExpress.XtraEditors.TextEdit txtBodyVerticalRepeatCount;
        private DevExpress.XtraEditors.PictureEdit pictureBodyFillImgEdit;
        private DevExpress.XtraEditors.CheckEdit checkUseBodyTexture;
        private DevExpress.XtraEditors.ComboBoxEdit cbxBodyFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.CheckEdit checkUseExtrude;
        /// <summary>
        /// The 米 unit label, shown only in 平铺 mode, where the repeat boxes hold lengths.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelBodyFillUnit;
    }
}
