/*
 * Lets the user edit how a polygon geometry is extruded on the globe: the extrusion mode and
 * height, the side (body) and top (tail) outline lines, the fill color, and optional textures for
 * each face. The constructor takes the geometry from the manager's current feature. On Load,
 * InitControlValue copies the geometry's ExtrudeStyle, or its plain Style when it has no extrusion
 * yet, into the editors. Only after that does m_isLoaded become true. From then on, each editor
 * event goes through StyleSettingChanged or a selection handler into RefreshStyleSetting, which
 * writes every editor value back into the geometry and redraws the globe. The two texture
 * size-type fields carry the fill-mode choice between the combo handlers and RefreshStyleSetting.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DalnoLin.Core;
using DalnoLin.Controls;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using GeoScene.Data;
using GeoScene.Globe;
using DevExpress.XtraEditors.DXErrorProvider;
using GarneVex.CommonTools;
using System.Drawing;
using DalnoLin.Feature.Properties;

namespace DalnoLin.Feature.UserControls
{
    public partial class CtrlStretchPolygonStylePage : UCBase
    {
        /// <summary>
        /// Feature taken from the manager; it is used only to reach its Geometry.
        /// </summary>
        GSOFeature curFeature;
        /// <summary>
        /// The geometry edited in place: InitControlValue reads its Style and ExtrudeStyle, and
        /// RefreshStyleSetting writes into those same objects, so each change takes effect as soon
        /// as the globe redraws.
        /// </summary>
        GSOGeometry m_Geometry;
        private BaseGeometryStyleManager _manager;

        /// <summary>
        /// 侧面纹理贴图的尺寸类型
        /// </summary>
        private EnumTexSizeType bodyTextureSizeType = EnumTexSizeType.COUNT;

        /// <summary>
        /// 顶面纹理贴图的尺寸类型
        /// </summary>
        private EnumTexSizeType tailTextureSizeType = EnumTexSizeType.COUNT;

        #region 构造函数

        /// <summary>
        /// The manager's CurGSOFeature and its Geometry are read at once, so both must exist when
        /// the page is built. A geometry with no style is given the default polygon style, because
        /// the non-extruded branch of InitControlValue reads the plain style without a null check.
        /// </summary>
        public CtrlStretchPolygonStylePage(BaseGeometryStyleManager manager)
        {
            InitializeComponent();
            // Keeps the change handlers inert until Load has filled the editors; otherwise each
            // EditValue set during loading would write half-loaded values back into the geometry.
            m_isLoaded = false;
            _manager = manager;

            curFeature = _manager.CurGSOFeature;
            m_Geometry = curFeature.Geometry;

            if (m_Geometry.Style == null)
            {
                m_Geometry.Style = GlobalParameters.DefaultPolygonStyle;
            }
            // Editor values are filled on Load, not here, so the designer defaults stay visible
            // until the control is first shown.
            this.Load += CtrlStretchPolygonStylePage_Load;
            _manager = manager;
        }

        #endregion 构造函数

        /// <summary>
        /// Looked up through the main form on every access; used only to redraw the globe after the
        /// geometry's style changes.
        /// </summary>
        public GSOGlobeControl m_GlobeControl => GarneVex.Instance.MainForm.GlobeControl;

        private void CtrlStretchPolygonStylePage_Load(object sender, EventArgs e)
        {
            panelToolTip.Visible = false;
            // InitControlValue sets many EditValue and Checked properties, which raise change
            // events; because m_isLoaded is still false, those events return without touching the
            // geometry.
            InitControlValue();

            // Setting this only after InitControlValue means the first write-back happens on the
            // first real user edit.
            m_isLoaded = true;
        }

        public override void Build()
        {
        }

        #region 控制控件初始化

        /// <summary>
        /// 控制控件初始化
        /// </summary>
        private void InitControlValue()
        {
            // The plain style is used only when the geometry has no ExtrudeStyle, that is, when it
            // has not been extruded yet.
            var normalStyle = m_Geometry.Style as GSOSimplePolygonStyle3D;
            var extrudeStyle = m_Geometry.ExtrudeStyle;
            if (extrudeStyle != null)
            {
                // A face style of any other type becomes null through the as-cast, and the code
                // below then falls back to the geometry's plain style for that face.
                var bodyStyle = (extrudeStyle.BodyStyle as GSOSimplePolygonStyle3D);
                var tailStyle = (extrudeStyle.TailStyle as GSOSimplePolygonStyle3D);

                // ExtrudeValue is a double and the spin editor takes a decimal, so it is cast; the
                // mode combo is matched by the enum's description text.
                spinExtrudeValueEdit.Value = (decimal)extrudeStyle.ExtrudeValue;  //1. 拉伸高度
                cbxStretchMode.EditValue = extrudeStyle.ExtrudeType.ToDescription();  //2. 拉伸模式

                // The fallback makes the body editors show the plain style's values when the
                // extrusion has no usable side style.
                if (bodyStyle == null)
                {
                    bodyStyle = m_Geometry.Style as GSOSimplePolygonStyle3D;
                }

                //3. 侧面样式-填充颜色
                colorFillPickEdit.EditValue = bodyStyle.FillColor;
                //5. 侧面样式-轮廓色
                colorBodyOutlinePickEdit.EditValue = (bodyStyle.OutlineStyle as GSOSimpleLineStyle3D).LineColor;
                //6. 侧面样式-轮廓类型
                cbxBodyOutlineType.EditValue = ((bodyStyle.OutlineStyle as GSOSimpleLineStyle3D).LineType).ToDescription();
                //7. 侧面样式-轮廓线宽度
                spinBodyOutlineWidthEdit.EditValue = (double)(bodyStyle.OutlineStyle as GSOSimpleLineStyle3D).LineWidth;
                //8. 侧面样式-是否显示轮廓线
                checkBodyLineVisible.Checked = bodyStyle.OutLineVisible;

                // Same fallback for the top face, so the tail editors show the plain style when
                // the extrusion has no usable top style.
                if (tailStyle == null)
                {
                    tailStyle = m_Geometry.Style as GSOSimplePolygonStyle3D;
                }
                //9. 顶面-轮廓线颜色
                colorTailOutlinePickEdit.EditValue = (tailStyle.OutlineStyle as GSOSimpleLineStyle3D).LineColor;
                //10. 顶面-轮廓类型
                cbxTailOutlineType.EditValue = ((tailStyle.OutlineStyle as GSOSimpleLineStyle3D).LineType).ToDescription();
                //11. 顶面-轮廓线宽度
                spinTailOutlineWidthEdit.EditValue = (double)(tailStyle.OutlineStyle as GSOSimpleLineStyle3D).LineWidth;
                //12. 顶面-是否显示轮廓线
                checkTailLineVisible.Checked = tailStyle.OutLineVisible;

                // Checking the box raises CheckedChanged, which enables the picture, fill-mode
                // combo and repeat panel; the write-back inside that handler is skipped because
                // m_isLoaded is false.
                checkUseBodyTexture.Checked = (null == bodyStyle.TextureParam) ? false : true;
                if (bodyStyle.TextureParam != null)
                {
                    var param = bodyStyle.TextureParam;
                    // The Tag keeps the file path, because RefreshStyleSetting reads the texture
                    // path from the Tag and not from the image; if the image fails to load, both
                    // the Tag and the picture keep their previous values.
                    var img = ImgHelper.FromFile(param.TexturePath);
                    if (img != null)
                    {
                        pictureBodyFillImgEdit.Image = img;
                        pictureBodyFillImgEdit.Tag = param.TexturePath;
                    }

                    // Reverses what the fill-mode handler writes. COUNT on both axes with a 1x1
                    // size shows 拉伸. COUNT with any other size shows 填充 with the counts, for
                    // example 3 and 2. DISTANCE on both axes shows 平铺 with lengths. Mixed size
                    // types match no branch, so the combo keeps its designer default and the
                    // size-type field stays COUNT.
                    if (param.USizeType == EnumTexSizeType.COUNT && param.VSizeType == EnumTexSizeType.COUNT && param.USize == 1f && param.VSize == 1f)
                    {
                        cbxBodyFillMode.EditValue = "拉伸";
                        bodyTextureSizeType = param.USizeType;
                    }
                    else if (param.USizeType == EnumTexSizeType.COUNT && param.VSizeType == EnumTexSizeType.COUNT)
                    {
                        // Setting EditValue here raises SelectedIndexChanged, but that handler
                        // returns early before loading finishes, so the panel, label and texts
                        // must be set directly in this branch.
                        cbxBodyFillMode.EditValue = "填充";
                        panelBodyRepeatControl.Visible = true;
                        labelBodyFillUnit.Visible = false;
                        labelBodyFill.Text = "横纵次数";
                        txtBodyHorizentalRepeatCount.Text = param.USize.ToString();
                        txtBodyVerticalRepeatCount.Text = param.VSize.ToString();
                        bodyTextureSizeType = param.USizeType;
                    }
                    else if (param.USizeType == EnumTexSizeType.DISTANCE && param.VSizeType == EnumTexSizeType.DISTANCE)
                    {
                        cbxBodyFillMode.EditValue = "平铺";
                        panelBodyRepeatControl.Visible = true;
                        labelBodyFillUnit.Visible = true;
                        labelBodyFill.Text = "贴图长度";
                        txtBodyHorizentalRepeatCount.Text = param.USize.ToString();
                        txtBodyVerticalRepeatCount.Text = param.VSize.ToString();
                        // Lengths may be fractional, for example 2.5 metres, so the mask switches
                        // from whole-number "d" to "f".
                        txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        bodyTextureSizeType = param.USizeType;
                    }
                }

                // The top face follows the same rules as the side face, using its own editors and
                // tailTextureSizeType.
                checkUseTailTexture.Checked = (null == tailStyle.TextureParam) ? false : true;
                if (tailStyle.TextureParam != null)
                {
                    var param = tailStyle.TextureParam;
                    var img = ImgHelper.FromFile(param.TexturePath);
                    if (img != null)
                    {
                        pictureTailFillImgEdit.Image = img;
                        pictureTailFillImgEdit.Tag = param.TexturePath;
                    }

                    // Same three-way classification as the side texture: 1x1 COUNT, any other
                    // COUNT size, or DISTANCE on both axes.
                    if (param.USizeType == EnumTexSizeType.COUNT && param.VSizeType == EnumTexSizeType.COUNT && param.USize == 1f && param.VSize == 1f)
                    {
                        cbxTailFillMode.EditValue = "拉伸";
                        tailTextureSizeType = param.USizeType;
                    }
                    else if (param.USizeType == EnumTexSizeType.COUNT && param.VSizeType == EnumTexSizeType.COUNT)
                    {
                        cbxTailFillMode.EditValue = "填充";
                        panelTailRepeatControl.Visible = true;
                        labelTailFillUnit.Visible = false;
                        labelTailFill.Text = "横纵次数";
                        txtTailHorizentalRepeatCount.Text = param.USize.ToString();
                        txtTailVerticalRepeatCount.Text = param.VSize.ToString();
                        tailTextureSizeType = param.USizeType;
                    }
                    else if (param.USizeType == EnumTexSizeType.DISTANCE && param.VSizeType == EnumTexSizeType.DISTANCE)
                    {
                        cbxTailFillMode.EditValue = "平铺";
                        panelTailRepeatControl.Visible = true;
                        labelTailFillUnit.Visible = true;
                        labelTailFill.Text = "贴图长度";
                        txtTailHorizentalRepeatCount.Text = param.USize.ToString();
                        txtTailVerticalRepeatCount.Text = param.VSize.ToString();
                        txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        tailTextureSizeType = param.USizeType;
                    }
                }

                // The same rule appears in RefreshStyleSetting: in ExtrudeToHeight mode the height
                // editor is disabled; in every other mode it can be edited.
                if (extrudeStyle.ExtrudeType == EnumExtrudeType.ExtrudeToHeight)
                {
                    spinExtrudeValueEdit.Enabled = false;
                }
                else
                {
                    spinExtrudeValueEdit.Enabled = true;
                }
            }
            else
            {
                // With no extrusion, the style groups, fill color, mode and height editors are
                // disabled. The body and tail editors both show the one plain style, so the first
                // edit starts from the geometry's current look.
                this.groupOutlineStyle.Enabled = false;
                this.groupTextureMapSettings.Enabled = false;
                colorFillPickEdit.Enabled = false;
                cbxStretchMode.Enabled = false;
                spinExtrudeValueEdit.Enabled = false;
                colorFillPickEdit.EditValue = normalStyle.FillColor;  //3. 侧面样式-填充颜色
                                                                      //6. 侧面样式-轮廓色
                colorBodyOutlinePickEdit.EditValue = ((normalStyle.OutlineStyle as GSOSimpleLineStyle3D).LineColor);
                //7. 侧面样式-轮廓类型
                cbxBodyOutlineType.EditValue = (((normalStyle.OutlineStyle as GSOSimpleLineStyle3D).LineType).ToDescription());
                //8. 侧面样式-轮廓线宽度
                spinBodyOutlineWidthEdit.EditValue = (double)((normalStyle.OutlineStyle as GSOSimpleLineStyle3D).LineWidth);

                // The top-outline editors copy the same plain outline as the side editors, because
                // a plain polygon has only one outline.
                colorTailOutlinePickEdit.EditValue = ((normalStyle.OutlineStyle as GSOSimpleLineStyle3D).LineColor);
                //顶面-轮廓类型
                cbxTailOutlineType.EditValue = (((normalStyle.OutlineStyle as GSOSimpleLineStyle3D).LineType).ToDescription());
                //顶面-轮廓线宽度
                spinTailOutlineWidthEdit.EditValue = (double)((normalStyle.OutlineStyle as GSOSimpleLineStyle3D).LineWidth);

                // One plain texture fills both faces, so the same image, path, mode and sizes go
                // to the body and the tail editors.
                if (normalStyle.TextureParam != null)
                {
                    var img = ImgHelper.FromFile(normalStyle.TextureParam.TexturePath);
                    if (img != null)
                    {
                        pictureBodyFillImgEdit.Image = img;
                        pictureBodyFillImgEdit.Tag = normalStyle.TextureParam.TexturePath;

                        pictureTailFillImgEdit.Image = img;
                        pictureTailFillImgEdit.Tag = normalStyle.TextureParam.TexturePath;
                    }

                    if (normalStyle.TextureParam.USizeType == EnumTexSizeType.COUNT && normalStyle.TextureParam.VSizeType == EnumTexSizeType.COUNT && normalStyle.TextureParam.USize == 1f && normalStyle.TextureParam.VSize == 1f)
                    {
                        cbxBodyFillMode.EditValue = "拉伸";
                        cbxTailFillMode.EditValue = "拉伸";
                    }
                    else if (normalStyle.TextureParam.USizeType == EnumTexSizeType.COUNT && normalStyle.TextureParam.VSizeType == EnumTexSizeType.COUNT)
                    {
                        cbxBodyFillMode.EditValue = "填充";
                        panelBodyRepeatControl.Visible = true;
                        labelBodyFill.Text = "横纵次数";
                        labelBodyFillUnit.Visible = false;
                        txtBodyHorizentalRepeatCount.Text = normalStyle.TextureParam.USize.ToString();
                        txtBodyVerticalRepeatCount.Text = normalStyle.TextureParam.VSize.ToString();

                        cbxTailFillMode.EditValue = "填充";
                        panelTailRepeatControl.Visible = true;
                        labelTailFill.Text = "横纵次数";
                        labelTailFillUnit.Visible = false;
                        txtTailHorizentalRepeatCount.Text = normalStyle.TextureParam.USize.ToString();
                        txtTailVerticalRepeatCount.Text = normalStyle.TextureParam.VSize.ToString();
                    }
                    else if (normalStyle.TextureParam.USizeType == EnumTexSizeType.DISTANCE && normalStyle.TextureParam.VSizeType == EnumTexSizeType.DISTANCE)
                    {
                        cbxBodyFillMode.EditValue = "平铺";
                        panelBodyRepeatControl.Visible = true;
                        labelBodyFill.Text = "贴图长度";
                        labelBodyFillUnit.Visible = true;
                        txtBodyHorizentalRepeatCount.Text = normalStyle.TextureParam.USize.ToString();
                        txtBodyVerticalRepeatCount.Text = normalStyle.TextureParam.VSize.ToString();
                        txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");

                        cbxTailFillMode.EditValue = "平铺";
                        panelTailRepeatControl.Visible = true;
                        labelTailFill.Text = "贴图长度";
                        labelTailFillUnit.Visible = true;
                        txtTailHorizentalRepeatCount.Text = normalStyle.TextureParam.USize.ToString();
                        txtTailVerticalRepeatCount.Text = normalStyle.TextureParam.VSize.ToString();
                        txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                    }

                    // These checkboxes enable the texture editors through their handlers, but the
                    // editors stay unusable because their whole group was disabled above.
                    checkUseBodyTexture.Checked = true;
                    checkUseTailTexture.Checked = true;
                }
            }
        }

        #endregion 控制控件初始化

        /// <summary>
        /// Shared handler for most editors. The spin editors accept up to 999, but outline widths
        /// above 10 are pulled back to 10 here before the write-back; for example, 15 becomes 10.
        /// </summary>
        private void StyleSettingChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;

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

            RefreshStyleSetting();
        }

        /// <summary>
        /// Rebuilds the extrusion from the current editor values every time, rather than applying
        /// only the field that changed.
        /// </summary>
        private void RefreshStyleSetting()
        {
            //样式设置改变
            Color fillColor = colorFillPickEdit.EditValue;
            // The first edit on a non-extruded geometry creates the extrusion from the global
            // default and starts both faces from the plain style object.
            if (m_Geometry.ExtrudeStyle == null)
            {
                m_Geometry.ExtrudeStyle = GlobalParameters.DefaultStretchPolygonExtrudeStyle;
                var normalStyle = m_Geometry.Style as GSOSimplePolygonStyle3D;
                m_Geometry.ExtrudeStyle.BodyStyle = normalStyle;
                m_Geometry.ExtrudeStyle.TailStyle = normalStyle;
            }
            m_Geometry.ExtrudeStyle.ExtrudeValue = Convert.ToDouble(spinExtrudeValueEdit.Value);
            // The combo text is mapped back to the enum, the reverse of the description lookup in
            // InitControlValue.
            m_Geometry.ExtrudeStyle.ExtrudeType = cbxStretchMode.EditValue.ToString().ToExtrudeType();

            if (m_Geometry.ExtrudeStyle.ExtrudeType == EnumExtrudeType.ExtrudeToHeight)
            {
                spinExtrudeValueEdit.Enabled = false;
            }
            else
            {
                spinExtrudeValueEdit.Enabled = true;
            }
            //由于指定了拉伸高度和类型，所以下面部分（侧面、顶面）的visible属性含义变更，变成是否显示
            //示例：BodyPartVisible = false;表示侧面不显示
            m_Geometry.ExtrudeStyle.BodyPartVisible = true;
            // A null side style is replaced so the writes below always have a target.
            if (m_Geometry.ExtrudeStyle.BodyStyle == null)
            {
                m_Geometry.ExtrudeStyle.BodyStyle = new GSOSimplePolygonStyle3D();
            }
            var bodyStyle = m_Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D;
            bodyStyle.FillColor = fillColor;
            bodyStyle.OutLineVisible = checkBodyLineVisible.Checked;
            // Line color, width and type are written only while the outline is shown; hiding it
            // keeps the previous line settings for when it is shown again.
            if (bodyStyle.OutLineVisible)
            {
                if (bodyStyle.OutlineStyle == null)
                {
                    bodyStyle.OutlineStyle = new GSOSimpleLineStyle3D();
                }
                var lineStyle = bodyStyle.OutlineStyle as GSOSimpleLineStyle3D;
                lineStyle.LineColor = colorBodyOutlinePickEdit.EditValue;
                lineStyle.LineWidth = Convert.ToDouble(spinBodyOutlineWidthEdit.Value);
                lineStyle.LineType = cbxBodyOutlineType.EditValue.ToString().ToLineType();
            }

            if (checkUseBodyTexture.Checked)
            {
                bodyStyle.UsingTexture = true;
                if (bodyStyle.TextureParam == null)
                {
                    bodyStyle.TextureParam = new GSOTextureParam();
                }
                // The path comes from the picture's Tag, which InitControlValue or the click
                // handler set; an untouched Tag gives a null path.
                bodyStyle.TextureParam.TexturePath = pictureBodyFillImgEdit.Tag?.ToString();
                // If either repeat text does not parse as a number, for example when it is empty,
                // the method returns here. The top face, HeadPartVisible, the geometry's Style and
                // the globe redraw are then all skipped for this call.
                if (!double.TryParse(txtBodyHorizentalRepeatCount.Text, out double bodyX) ||
                    !double.TryParse(txtBodyVerticalRepeatCount.Text, out double bodyY))
                    return;
                bodyStyle.TextureParam.USize = (float)bodyX;
                bodyStyle.TextureParam.VSize = (float)bodyY;
                // Both axes use one size type, which the fill-mode handler chose: DISTANCE for 平铺,
                // COUNT for the other two modes.
                bodyStyle.TextureParam.USizeType = bodyTextureSizeType;
                bodyStyle.TextureParam.VSizeType = bodyTextureSizeType;
            }
            else
            {
                // Unchecking removes the texture parameters entirely, so InitControlValue later
                // reads this face as untextured.
                bodyStyle.UsingTexture = false;
                bodyStyle.TextureParam = null;
            }

            // A top style that is not a GSOSimplePolygonStyle3D gives null here; a new style is
            // built in its place and becomes the geometry's plain Style below.
            var tailStyle = m_Geometry.ExtrudeStyle.TailStyle as GSOSimplePolygonStyle3D;
            if (tailStyle == null)
            {
                tailStyle = new GSOSimplePolygonStyle3D();
            }
            tailStyle.FillColor = fillColor;
            tailStyle.OutLineVisible = checkTailLineVisible.Checked;
            if (tailStyle.OutLineVisible)
            {
                if (tailStyle.OutlineStyle == null)
                {
                    tailStyle.OutlineStyle = new GSOSimpleLineStyle3D();
                }
                var lineStyle = tailStyle.OutlineStyle as GSOSimpleLineStyle3D;
                lineStyle.LineColor = colorTailOutlinePickEdit.EditValue;
                lineStyle.LineWidth = Convert.ToDouble(spinTailOutlineWidthEdit.Value);
                lineStyle.LineType = cbxTailOutlineType.EditValue.ToString().ToLineType();
            }

            if (checkUseTailTexture.Checked)
            {
                tailStyle.UsingTexture = true;
                if (tailStyle.TextureParam == null)
                {
                    tailStyle.TextureParam = new GSOTextureParam();
                }
                tailStyle.TextureParam.TexturePath = pictureTailFillImgEdit.Tag?.ToString();
                if (!double.TryParse(txtTailHorizentalRepeatCount.Text, out double tailX) ||
                    !double.TryParse(txtTailVerticalRepeatCount.Text, out double tailY))
                    return;
                // Same parse-and-return rule as the side texture; a failure here skips only the
                // geometry Style assignment and the redraw.
                tailStyle.TextureParam.USize = (float)tailX;
                tailStyle.TextureParam.VSize = (float)tailY;
                tailStyle.TextureParam.USizeType = tailTextureSizeType;
                tailStyle.TextureParam.VSizeType = tailTextureSizeType;
            }
            else
            {
                tailStyle.UsingTexture = false;
                tailStyle.TextureParam = null;
            }

            m_Geometry.ExtrudeStyle.HeadPartVisible = true;

            // The geometry's own Style becomes the top-face style, so any later fallback to the
            // plain style reads the top face's settings.
            m_Geometry.Style = tailStyle;

            m_GlobeControl.Refresh();
        }

        /// <summary>
        /// The stretch-mode combo is also wired to StyleSettingChanged through EditValueChanged, so
        /// one selection can run the write-back twice.
        /// </summary>
        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;

            RefreshStyleSetting();
        }

        /// <summary>
        /// The enable toggles run even before loading finishes; the write-back is guarded inside
        /// StyleSettingChanged.
        /// </summary>
        private void checkUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            pictureBodyFillImgEdit.Enabled = checkUseBodyTexture.Checked;
            cbxBodyFillMode.Enabled = checkUseBodyTexture.Checked;
            panelBodyRepeatControl.Enabled = checkUseBodyTexture.Checked;
            StyleSettingChanged(null, null);
        }

        private void checkUseTailTexture_CheckedChanged(object sender, EventArgs e)
        {
            pictureTailFillImgEdit.Enabled = checkUseTailTexture.Checked;
            cbxTailFillMode.Enabled = checkUseTailTexture.Checked;
            panelTailRepeatControl.Enabled = checkUseTailTexture.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// The top-line editors are enabled only while the top line is shown, matching
        /// RefreshStyleSetting, which writes line settings only when the line is visible.
        /// </summary>
        private void checkTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorTailOutlinePickEdit.Enabled = checkTailLineVisible.Checked;
            cbxTailOutlineType.Enabled = checkTailLineVisible.Checked;
            spinTailOutlineWidthEdit.Enabled = checkTailLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// Same pairing for the side outline: its editors are enabled only while
        /// checkBodyLineVisible is checked.
        /// </summary>
        private void checkBodyLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorBodyOutlinePickEdit.Enabled = checkBodyLineVisible.Checked;
            cbxBodyOutlineType.Enabled = checkBodyLineVisible.Checked;
            spinBodyOutlineWidthEdit.Enabled = checkBodyLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// Opens the resources texture folder and lets the user pick an image. The file is read
        /// into memory and copied into a new Bitmap, so neither the file nor the stream stays in
        /// use once the using blocks close.
        /// </summary>
        private void pictureBodyFillImgEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            dialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;*.gif";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                using (MemoryStream ms = new MemoryStream(System.IO.File.ReadAllBytes(dialog.FileName)))
                {
                    using (Image img = Image.FromStream(ms))
                    {
                        this.pictureBodyFillImgEdit.Image = new Bitmap(img);
                    }
                }
                // The chosen path is stored in the Tag before the write-back, which reads it as
                // the texture path.
                pictureBodyFillImgEdit.Tag = dialog.FileName;
                StyleSettingChanged(null, null);
            }
            // The globe is redrawn even when the dialog is cancelled.
            this.m_GlobeControl.Refresh();
        }

        /// <summary>
        /// Top-face counterpart of the side texture picker; it writes the path into
        /// pictureTailFillImgEdit's Tag.
        /// </summary>
        private void pictureTailFillImgEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            dialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;*.gif";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                using (MemoryStream ms = new MemoryStream(System.IO.File.ReadAllBytes(dialog.FileName)))
                {
                    using (Image img = Image.FromStream(ms))
                    {
                        this.pictureTailFillImgEdit.Image = new Bitmap(img);
                    }
                }
                pictureTailFillImgEdit.Tag = dialog.FileName;
                StyleSettingChanged(null, null);
            }
            this.m_GlobeControl.Refresh();
        }

        /// <summary>
        /// Resets the repeat editors to each mode's defaults: 拉伸 hides them and uses 1x1 COUNT; 平铺
        /// uses 2x2 DISTANCE with decimal input; 填充 uses 2x2 COUNT with whole numbers. These values
        /// match the checks in InitControlValue, so the same mode is shown again on reload.
        /// </summary>
        private void cbxBodyFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;

            // "拉伸", "平铺", "填充"
            if (((string)cbxBodyFillMode.EditValue).Equals("拉伸"))
            {
                panelBodyRepeatControl.Visible = false;
                txtBodyHorizentalRepeatCount.Text = "1";
                txtBodyVerticalRepeatCount.Text = "1";
                // 1x1 with COUNT is exactly what InitControlValue treats as 拉伸, so the hidden
                // panel's values still take part in the write-back.
                bodyTextureSizeType = EnumTexSizeType.COUNT;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if (((string)cbxBodyFillMode.EditValue).Equals("平铺"))
            {
                panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = true;
                labelBodyFill.Text = "贴图长度";
                txtBodyHorizentalRepeatCount.Text = "2";
                txtBodyVerticalRepeatCount.Text = "2";
                // DISTANCE makes the two numbers lengths, so the unit label is shown next to them.
                bodyTextureSizeType = EnumTexSizeType.DISTANCE;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (((string)cbxBodyFillMode.EditValue).Equals("填充"))
            {
                panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = false;
                labelBodyFill.Text = "横纵次数";
                txtBodyHorizentalRepeatCount.Text = "2";
                txtBodyVerticalRepeatCount.Text = "2";
                bodyTextureSizeType = EnumTexSizeType.COUNT;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }

            RefreshStyleSetting();
        }

        /// <summary>
        /// Top-face counterpart of the side fill-mode handler, writing tailTextureSizeType and the
        /// tail repeat editors.
        /// </summary>
        private void cbxTailFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
                return;

            // "拉伸", "平铺", "填充"
            if (((string)cbxTailFillMode.EditValue).Equals("拉伸"))
            {
                panelTailRepeatControl.Visible = false;
                txtTailHorizentalRepeatCount.Text = "1";
                txtTailVerticalRepeatCount.Text = "1";
                tailTextureSizeType = EnumTexSizeType.COUNT;
                txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if (((string)cbxTailFillMode.EditValue).Equals("平铺"))
            {
                panelTailRepeatControl.Visible = true;
                labelTailFillUnit.Visible = true;
                labelTailFill.Text = "贴图长度";
                txtTailHorizentalRepeatCount.Text = "2";
                txtTailVerticalRepeatCount.Text = "2";
                tailTextureSizeType = EnumTexSizeType.DISTANCE;
                txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (((string)cbxTailFillMode.EditValue).Equals("填充"))
            {
                panelTailRepeatControl.Visible = true;
                labelTailFillUnit.Visible = false;
                labelTailFill.Text = "横纵次数";
                txtTailHorizentalRepeatCount.Text = "2";
                txtTailVerticalRepeatCount.Text = "2";
                tailTextureSizeType = EnumTexSizeType.COUNT;
                txtTailHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtTailVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }

            RefreshStyleSetting();
        }

        /// <summary>
        /// Wired to the top-line color picker's Load event in the designer; it does nothing.
        /// </summary>
        private void colorTailOutlinePickEdit_Load(object sender, EventArgs e)
        {
        }
    }
}
