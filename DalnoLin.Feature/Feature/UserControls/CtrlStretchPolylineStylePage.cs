/*
 * Lets the user edit how a polyline feature's geometry is extruded on the globe: extrusion mode
 * and height, body fill colour, body outline, body texture and top line. The constructor takes the
 * geometry from the manager's current feature and gives it a default line style if it has none. On
 * Load, InitControlValue copies the geometry's extrude style, or values derived from its line
 * style, into the editors, and only then sets m_isLoaded. After that, editor changes go through
 * StyleSettingChanged or the fill-mode and stretch-mode handlers into RefreshStyleSetting.
 * RefreshStyleSetting writes the editor values back into the geometry's GSOExtrudeStyle and
 * redraws the globe. m_isLoaded is the shared state that stops events fired while the editors are
 * being filled from writing back to the geometry.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using DalnoLin.Controls;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.UserControl;
using DalnoLin.Core;
using GeoScene.Globe;
using System.Windows.Forms;
using System.IO;
using GarneVex.CommonTools;
using DevExpress.XtraEditors.DXErrorProvider;
using DalnoLin.Feature.Properties;
using System.Drawing;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// 拉伸Polyline自定义样式
    /// </summary>
    public partial class CtrlStretchPolylineStylePage : UCBase
    {
        /// <summary>
        /// Feature taken from the manager at construction; only its Geometry is used afterwards.
        /// </summary>
        private GSOFeature curFeature;
        /// <summary>
        /// Geometry whose Style and ExtrudeStyle are read by InitControlValue and changed in place
        /// by RefreshStyleSetting.
        /// </summary>
        private GSOGeometry m_Geometry;

        private BaseGeometryStyleManager manager;
        /// <summary>
        /// Resolved on every access through the application's main form, so the globe that gets
        /// refreshed is whichever one that form holds at the time.
        /// </summary>
        public GSOGlobeControl m_GlobeControl => GarneVex.Instance.MainForm.GlobeControl;
        /// <summary>
        /// Empty override; all setup happens in the constructor and the Load handler.
        /// </summary>
        public override void Build()
        {
        }
        public CtrlStretchPolylineStylePage(BaseGeometryStyleManager manager)
        {
            InitializeComponent();
            // Must be false before the Load handler runs, because designer-wired events fire while
            // InitControlValue fills the editors and StyleSettingChanged would otherwise write
            // half-filled values back.
            m_isLoaded = false;
            this.manager = manager;
            this.curFeature = manager.CurGSOFeature;
            this.m_Geometry = curFeature.Geometry;

            // Later code casts Style to GSOSimpleLineStyle3D to derive colours and widths, so a
            // geometry without a style gets the default polyline style first.
            if (this.m_Geometry.Style == null)
                m_Geometry.Style = GlobalParameters.DefaultPolylineStyle;
            //初始化
            Load += CtrlStretchPolygonStylePage_Load;
            this.manager = manager;
        }

        private void CtrlStretchPolygonStylePage_Load(object sender, EventArgs e)
        {
            // The flag is set only after this call, so every change event raised while filling the
            // editors is ignored.
            InitControlValue();
            m_isLoaded = true;
        }

        /// <summary>
        /// Fills the editors from the geometry. When there is no extrude style, it instead disables
        /// the extrusion editors and previews values taken from the plain line style.
        /// </summary>
        private void InitControlValue()
        {
            GSOExtrudeStyle style = m_Geometry.ExtrudeStyle;
            if (style != null)
            {
                GSOSimplePolygonStyle3D bodyStyle = style.BodyStyle as GSOSimplePolygonStyle3D;
                GSOSimpleLineStyle3D tailStyle = style.TailStyle as GSOSimpleLineStyle3D;

                // Setting these editors raises their change events, which return early because
                // m_isLoaded is still false.
                spinExtrudeValueEdit.Value = (decimal)style.ExtrudeValue;
                cbxStretchMode.EditValue = style.ExtrudeType.ToDescription();

                //体样式
                if (bodyStyle == null)
                {
                    bodyStyle = new GSOSimplePolygonStyle3D();
                    // Alpha 204 of 255 is about 80% opacity; a red line (255,0,0) gives a fill of
                    // (204,255,0,0).
                    bodyStyle.FillColor = Color.FromArgb(204, ((GSOSimpleLineStyle3D)m_Geometry.Style).LineColor);
                    bodyStyle.OutlineStyle = new GSOSimpleLineStyle3D();
                    // This substitute body style only feeds the editors below; it is not attached
                    // to the extrude style until RefreshStyleSetting runs.
                    bodyStyle.OutlineStyle = m_Geometry.Style as GSOSimpleLineStyle3D;
                }
                #region 样式配置
                colorFillPickEdit.EditValue = bodyStyle.FillColor;
                colorBodyOutlinePickEdit.EditValue = ((GSOSimpleLineStyle3D)bodyStyle.OutlineStyle).LineColor;
                cbxBodyOutlineType.EditValue = ((GSOSimpleLineStyle3D)bodyStyle.OutlineStyle).LineType.ToDescription();
                spinBodyOutlineWidthEdit.EditValue = ((GSOSimpleLineStyle3D)bodyStyle.OutlineStyle).LineWidth;
                checkBodyLineVisible.Checked = bodyStyle.OutLineVisible;
                #endregion

                //顶样式
                if (tailStyle == null)
                {
                    tailStyle = new GSOSimpleLineStyle3D();
                    // As with the body, a missing tail style is shown using the geometry's own
                    // line style without changing the geometry.
                    tailStyle = m_Geometry.Style as GSOSimpleLineStyle3D;
                }
                #region 样式配置
                colorTailOutlinePickEdit.EditValue = tailStyle.LineColor;
                cbxTailOutlineType.EditValue = tailStyle.LineType.ToDescription();
                spinTailOutlineWidthEdit.EditValue = tailStyle.LineWidth;
                // Setting Checked raises checkTailLineVisible_CheckedChanged, which toggles the
                // tail editors' Enabled state even before loading finishes.
                checkTailLineVisible.Checked = style.TailPartVisible;
                #endregion
                #region 纹理贴图配置
                // Setting this raises checkUseBodyTexture_CheckedChanged, so the texture editors
                // are enabled or disabled to match the stored style.
                checkUseBodyTexture.Checked = (bodyStyle.TextureParam != null ? 1 : 0) == 1;
                if (bodyStyle.TextureParam != null)
                {
                    //设置填充类型
                    GSOTextureParam param = bodyStyle.TextureParam;
                    // If the image can't be loaded, the picture keeps its default and Tag stays as
                    // it was, so RefreshStyleSetting writes whatever Tag then holds as the texture
                    // path.
                    var image = ImgHelper.FromFile(param.TexturePath);
                    if (image != null)
                    {
                        pictureBodyFillImgEdit.Image = image;
                        pictureBodyFillImgEdit.Tag = param.TexturePath;
                    }
                    // The fill mode is inferred from the texture parameters. Original sizing with
                    // U=V=1 means 拉伸 and leaves the repeat panel hidden. Original sizing with
                    // other values, for example U=3 and V=2, means 填充 and shows 3 and 2. FixedSize
                    // on both axes means 平铺.
                    if (param.USizeType == EnumTexSizeType.Original && param.VSizeType == EnumTexSizeType.Original && param.USize == 1f && param.VSize == 1f)
                    {
                        cbxBodyFillMode.EditValue = "拉伸";
                        bodyTextureSizeType = param.USizeType;
                    }
                    else if (param.USizeType == EnumTexSizeType.Original && param.VSizeType == EnumTexSizeType.Original)//填充
                    {
                        // cbxBodyFillMode_SelectedIndexChanged is suppressed during loading, so
                        // the panel, labels and texts it would set are set here by hand.
                        cbxBodyFillMode.EditValue = "填充";
                        panelBodyRepeatControl.Visible = true;
                        labelBodyFillUnit.Visible = false;
                        labelBodyFill.Text = "横纵次数";
                        txtBodyHorizentalRepeatCount.Text = param.USize.ToString();
                        txtBodyVerticalRepeatCount.Text = param.VSize.ToString();
                        bodyTextureSizeType = param.USizeType;
                    }
                    else if (param.USizeType == EnumTexSizeType.FixedSize && param.VSizeType == EnumTexSizeType.FixedSize)//平铺
                    {
                        cbxBodyFillMode.EditValue = "平铺";
                        panelBodyRepeatControl.Visible = true;
                        labelBodyFillUnit.Visible = true;
                        labelBodyFill.Text = "贴图长度";
                        txtBodyHorizentalRepeatCount.Text = param.USize.ToString();
                        txtBodyVerticalRepeatCount.Text = param.VSize.ToString();
                        // 平铺 sizes are lengths in metres and may be fractional, so the masks
                        // switch from integer to float.
                        txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        bodyTextureSizeType = param.USizeType;
                    }
                }
                #endregion

                //拉伸到地表时禁用拉伸高度输入
                if (style.ExtrudeType == EnumExtrudeType.Surface)
                {
                    // 拉伸到地表 needs no height, so the height editor follows the same rule
                    // RefreshStyleSetting applies after each change.
                    spinExtrudeValueEdit.Enabled = false;
                }
                else
                {
                    spinExtrudeValueEdit.Enabled = true;
                }
            }
            else
            {
                // Without an extrude style, every extrusion editor is disabled and only previews
                // values derived from the line style.
                groupOutlineStyle.Enabled = false;
                groupTextureMapSettings.Enabled = false;
                colorFillPickEdit.Enabled = false;
                cbxStretchMode.Enabled = false;
                spinExtrudeValueEdit.Enabled = false;

                // Uses the same alpha-204 fill derivation as a missing body style.
                colorFillPickEdit.EditValue = Color.FromArgb(204, ((GSOSimpleLineStyle3D)m_Geometry.Style).LineColor);
                colorBodyOutlinePickEdit.EditValue = ((GSOSimpleLineStyle3D)m_Geometry.Style).LineColor;
                cbxBodyOutlineType.EditValue = ((GSOSimpleLineStyle3D)m_Geometry.Style).LineType.ToDescription();
                spinBodyOutlineWidthEdit.EditValue = ((GSOSimpleLineStyle3D)m_Geometry.Style).LineWidth;
                colorTailOutlinePickEdit.EditValue = ((GSOSimpleLineStyle3D)m_Geometry.Style).LineColor;
                cbxTailOutlineType.EditValue = ((GSOSimpleLineStyle3D)m_Geometry.Style).LineType.ToDescription();
                spinTailOutlineWidthEdit.EditValue = ((GSOSimpleLineStyle3D)m_Geometry.Style).LineWidth;
            }
        }

        /// <summary>
        /// Shared handler for most editors; designer events and the checkbox and picture handlers
        /// all route here.
        /// </summary>
        private void StyleSettingChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoaded) return;
            // The designer allows widths up to 999, but anything above 10 is cut to 10. Typing 25
            // sets 10, which raises EditValueChanged again. That nested call passes the check and
            // refreshes, and then this call refreshes once more.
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
            this.RefreshStyleSetting();
        }

        /// <summary>
        /// 样式修改时刷新图层
        /// </summary>
        private void RefreshStyleSetting()
        {
            // The extrude style is created on the first change. The body fill comes from the
            // picker, while the body outline and the tail take copies of the geometry's line style.
            if (this.m_Geometry.ExtrudeStyle == null)
            {
                m_Geometry.ExtrudeStyle = new GSOExtrudeStyle();
                var style = this.m_Geometry.Style as GSOSimpleLineStyle3D;
                this.m_Geometry.ExtrudeStyle.BodyStyle = new GSOSimplePolygonStyle3D();
                this.m_Geometry.ExtrudeStyle.TailStyle = new GSOSimpleLineStyle3D();
                (this.m_Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D).FillColor = colorFillPickEdit.EditValue;
                (this.m_Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D).OutlineStyle = style?.Clone();
                this.m_Geometry.ExtrudeStyle.TailStyle = style?.Clone();
            }
            // Read once here and reused after the extrude style and body style have been ensured.
            Color fillColor = colorFillPickEdit.EditValue;

            #region 拉伸操作
            // ExtrudeValue is written even in surface mode, where its editor is disabled.
            m_Geometry.ExtrudeStyle.ExtrudeValue = Convert.ToDouble(spinExtrudeValueEdit.Value);
            // The combo text is mapped back to the enum. Its items must match the descriptions
            // that ToDescription produces in InitControlValue, or the round trip fails.
            m_Geometry.ExtrudeStyle.ExtrudeType = cbxStretchMode.EditValue.ToString().ToExtrudeType();

            //拉伸到地表时禁用拉伸高度输入
            if (m_Geometry.ExtrudeStyle.ExtrudeType == EnumExtrudeType.Surface)
            {
                spinExtrudeValueEdit.Enabled = false;
            }
            else
            {
                spinExtrudeValueEdit.Enabled = true;
            }
            #endregion

            // The body part is always switched on once the user edits anything on this page.
            m_Geometry.ExtrudeStyle.BodyPartVisible = true;
            if (m_Geometry.ExtrudeStyle.BodyStyle == null)
            {
                m_Geometry.ExtrudeStyle.BodyStyle = new GSOSimplePolygonStyle3D();
            }
            GSOSimplePolygonStyle3D bodyStyle = this.m_Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D;
            bodyStyle.FillColor = fillColor;
            // When the outline is hidden, the block below is skipped, so the outline style keeps
            // its last values for when it is shown again.
            bodyStyle.OutLineVisible = checkBodyLineVisible.Checked;
            #region 样式配置
            if (bodyStyle.OutLineVisible)
            {
                if (bodyStyle.OutlineStyle == null)
                {
                    bodyStyle.OutlineStyle = new GSOSimpleLineStyle3D();
                }
                GSOSimpleLineStyle3D bodyLineStyle = bodyStyle.OutlineStyle as GSOSimpleLineStyle3D;
                bodyLineStyle.LineColor = colorBodyOutlinePickEdit.EditValue;
                bodyLineStyle.LineWidth = Convert.ToDouble(spinBodyOutlineWidthEdit.Value);
                bodyLineStyle.LineType = cbxBodyOutlineType.EditValue.ToString().ToLineType();
            }
            #endregion

            #region 贴图样式
            // A missing TextureParam is created. The path comes from the picture's Tag, which is
            // set either by the file dialog or by InitControlValue.
            if (checkUseBodyTexture.Checked)
            {
                bodyStyle.UsingTexture = true;
                if (bodyStyle.TextureParam == null)
                {
                    bodyStyle.TextureParam = new GSOTextureParam();
                }
                bodyStyle.TextureParam.TexturePath = pictureBodyFillImgEdit.Tag?.ToString();
                // If either text doesn't parse (for example an empty box), the method returns
                // here, and the tail-line update and globe refresh below are skipped for this
                // change.
                if (!double.TryParse(txtBodyHorizentalRepeatCount.Text, out double textureX) ||
                    !double.TryParse(txtBodyVerticalRepeatCount.Text, out double textureY))
                    return;
                bodyStyle.TextureParam.USize = (float)textureX;
                bodyStyle.TextureParam.VSize = (float)textureY;
                // U and V always share one size type, the one last chosen by the fill mode.
                bodyStyle.TextureParam.USizeType = bodyTextureSizeType;
                bodyStyle.TextureParam.VSizeType = bodyTextureSizeType;
            }
            else
            {
                bodyStyle.UsingTexture = false;
                bodyStyle.TextureParam = null;
            }
            #endregion

            // Unchecking the top line only clears TailPartVisible; the tail style and its values
            // are kept.
            GSOSimpleLineStyle3D tailStyle = this.m_Geometry.ExtrudeStyle.TailStyle as GSOSimpleLineStyle3D;
            if (checkTailLineVisible.Checked)
            {
                if (tailStyle == null)
                {
                    tailStyle = new GSOSimpleLineStyle3D();
                }
                m_Geometry.ExtrudeStyle.TailPartVisible = true;
                tailStyle.LineColor = colorTailOutlinePickEdit.EditValue;
                tailStyle.LineWidth = Convert.ToDouble(spinTailOutlineWidthEdit.Value);
                tailStyle.LineType = cbxTailOutlineType.EditValue.ToString().ToLineType();
                this.m_Geometry.ExtrudeStyle.TailStyle = tailStyle;
            }
            else
            {
                m_Geometry.ExtrudeStyle.TailPartVisible = false;
            }
            // Redraw the globe so edits made in place on the geometry become visible.
            m_GlobeControl.Refresh();
        }

        /// <summary>
        /// 拉伸方式改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // cbxStretchMode is also wired to StyleSettingChanged through EditValueChanged, so one
            // selection change refreshes the style twice.
            if (!m_isLoaded) return;
            RefreshStyleSetting();
        }

        /// <summary>
        /// The Enabled toggles run even before loading finishes, so they also set up the initial
        /// state when InitControlValue sets Checked.
        /// </summary>
        private void checkUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            pictureBodyFillImgEdit.Enabled = checkUseBodyTexture.Checked;
            cbxBodyFillMode.Enabled = checkUseBodyTexture.Checked;
            panelBodyRepeatControl.Enabled = checkUseBodyTexture.Checked;
            // Passing null is fine because StyleSettingChanged ignores both arguments and still
            // applies the m_isLoaded guard.
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// Enables the tail editors to match the checkbox, then writes TailPartVisible through the
        /// shared refresh path.
        /// </summary>
        private void checkTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorTailOutlinePickEdit.Enabled = checkTailLineVisible.Checked;
            cbxTailOutlineType.Enabled = checkTailLineVisible.Checked;
            spinTailOutlineWidthEdit.Enabled = checkTailLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// Enables the body-outline editors to match the checkbox, then writes OutLineVisible
        /// through the shared refresh path.
        /// </summary>
        private void checkBodyLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorBodyOutlinePickEdit.Enabled = checkBodyLineVisible.Checked;
            cbxBodyOutlineType.Enabled = checkBodyLineVisible.Checked;
            spinBodyOutlineWidthEdit.Enabled = checkBodyLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// The picture is only clickable while the texture checkbox is checked, since that handler
        /// sets its Enabled state.
        /// </summary>
        private void pictureBodyFillImgEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            dialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;*.gif";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The file is read into memory and the image is copied into a new Bitmap.
                // Image.FromStream needs its stream for the life of the image, so the copy lets
                // both the stream and the file be released.
                using (var stream = new System.IO.MemoryStream(File.ReadAllBytes(dialog.FileName)))
                {
                    using (var loaded = Image.FromStream(stream))
                        pictureBodyFillImgEdit.Image = new Bitmap(loaded);
                }
                // Tag carries the chosen path to RefreshStyleSetting, which stores it as the
                // texture path.
                pictureBodyFillImgEdit.Tag = dialog.FileName;
                StyleSettingChanged(null, null);
            }
            // Runs even when the dialog is cancelled.
            m_GlobeControl.Refresh();
        }

        /// <summary>
        /// Texture sizing shared between the fill-mode handler, InitControlValue and
        /// RefreshStyleSetting: Original for 拉伸 and 填充, FixedSize for 平铺.
        /// </summary>
        private EnumTexSizeType bodyTextureSizeType = EnumTexSizeType.Original;
        private void cbxBodyFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Suppressed during loading, where InitControlValue sets the combo and the panel
            // itself.
            if (!m_isLoaded) return;
            if (cbxBodyFillMode.EditValue.Equals("拉伸"))
            {
                panelBodyRepeatControl.Visible = false;
                // Setting Text raises EditValueChanged and refreshes before bodyTextureSizeType is
                // updated below. The final RefreshStyleSetting call then writes the consistent
                // state.
                txtBodyHorizentalRepeatCount.Text = "1";
                txtBodyVerticalRepeatCount.Text = "1";
                // Original sizing with 1 by 1 is exactly what InitControlValue reads back as 拉伸.
                bodyTextureSizeType = EnumTexSizeType.Original;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if (cbxBodyFillMode.EditValue.Equals("平铺"))//平铺
            {
                panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = true;
                labelBodyFill.Text = "贴图长度";
                // Starts at 2 m by 2 m, with the unit label shown and float masks.
                txtBodyHorizentalRepeatCount.Text = "2";
                txtBodyVerticalRepeatCount.Text = "2";
                bodyTextureSizeType = EnumTexSizeType.FixedSize;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (cbxBodyFillMode.EditValue.Equals("填充"))//填充
            {
                panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = false;
                labelBodyFill.Text = "横纵次数";
                // Repeat counts of 2 by 2 with Original sizing, which InitControlValue reads back
                // as 填充 because they are not 1.
                txtBodyHorizentalRepeatCount.Text = "2";
                txtBodyVerticalRepeatCount.Text = "2";
                bodyTextureSizeType = EnumTexSizeType.Original;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            // Applies the new size type together with the texts set above.
            RefreshStyleSetting();
        }
    }
}
