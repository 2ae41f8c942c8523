/*
 * Binds a page of editors to the style of one polygon feature, for extruded polygons. On load,
 * InitControlValue reads the feature's PolygonStyle into the controls: the body and top-face
 * symbols of its ExtrusionSymbol when present, otherwise the single PolygonSymbol, with most
 * editing disabled. Until m_isLoaded turns true, change handlers return early, so filling the
 * controls writes nothing back. After that, each edit, checkbox, image pick, fill-mode switch or
 * breathing-effect change ends in RefreshStyleSetting. That method rebuilds both symbols from the
 * current control values and writes them straight into curFeature.Style.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;
using GarneVex.Features.UserControl.FeatureStyleControl.Polygon;

namespace GarneVex.Features.UserControls
{
    public partial class CtrlStretchPolygonStylePage : XtraUserControl, Class.FeatureStyleCtrlManager.IStyleControl, IFeaturesUc
    {
        /// <summary>
        /// Feature whose Style this page edits in place; taken from the manager's node in the
        /// constructor and never replaced.
        /// </summary>
        private DalnoLin.Data.Feature curFeature;
        DalnoLin.Data.Geometry m_Geometry;
        BaseGeometryCtrls _manager;
        /// <summary>
        /// Read-only pass-through that looks up the scene control on the main form at each access
        /// rather than storing it.
        /// </summary>
        public TxSceneControl m_GlobeControl
        {
            get
            {
                return VelviVio.Instance.MainForm.GlobeControl;
            }
        }
        private TxFeatureType featureType;
        public TxFeatureType FeatureType { get => featureType; set => featureType = value; }
        public string TabCaption { get; set; } = "样式";

        /// <summary>
        /// Gate for every change handler: false while InitializeComponent and InitControlValue
        /// assign values (which raise EditValueChanged, SelectedIndexChanged and CheckedChanged),
        /// true only once the Load handler has finished.
        /// </summary>
        private bool m_isLoaded = false;
        private ImageTileSizeUnit bodyTextureSizeType = ImageTileSizeUnit.RepeatTimes;
        private ImageTileSizeUnit tailTextureSizeType = ImageTileSizeUnit.RepeatTimes;
        /// <summary>
        /// Snapshot of the style taken before any edit; RefreshStyleSetting reads its PolygonSymbol
        /// material to carry a WaterMaterial over to the rebuilt top symbol.
        /// </summary>
        private DalnoLin.Data.PolygonStyle oldstyle = null;

        /// <summary>
        /// Breathing-effect sub-page whose BreathingRate and EnableBreathing are copied onto every
        /// material that RefreshStyleSetting builds.
        /// </summary>
        PolygonSpecialEffectsUc effectUc = null;

        public CtrlStretchPolygonStylePage(BaseGeometryCtrls manager)
        {
            // The effect page is created and added to Controls before InitializeComponent adds the
            // three designer groups, so it comes first in the collection; with all of them docked
            // Top, this order decides where it stacks relative to the groups.
            effectUc = new PolygonSpecialEffectsUc(manager);
            effectUc.Dock = DockStyle.Top;
            effectUc.CheckBreathChanged += EffectUc_CheckBreathChanged;
            effectUc.BreathEditValueChanged += EffectUc_BreathEditValueChanged;
            Controls.Add(effectUc);


            InitializeComponent();
            curFeature = manager.TxFtureNode.Fture;
            // The clone is taken before Load runs InitControlValue, so it holds the style as it
            // was when the page opened, not a mix with later edits.
            this.oldstyle = curFeature.Style.Clone() as DalnoLin.Data.PolygonStyle;
            this.m_isLoaded = false;
            _manager = manager;
            // Control values are filled in the Load handler rather than here, so the controls are
            // fully created and parented before their values are set.
            this.Load += CtrlStretchPolygonStylePage_Load;
        }

        /// <summary>
        /// Breathing changes call RefreshStyleSetting directly, skipping the m_isLoaded guard and
        /// the width clamping that StyleSettingChanged applies.
        /// </summary>
        private void EffectUc_BreathEditValueChanged(object sender, EventArgs e)
        {
            RefreshStyleSetting();
        }

        private void EffectUc_CheckBreathChanged(object sender, EventArgs e)
        {
            RefreshStyleSetting();
        }

        #region 初始化

        private void CtrlStretchPolygonStylePage_Load(object sender, EventArgs e)
        {
            panelToolTip.Visible = false;

            // m_isLoaded must stay false during this call: assigning EditValue and Checked here
            // raises the change handlers, and the guard keeps them from rebuilding the style from
            // half-filled controls.
            InitControlValue();
            m_isLoaded = true;//资源加载完毕，回传事件可以使用!
        }

        /// <summary>
        /// Fills the page from curFeature.Style, which must be a PolygonStyle; the as-cast yields
        /// null for any other style and the next line would throw. An extruded feature fills body
        /// and top editors separately. A plain feature fills both from one symbol and disables the
        /// groups.
        /// </summary>
        private void InitControlValue()
        {
            //判断普通对象还是拉伸对象
            PolygonStyle polygonstyle = curFeature.Style as PolygonStyle;
            PolygonSymbol bodysymbol = polygonstyle.PolygonSymbol;
            ExtrusionSymbol extrusion = polygonstyle.ExtrusionSymbol;
            if (extrusion != null) //拉伸对象
            {
                // A missing body or top symbol falls back to the style's plain PolygonSymbol
                // below, so both editor sets always have a source.
                PolygonSymbol bodySymbol = extrusion.BodySymbol as PolygonSymbol;
                PolygonSymbol tailSymboo = extrusion.TailSymbol as PolygonSymbol;
                this.spinExtrudeValueEdit.Value =Convert.ToDecimal(extrusion.Height);
                // The height reference is shown by its description text, which must match one of
                // the stretch-mode combo items; RefreshStyleSetting turns that text back with
                // ToExtrudeType.
                this.cbxStretchMode.EditValue = extrusion.HeightReference.ToDescription();
                //拉伸时式体的绘制
                if (bodySymbol == null)
                {
                    bodySymbol = polygonstyle.PolygonSymbol;
                }
                PolygonSymbolStyle bodyPolygonSymbolStyle = new PolygonSymbolStyle(bodySymbol);
                colorFillPickEdit.EditValue = bodyPolygonSymbolStyle.FillColor;
                cbxBodyOutlineType.EditValue = bodyPolygonSymbolStyle.OutlineTypeName;
                colorBodyOutlinePickEdit.EditValue = bodyPolygonSymbolStyle.OutlineColor;
                this.spinBodyOutlineWidthEdit.EditValue = bodyPolygonSymbolStyle.OutlineWidth;
                checkBodyLineVisible.Checked = bodyPolygonSymbolStyle.UsingOutline;

                // Setting Checked raises checkUseBodyTexture_CheckedChanged, which enables the
                // picture, fill-mode combo and repeat panel; its call to StyleSettingChanged
                // returns early because m_isLoaded is still false.
                this.checkUseBodyTexture.Checked = bodyPolygonSymbolStyle.UsingImg;
                //是否启用纹理贴图，主要初始化
                if (bodyPolygonSymbolStyle.UsingImg)
                {
                    if (bodyPolygonSymbolStyle.ImgData != null)
                    {
                        this.pictureBodyFillImgEdit.Image = bodyPolygonSymbolStyle.ImgData;
                        // A non-empty Tag marks that the picture holds a real texture.
                        // RefreshStyleSetting passes the image on only when Tag is set, so the
                        // designer's default picture, which has no Tag, is never sent as texture
                        // data.
                        this.pictureBodyFillImgEdit.Tag = 1;
                    }

                    // cbxBodyFillMode_SelectedIndexChanged returns early during loading, so the
                    // switch below applies the panel visibility, caption, unit label and mask that
                    // the handler would otherwise set for each mode.
                    this.cbxBodyFillMode.EditValue = bodyPolygonSymbolStyle.TextureTypeName;
                    switch (bodyPolygonSymbolStyle.TextureTypeName)
                    {
                        case "拉伸":
                            bodyTextureSizeType = bodyPolygonSymbolStyle.TextureType;
                            break;
                        case "平铺":
                            this.cbxBodyFillMode.EditValue = "平铺";
                            this.panelBodyRepeatControl.Visible = true;
                            this.labelBodyFillUnit.Visible = true;
                            this.labelBodyFill.Text = "贴图长度";
                            // In tile mode the two boxes hold the tile length in metres from
                            // TextureSize Width and Height, and the mask is switched to "f" so
                            // fractional lengths such as 2.5 can be typed; the designer's default
                            // mask is "d", integers only.
                            this.txtBodyHorizentalRepeatCount.Text = bodyPolygonSymbolStyle.TextureSize.Width.ToString();
                            this.txtBodyVerticalRepeatCount.Text = bodyPolygonSymbolStyle.TextureSize.Height.ToString();
                            this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            bodyTextureSizeType = bodyPolygonSymbolStyle.TextureType;
                            break;
                        case "填充":
                            this.cbxBodyFillMode.EditValue = "填充";
                            this.panelBodyRepeatControl.Visible = true;
                            this.labelBodyFillUnit.Visible = false;
                            this.labelBodyFill.Text = "横纵次数";
                            // In fill mode the boxes hold repeat counts from TextureSize as a
                            // point (X across, Y down) and keep the integer mask, for example 3
                            // and 2 for three tiles across and two down.
                            this.txtBodyHorizentalRepeatCount.Text = bodyPolygonSymbolStyle.TextureSize.ToPointF().X.ToString();
                            this.txtBodyVerticalRepeatCount.Text = bodyPolygonSymbolStyle.TextureSize.ToPointF().Y.ToString();
                            bodyTextureSizeType = bodyPolygonSymbolStyle.TextureType;
                            break;
                    }
                }
                //顶面的绘制
                if (tailSymboo == null)
                {
                    tailSymboo = polygonstyle.PolygonSymbol;
                }
                PolygonSymbolStyle tailPolygonSymbolStyle = new PolygonSymbolStyle(tailSymboo);
                // The top face has no fill-colour editor of its own; RefreshStyleSetting gives it
                // the same colour as the body.
                this.cbxTailOutlineType.EditValue = tailPolygonSymbolStyle.OutlineTypeName;
                colorTailOutlinePickEdit.EditValue = tailPolygonSymbolStyle.OutlineColor;
                this.spinTailOutlineWidthEdit.EditValue = tailPolygonSymbolStyle.OutlineWidth;
                this.checkTailLineVisible.Checked = tailPolygonSymbolStyle.UsingOutline;
                this.checkUseTailTexture.Checked = tailPolygonSymbolStyle.UsingImg;

                //是否启用纹理
                if (tailPolygonSymbolStyle.UsingImg)
                {
                    if (tailPolygonSymbolStyle.ImgData != null)
                    {
                        this.pictureTailFillImgEdit.Image = tailPolygonSymbolStyle.ImgData;
                        this.pictureTailFillImgEdit.Tag = 1;
                    }

                    this.cbxTailFillMode.EditValue = tailPolygonSymbolStyle.TextureTypeName;
                    switch (tailPolygonSymbolStyle.TextureTypeName)
                    {
                        case "拉伸":
                            tailTextureSizeType = tailPolygonSymbolStyle.TextureType;
                            break;
                        case "平铺":
                            this.cbxTailFillMode.EditValue = "平铺";
                            this.panelTailRepeatControl.Visible = true;
                            this.labelTailFillUnit.Visible = true;
                            this.labelTailFill.Text = "贴图长度";
                            this.txtTailHorizentalRepeatCount.Text = tailPolygonSymbolStyle.TextureSize.Width.ToString();
                            this.txtTailVerticalRepeatCount.Text = tailPolygonSymbolStyle.TextureSize.Height.ToString();
                            this.txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            this.txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            tailTextureSizeType = tailPolygonSymbolStyle.TextureType;
                            break;
                        case "填充":
                            this.cbxTailFillMode.EditValue = "填充";
                            this.panelTailRepeatControl.Visible = true;
                            this.labelTailFillUnit.Visible = false;
                            this.labelTailFill.Text = "横纵次数";
                            this.txtTailHorizentalRepeatCount.Text = tailPolygonSymbolStyle.TextureSize.ToPointF().X.ToString();
                            this.txtTailVerticalRepeatCount.Text = tailPolygonSymbolStyle.TextureSize.ToPointF().Y.ToString();
                            this.tailTextureSizeType = bodyPolygonSymbolStyle.TextureType;
                            break;
                    }
                }

                // Extrusion height can only be edited for a feature that already has an
                // ExtrusionSymbol; the plain branch below disables it.
                this.spinExtrudeValueEdit.Enabled = true;
            }
            else//普通对象
            {
                // For a plain polygon the stretch, texture and outline groups and the fill colour
                // are all disabled, though their values are still filled so they show the current
                // symbol.
                this.groupOutlineStyle.Enabled = false;
                this.groupTextureMapSettings.Enabled = false;
                colorFillPickEdit.Enabled = false;
                this.cbxStretchMode.Enabled = false;
                this.spinExtrudeValueEdit.Enabled = false;

                // One symbol supplies both the body and the top editors, so the two sets start out
                // identical.
                PolygonSymbolStyle polygonStyle = new PolygonSymbolStyle(polygonstyle.PolygonSymbol);

                colorFillPickEdit.EditValue = polygonStyle.FillColor;
                colorBodyOutlinePickEdit.EditValue = polygonStyle.OutlineColor;
                this.cbxBodyOutlineType.EditValue = polygonStyle.OutlineTypeName;
                this.spinBodyOutlineWidthEdit.EditValue = polygonStyle.OutlineWidth;

                colorTailOutlinePickEdit.EditValue = polygonStyle.OutlineColor;
                this.cbxTailOutlineType.EditValue = polygonStyle.OutlineTypeName;
                this.spinTailOutlineWidthEdit.EditValue = polygonStyle.OutlineWidth;

                if (polygonStyle.UsingImg)
                {
                    if (polygonStyle.ImgData != null)
                    {
                        this.pictureBodyFillImgEdit.Image = polygonStyle.ImgData;
                        this.pictureTailFillImgEdit.Image = polygonStyle.ImgData;
                    }

                    this.cbxBodyFillMode.EditValue = polygonStyle.TextureTypeName;
                    this.cbxTailFillMode.EditValue = polygonStyle.TextureTypeName;
                    switch (polygonStyle.TextureTypeName)
                    {
                        case "拉伸":
                            break;
                        case "填充":
                            this.cbxBodyFillMode.EditValue = "填充";
                            this.panelBodyRepeatControl.Visible = true;
                            this.labelBodyFill.Text = "横纵次数";
                            this.labelBodyFillUnit.Visible = false;
                            this.txtBodyHorizentalRepeatCount.Text = polygonStyle.TextureSize.ToPointF().X.ToString();
                            this.txtBodyVerticalRepeatCount.Text = polygonStyle.TextureSize.ToPointF().Y.ToString();

                            this.cbxTailFillMode.EditValue = "填充";
                            this.panelTailRepeatControl.Visible = true;
                            this.labelTailFill.Text = "横纵次数";
                            this.labelTailFillUnit.Visible = false;
                            this.txtTailHorizentalRepeatCount.Text = polygonStyle.TextureSize.ToPointF().X.ToString();
                            this.txtTailVerticalRepeatCount.Text = polygonStyle.TextureSize.ToPointF().Y.ToString();
                            break;
                        case "平铺":
                            this.cbxBodyFillMode.EditValue = "平铺";
                            this.panelBodyRepeatControl.Visible = true;
                            this.labelBodyFill.Text = "贴图长度";
                            this.labelBodyFillUnit.Visible = true;
                            this.txtBodyHorizentalRepeatCount.Text = polygonStyle.TextureSize.Width.ToString();
                            this.txtBodyVerticalRepeatCount.Text = polygonStyle.TextureSize.Height.ToString();
                            this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");


                            this.cbxTailFillMode.EditValue = "平铺";
                            this.panelTailRepeatControl.Visible = true;
                            this.labelTailFill.Text = "贴图长度";
                            this.labelTailFillUnit.Visible = true;
                            this.txtTailHorizentalRepeatCount.Text = polygonStyle.TextureSize.Width.ToString();
                            this.txtTailVerticalRepeatCount.Text = polygonStyle.TextureSize.Height.ToString();
                            this.txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            this.txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            break;
                    }
                    // Both texture boxes are checked only after the fill-mode combos and panels
                    // are set, and only when the plain symbol uses an image; the CheckedChanged
                    // handlers then enable the picture and mode editors.
                    this.checkUseBodyTexture.Checked = true;
                    this.checkUseTailTexture.Checked = true;
                }



            }
        }
        #endregion

        #region 改变样式
        /// <summary>
        /// Shared handler for most editors. It ignores events until loading has finished, clamps
        /// both outline widths to the range 1 to 10, then rebuilds the style. Both spins are
        /// checked on every call, whatever the sender.
        /// </summary>
        private void StyleSettingChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
            {
                return;
            }
            // The designer allows widths up to 999, but values above 10 are pulled back here, so
            // typing 25 leaves 10 and typing 0 leaves 1. Assigning EditValue may raise
            // EditValueChanged again, which re-enters this handler with the clamped value.
            if (spinBodyOutlineWidthEdit.Value > 10)
            {
                this.spinBodyOutlineWidthEdit.EditValue = 10;
                this.spinBodyOutlineWidthEdit.Refresh();
            }
            if (spinTailOutlineWidthEdit.Value > 10)
            {
                this.spinTailOutlineWidthEdit.EditValue = 10;
                this.spinTailOutlineWidthEdit.Refresh();
            }
            if (spinBodyOutlineWidthEdit.Value < 1)
            {
                this.spinBodyOutlineWidthEdit.EditValue = 1;
                this.spinBodyOutlineWidthEdit.Refresh();
            }
            if (spinTailOutlineWidthEdit.Value < 1)
            {
                this.spinTailOutlineWidthEdit.EditValue = 1;
                this.spinTailOutlineWidthEdit.Refresh();
            }
            RefreshStyleSetting();
        }

        /// <summary>
        /// Rebuilds both extrusion symbols from the controls and stores them in curFeature.Style.
        /// It creates an ExtrusionSymbol when missing, so running it turns a plain polygon style
        /// into an extruded one. The steps run in order, so a failed parse in the texture boxes
        /// returns after the height and any earlier symbol have already been written.
        /// </summary>
        private void RefreshStyleSetting()
        {
            //统一填充色
            System.Drawing.Color fillColor = colorFillPickEdit.EditValue;
            //体样式
            if ((curFeature.Style as PolygonStyle).ExtrusionSymbol == null)
            {
                (curFeature.Style as PolygonStyle).ExtrusionSymbol = new ExtrusionSymbol()
                {
                    BodySymbol = new PolygonSymbol(),
                    TailSymbol = new PolygonSymbol()
                };
            }
            (curFeature.Style as PolygonStyle).ExtrusionSymbol.Height = Convert.ToDouble(spinExtrudeValueEdit.Value);
            (curFeature.Style as PolygonStyle).ExtrusionSymbol.HeightReference = ((this.cbxStretchMode.EditValue).ToString()).ToExtrudeType();
            // PolygonSymbolStyle is filled field by field and converted with GetPolygonSymbol, so
            // each call makes a new body symbol rather than changing the old one.
            PolygonSymbolStyle bodyPolygonSymbolStyle = new PolygonSymbolStyle();
            bodyPolygonSymbolStyle.UsingOutline = checkBodyLineVisible.Checked;
            bodyPolygonSymbolStyle.FillColor = fillColor;
            bodyPolygonSymbolStyle.OutlineColor = colorBodyOutlinePickEdit.EditValue;
            bodyPolygonSymbolStyle.OutlineWidth = (float)Convert.ToDouble(this.spinBodyOutlineWidthEdit.Value);
            bodyPolygonSymbolStyle.OutlineTypeName = this.cbxBodyOutlineType.EditValue?.ToString();

            bodyPolygonSymbolStyle.UsingImg = checkUseBodyTexture.Checked;
            if (checkUseBodyTexture.Checked)
            {
                // Only a picture with a Tag (set by InitControlValue or by a file pick) gives
                // ImgData; otherwise the style is built without image data.
                if (!string.IsNullOrEmpty(pictureBodyFillImgEdit.Tag?.ToString()))
                {
                    bodyPolygonSymbolStyle.ImgData = pictureBodyFillImgEdit.Image;
                }
                // Empty or non-numeric text, such as "" while a box is being cleared, makes
                // TryParse fail and ends the whole refresh here: the height is already written,
                // but the body and top symbols keep their previous values.
                if (!double.TryParse(this.txtBodyHorizentalRepeatCount.Text, out double bodyX) ||
                    !double.TryParse(this.txtBodyVerticalRepeatCount.Text, out double bodyY))
                    return;
                // The two numbers mean tile length in metres or repeat counts, depending on the
                // fill mode name passed on the next line; for example 2 and 2 with "平铺" means
                // 2-metre tiles.
                bodyPolygonSymbolStyle.TextureXsize = (float)bodyX;
                bodyPolygonSymbolStyle.TextureYsize = (float)bodyY;
                bodyPolygonSymbolStyle.TextureTypeName = (this.cbxBodyFillMode.EditValue).ToString();
            }

            var bodysymbol = bodyPolygonSymbolStyle.GetPolygonSymbol();
            // The breathing settings are copied onto the fill material and, when an outline symbol
            // exists, onto its material too, so fill and outline pulse together.
            bodysymbol.Material.BreathingRate = effectUc.BreathingRate;
            bodysymbol.Material.EnableBreathing = effectUc.EnableBreathing;
            if (bodysymbol.OutLineSymbol != null)
            {
                bodysymbol.OutLineSymbol.Material.BreathingRate = effectUc.BreathingRate;
                bodysymbol.OutLineSymbol.Material.EnableBreathing = effectUc.EnableBreathing;
            }
            (curFeature.Style as PolygonStyle).ExtrusionSymbol.BodySymbol = bodysymbol;

            // The top symbol is built the same way as the body, from the shared fill colour and
            // the top-face outline and texture editors.
            PolygonSymbolStyle tailPolygonSymbolStyle = new PolygonSymbolStyle();
            tailPolygonSymbolStyle.UsingOutline = checkTailLineVisible.Checked;
            tailPolygonSymbolStyle.FillColor = fillColor;
            tailPolygonSymbolStyle.OutlineColor = colorTailOutlinePickEdit.EditValue;
            tailPolygonSymbolStyle.OutlineWidth = (float)Convert.ToDouble(this.spinTailOutlineWidthEdit.Value);
            tailPolygonSymbolStyle.OutlineTypeName = this.cbxTailOutlineType.EditValue?.ToString();

            tailPolygonSymbolStyle.UsingImg = checkUseTailTexture.Checked;
            if (checkUseTailTexture.Checked)
            {
                if (!string.IsNullOrEmpty(this.pictureTailFillImgEdit.Tag?.ToString()))
                {
                    tailPolygonSymbolStyle.ImgData = this.pictureTailFillImgEdit.Image;
                }
                if (!double.TryParse(this.txtTailHorizentalRepeatCount.Text, out double tailX) ||
                    !double.TryParse(this.txtTailVerticalRepeatCount.Text, out double tailY))
                    return;
                tailPolygonSymbolStyle.TextureXsize = (float)tailX;
                tailPolygonSymbolStyle.TextureYsize = (float)tailY;
                tailPolygonSymbolStyle.TextureTypeName = (this.cbxTailFillMode.EditValue).ToString();
            }


            var tailsymbol = tailPolygonSymbolStyle.GetPolygonSymbol();
            #region 这一段主要为了修复一个问题，就是编辑的时候需要保留WaterMaterial的纹理图片，编辑时，会把颜色传进来
            // When the top face has no custom texture and the original plain symbol used a
            // WaterMaterial, that same material object from the snapshot gets the new fill colour
            // and replaces the generated material. This keeps its water texture.
            if (!tailPolygonSymbolStyle.UsingImg)
            {
                if (this.oldstyle.PolygonSymbol.Material is WaterMaterial waterMaterial)
                {
                    waterMaterial.Color = fillColor;//改变颜色
                    tailsymbol.Material = waterMaterial;
                }
            }
            #endregion

            // The breathing settings are applied after the material may have been swapped, so a
            // carried-over WaterMaterial also receives them.
            tailsymbol.Material.BreathingRate = effectUc.BreathingRate;
            tailsymbol.Material.EnableBreathing = effectUc.EnableBreathing;
            if (tailsymbol.OutLineSymbol != null)
            {
                tailsymbol.OutLineSymbol.Material.BreathingRate = effectUc.BreathingRate;
                tailsymbol.OutLineSymbol.Material.EnableBreathing = effectUc.EnableBreathing;
            }
            (curFeature.Style as PolygonStyle).ExtrusionSymbol.TailSymbol = tailsymbol;

            (curFeature.Style as PolygonStyle).PolygonSymbol = tailsymbol;
        }

        #endregion
        /// <summary>
        /// The stretch-mode combo also sends EditValueChanged to StyleSettingChanged, so one
        /// selection can rebuild the style twice.
        /// </summary>
        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;
            RefreshStyleSetting();
        }
        /// <summary>
        /// Enables or disables the body texture editors to match the checkbox, then rebuilds
        /// through StyleSettingChanged so the guard and clamping apply; the null sender and args
        /// are not read there.
        /// </summary>
        private void checkUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            pictureBodyFillImgEdit.Enabled = (this.checkUseBodyTexture.Checked);

            cbxBodyFillMode.Enabled = this.checkUseBodyTexture.Checked;
            panelBodyRepeatControl.Enabled = this.checkUseBodyTexture.Checked;
            StyleSettingChanged(null, null);

        }
        /// <summary>
        /// Same pattern for the top-face texture editors.
        /// </summary>
        private void checkUseTailTexture_CheckedChanged(object sender, EventArgs e)
        {
            this.pictureTailFillImgEdit.Enabled = (this.checkUseTailTexture.Checked);

            cbxTailFillMode.Enabled = this.checkUseTailTexture.Checked;
            panelTailRepeatControl.Enabled = this.checkUseTailTexture.Checked;
            StyleSettingChanged(null, null);

        }
        /// <summary>
        /// Enables or disables the top-line colour, type and width editors to match the checkbox,
        /// then rebuilds so UsingOutline follows it.
        /// </summary>
        private void checkTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorTailOutlinePickEdit.Enabled = checkTailLineVisible.Checked;
            this.cbxTailOutlineType.Enabled = checkTailLineVisible.Checked;
            this.spinTailOutlineWidthEdit.Enabled = checkTailLineVisible.Checked;
            StyleSettingChanged(null, null);

        }
        /// <summary>
        /// Same for the body outline editors, which the designer keeps hidden and disabled.
        /// </summary>
        private void checkBodyLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            this.colorBodyOutlinePickEdit.Enabled = checkBodyLineVisible.Checked;
            this.cbxBodyOutlineType.Enabled = checkBodyLineVisible.Checked;
            this.spinBodyOutlineWidthEdit.Enabled = checkBodyLineVisible.Checked;
            StyleSettingChanged(null, null);
        }
        #region 图像编辑器响应
        /// <summary>
        /// Lets the user pick a PNG or JPEG texture for the body from the texture folder under the
        /// current resources path; cancelling leaves the picture and style unchanged.
        /// </summary>
        private void pictureBodyFillImgEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.InitialDirectory = System.IO.Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            op.Filter = "(图片)|*.png;*.jpg;*.jpeg;";

            if (op.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The file is read into memory and copied into a new Bitmap, because an Image made
                // with FromStream needs its stream to stay open. The copy stays valid after both
                // using blocks dispose the stream and the temporary image, and the file itself is
                // not held open.
                var bytes = System.IO.File.ReadAllBytes(op.FileName);
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes))
                {
                    using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                    {
                        this.pictureBodyFillImgEdit.Image = new System.Drawing.Bitmap(img);
                    }
                }
                // Storing the path in Tag marks the picture as a chosen texture, which
                // RefreshStyleSetting requires before it sends the image.
                pictureBodyFillImgEdit.Tag = op.FileName;
                StyleSettingChanged(null, null);
            }
        }
        /// <summary>
        /// Same flow as the body picture, for the top-face texture.
        /// </summary>
        private void pictureTailFillImgEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.InitialDirectory = System.IO.Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            op.Filter = "(图片)|*.png;*.jpg;*.jpeg;";

            if (op.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var bytes = System.IO.File.ReadAllBytes(op.FileName);
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes))
                {
                    using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                    {
                        this.pictureTailFillImgEdit.Image = new System.Drawing.Bitmap(img);
                    }
                }
                pictureTailFillImgEdit.Tag = op.FileName;
                StyleSettingChanged(null, null);
            }
        }

        /// <summary>
        /// Resets the body repeat editors to the defaults of the chosen mode, then rebuilds. "拉伸"
        /// hides the panel with 1 by 1 and an integer mask. "平铺" shows 2 by 2 metres with the unit
        /// label and a decimal mask. "填充" shows 2 by 2 repeats with an integer mask. Values from
        /// loading are not kept once the mode changes.
        /// </summary>
        private void cbxBodyFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;
            if ((cbxBodyFillMode.EditValue).Equals("拉伸"))
            {
                this.panelBodyRepeatControl.Visible = false;
                // The text is set before the mask changes back to "d", so the boxes hold whole
                // numbers that the integer mask accepts.
                this.txtBodyHorizentalRepeatCount.Text = "1";
                this.txtBodyVerticalRepeatCount.Text = "1";
                this.bodyTextureSizeType = ImageTileSizeUnit.RepeatTimes;

                this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if ((cbxBodyFillMode.EditValue).Equals("平铺"))
            {
                this.panelBodyRepeatControl.Visible = true;
                this.labelBodyFillUnit.Visible = true;
                this.labelBodyFill.Text = "贴图长度";
                this.txtBodyHorizentalRepeatCount.Text = "2";
                this.txtBodyVerticalRepeatCount.Text = "2";
                this.bodyTextureSizeType = ImageTileSizeUnit.Meter;


                this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if ((cbxBodyFillMode.EditValue).Equals("填充"))
            {
                this.panelBodyRepeatControl.Visible = true;
                this.labelBodyFillUnit.Visible = false;
                this.labelBodyFill.Text = "横纵次数";
                this.txtBodyHorizentalRepeatCount.Text = "2";
                this.txtBodyVerticalRepeatCount.Text = "2";
                this.bodyTextureSizeType = ImageTileSizeUnit.RepeatTimes;


                this.txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                this.txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            RefreshStyleSetting();
        }

        /// <summary>
        /// Same mode rules as the body handler, applied to the top-face repeat panel, captions,
        /// masks and unit label.
        /// </summary>
        private void cbxTailFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;
            if ((cbxTailFillMode.EditValue).Equals("拉伸"))
            {
                this.panelTailRepeatControl.Visible = false;
                this.txtTailHorizentalRepeatCount.Text = "1";
                this.txtTailVerticalRepeatCount.Text = "1";

                this.tailTextureSizeType = ImageTileSizeUnit.RepeatTimes;
                this.txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                this.txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");


            }
            else if ((cbxTailFillMode.EditValue).Equals("平铺"))
            {
                this.panelTailRepeatControl.Visible = true;
                this.labelTailFillUnit.Visible = true;
                this.labelTailFill.Text = "贴图长度";
                this.txtTailHorizentalRepeatCount.Text = "2";
                this.txtTailVerticalRepeatCount.Text = "2";

                this.tailTextureSizeType = ImageTileSizeUnit.Meter;
                //掩码修改
                this.txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                this.txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if ((cbxTailFillMode.EditValue).Equals("填充"))
            {
                this.panelTailRepeatControl.Visible = true;
                this.labelTailFillUnit.Visible = false;
                this.labelTailFill.Text = "横纵次数";
                this.txtTailHorizentalRepeatCount.Text = "2";
                this.txtTailVerticalRepeatCount.Text = "2";


                this.tailTextureSizeType = ImageTileSizeUnit.RepeatTimes;
                //掩码修改
                this.txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                this.txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            RefreshStyleSetting();
        }
        #endregion

        #region 接口方法
        /// <summary>
        /// These interface members do nothing on this page; the edits are already written into the
        /// feature's style by RefreshStyleSetting as each control changes.
        /// </summary>
        public void BtnCancel()
        {
        }

        public void BtnOk()
        {
        }

        public void Selected()
        {
        }

        public void UnSelected()
        {
        }

        public void RefreshManager(BaseGeometryCtrls manager)
        {
        }

        /// <summary>
        /// Always reports the page as valid; no control values are checked here.
        /// </summary>
        public bool GetValidate()
        {

            return true;
        }
        #endregion

        private void colorTailOutlinePickEdit_Load(object sender, EventArgs e)
        {

        }
    }
}
