/*
 * Property page that edits how a globe polyline's geometry is extruded into a wall: whether
 * extrusion is on, its mode and height, the fill colour, the body outline, the top (tail) line and
 * an optional body texture. The constructor takes the feature from the style manager and gives its
 * geometry a default line style when it has none. The Load handler sets which groups are enabled
 * from the altitude mode, then InitControlValue copies the geometry's ExtrudeStyle, or its line
 * style when there is none, into the editors. Editor changes then flow through StyleSettingChanged
 * or a dedicated handler into RefreshStyleSetting, which writes the controls back into
 * m_Geometry.ExtrudeStyle and redraws the globe; m_isLoaded stays false while controls are being
 * filled so those fills are not written back.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using System.Drawing;
using System.IO;
using DalnoLin.Core;
using GarneVex.CommonTools;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using GeoScene.Data;
using GeoScene.Globe;
using System.Windows.Forms;

namespace DalnoLin.Feature.UserControls
{
    public partial class CtrlPolylineStretchStylePage : UCBase
    {
        #region Fields

        /// <summary>
        /// Feature taken from the manager when the page is built; its Geometry is the object every
        /// handler edits in place.
        /// </summary>
        private GSOFeature curFeature;
        private GSOGeometry m_Geometry;
        private BaseGeometryStyleManager manager;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Expects manager.CurGSOFeature and its Geometry to be non-null. Later code casts Style to
        /// GSOSimpleLineStyle3D and dereferences it, so the default style set here must be a line
        /// style.
        /// </summary>
        public CtrlPolylineStretchStylePage(BaseGeometryStyleManager manager)
        {
            InitializeComponent();
            // Cleared before the Load handler runs so that change events raised while the designer
            // values settle do not write into the geometry.
            m_isLoaded = false;
            this.manager = manager;
            curFeature = this.manager.CurGSOFeature;
            m_Geometry = curFeature.Geometry;
            if (m_Geometry.Style == null)
            {
                m_Geometry.Style = GlobalParameters.DefaultPolylineStyle;
            }
            this.Load += CtrlStretchPolygonStylePage_Load;

            
        }
        #endregion Ctor

        /// <summary>
        /// Looked up on each access from the main form, so it always returns the globe control the
        /// main form currently holds.
        /// </summary>
        public GeoScene.Globe.GSOGlobeControl m_GlobeControl
        {
            get { return GarneVex.Instance.MainForm.GlobeControl; }
        }


        /// <summary>
        /// The enabling rules are set before InitControlValue on purpose: InitControlValue changes
        /// checkUseExtrude.Checked, and checkUseExtrude_CheckedChanged only switches the dependent
        /// editors when groupVisibleSettings is already enabled.
        /// </summary>
        private void CtrlStretchPolygonStylePage_Load(object sender, EventArgs e)
        {
            // In projection altitude mode every extrusion group is locked and the tooltip panel is
            // shown instead. The page never enables them in this mode.
            if (m_Geometry.AltitudeMode == EnumAltitudeMode.Projection)
            {
                groupVisibleSettings.Enabled = false;
                groupOutlineStyle.Enabled = false;
                groupTextureMapSettings.Enabled = false;
                panelToolTip.Visible = true;
            }
            else
            {
                groupVisibleSettings.Enabled = true;
                // Checked still holds the previous state here (the designer default on first
                // load). When it is unchecked the groups are left as they are, and
                // InitControlValue disables them if the geometry has no visible extrusion.
                if (checkUseExtrude.Checked)
                {
                    groupOutlineStyle.Enabled = true;
                    groupTextureMapSettings.Enabled = true;
                }
                panelToolTip.Visible = false;
            }

            InitControlValue();
            // Set only after all controls are filled; from here on, change handlers write to the
            // geometry.
            m_isLoaded = true;
        }

        /// <summary>
        /// Reads the geometry into the editors without writing anything back. The extrude checkbox
        /// is on only when an ExtrudeStyle exists and its body or tail part is visible.
        /// </summary>
        private void InitControlValue()
        {
            var extrude = m_Geometry.ExtrudeStyle;
            if (extrude != null && (extrude.BodyPartVisible || extrude.TailPartVisible))
            {
                checkUseExtrude.Checked = true;
                if (extrude.ExtrudeType == EnumExtrudeType.ExtrudeToGlobeSurface)
                {
                    //立面样式由于是固定地表，所以不能修改拉伸高度
                    spinExtrudeValueEdit.Enabled = false;
                }
                else
                {
                    spinExtrudeValueEdit.Enabled = true;
                }
            }
            else
            {
                checkUseExtrude.Checked = false;
                groupOutlineStyle.Enabled = false;
                groupTextureMapSettings.Enabled = false;
                colorFillPickEdit.Enabled = false;
                cbxStretchMode.Enabled = false;
                spinExtrudeValueEdit.Enabled = false;
            }
            // An ExtrudeStyle whose parts are both hidden is still read here, so the editors keep
            // its last height, mode and colours for when extrusion is turned back on.
            if (extrude != null)
            {
                GSOSimplePolygonStyle3D bodyStyle = extrude.BodyStyle as GSOSimplePolygonStyle3D;
                GSOSimpleLineStyle3D tailStyle = extrude.TailStyle as GSOSimpleLineStyle3D;
                spinExtrudeValueEdit.Value = (decimal)extrude.ExtrudeValue;
                // The enum is shown through its description text, which must match one of the
                // cbxStretchMode items; RefreshStyleSetting maps it back with ToExtrudeType.
                cbxStretchMode.EditValue = extrude.ExtrudeType.ToDescription();
                // With no body style the editors are seeded from the line style, with the fill at
                // alpha 204 of 255 (80% opaque) of the line colour. Nothing is assigned back to
                // the ExtrudeStyle here.
                if (bodyStyle == null)
                {
                    bodyStyle = new GSOSimplePolygonStyle3D();
                    bodyStyle.FillColor = Color.FromArgb(204, (m_Geometry.Style as GSOSimpleLineStyle3D).LineColor);
                    bodyStyle.OutlineStyle = new GSOSimpleLineStyle3D();
                    bodyStyle.OutlineStyle = (GSOSimpleLineStyle3D)m_Geometry.Style;
                }
                colorFillPickEdit.EditValue = bodyStyle.FillColor;
                colorBodyOutlinePickEdit.EditValue = (bodyStyle.OutlineStyle as GSOSimpleLineStyle3D).LineColor;
                cbxBodyOutlineType.EditValue = (bodyStyle.OutlineStyle as GSOSimpleLineStyle3D).LineType.ToDescription();
                spinBodyOutlineWidthEdit.EditValue = (bodyStyle.OutlineStyle as GSOSimpleLineStyle3D).LineWidth;
                checkBodyLineVisible.Checked = bodyStyle.OutLineVisible;


                // With no tail style the tail editors show the geometry's own line style.
                if (tailStyle == null)
                {
                    tailStyle = new GSOSimpleLineStyle3D();
                    tailStyle = (GSOSimpleLineStyle3D)m_Geometry.Style;
                }
                colorTailOutlinePickEdit.EditValue = tailStyle.LineColor;
                cbxTailOutlineType.EditValue = tailStyle.LineType.ToDescription();
                spinTailOutlineWidthEdit.EditValue = tailStyle.LineWidth;
                checkTailLineVisible.Checked = extrude.TailPartVisible;


                checkUseBodyTexture.Checked = bodyStyle.TextureParam == null ? false : true;
                if (bodyStyle.TextureParam != null)
                {
                    GSOTextureParam textureParam = bodyStyle.TextureParam;
                    //设置图片
                    Image image = ImgHelper.FromFile(textureParam.TexturePath);

                    if (image != null)
                    {
                        pictureBodyFillImgEdit.Image = image;
                        pictureBodyFillImgEdit.Tag = textureParam.TexturePath;
                    }
                    // The stretch case must be tested before the fill case because it is the
                    // SpecContent case with both sizes equal to 1. For example, USize 1 and VSize
                    // 1 selects stretch, while USize 2 and VSize 3 falls through to fill and shows
                    // "2" and "3".
                    if (textureParam.USizeType == EnumTexSizeType.SpecContent
                               && textureParam.VSizeType == EnumTexSizeType.SpecContent
                                && textureParam.USize == 1f
                               && textureParam.VSize == 1f)
                    {
                        //拉伸
                        cbxBodyFillMode.EditValue = "拉伸";
                        // Remembered so that RefreshStyleSetting writes the same size type back
                        // for both U and V.
                        bodyTextureSizeType = textureParam.USizeType;
                    }
                    else if (textureParam.USizeType == EnumTexSizeType.SpecContent
                       && textureParam.VSizeType == EnumTexSizeType.SpecContent)
                    {
                        //填充
                        cbxBodyFillMode.EditValue = "填充";
                        panelBodyRepeatControl.Visible = true;
                        labelBodyFillUnit.Visible = false; //单位
                        labelBodyFill.Text = "横纵次数";
                        txtBodyHorizentalRepeatCount.Text = textureParam.USize.ToString();
                        txtBodyVerticalRepeatCount.Text = textureParam.VSize.ToString();
                        bodyTextureSizeType = textureParam.USizeType;

                    }
                    else if (textureParam.USizeType == EnumTexSizeType.CustomContentWithItem
                        && textureParam.VSizeType == EnumTexSizeType.CustomContentWithItem)
                    {
                        //平铺
                        //底面纹理设置
                        cbxBodyFillMode.EditValue = "平铺";
                        panelBodyRepeatControl.Visible = true;
                        labelBodyFillUnit.Visible = true;
                        labelBodyFill.Text = "贴图长度";
                        txtBodyHorizentalRepeatCount.Text = textureParam.USize.ToString();
                        txtBodyVerticalRepeatCount.Text = textureParam.VSize.ToString();
                        // Tile lengths are in metres and may be fractional, so the repeat boxes
                        // take the float mask "f" instead of the integer mask "d" used for counts.
                        txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                        bodyTextureSizeType = textureParam.USizeType;
                    }

                }
            }
            else
            {
                // No ExtrudeStyle at all: fill, body outline and tail editors are all seeded from
                // the geometry's line style, with the fill at alpha 204.
                colorFillPickEdit.EditValue = Color.FromArgb(204, (m_Geometry.Style as GSOSimpleLineStyle3D).LineColor);
                colorBodyOutlinePickEdit.EditValue = (m_Geometry.Style as GSOSimpleLineStyle3D).LineColor;
                cbxBodyOutlineType.EditValue = (m_Geometry.Style as GSOSimpleLineStyle3D).LineType.ToDescription();
                spinBodyOutlineWidthEdit.EditValue = (m_Geometry.Style as GSOSimpleLineStyle3D).LineWidth;

                colorTailOutlinePickEdit.EditValue = (m_Geometry.Style as GSOSimpleLineStyle3D).LineColor;
                cbxTailOutlineType.EditValue = (m_Geometry.Style as GSOSimpleLineStyle3D).LineType.ToDescription();
                spinTailOutlineWidthEdit.EditValue = (m_Geometry.Style as GSOSimpleLineStyle3D).LineWidth;
            }
        }

        /// <summary>
        /// Common change handler for most editors. It does nothing until loading is done, then caps
        /// both line widths at 10 (for example, 15 becomes 10, although the spin editors allow up
        /// to 999) before rebuilding the style.
        /// </summary>
        private void StyleSettingChanged(object sender, EventArgs e)
        {
            if (m_isLoaded == false) return;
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
        /// Writes the whole editor state into m_Geometry.ExtrudeStyle, creating any missing
        /// sub-styles on the way, then redraws the globe. With extrusion unchecked it only hides
        /// both parts and keeps the style object, so turning extrusion on again restores the
        /// previous settings.
        /// </summary>
        private void RefreshStyleSetting()
        {
            if (checkUseExtrude.Checked)
            {
                Color fillColor;
                GSOSimplePolygonStyle3D bodyStyle;
                // A new ExtrudeStyle starts from clones of the line style for the body outline and
                // the tail, so editing them does not change the polyline's own style.
                if (m_Geometry.ExtrudeStyle == null)
                {
                    m_Geometry.ExtrudeStyle = new GSOExtrudeStyle();
                    var style = m_Geometry.Style as GSOSimpleLineStyle3D;
                    m_Geometry.ExtrudeStyle.BodyStyle = new GSOSimplePolygonStyle3D();
                    m_Geometry.ExtrudeStyle.TailStyle = new GSOSimpleLineStyle3D();
                    (m_Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D).FillColor = colorFillPickEdit.EditValue;
                    (m_Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D).OutlineStyle = style?.Clone();
                    m_Geometry.ExtrudeStyle.TailStyle = style?.Clone();
                }

                fillColor = colorFillPickEdit.EditValue;
                // The height is written in every mode. Only the spin editor is locked for the
                // globe surface mode, whose wall is fixed to the ground.
                m_Geometry.ExtrudeStyle.ExtrudeValue = Convert.ToDouble(spinExtrudeValueEdit.Value);
                m_Geometry.ExtrudeStyle.ExtrudeType = ((cbxStretchMode.EditValue).ToString()).ToExtrudeType();
                if (m_Geometry.ExtrudeStyle.ExtrudeType == EnumExtrudeType.ExtrudeToGlobeSurface)
                {
                    spinExtrudeValueEdit.Enabled = false;
                }
                else
                {
                    spinExtrudeValueEdit.Enabled = true;
                }
                // The body is always shown while extrusion is on; only the tail line has its own
                // visibility switch.
                m_Geometry.ExtrudeStyle.BodyPartVisible = true;

                if (m_Geometry.ExtrudeStyle.BodyStyle == null)
                {
                    m_Geometry.ExtrudeStyle.BodyStyle = new GSOSimplePolygonStyle3D();
                }
                bodyStyle = m_Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D;

                bodyStyle.FillColor = fillColor;
                bodyStyle.OutLineVisible = checkBodyLineVisible.Checked;

                //接着设置体的轮廓线
                if (bodyStyle.OutLineVisible)
                {
                    // The outline style is created and filled only when the outline is visible. A
                    // hidden outline keeps its last colour, width and type.
                    if (bodyStyle.OutlineStyle == null)
                    {
                        bodyStyle.OutlineStyle = new GSOSimpleLineStyle3D();
                    }
                    GSOSimpleLineStyle3D style = (bodyStyle.OutlineStyle as GSOSimpleLineStyle3D);
                    style.LineColor = colorBodyOutlinePickEdit.EditValue;
                    style.LineWidth = Convert.ToDouble(spinBodyOutlineWidthEdit.Value);
                    style.LineType = ((cbxBodyOutlineType.EditValue).ToString()).ToLineType();
                }

                //首先设置纹理(拉伸面的体部分才有纹理)
                if (checkUseBodyTexture.Checked)
                {
                    bodyStyle.UsingTexture = true;
                    if (bodyStyle.TextureParam == null)
                    {
                        bodyStyle.TextureParam = new GSOTextureParam();
                    }

                    // The path comes from the picture editor's Tag, set in InitControlValue or by
                    // the file dialog; with no Tag the path is null.
                    bodyStyle.TextureParam.TexturePath = pictureBodyFillImgEdit.Tag?.ToString();
                    // A repeat text that is no number leaves the style as it is. They hold counts for stretch and
                    // fill, and lengths in metres for tile.
                    if (!double.TryParse(txtBodyHorizentalRepeatCount.Text, out double textureX) ||
                        !double.TryParse(txtBodyVerticalRepeatCount.Text, out double textureY))
                        return;
                    bodyStyle.TextureParam.USize = (float)textureX;
                    bodyStyle.TextureParam.VSize = (float)textureY;
                    // U and V always get the same size type, the one chosen by the fill mode.
                    bodyStyle.TextureParam.USizeType = bodyTextureSizeType;
                    bodyStyle.TextureParam.VSizeType = bodyTextureSizeType;
                }
                else
                {
                    bodyStyle.UsingTexture = false;
                    // Turning the texture off drops the texture parameters entirely, so a later
                    // re-enable starts from a new GSOTextureParam.
                    bodyStyle.TextureParam = null;
                }

                var tailStyleTemp = m_Geometry.ExtrudeStyle.TailStyle as GSOSimpleLineStyle3D;
                // A hidden tail keeps its style object and only TailPartVisible is cleared.
                if (checkTailLineVisible.Checked)
                {
                    if (tailStyleTemp == null)
                    {
                        // The new tail style exists only in this local variable until it is
                        // assigned to the ExtrudeStyle at the end of this branch.
                        tailStyleTemp = new GSOSimpleLineStyle3D();
                    }
                    m_Geometry.ExtrudeStyle.TailPartVisible = true;
                    tailStyleTemp.LineColor = colorTailOutlinePickEdit.EditValue;
                    tailStyleTemp.LineWidth = Convert.ToDouble(spinTailOutlineWidthEdit.Value);
                    tailStyleTemp.LineType = ((cbxTailOutlineType.EditValue).ToString()).ToLineType();
                    m_Geometry.ExtrudeStyle.TailStyle = tailStyleTemp;
                }
                else
                {
                    m_Geometry.ExtrudeStyle.TailPartVisible = false;
                }
            }
            else
            {
                //不可见时，不要拉伸模型
                if (m_Geometry.ExtrudeStyle != null)
                {
                    m_Geometry.ExtrudeStyle.BodyPartVisible = false;
                    m_Geometry.ExtrudeStyle.TailPartVisible = false;
                }
            }

            m_GlobeControl.Refresh();
        }
        #region Events_Behavior

        /// <summary>
        /// The stretch mode combo is also wired to StyleSettingChanged through EditValueChanged, so
        /// one selection can rebuild the style twice; both paths are guarded by m_isLoaded.
        /// </summary>
        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoaded == false) return;
            RefreshStyleSetting();
        }

        /// <summary>
        /// Does not check m_isLoaded itself: during loading it still switches the dependent
        /// editors, and StyleSettingChanged then returns without writing.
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
                StyleSettingChanged(null, null);
            }

        }

        /// <summary>
        /// Only switches which texture editors can be used; the texture itself is written or
        /// dropped in RefreshStyleSetting.
        /// </summary>
        private void checkUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            pictureBodyFillImgEdit.Enabled = checkUseBodyTexture.Checked;
            cbxBodyFillMode.Enabled = checkUseBodyTexture.Checked;
            panelBodyRepeatControl.Enabled = checkUseBodyTexture.Checked;
            StyleSettingChanged(null, null);
        }

        private void checkTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorTailOutlinePickEdit.Enabled = checkTailLineVisible.Checked;
            cbxTailOutlineType.Enabled = checkTailLineVisible.Checked;
            spinTailOutlineWidthEdit.Enabled = checkTailLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        private void checkBodyLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorBodyOutlinePickEdit.Enabled = checkBodyLineVisible.Checked;
            cbxBodyOutlineType.Enabled = checkBodyLineVisible.Checked;
            spinBodyOutlineWidthEdit.Enabled = checkBodyLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// Reads the file into memory and copies it into a new Bitmap, so the image file is not
        /// kept open after the streams are disposed. The file name goes into Tag, which
        /// RefreshStyleSetting uses as the texture path.
        /// </summary>
        private void pictureBodyFillImgEdit_Click(object sender, EventArgs e)
        {
            #region 选择纹理图片
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            dialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;*.gif";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                //修改文件占用问题
                using (MemoryStream stream = new MemoryStream(System.IO.File.ReadAllBytes(dialog.FileName)))
                {
                    using (var loaded = Image.FromStream(stream))
                        pictureBodyFillImgEdit.Image = new Bitmap(loaded);
                }
                pictureBodyFillImgEdit.Tag = dialog.FileName;
                StyleSettingChanged(null, null);
            }
            #endregion
            m_GlobeControl.Refresh();
        }

        /// <summary>
        /// Each mode sets default repeat values, the matching size type and the input mask. Stretch
        /// uses 1 by 1 with the panel hidden, tile uses 2 by 2 metres with decimals allowed, and
        /// fill uses 2 by 2 whole counts.
        /// </summary>
        private void cbxBodyFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoaded == false) return;
            if ((cbxBodyFillMode.EditValue).Equals("拉伸"))
            {
                //拉伸
                //底面纹理设置
                panelBodyRepeatControl.Visible = false;
                txtBodyHorizentalRepeatCount.Text = "1";
                txtBodyVerticalRepeatCount.Text = "1";
                bodyTextureSizeType = EnumTexSizeType.SpecContent;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if ((cbxBodyFillMode.EditValue).Equals("平铺"))
            {
                //平铺
                //底面纹理设置
                panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = true;
                //设置固定长度
                labelBodyFill.Text = "贴图长度";
                txtBodyHorizentalRepeatCount.Text = "2";
                txtBodyVerticalRepeatCount.Text = "2";
                bodyTextureSizeType = EnumTexSizeType.CustomContentWithItem;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if ((cbxBodyFillMode.EditValue).Equals("填充"))
            {
                panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = false;
                labelBodyFill.Text = "横纵次数";
                txtBodyHorizentalRepeatCount.Text = "2";
                txtBodyVerticalRepeatCount.Text = "2";
                bodyTextureSizeType = EnumTexSizeType.SpecContent;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }

            // Runs once all texts and bodyTextureSizeType are set, so the style gets the new
            // mode's values together.
            RefreshStyleSetting();
        }
        #endregion Events_Behavior

        private void labelControl14_Click(object sender, EventArgs e)
        {

        }

        private void pictureBodyFillImgEdit_EditValueChanged(object sender, EventArgs e)
        {

        }

        #region Fields
        /// <summary>
        /// Designer-created editors; they are built in InitializeComponent, and the colour pickers'
        /// EditValue is read as a Color when styles are written.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;

        private DevExpress.XtraEditors.GroupControl groupVisibleSettings;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.SpinEdit spinExtrudeValueEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxStretchMode;
        private DevExpress.XtraEditors.SpinEdit spinBodyOutlineWidthEdit;

        private DalnoLin.Feature.UserControl.CustomColorPickControl colorFillPickEdit;
        private DalnoLin.Feature.UserControl.CustomColorPickControl colorBodyOutlinePickEdit;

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

        private DalnoLin.Feature.UserControl.CustomColorPickControl colorTailOutlinePickEdit;

        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.GroupControl groupTextureMapSettings;
        private PanelControl panelBodyRepeatControl;
        private TextEdit txtBodyHorizentalRepeatCount;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelBodyFill;
        private TextEdit txtBodyVerticalRepeatCount;
        private DevExpress.XtraEditors.PictureEdit pictureBodyFillImgEdit;

        private DevExpress.XtraEditors.CheckEdit checkUseBodyTexture;

        /// <summary>
        /// Size type used for both texture directions. It starts as SpecContent and is changed only
        /// by InitControlValue and the fill mode handler.
        /// </summary>
        private EnumTexSizeType bodyTextureSizeType = EnumTexSizeType.SpecContent;
        private ComboBoxEdit cbxBodyFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private PanelControl panelToolTip;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private PictureEdit pictureEdit1;
        private CheckEdit checkUseExtrude;
        private LabelControl labelBodyFillUnit;
        #endregion Fields

        /// <summary>
        /// Re-reads the geometry and re-applies the enabling rules by running the Load handler
        /// again, with m_isLoaded cleared so the controls it fills write nothing back.
        /// </summary>
        public override void Build()
        {
            m_isLoaded = false;
            CtrlStretchPolygonStylePage_Load(null, null);
        }
        #region Auto Code
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which owns dxErrorProvider1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupOutlineStyle = new DevExpress.XtraEditors.GroupControl();
            this.spinBodyOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.checkBodyLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.checkTailLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.colorBodyOutlinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickControl();
            this.spinTailOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxBodyOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbxTailOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.colorTailOutlinePickEdit = new DalnoLin.Feature.UserControl.CustomColorPickControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelToolTip)).BeginInit();
            this.panelToolTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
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
            this.groupOutlineStyle.GroupStyle = DevExpress.Utils.GroupStyle.Group;
            this.groupOutlineStyle.Location = new System.Drawing.Point(0, 238);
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
            this.groupTextureMapSettings.GroupStyle = DevExpress.Utils.GroupStyle.Group;
            this.groupTextureMapSettings.Location = new System.Drawing.Point(0, 114);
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
            this.pictureBodyFillImgEdit.EditValue = global::DalnoLin.Feature.Properties.Resources.PolygonDefault;
            this.pictureBodyFillImgEdit.Enabled = false;
            this.pictureBodyFillImgEdit.Location = new System.Drawing.Point(334, 58);
            this.pictureBodyFillImgEdit.Name = "pictureBodyFillImgEdit";
            this.pictureBodyFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureBodyFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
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
            this.groupVisibleSettings.Controls.Add(this.panelToolTip);
            this.groupVisibleSettings.Controls.Add(this.checkUseExtrude);
            this.groupVisibleSettings.Controls.Add(this.colorFillPickEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl4);
            this.groupVisibleSettings.Controls.Add(this.spinExtrudeValueEdit);
            this.groupVisibleSettings.Controls.Add(this.labelControl19);
            this.groupVisibleSettings.Controls.Add(this.labelControl9);
            this.groupVisibleSettings.Controls.Add(this.labelControl18);
            this.groupVisibleSettings.Controls.Add(this.cbxStretchMode);
            this.groupVisibleSettings.GroupStyle = DevExpress.Utils.GroupStyle.Group;
            this.groupVisibleSettings.Location = new System.Drawing.Point(0, 0);
            this.groupVisibleSettings.Name = "groupVisibleSettings";
            this.groupVisibleSettings.Size = new System.Drawing.Size(503, 108);
            this.groupVisibleSettings.TabIndex = 1;
            this.groupVisibleSettings.Text = "拉伸参数";
            // 
            // panelToolTip
            // 
            this.panelToolTip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToolTip.Controls.Add(this.labelControl17);
            this.panelToolTip.Controls.Add(this.pictureEdit1);
            this.panelToolTip.Enabled = false;
            this.panelToolTip.Location = new System.Drawing.Point(6, 81);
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
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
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
            "拉伸到固定高度",
            "拉伸到地表"});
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
            this.Size = new System.Drawing.Size(508, 406);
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
            ((System.ComponentModel.ISupportInitialize)(this.panelToolTip)).EndInit();
            this.panelToolTip.ResumeLayout(false);
            this.panelToolTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseExtrude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExtrudeValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStretchMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion Auto Code
    }


}
