/*
 * Binds the extrusion settings of one polygon geometry to a set of DevExpress editors, in both
 * directions. The constructor takes the geometry from the manager's current feature. The Load
 * event and Build both run one handler, which decides from the altitude mode which groups are
 * usable and then lets InitControlValue fill every editor from ExtrudeStyle, or from the polygon's
 * own style when there is none. The shared flag m_isLoaded stays false during that fill, so change
 * events are ignored until it ends. After that, editor changes reach RefreshStyleSetting, either
 * through StyleSettingChanged or through the mode combos; the body style drives the extruded
 * sides, the tail style the top face, and a completed write ends with a globe redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls;
using GeoScene.Data;
using GeoScene.Geometry;
using GeoScene.Globe;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.UserControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarneVex.CommonTools;
using System.IO;
using DalnoLin.Feature.Properties;
using GeoScene;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// The extrusion style page for the current polygon feature. It reads the geometry's
    /// ExtrudeStyle into the controls, then writes every control change straight back to the
    /// geometry and redraws the globe.
    /// </summary>
    public class CtrlPolygonStretchStylePage : UCBase
    {
        /// <summary>
        /// Read from the manager once, in the constructor, only to reach its geometry.
        /// </summary>
        private GSOFeature curFeature;
        //绘制的几何体
        private GSOGeometry m_Geometry;

        /// <summary>
        /// Supplies the feature being edited. It is read only in the constructor.
        /// </summary>
        private BaseGeometryStyleManager _manager;

        /// <summary>
        /// This is resolved from the main form on every access, not cached.
        /// </summary>
        public GSOGlobeControl m_GlobeControl
        {
            get
            {
                // RefreshStyleSetting and both picture click handlers redraw through this
                // property. The main form and its globe control must therefore exist whenever
                // those run.
                return GarneVex.Instance.MainForm.GlobeControl;
            }
        }

        /// <summary>
        /// Build does not re-read the feature or its geometry from the manager. It refills the
        /// controls for the same geometry object the constructor captured.
        /// </summary>
        public override void Build()
        {
            // The Load event also runs this handler, so it must tolerate running more than once.
            // Each run re-reads the geometry, with m_isLoaded cleared so the controls it fills
            // write nothing back.
            m_isLoaded = false;
            // The handler ignores its arguments, so passing nulls is harmless.
            CtrlStretchPolygonStylePage_Load(null,null);
        }

        /// <summary>
        /// The manager's CurGSOFeature and that feature's Geometry are dereferenced without checks,
        /// so both must be non-null when the page is built.
        /// </summary>
        public CtrlPolygonStretchStylePage(BaseGeometryStyleManager manager)
        {
            // Every designer control must exist before the load handler below can touch it.
            InitializeComponent();
            // This keeps the change handlers from touching the geometry until the page has filled
            // its controls.
            m_isLoaded = false;
            this._manager = manager;
            curFeature = _manager.CurGSOFeature;
            //初始化Geometry
            m_Geometry = curFeature.Geometry;
            if (m_Geometry.Style == null)
            {
                // InitControlValue and RefreshStyleSetting read Style as a polygon style, so a
                // missing style gets the default before any of that runs.
                m_Geometry.Style = GlobalParameters.DefaultPolygonStyle;
            }
            // The first time the page is shown, this runs the same handler as Build, which fills
            // the controls.
            Load += new EventHandler(CtrlStretchPolygonStylePage_Load);
        }

        /// <summary>
        /// Each run first settles which groups are enabled and only then fills the controls. The
        /// checkbox handler that InitControlValue triggers depends on that order.
        /// </summary>
        private void CtrlStretchPolygonStylePage_Load(object sender, EventArgs e)
        {
            // A ground-clamped polygon cannot be extruded. All extrusion groups are disabled and
            // the hint panel is shown. Any existing ExtrudeStyle is dropped, so InitControlValue
            // then takes its no-extrusion branch.
            if (this.m_Geometry.AltitudeMode == EnumAltitudeMode.clampToGround)
            {
                this.groupVisibleSettings.Enabled = false;
                this.groupTextureMapSettings.Enabled = false;
                this.groupOutlineStyle.Enabled = false;
                this.panelToolTip.Visible = true;
                //如果调整了面的AltitudeMode模式为贴地后，就不继续拉伸
                if (this.m_Geometry.ExtrudeStyle!=null)
                {
                    this.m_Geometry.ExtrudeStyle = null;
                }
            }
            else
            {
                // groupVisibleSettings has to be enabled before InitControlValue runs.
                // checkUseExtrude_CheckedChanged acts only while that group is enabled. When the
                // group stays disabled, as for a ground-clamped polygon, ticking the checkbox
                // during load cannot re-enable the other groups.
                this.groupVisibleSettings.Enabled = true;
                // At this point checkUseExtrude still holds its value from before
                // InitControlValue: unticked on the first load, or whatever the user left on a
                // later Build. These groups therefore open here only on a repeated load where
                // extrusion was already on.
                if (this.checkUseExtrude.Checked)
                {
                    this.groupOutlineStyle.Enabled = true;
                    this.groupTextureMapSettings.Enabled = true;
                }
                // The hint panel only explains why the groups are disabled, so it is hidden
                // whenever extrusion is possible.
                this.panelToolTip.Visible = false;
            }
            InitControlValue();
            // This must be set only after InitControlValue. Setting it earlier lets the change
            // events from filling the controls overwrite the feature's style with half-filled
            // values.
            m_isLoaded = true;
        }

        //纹理显示模式
        private EnumTexSizeType bodyTextureSizeType = EnumTexSizeType.Relative;
        /// <summary>
        /// Both size types start at Relative, which matches the designer default fill mode 拉伸 with
        /// 1 × 1.
        /// </summary>
        private EnumTexSizeType tailTextureSizeType = EnumTexSizeType.Relative;

        //初始化样式显示值
        private void InitControlValue()
        {
            // Used only in the no-extrusion branch further down. It is null when Style is some
            // other style type.
            GSOSimplePolygonStyle3D simplePolygonStyle3D = m_Geometry.Style as GSOSimplePolygonStyle3D;
            var extrudeStyle = m_Geometry.ExtrudeStyle;

            // A non-null ExtrudeStyle is loaded with all its values, whether or not either part is
            // currently visible.
            if (extrudeStyle != null)
            {
                // Extrusion counts as on if either part is visible. Unticking it hides both parts
                // but keeps the ExtrudeStyle, so a style with both parts hidden reads back as off.
                if (extrudeStyle.TailPartVisible || extrudeStyle.BodyPartVisible)
                {
                    // Ticking the box runs checkUseExtrude_CheckedChanged, which enables the
                    // groups and the fill colour, mode and height editors. That handler's call
                    // into StyleSettingChanged returns at once because m_isLoaded is still false.
                    this.checkUseExtrude.Checked = true;
                    if (extrudeStyle.ExtrudeType == EnumExtrudeType.extrudeToGround)
                    {
                        // This runs after the tick above, so it overrides the enabling that the
                        // checkbox handler just did for the height editor.
                        this.spinExtrudeValueEdit.Enabled = false;
                    }
                    else
                    {
                        this.spinExtrudeValueEdit.Enabled = true;
                    }
                }
                else
                {
                    // An ExtrudeStyle with both parts hidden loads as switched off. Its values are
                    // still shown below, so re-enabling brings them back.
                    this.checkUseExtrude.Checked = false;
                    // These are disabled explicitly because setting Checked to false raises no
                    // CheckedChanged when the box was already unticked, as on the first load.
                    this.groupOutlineStyle.Enabled = false;
                    this.groupTextureMapSettings.Enabled = false;
                    this.colorFillPickEdit.Enabled = false;
                    this.cbxStretchMode.Enabled = false;
                    this.spinExtrudeValueEdit.Enabled = false;
                }
                // Either cast yields null when the part has no style or has a style of another
                // type. Both cases fall back to the polygon style below.
                GSOSimplePolygonStyle3D bodyExtrudeSimplePolygonStyle = extrudeStyle.BodyStyle as GSOSimplePolygonStyle3D;
                GSOSimplePolygonStyle3D tailExtrudeSimplePolygonStyle = extrudeStyle.TailStyle as GSOSimplePolygonStyle3D;
                // The cast from double to decimal throws OverflowException when ExtrudeValue is
                // NaN or outside the decimal range.
                this.spinExtrudeValueEdit.Value = (decimal)extrudeStyle.ExtrudeValue;
                // ToDescription must yield one of the combo's item texts. RefreshStyleSetting maps
                // that text back with ToExtrudeType.
                this.cbxStretchMode.EditValue = extrudeStyle.ExtrudeType.ToDescription();

                // A missing body or top style falls back to the polygon's own style, and that
                // style is only read here.
                if (bodyExtrudeSimplePolygonStyle == null)
                {
                    bodyExtrudeSimplePolygonStyle = this.m_Geometry.Style as GSOSimplePolygonStyle3D;
                }
                // Only the side fill colour is read. The top part's own fill colour never reaches
                // the picker.
                this.colorFillPickEdit.EditValue = bodyExtrudeSimplePolygonStyle.FillColor;
                // The outline style must be a GSOSimpleLineStyle3D here. Any other type, or none,
                // makes the cast yield null and the property access throw.
                this.colorBodyOutlinePickEdit.EditValue = (bodyExtrudeSimplePolygonStyle.OutlineStyle as GSOSimpleLineStyle3D).LineColor;
                // The text must match one of the two combo items, so that ToLineType can turn it
                // back into a line type on the next write.
                this.cbxBodyOutlineType.EditValue = ((bodyExtrudeSimplePolygonStyle.OutlineStyle as GSOSimpleLineStyle3D).LineType).ToDescription();
                // The spin editor accepts 1 to 999. Once loading has finished, StyleSettingChanged
                // caps what is written at 10.
                this.spinBodyOutlineWidthEdit.EditValue = (bodyExtrudeSimplePolygonStyle.OutlineStyle as GSOSimpleLineStyle3D).LineWidth;
                // Changing Checked runs checkBodyLineVisible_CheckedChanged, which enables or
                // disables the three side line editors to match.
                this.checkBodyLineVisible.Checked = bodyExtrudeSimplePolygonStyle.OutLineVisible;

                // Same fallback as for the sides. When both styles are missing, sides and top show
                // identical values.
                if(tailExtrudeSimplePolygonStyle ==null)
                {
                    tailExtrudeSimplePolygonStyle = this.m_Geometry.Style as GSOSimplePolygonStyle3D;
                }
                this.colorTailOutlinePickEdit.EditValue = (tailExtrudeSimplePolygonStyle.OutlineStyle as GSOSimpleLineStyle3D).LineColor;
                this.cbxTailOutlineType.EditValue = ((tailExtrudeSimplePolygonStyle.OutlineStyle as GSOSimpleLineStyle3D).LineType).ToDescription();
                this.spinTailOutlineWidthEdit.EditValue = (tailExtrudeSimplePolygonStyle.OutlineStyle as GSOSimpleLineStyle3D).LineWidth;
                // As with the sides, the top line editors follow this box through its
                // CheckedChanged handler.
                this.checkTailLineVisible.Checked = tailExtrudeSimplePolygonStyle.OutLineVisible;

                // Ticking the checkbox here runs its handler, which enables the picker and
                // fill-mode combo. The change guard keeps the style itself untouched.
                this.checkUseBodyTexture.Checked = bodyExtrudeSimplePolygonStyle.TextureParam != null;
                if (bodyExtrudeSimplePolygonStyle.TextureParam != null)
                {
                    GSOTextureParam gSOTextureParam = bodyExtrudeSimplePolygonStyle.TextureParam;
                    // When this returns null, the picker keeps its current image and its Tag. On a
                    // first load that is the designer image with no Tag.
                    Image image = ImgHelper.FromFile(gSOTextureParam.TexturePath);
                    if (image != null)
                    {
                        this.pictureBodyFillImgEdit.Image = image;
                        this.pictureBodyFillImgEdit.Tag = gSOTextureParam.TexturePath;
                    }

                    // The saved texture parameters are mapped back to a fill mode. Relative with U
                    // = V = 1 means 拉伸. Any other Relative pair means 填充, so U = 3, V = 2 shows 3
                    // * 2 repeats. Real on both axes means 平铺, with U and V as lengths in metres.
                    // A mix of Relative and Real matches no branch, so the combo keeps its
                    // designer value.
                    if (gSOTextureParam.USizeType == EnumTexSizeType.Relative && gSOTextureParam.VSizeType == EnumTexSizeType.Relative && gSOTextureParam.USize == 1 && gSOTextureParam.VSize == 1)
                    {
                        this.cbxBodyFillMode.EditValue = "拉伸";
                        // The size type is remembered so RefreshStyleSetting writes it back
                        // unchanged. Only USizeType is kept, and it is later applied to both U and
                        // V.
                        this.bodyTextureSizeType = gSOTextureParam.USizeType;
                    }
                    else if (gSOTextureParam.USizeType == EnumTexSizeType.Relative && gSOTextureParam.VSizeType == EnumTexSizeType.Relative)
                    {
                        // The unit label is hidden because these numbers are repeat counts rather
                        // than lengths.
                        this.cbxBodyFillMode.EditValue = "填充";
                        this.panelBodyRepeatControl.Visible = true;
                        this.labelBodyFillUnit.Visible = false;
                        this.labelBodyFill.Text = "横纵次数";
                        // The text comes from float.ToString in the current culture.
                        // RefreshStyleSetting reads it back with double.TryParse in the same
                        // culture, so the round trip is consistent.
                        this.txtBodyHorizentalRepeatCount.Text = gSOTextureParam.USize.ToString();
                        this.txtBodyVerticalRepeatCount.Text = gSOTextureParam.VSize.ToString();
                        this.bodyTextureSizeType = gSOTextureParam.USizeType;
                    }
                    else if (gSOTextureParam.USizeType == EnumTexSizeType.Real && gSOTextureParam.VSizeType == EnumTexSizeType.Real)
                    {
                        this.cbxBodyFillMode.EditValue = "平铺";
                        this.panelBodyRepeatControl.Visible = true;
                        this.labelBodyFillUnit.Visible = true;
                        this.labelBodyFill.Text = "贴图长度";
                        this.txtBodyHorizentalRepeatCount.Text = gSOTextureParam.USize.ToString();
                        this.txtBodyVerticalRepeatCount.Text = gSOTextureParam.VSize.ToString();
                        // Lengths in metres may be fractional, so the boxes switch to the "f"
                        // mask. Repeat counts use the integer "d" mask.
                        txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        this.bodyTextureSizeType = gSOTextureParam.USizeType;
                    }
                }

                // Same sequence as the sides: the tick runs checkUseTailTexture_CheckedChanged,
                // which enables the top picker, fill-mode combo and repeat panel.
                this.checkUseTailTexture.Checked = tailExtrudeSimplePolygonStyle.TextureParam != null;
                if (tailExtrudeSimplePolygonStyle.TextureParam != null)
                {
                    GSOTextureParam gSOTextureParam = tailExtrudeSimplePolygonStyle.TextureParam;
                    Image image = ImgHelper.FromFile(gSOTextureParam.TexturePath);
                    if (image != null)
                    {
                        this.pictureTailFillImgEdit.Image = image;
                        this.pictureTailFillImgEdit.Tag = gSOTextureParam.TexturePath;
                    }

                    // The top face is mapped to a fill mode with the same three rules as the
                    // sides, and it records tailTextureSizeType the same way.
                    if (gSOTextureParam.USizeType == EnumTexSizeType.Relative && gSOTextureParam.VSizeType == EnumTexSizeType.Relative && gSOTextureParam.USize == 1 && gSOTextureParam.VSize == 1)
                    {
                        this.cbxTailFillMode.EditValue = "拉伸";
                        this.tailTextureSizeType = gSOTextureParam.USizeType;
                    }
                    else if (gSOTextureParam.USizeType == EnumTexSizeType.Relative && gSOTextureParam.VSizeType == EnumTexSizeType.Relative)
                    {
                        this.cbxTailFillMode.EditValue = "填充";
                        this.panelTailRepeatControl.Visible = true;
                        this.labelTailFillUnit.Visible = false;
                        this.labelTailFill.Text = "横纵次数";
                        this.txtTailHorizentalRepeatCount.Text = gSOTextureParam.USize.ToString();
                        this.txtTailVerticalRepeatCount.Text = gSOTextureParam.VSize.ToString();
                        this.tailTextureSizeType = gSOTextureParam.USizeType;
                    }
                    else if (gSOTextureParam.USizeType == EnumTexSizeType.Real && gSOTextureParam.VSizeType == EnumTexSizeType.Real)
                    {
                        this.cbxTailFillMode.EditValue = "平铺";
                        this.panelTailRepeatControl.Visible = true;
                        this.labelTailFillUnit.Visible = true;
                        this.labelTailFill.Text = "贴图长度";
                        this.txtTailHorizentalRepeatCount.Text = gSOTextureParam.USize.ToString();
                        this.txtTailVerticalRepeatCount.Text = gSOTextureParam.VSize.ToString();
                        txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        this.tailTextureSizeType = gSOTextureParam.USizeType;
                    }
                }
            }
            else 
            { 
               // With no ExtrudeStyle, both the side and the top controls are seeded from the
               // polygon's own style. Enabling extrusion later then starts from what is already
               // drawn.
               this.checkUseExtrude.Checked = false;
               // Same five controls as in the hidden-parts branch above, for the same reason: the
               // tick change may raise no event.
               this.groupOutlineStyle.Enabled = false;
               this.groupTextureMapSettings.Enabled = false;
               this.colorFillPickEdit.Enabled = false;
               this.cbxStretchMode.Enabled = false;
               this.spinExtrudeValueEdit.Enabled = false;
                
               // simplePolygonStyle3D is non-null only when Style is a GSOSimplePolygonStyle3D.
               // The constructor sets Style only when it is null, so this code does not guarantee
               // the type.
               this.colorFillPickEdit.EditValue = simplePolygonStyle3D.FillColor;
               // The side and top outline editors all take the polygon's single outline style, so
               // the two parts start out looking alike.
               this.colorBodyOutlinePickEdit.EditValue = (simplePolygonStyle3D.OutlineStyle as GSOSimpleLineStyle3D).LineColor;
               this.cbxBodyOutlineType.EditValue = ((simplePolygonStyle3D.OutlineStyle as GSOSimpleLineStyle3D).LineType).ToDescription();
               this.spinBodyOutlineWidthEdit.EditValue = (simplePolygonStyle3D.OutlineStyle as GSOSimpleLineStyle3D).LineWidth;
               this.colorTailOutlinePickEdit.EditValue = (simplePolygonStyle3D.OutlineStyle as GSOSimpleLineStyle3D).LineColor;
               this.cbxTailOutlineType.EditValue = ((simplePolygonStyle3D.OutlineStyle as GSOSimpleLineStyle3D).LineType).ToDescription();
               this.spinTailOutlineWidthEdit.EditValue = (simplePolygonStyle3D.OutlineStyle as GSOSimpleLineStyle3D).LineWidth;


              // One texture on the polygon's own style seeds the side and top pickers alike,
              // including the fill mode and the repeat boxes.
              if (simplePolygonStyle3D.TextureParam != null)
              {
                    // One image object is shared by both pickers. Tag gives each picker the same
                    // path.
                    Image image = ImgHelper.FromFile(simplePolygonStyle3D.TextureParam.TexturePath);
                    if (image != null)
                    {
                        this.pictureBodyFillImgEdit.Image = image;
                        this.pictureBodyFillImgEdit.Tag = simplePolygonStyle3D.TextureParam.TexturePath;

                        this.pictureTailFillImgEdit.Image = image;
                        this.pictureTailFillImgEdit.Tag = simplePolygonStyle3D.TextureParam.TexturePath;
                    }

                    // The 拉伸 and 填充 branches leave bodyTextureSizeType and tailTextureSizeType as
                    // they are. Those fields start at Relative, which is what these two modes
                    // need.
                    if (simplePolygonStyle3D.TextureParam.USizeType == EnumTexSizeType.Relative && simplePolygonStyle3D.TextureParam.VSizeType == EnumTexSizeType.Relative && simplePolygonStyle3D.TextureParam.USize ==1 && simplePolygonStyle3D.TextureParam.VSize == 1)
                    {
                        this.cbxBodyFillMode.EditValue = "拉伸";
                        this.cbxTailFillMode.EditValue = "拉伸";
                    }
                    else if (simplePolygonStyle3D.TextureParam.USizeType == EnumTexSizeType.Relative && simplePolygonStyle3D.TextureParam.VSizeType == EnumTexSizeType.Relative)
                    {
                        this.cbxBodyFillMode.EditValue = "填充";
                        this.panelBodyRepeatControl.Visible = true;
                        this.labelBodyFill.Text = "横纵次数";
                        this.labelBodyFillUnit.Visible = false;
                        this.txtBodyHorizentalRepeatCount.Text = simplePolygonStyle3D.TextureParam.USize.ToString();
                        this.txtBodyVerticalRepeatCount.Text = simplePolygonStyle3D.TextureParam.VSize.ToString();

                        this.cbxTailFillMode.EditValue = "填充";
                        this.panelTailRepeatControl.Visible = true;
                        this.labelTailFill.Text = "横纵次数";
                        this.labelTailFillUnit.Visible = false;
                        this.txtTailHorizentalRepeatCount.Text = simplePolygonStyle3D.TextureParam.USize.ToString();
                        this.txtTailVerticalRepeatCount.Text = simplePolygonStyle3D.TextureParam.VSize.ToString();
                    }
                    else if (simplePolygonStyle3D.TextureParam.USizeType == EnumTexSizeType.Real && simplePolygonStyle3D.TextureParam.VSizeType == EnumTexSizeType.Real)
                    {
                        this.cbxBodyFillMode.EditValue = "平铺";
                        this.panelBodyRepeatControl.Visible = true;
                        this.labelBodyFill.Text = "贴图长度";
                        this.labelBodyFillUnit.Visible = true;
                        this.txtBodyHorizentalRepeatCount.Text = simplePolygonStyle3D.TextureParam.USize.ToString();
                        this.txtBodyVerticalRepeatCount.Text = simplePolygonStyle3D.TextureParam.VSize.ToString();
                        txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        // Recorded because the field starts at Relative. Without this, the first
                        // write would store these metre lengths as Relative repeat counts.
                        this.bodyTextureSizeType = EnumTexSizeType.Real;

                        this.cbxTailFillMode.EditValue = "平铺";
                        this.panelTailRepeatControl.Visible = true;
                        this.labelTailFill.Text = "贴图长度";
                        this.labelTailFillUnit.Visible = true;
                        this.txtTailHorizentalRepeatCount.Text = simplePolygonStyle3D.TextureParam.USize.ToString();
                        this.txtTailVerticalRepeatCount.Text = simplePolygonStyle3D.TextureParam.VSize.ToString();
                        txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        // Same reason as for the sides: the top's first write must keep the Real
                        // size type.
                        this.tailTextureSizeType = EnumTexSizeType.Real;
                    }

                    // Both textures are ticked only once the pickers and the fill modes above have
                    // been filled.
                    this.checkUseBodyTexture.Checked = true;
                    this.checkUseTailTexture.Checked = true;

              }
              else
              {
                    this.checkUseBodyTexture.Checked = false;
                    this.checkUseTailTexture.Checked = false;
                    // With no texture, both modes fall back to 拉伸, which matches the 1 × 1 repeat
                    // values in the designer.
                    this.cbxBodyFillMode.EditValue = "拉伸";
                    this.cbxTailFillMode.EditValue = "拉伸";
              }
            }
        }

        /// <summary>
        /// Wired to EditValueChanged on the colour pickers, height and width spins, stretch-mode
        /// combo and the four repeat boxes. The side outline-type combo is wired through both
        /// SelectedIndexChanged and EditValueChanged, the top one only through
        /// SelectedIndexChanged. The checkbox and picture handlers also call this method directly.
        /// </summary>
        private void StyleSettingChanged(object sender, EventArgs e)
        {
            // Events fire while InitControlValue fills the controls, and also during
            // InitializeComponent. Until m_isLoaded is true this returns early, so loading the
            // page never writes control defaults back into the geometry. The checkbox handlers
            // call this method, so they depend on the same guard.
            if (!m_isLoaded)
            {
                //未加载完，不再继续执行
                return;
            }

            // The spin editors allow values up to 999, but outline width is capped at 10 here.
            // Setting EditValue raises EditValueChanged again and re-enters this method. That
            // inner call applies width 10, then the outer call applies it once more.
            if (this.spinBodyOutlineWidthEdit.Value > 10)
            {
                this.spinBodyOutlineWidthEdit.EditValue = 10;
                // Repaints the editor so the capped value shows at once.
                this.spinBodyOutlineWidthEdit.Refresh();
            }

            if (this.spinTailOutlineWidthEdit.Value > 10)
            {
                this.spinTailOutlineWidthEdit.EditValue = 10;
                this.spinTailOutlineWidthEdit.Refresh();
            }
            // The outline width cap is applied before every write, so it holds whichever control
            // raised the event.
            RefreshStyleSetting();
        }

        /// <summary>
        /// This method has no load guard of its own. Each of its callers, StyleSettingChanged, the
        /// stretch-mode handler and both fill-mode handlers, checks m_isLoaded first.
        /// </summary>
        private void RefreshStyleSetting()
        {
            // Every control value is written into the geometry on each change, not only the one
            // that changed. When extrusion is off, both parts are hidden instead of removing
            // ExtrudeStyle, so the side and top settings survive being switched back on.
            if (this.checkUseExtrude.Checked)
            {
                //侧面和顶线颜色设置
                Color faceColor = this.colorFillPickEdit.EditValue;

                // The first time extrusion is enabled, it starts from the default extrude style.
                // Body and top are each seeded from their own copy of the polygon's style.
                if (this.m_Geometry.ExtrudeStyle == null)
                {
                    // The body and top styles assigned next replace whatever the default extrude
                    // style carries for those parts.
                    this.m_Geometry.ExtrudeStyle = GlobalParameters.DefaultStretchPolygonExtrudeStyle;
                    GSOSimplePolygonStyle3D simplePolygonStyle3D = this.m_Geometry.Style as GSOSimplePolygonStyle3D;
                    // With ?., a polygon style of another type leaves both parts null. The checks
                    // further down then create empty styles for them.
                    this.m_Geometry.ExtrudeStyle.BodyStyle = simplePolygonStyle3D?.Clone();
                    this.m_Geometry.ExtrudeStyle.TailStyle = simplePolygonStyle3D?.Clone();
                }

                // Decimal to double. For extrudeToGround the spin's value is still written, even
                // though its editor is about to be disabled.
                this.m_Geometry.ExtrudeStyle.ExtrudeValue = Convert.ToDouble(this.spinExtrudeValueEdit.Value);
                // The cast needs EditValue to be a string. That holds because the combo's items
                // are strings and its text editor is disabled.
                this.m_Geometry.ExtrudeStyle.ExtrudeType = ((string)this.cbxStretchMode.EditValue).ToExtrudeType();

                // Height editing is disabled while the mode is extrudeToGround. This mirrors the
                // same rule in InitControlValue.
                if (this.m_Geometry.ExtrudeStyle.ExtrudeType == EnumExtrudeType.extrudeToGround)
                {
                    this.spinExtrudeValueEdit.Enabled = false;
                }
                else
                {
                    this.spinExtrudeValueEdit.Enabled = true;
                }

                // Both parts are made visible again here, which undoes the hiding done when
                // extrusion was switched off.
                this.m_Geometry.ExtrudeStyle.BodyPartVisible = true;
                // Only a missing BodyStyle is replaced. A body style of another type makes the
                // cast on the next line yield null.
                if (this.m_Geometry.ExtrudeStyle.BodyStyle == null)
                {
                    this.m_Geometry.ExtrudeStyle.BodyStyle = new GSOSimplePolygonStyle3D();
                }
                GSOSimplePolygonStyle3D bodySimplePolygonStyle = this.m_Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D;
                // One fill colour drives both the sides and the top.
                bodySimplePolygonStyle.FillColor = faceColor;
                // The visibility flag is always written, even when the line settings below are
                // skipped.
                bodySimplePolygonStyle.OutLineVisible = this.checkBodyLineVisible.Checked;
                // Line colour, width and type are written only while the outline is visible. A
                // hidden outline keeps its last line settings.
                if (bodySimplePolygonStyle.OutLineVisible)
                {
                    // An outline style is created on demand, and only while the outline is
                    // visible.
                    if (bodySimplePolygonStyle.OutlineStyle == null)
                    {
                        bodySimplePolygonStyle.OutlineStyle = new GSOSimpleLineStyle3D();
                    }
                    GSOSimpleLineStyle3D _gSOSimpleLineStyle = bodySimplePolygonStyle.OutlineStyle as GSOSimpleLineStyle3D;
                    _gSOSimpleLineStyle.LineColor = this.colorBodyOutlinePickEdit.EditValue;
                    // The width spin has IsFloatValue off and an integer mask, so a whole number
                    // normally arrives here.
                    _gSOSimpleLineStyle.LineWidth = Convert.ToDouble(this.spinBodyOutlineWidthEdit.Value);
                    // ToLineType reverses the ToDescription mapping that InitControlValue used to
                    // fill this combo.
                    _gSOSimpleLineStyle.LineType = ((string)this.cbxBodyOutlineType.EditValue).ToLineType();
                }

                if (this.checkUseBodyTexture.Checked)
                {
                    bodySimplePolygonStyle.UsingTexture = true;
                    // A new GSOTextureParam is created only once. Later writes update the same
                    // object's path, sizes and size types.
                    if (bodySimplePolygonStyle.TextureParam == null)
                    {
                        bodySimplePolygonStyle.TextureParam = new GSOTextureParam();
                    }

                    // Tag holds the chosen file's path. When no file has been picked, Tag is null
                    // and so is TexturePath.
                    bodySimplePolygonStyle.TextureParam.TexturePath = this.pictureBodyFillImgEdit.Tag?.ToString();
                    // If either box does not parse, for example while it is empty, the whole
                    // refresh ends here. Nothing for the top face is written and the globe is not
                    // redrawn until a later change parses.
                    if (!double.TryParse(this.txtBodyHorizentalRepeatCount.Text, out double bodyX) ||
                        !double.TryParse(this.txtBodyVerticalRepeatCount.Text, out double bodyY))
                        return;
                    // Narrowed to float. A count of 3 or a length of 2.5 is stored exactly, while
                    // a length like 0.1 becomes the nearest float.
                    bodySimplePolygonStyle.TextureParam.USize = (float)bodyX;
                    bodySimplePolygonStyle.TextureParam.VSize = (float)bodyY;
                    // A single size type is applied to both axes, so the U and V units never
                    // differ.
                    bodySimplePolygonStyle.TextureParam.USizeType = this.bodyTextureSizeType;
                    bodySimplePolygonStyle.TextureParam.VSizeType = this.bodyTextureSizeType;
                }
                else
                {
                    // UsingTexture and TextureParam are changed together, so a later load sees no
                    // texture on this part.
                    bodySimplePolygonStyle.UsingTexture = false;
                    // Clearing TextureParam is what makes the texture checkbox load unticked next
                    // time.
                    bodySimplePolygonStyle.TextureParam = null;
                }

                this.m_Geometry.ExtrudeStyle.TailPartVisible = true;
                GSOSimplePolygonStyle3D tailSimplePolygonStyle = this.m_Geometry.ExtrudeStyle.TailStyle as GSOSimplePolygonStyle3D;
                // A TailStyle that is missing or of another type is replaced here with a new,
                // empty polygon style.
                if (tailSimplePolygonStyle == null)
                {
                    tailSimplePolygonStyle = new GSOSimplePolygonStyle3D();
                    this.m_Geometry.ExtrudeStyle.TailStyle = tailSimplePolygonStyle;
                }
                // The same face colour as the sides, read once at the start of this branch.
                tailSimplePolygonStyle.FillColor = faceColor;
                tailSimplePolygonStyle.OutLineVisible = this.checkTailLineVisible.Checked;
                if (tailSimplePolygonStyle.OutLineVisible)
                {
                    if (tailSimplePolygonStyle.OutlineStyle == null)
                    {
                        tailSimplePolygonStyle.OutlineStyle = new GSOSimpleLineStyle3D();
                    }
                    GSOSimpleLineStyle3D _gSOSimpleLineStyle = tailSimplePolygonStyle.OutlineStyle as GSOSimpleLineStyle3D;
                    _gSOSimpleLineStyle.LineColor = this.colorTailOutlinePickEdit.EditValue;
                    _gSOSimpleLineStyle.LineWidth = Convert.ToDouble(this.spinTailOutlineWidthEdit.Value);
                    _gSOSimpleLineStyle.LineType = ((string)this.cbxTailOutlineType.EditValue).ToLineType();
                }
                // The top face follows the same rules as the sides above: its own texture, size
                // type and repeat boxes.
                if (this.checkUseTailTexture.Checked)
                {
                    tailSimplePolygonStyle.UsingTexture = true;
                    if (tailSimplePolygonStyle.TextureParam == null)
                    {
                        tailSimplePolygonStyle.TextureParam = new GSOTextureParam();
                    }
                    tailSimplePolygonStyle.TextureParam.TexturePath = this.pictureTailFillImgEdit.Tag?.ToString();
                    // An unparsable top box ends the refresh after the sides are already written,
                    // and again skips the redraw.
                    if (!double.TryParse(this.txtTailHorizentalRepeatCount.Text, out double tailX) ||
                        !double.TryParse(this.txtTailVerticalRepeatCount.Text, out double tailY))
                        return;
                    tailSimplePolygonStyle.TextureParam.USize = (float)tailX;
                    tailSimplePolygonStyle.TextureParam.VSize = (float)tailY;
                    tailSimplePolygonStyle.TextureParam.USizeType = this.tailTextureSizeType;
                    tailSimplePolygonStyle.TextureParam.VSizeType = this.tailTextureSizeType;
                }
                else
                {
                    tailSimplePolygonStyle.UsingTexture = false;
                    tailSimplePolygonStyle.TextureParam = null;
                }
            }
            else
            {
                // With extrusion off and no ExtrudeStyle yet, nothing is created. Only the globe
                // is redrawn.
                if (this.m_Geometry.ExtrudeStyle != null)
                {
                    m_Geometry.ExtrudeStyle.BodyPartVisible = false;
                    m_Geometry.ExtrudeStyle.TailPartVisible = false;
                }
            }

            // The globe is redrawn so the change shows at once.
            m_GlobeControl.Refresh();
        }

        //拉伸模式
        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // cbxStretchMode also raises EditValueChanged, which is wired to StyleSettingChanged,
            // so one mode change applies the style twice with the same values.
            if (!m_isLoaded)
            {
                //未加载完，不再继续执行
                return;
            }
            RefreshStyleSetting();
        }

        /// <summary>
        /// A tick also arrives from InitControlValue during load. In that case only the enable
        /// states change, because StyleSettingChanged is still guarded.
        /// </summary>
        private void checkUseExtrude_CheckedChanged(object sender, EventArgs e)
        {
            // This acts only when the polygon is not ground-clamped. Otherwise the dependent
            // groups stay disabled whatever the checkbox says.
            if (this.groupVisibleSettings.Enabled)
            {
                // Unticking disables the same five controls that InitControlValue disables when it
                // loads extrusion as off.
                this.groupOutlineStyle.Enabled = this.checkUseExtrude.Checked;
                this.groupTextureMapSettings.Enabled = this.checkUseExtrude.Checked;
                this.colorFillPickEdit.Enabled = this.checkUseExtrude.Checked;
                this.cbxStretchMode.Enabled = this.checkUseExtrude.Checked;
                // The height editor is enabled here even for extrudeToGround. RefreshStyleSetting
                // then disables it again once loading has finished.
                this.spinExtrudeValueEdit.Enabled = this.checkUseExtrude.Checked;
                // The call goes through StyleSettingChanged, so it does nothing until loading has
                // finished.
                StyleSettingChanged(null, null);
            }
        }

        /// <summary>
        /// Fires during InitControlValue too, which is how the loaded texture state enables these
        /// editors.
        /// </summary>
        private void checkUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            // Texture editing is enabled only while a custom texture is ticked. The style is then
            // rewritten so TextureParam is created or cleared.
            this.pictureBodyFillImgEdit.Enabled = this.checkUseBodyTexture.Checked;
            this.cbxBodyFillMode.Enabled = this.checkUseBodyTexture.Checked;
            this.panelBodyRepeatControl.Enabled = this.checkUseBodyTexture.Checked;
            // Before loading finishes, this call changes nothing in the style.
            StyleSettingChanged(null, null);
        }

        private void checkUseTailTexture_CheckedChanged(object sender, EventArgs e)
        {
            this.pictureTailFillImgEdit.Enabled = this.checkUseTailTexture.Checked;
            this.cbxTailFillMode.Enabled = this.checkUseTailTexture.Checked;
            this.panelTailRepeatControl.Enabled = this.checkUseTailTexture.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// The top line editors are switched with this checkbox in the same way as the side ones
        /// are below.
        /// </summary>
        private void checkTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Line editors follow their visibility checkbox. While hidden, RefreshStyleSetting
            // leaves those line settings untouched.
            this.colorTailOutlinePickEdit.Enabled = this.checkTailLineVisible.Checked;
            this.cbxTailOutlineType.Enabled = this.checkTailLineVisible.Checked;
            this.spinTailOutlineWidthEdit.Enabled = this.checkTailLineVisible.Checked;
            // Once loaded, this writes OutLineVisible for the top at once. The line settings
            // follow only while it is visible.
            StyleSettingChanged(null,null);
        }

        private void checkBodyLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the top-line handler above for the side outline editors.
            this.colorBodyOutlinePickEdit.Enabled = this.checkBodyLineVisible.Checked;
            this.cbxBodyOutlineType.Enabled = this.checkBodyLineVisible.Checked;
            this.spinBodyOutlineWidthEdit.Enabled = this.checkBodyLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        //侧边方向贴图设置
        private void pictureBodyFillImgEdit_Click(object sender, EventArgs e)
        {
            // The dialog opens in a texture subfolder of the configured resources directory and
            // lists only PNG, JPEG and GIF files.
            OpenFileDialog openDia = new OpenFileDialog();
            openDia.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            openDia.Filter = "(图片)|*.png;*.jpg;*.jpeg;*.gif";
            if (openDia.ShowDialog() == DialogResult.OK)
            {
                // The file is read into memory rather than opened with Image.FromFile, which keeps
                // the image file open.
                // The stream is kept open for the image's lifetime, as GDI+ may read from it later.
                MemoryStream ms = new MemoryStream(File.ReadAllBytes(openDia.FileName));
                this.pictureBodyFillImgEdit.Image = Image.FromStream(ms);
                // The path stored in Tag becomes TexturePath on the next refresh.
                this.pictureBodyFillImgEdit.Tag = openDia.FileName;

                // The new path reaches TexturePath only while extrusion and the side texture are
                // both ticked. The picker is disabled otherwise, so it cannot be clicked.
                StyleSettingChanged(null, null);
            }

            // This redraw runs even when the dialog is cancelled.
            this.m_GlobeControl.Refresh();
        }

        /// <summary>
        /// Same sequence as the side picker, applied to the top face's picker and TextureParam.
        /// </summary>
        private void pictureTailFillImgEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDia = new OpenFileDialog();
            openDia.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            openDia.Filter = "(图片)|*.png;*.jpg;*.jpeg;*.gif";
            if (openDia.ShowDialog() == DialogResult.OK)
            {
                MemoryStream ms = new MemoryStream(File.ReadAllBytes(openDia.FileName));
                this.pictureTailFillImgEdit.Image = Image.FromStream(ms);

                this.pictureTailFillImgEdit.Tag = openDia.FileName;
                // As on the side, the path is written only while extrusion and the top texture are
                // both ticked.
                StyleSettingChanged(null, null);
            }

            this.m_GlobeControl.Refresh();
        }

        #region 纹理模式设置

        /// <summary>
        /// 纹理样式改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxBodyFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This guard also matters during load. InitControlValue sets the fill-mode combo,
            // which raises this event. Without the guard, the branches below would replace the
            // loaded repeat counts or lengths with the defaults 1 or 2.
            if (!m_isLoaded)
            {
                //未加载完，不再继续执行
                return;
            }

            ComboBoxEdit comboBox = this.cbxBodyFillMode;
            // Each mode resets both boxes and the size type. 拉伸 gives Relative 1 × 1, so the
            // texture is stretched once over the face. 平铺 gives Real 2 × 2, a tile two metres on
            // each side. 填充 gives Relative 2 × 2, which repeats the texture twice each way.
            // Setting Text raises EditValueChanged, and that runs RefreshStyleSetting with the
            // size type from before this change. The call at the end then writes a consistent
            // state.
            if (((string)comboBox.EditValue).Equals("拉伸"))
            {
                // The repeat boxes are hidden but still hold 1 and 1, and RefreshStyleSetting
                // reads those values.
                this.panelBodyRepeatControl.Visible = false;
                // The combo text is read as a string. Its editor is read-only, so the value is
                // always one of the three items.
                this.txtBodyHorizentalRepeatCount.Text = "1";
                this.txtBodyVerticalRepeatCount.Text = "1";
                this.bodyTextureSizeType = EnumTexSizeType.Relative;
                // The masks return to integers because 平铺 or a loaded Real texture may have
                // switched them to "f".
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if (((string)comboBox.EditValue).Equals("平铺"))
            {
                this.panelBodyRepeatControl.Visible = true;
                this.labelBodyFillUnit.Visible = true;
                this.labelBodyFill.Text = "贴图长度";
                this.txtBodyHorizentalRepeatCount.Text = "2";
                this.txtBodyVerticalRepeatCount.Text = "2";
                // From now on, the refresh writes Real for both U and V, so the boxes are read as
                // metres.
                this.bodyTextureSizeType = EnumTexSizeType.Real;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (((string)comboBox.EditValue).Equals("填充"))
            {
                this.panelBodyRepeatControl.Visible = true;
                this.labelBodyFillUnit.Visible = false;
                this.labelBodyFill.Text = "横纵次数";
                this.txtBodyHorizentalRepeatCount.Text = "2";
                this.txtBodyVerticalRepeatCount.Text = "2";
                // Relative again, so the boxes are read as repeat counts.
                this.bodyTextureSizeType = EnumTexSizeType.Relative;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            // This final refresh runs with the size type already updated, so the stored U, V and
            // size types agree.
            RefreshStyleSetting();
        }

        /// <summary>
        /// Uses the same rules and values as cbxBodyFillMode_SelectedIndexChanged, applied to the
        /// top face's controls and to tailTextureSizeType.
        /// </summary>
        private void cbxTailFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
            {
                //未加载完，不再继续执行
                return;
            }

            ComboBoxEdit comboBox = this.cbxTailFillMode;
            if (((string)comboBox.EditValue).Equals("拉伸"))
            {
                this.panelTailRepeatControl.Visible = false;
                this.txtTailHorizentalRepeatCount.Text = "1";
                this.txtTailVerticalRepeatCount.Text = "1";
                this.tailTextureSizeType = EnumTexSizeType.Relative;
                txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if (((string)comboBox.EditValue).Equals("平铺"))
            {
                this.panelTailRepeatControl.Visible = true;
                this.labelTailFillUnit.Visible = true;
                this.labelTailFill.Text = "贴图长度";
                this.txtTailHorizentalRepeatCount.Text = "2";
                this.txtTailVerticalRepeatCount.Text = "2";
                this.tailTextureSizeType = EnumTexSizeType.Real;
                txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (((string)comboBox.EditValue).Equals("填充"))
            {
                this.panelTailRepeatControl.Visible = true;
                this.labelTailFillUnit.Visible = false;
                this.labelTailFill.Text = "横纵次数";
                this.txtTailHorizentalRepeatCount.Text = "2";
                this.txtTailVerticalRepeatCount.Text = "2";
                this.tailTextureSizeType = EnumTexSizeType.Relative;
                txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            // As for the sides, this last write leaves the top's sizes and size type consistent.
            RefreshStyleSetting();
        }
        #endregion


        #region InitComponent
        /// <summary>
        /// The error provider is created with this container, so Dispose releases it through
        /// components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        /// <summary>
        /// Its Enabled state records whether the polygon can be extruded.
        /// checkUseExtrude_CheckedChanged reads it before touching any other group.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupVisibleSettings;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        /// <summary>
        /// The extrusion height. Its "f" mask allows fractional values, and a label beside it gives
        /// the unit as metres.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinExtrudeValueEdit;
        /// <summary>
        /// Holds one of three fixed texts. ToExtrudeType and ToDescription convert between those
        /// texts and EnumExtrudeType.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbxStretchMode;
        private DevExpress.XtraEditors.SpinEdit spinBodyOutlineWidthEdit;
        /// <summary>
        /// A single colour that RefreshStyleSetting writes to both the side and the top styles.
        /// </summary>
        private DalnoLin.Feature.UserControl.CustomColorPickControl colorFillPickEdit;
        private DalnoLin.Feature.UserControl.CustomColorPickControl colorBodyOutlinePickEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxBodyOutlineType;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// Holds the outline editors for both parts: the top line in its upper half and the side
        /// outline in its lower half.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupOutlineStyle;
        private DevExpress.XtraEditors.CheckEdit checkBodyLineVisible;
        private DevExpress.XtraEditors.CheckEdit checkTailLineVisible;
        private DevExpress.XtraEditors.SpinEdit spinTailOutlineWidthEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxTailOutlineType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DalnoLin.Feature.UserControl.CustomColorPickControl colorTailOutlinePickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        /// <summary>
        /// Starts disabled in the designer. The load handler or the extrusion checkbox enables it.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupTextureMapSettings;
        /// <summary>
        /// Starts hidden. The fill-mode code shows it only for 平铺 and 填充.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelBodyRepeatControl;
        /// <summary>
        /// Holds either a repeat count or a length in metres, depending on the fill mode.
        /// labelBodyFill and labelBodyFillUnit change with it.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtBodyHorizentalRepeatCount;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelBodyFill;
        private DevExpress.XtraEditors.TextEdit txtBodyVerticalRepeatCount;
        /// <summary>
        /// Its Tag holds the path of the texture on show, and RefreshStyleSetting copies that path
        /// into TextureParam.
        /// </summary>
        private DevExpress.XtraEditors.PictureEdit pictureBodyFillImgEdit;
        private DevExpress.XtraEditors.CheckEdit checkUseBodyTexture;
        private DevExpress.XtraEditors.ComboBoxEdit cbxBodyFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        /// <summary>
        /// The top face's repeat panel, shown and hidden by the same rules as the side one.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelTailRepeatControl;
        private DevExpress.XtraEditors.TextEdit txtTailHorizentalRepeatCount;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelTailFill;
        private DevExpress.XtraEditors.TextEdit txtTailVerticalRepeatCount;
        /// <summary>
        /// Like the side picker, its Tag carries the top texture's path.
        /// </summary>
        private DevExpress.XtraEditors.PictureEdit pictureTailFillImgEdit;
        private DevExpress.XtraEditors.CheckEdit checkUseTailTexture;
        private DevExpress.XtraEditors.ComboBoxEdit cbxTailFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        /// <summary>
        /// Starts disabled and hidden. The load handler shows it only for a ground-clamped polygon.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelToolTip;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        /// <summary>
        /// Its CheckedChanged handler is the only place, after load, where the dependent groups are
        /// switched.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkUseExtrude;
        /// <summary>
        /// Made visible only in the 平铺 mode, when the boxes hold lengths.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelTailFillUnit;
        private DevExpress.XtraEditors.LabelControl labelBodyFillUnit;

        /// <summary>
        /// Lays out three stacked groups: the extrusion parameters at the top, the texture group
        /// beneath them, and the line group at the bottom. The fill-mode combos and the three
        /// checkboxes get their own handlers, while most other editors are wired to
        /// StyleSettingChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.groupVisibleSettings = new DevExpress.XtraEditors.GroupControl();
            this.panelToolTip = new DevExpress.XtraEditors.PanelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.checkUseExtrude = new DevExpress.XtraEditors.CheckEdit();
            this.colorFillPickEdit = new DalnoLin.Feature.UserControl.CustomColorPickControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spinExtrudeValueEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.cbxStretchMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupOutlineStyle = new DevExpress.XtraEditors.GroupControl();
            this.spinBodyOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.checkBodyLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.checkTailLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.colorBodyOutlinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickControl();
            this.spinTailOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxBodyOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbxTailOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.colorTailOutlinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.groupTextureMapSettings = new DevExpress.XtraEditors.GroupControl();
            this.panelTailRepeatControl = new DevExpress.XtraEditors.PanelControl();
            this.labelTailFillUnit = new DevExpress.XtraEditors.LabelControl();
            this.txtTailHorizentalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelTailFill = new DevExpress.XtraEditors.LabelControl();
            this.txtTailVerticalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.pictureTailFillImgEdit = new DevExpress.XtraEditors.PictureEdit();
            this.checkUseTailTexture = new DevExpress.XtraEditors.CheckEdit();
            this.cbxTailFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).BeginInit();
            this.groupVisibleSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToolTip)).BeginInit();
            this.panelToolTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseExtrude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelTailRepeatControl)).BeginInit();
            this.panelTailRepeatControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTailHorizentalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTailVerticalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTailFillImgEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseTailTexture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTailFillMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBodyRepeatControl)).BeginInit();
            this.panelBodyRepeatControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyHorizentalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyVerticalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBodyFillImgEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyFillMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // groupVisibleSettings
            // 
            this.groupVisibleSettings.AutoSize = true;
            this.groupVisibleSettings.Controls.Add(this.panelToolTip);
            this.groupVisibleSettings.Controls.Add(this.checkUseExtrude);
            this.groupVisibleSettings.Controls.Add(this.colorFillPickEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl4);
            this.groupVisibleSettings.Controls.Add(this.spinExtrudeValueEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl19);
            this.groupVisibleSettings.Controls.Add(this.labelControl9);
            this.groupVisibleSettings.Controls.Add(this.labelControl18);
            this.groupVisibleSettings.Controls.Add(this.cbxStretchMode);
            this.groupVisibleSettings.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupVisibleSettings.Location = new System.Drawing.Point(0, 0);
            this.groupVisibleSettings.Name = "groupVisibleSettings";
            this.groupVisibleSettings.Size = new System.Drawing.Size(503, 109);
            this.groupVisibleSettings.TabIndex = 1;
            this.groupVisibleSettings.Text = "拉伸参数";
            // 
            // panelToolTip
            // 
            this.panelToolTip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToolTip.Controls.Add(this.labelControl17);
            this.panelToolTip.Controls.Add(this.pictureEdit1);
            this.panelToolTip.Enabled = false;
            this.panelToolTip.Location = new System.Drawing.Point(6, 85);
            this.panelToolTip.Name = "panelToolTip";
            this.panelToolTip.Size = new System.Drawing.Size(494, 21);
            this.panelToolTip.TabIndex = 72;
            this.panelToolTip.Visible = false;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(20, 2);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(312, 14);
            this.labelControl17.TabIndex = 68;
            this.labelControl17.Text = "请在空间信息中调整高度模式为非依附模型，再启用拉伸。";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::DalnoLin.Feature.Properties.Resources.help_circle;
            this.pictureEdit1.Location = new System.Drawing.Point(3, 3);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 69;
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
            0,
            0,
            0,
            0});
            this.spinExtrudeValueEdit.Location = new System.Drawing.Point(334, 55);
            this.spinExtrudeValueEdit.Name = "spinExtrudeValueEdit";
            this.spinExtrudeValueEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinExtrudeValueEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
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
            this.labelControl19.Location = new System.Drawing.Point(478, 59);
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
            "拉伸到固定高度",
            "拉伸到地表"});
            this.cbxStretchMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxStretchMode.Size = new System.Drawing.Size(154, 20);
            this.cbxStretchMode.TabIndex = 28;
            this.cbxStretchMode.SelectedIndexChanged += new System.EventHandler(this.cbxStretchMode_SelectedIndexChanged);
            this.cbxStretchMode.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(264, 131);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(64, 14);
            this.labelControl7.TabIndex = 34;
            this.labelControl7.Text = "轮廓线线宽:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(16, 131);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(72, 14);
            this.labelControl6.TabIndex = 33;
            this.labelControl6.Text = "轮廓线类型：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(264, 99);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(64, 14);
            this.labelControl3.TabIndex = 32;
            this.labelControl3.Text = "轮廓线颜色:";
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
            this.groupOutlineStyle.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupOutlineStyle.Location = new System.Drawing.Point(0, 346);
            this.groupOutlineStyle.Name = "groupOutlineStyle";
            this.groupOutlineStyle.Size = new System.Drawing.Size(502, 155);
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
            this.spinBodyOutlineWidthEdit.Location = new System.Drawing.Point(335, 127);
            this.spinBodyOutlineWidthEdit.Name = "spinBodyOutlineWidthEdit";
            this.spinBodyOutlineWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinBodyOutlineWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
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
            this.spinBodyOutlineWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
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
            this.colorBodyOutlinePickEdit.Location = new System.Drawing.Point(335, 95);
            this.colorBodyOutlinePickEdit.Name = "colorBodyOutlinePickEdit";
            this.colorBodyOutlinePickEdit.Size = new System.Drawing.Size(158, 24);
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
            this.spinTailOutlineWidthEdit.Location = new System.Drawing.Point(335, 55);
            this.spinTailOutlineWidthEdit.Name = "spinTailOutlineWidthEdit";
            this.spinTailOutlineWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinTailOutlineWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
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
            this.spinTailOutlineWidthEdit.Properties.MinValue = new decimal(new int[] {
            1,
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
            this.cbxBodyOutlineType.Location = new System.Drawing.Point(100, 125);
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
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 59);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 33;
            this.labelControl1.Text = "顶线类型：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(276, 27);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 32;
            this.labelControl5.Text = "顶线颜色:";
            // 
            // colorTailOutlinePickEdit
            // 
            this.colorTailOutlinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorTailOutlinePickEdit.Location = new System.Drawing.Point(335, 23);
            this.colorTailOutlinePickEdit.Name = "colorTailOutlinePickEdit";
            this.colorTailOutlinePickEdit.Size = new System.Drawing.Size(158, 24);
            this.colorTailOutlinePickEdit.TabIndex = 36;
            this.colorTailOutlinePickEdit.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(276, 59);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(52, 14);
            this.labelControl11.TabIndex = 34;
            this.labelControl11.Text = "顶线线宽:";
            // 
            // groupTextureMapSettings
            // 
            this.groupTextureMapSettings.CaptionImageOptions.Location = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.groupTextureMapSettings.Controls.Add(this.panelTailRepeatControl);
            this.groupTextureMapSettings.Controls.Add(this.pictureTailFillImgEdit);
            this.groupTextureMapSettings.Controls.Add(this.checkUseTailTexture);
            this.groupTextureMapSettings.Controls.Add(this.cbxTailFillMode);
            this.groupTextureMapSettings.Controls.Add(this.labelControl10);
            this.groupTextureMapSettings.Controls.Add(this.labelControl16);
            this.groupTextureMapSettings.Controls.Add(this.panelBodyRepeatControl);
            this.groupTextureMapSettings.Controls.Add(this.pictureBodyFillImgEdit);
            this.groupTextureMapSettings.Controls.Add(this.checkUseBodyTexture);
            this.groupTextureMapSettings.Controls.Add(this.cbxBodyFillMode);
            this.groupTextureMapSettings.Controls.Add(this.labelControl14);
            this.groupTextureMapSettings.Controls.Add(this.labelControl15);
            this.groupTextureMapSettings.Enabled = false;
            this.groupTextureMapSettings.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupTextureMapSettings.Location = new System.Drawing.Point(0, 114);
            this.groupTextureMapSettings.Name = "groupTextureMapSettings";
            this.groupTextureMapSettings.Size = new System.Drawing.Size(504, 227);
            this.groupTextureMapSettings.TabIndex = 7;
            this.groupTextureMapSettings.Text = "体样式";
            // 
            // panelTailRepeatControl
            // 
            this.panelTailRepeatControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTailRepeatControl.Controls.Add(this.labelTailFillUnit);
            this.panelTailRepeatControl.Controls.Add(this.txtTailHorizentalRepeatCount);
            this.panelTailRepeatControl.Controls.Add(this.labelControl2);
            this.panelTailRepeatControl.Controls.Add(this.labelTailFill);
            this.panelTailRepeatControl.Controls.Add(this.txtTailVerticalRepeatCount);
            this.panelTailRepeatControl.Location = new System.Drawing.Point(11, 182);
            this.panelTailRepeatControl.Name = "panelTailRepeatControl";
            this.panelTailRepeatControl.Size = new System.Drawing.Size(256, 31);
            this.panelTailRepeatControl.TabIndex = 73;
            this.panelTailRepeatControl.Visible = false;
            // 
            // labelTailFillUnit
            // 
            this.labelTailFillUnit.Location = new System.Drawing.Point(235, 10);
            this.labelTailFillUnit.Name = "labelTailFillUnit";
            this.labelTailFillUnit.Size = new System.Drawing.Size(12, 14);
            this.labelTailFillUnit.TabIndex = 68;
            this.labelTailFillUnit.Text = "米";
            // 
            // txtTailHorizentalRepeatCount
            // 
            this.txtTailHorizentalRepeatCount.EditValue = "1";
            this.txtTailHorizentalRepeatCount.Location = new System.Drawing.Point(75, 6);
            this.txtTailHorizentalRepeatCount.Name = "txtTailHorizentalRepeatCount";
            this.txtTailHorizentalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtTailHorizentalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtTailHorizentalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtTailHorizentalRepeatCount.TabIndex = 64;
            this.txtTailHorizentalRepeatCount.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(149, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(7, 14);
            this.labelControl2.TabIndex = 66;
            this.labelControl2.Text = "*";
            // 
            // labelTailFill
            // 
            this.labelTailFill.Location = new System.Drawing.Point(7, 10);
            this.labelTailFill.Name = "labelTailFill";
            this.labelTailFill.Size = new System.Drawing.Size(60, 14);
            this.labelTailFill.TabIndex = 63;
            this.labelTailFill.Text = "横纵次数：";
            // 
            // txtTailVerticalRepeatCount
            // 
            this.txtTailVerticalRepeatCount.EditValue = "1";
            this.txtTailVerticalRepeatCount.Location = new System.Drawing.Point(159, 6);
            this.txtTailVerticalRepeatCount.Name = "txtTailVerticalRepeatCount";
            this.txtTailVerticalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtTailVerticalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTailVerticalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtTailVerticalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtTailVerticalRepeatCount.TabIndex = 65;
            this.txtTailVerticalRepeatCount.EditValueChanged += new System.EventHandler(this.StyleSettingChanged);
            // 
            // pictureTailFillImgEdit
            // 
            this.pictureTailFillImgEdit.EditValue = global::DalnoLin.Feature.Properties.Resources.PolygonDefault;
            this.pictureTailFillImgEdit.Enabled = false;
            this.pictureTailFillImgEdit.Location = new System.Drawing.Point(333, 161);
            this.pictureTailFillImgEdit.Name = "pictureTailFillImgEdit";
            this.pictureTailFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureTailFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureTailFillImgEdit.Size = new System.Drawing.Size(141, 54);
            this.pictureTailFillImgEdit.TabIndex = 72;
            this.pictureTailFillImgEdit.Click += new System.EventHandler(this.pictureTailFillImgEdit_Click);
            // 
            // checkUseTailTexture
            // 
            this.checkUseTailTexture.Location = new System.Drawing.Point(16, 131);
            this.checkUseTailTexture.Name = "checkUseTailTexture";
            this.checkUseTailTexture.Properties.Caption = "自定义顶面纹理";
            this.checkUseTailTexture.Size = new System.Drawing.Size(118, 20);
            this.checkUseTailTexture.TabIndex = 71;
            this.checkUseTailTexture.CheckedChanged += new System.EventHandler(this.checkUseTailTexture_CheckedChanged);
            // 
            // cbxTailFillMode
            // 
            this.cbxTailFillMode.EditValue = "拉伸";
            this.cbxTailFillMode.Enabled = false;
            this.cbxTailFillMode.Location = new System.Drawing.Point(86, 159);
            this.cbxTailFillMode.Name = "cbxTailFillMode";
            this.cbxTailFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTailFillMode.Properties.Items.AddRange(new object[] {
            "拉伸",
            "平铺",
            "填充"});
            this.cbxTailFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxTailFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxTailFillMode.TabIndex = 70;
            this.cbxTailFillMode.SelectedIndexChanged += new System.EventHandler(this.cbxTailFillMode_SelectedIndexChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(264, 163);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 14);
            this.labelControl10.TabIndex = 69;
            this.labelControl10.Text = "纹理贴图：";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(16, 163);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 68;
            this.labelControl16.Text = "填充类型：";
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
            this.panelBodyRepeatControl.Size = new System.Drawing.Size(256, 31);
            this.panelBodyRepeatControl.TabIndex = 67;
            this.panelBodyRepeatControl.Visible = false;
            // 
            // labelBodyFillUnit
            // 
            this.labelBodyFillUnit.Location = new System.Drawing.Point(235, 9);
            this.labelBodyFillUnit.Name = "labelBodyFillUnit";
            this.labelBodyFillUnit.Size = new System.Drawing.Size(12, 14);
            this.labelBodyFillUnit.TabIndex = 68;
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
            this.labelControl12.Location = new System.Drawing.Point(149, 10);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(7, 14);
            this.labelControl12.TabIndex = 66;
            this.labelControl12.Text = "*";
            // 
            // labelBodyFill
            // 
            this.labelBodyFill.Location = new System.Drawing.Point(7, 10);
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
            this.pictureBodyFillImgEdit.EditValue = global::DalnoLin.Feature.Properties.Resources.PolygonDefault;
            this.pictureBodyFillImgEdit.Enabled = false;
            this.pictureBodyFillImgEdit.Location = new System.Drawing.Point(333, 57);
            this.pictureBodyFillImgEdit.Name = "pictureBodyFillImgEdit";
            this.pictureBodyFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureBodyFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureBodyFillImgEdit.Size = new System.Drawing.Size(141, 54);
            this.pictureBodyFillImgEdit.TabIndex = 26;
            this.pictureBodyFillImgEdit.Click += new System.EventHandler(this.pictureBodyFillImgEdit_Click);
            // 
            // checkUseBodyTexture
            // 
            this.checkUseBodyTexture.Location = new System.Drawing.Point(16, 27);
            this.checkUseBodyTexture.Name = "checkUseBodyTexture";
            this.checkUseBodyTexture.Properties.Caption = "自定义侧面纹理";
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
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(16, 59);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(60, 14);
            this.labelControl15.TabIndex = 10;
            this.labelControl15.Text = "填充类型：";
            // 
            // CtrlPolygonStretchStylePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupOutlineStyle);
            this.Controls.Add(this.groupTextureMapSettings);
            this.Controls.Add(this.groupVisibleSettings);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlPolygonStretchStylePage";
            this.Size = new System.Drawing.Size(508, 505);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVisibleSettings)).EndInit();
            this.groupVisibleSettings.ResumeLayout(false);
            this.groupVisibleSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToolTip)).EndInit();
            this.panelToolTip.ResumeLayout(false);
            this.panelToolTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseExtrude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelTailRepeatControl)).EndInit();
            this.panelTailRepeatControl.ResumeLayout(false);
            this.panelTailRepeatControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTailHorizentalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTailVerticalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTailFillImgEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseTailTexture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTailFillMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBodyRepeatControl)).EndInit();
            this.panelBodyRepeatControl.ResumeLayout(false);
            this.panelBodyRepeatControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyHorizentalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBodyVerticalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBodyFillImgEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseBodyTexture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxBodyFillMode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The designer components are disposed here, and then the base class is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent has not run, so the check covers a
            // page that failed during construction.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls, including the DevExpress editors added
            // to this page.
            base.Dispose(disposing);
        }
    }
}
