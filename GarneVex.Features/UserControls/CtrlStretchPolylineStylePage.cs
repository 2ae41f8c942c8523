/*
 * Edits how a polyline feature is drawn as an extruded wall: fill colour, extrusion height and
 * height reference, an optional texture with flowing motion, and the top line, plus breathing and
 * grow options from an embedded effects panel whose events also trigger a rebuild. The constructor
 * binds the page to the feature held by the geometry manager. On Load the page reads the feature's
 * PolylineStyle into the controls and only then sets m_isLoaded, so handlers fired while the
 * controls are being filled do not write back. After that, most control changes lead to
 * RefreshStyleSetting, which rebuilds the extrusion symbol from the current control values and
 * assigns it straight onto the feature's style.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;
using GarneVex.Features.Properties;
using GarneVex.Features.UserControl;
using GarneVex.Features.UserControl.FeatureStyleControl;
using GarneVex.Features.UserControl.FeatureStyleControl.Polyline;
using GarneVex.Features.UserControls;

namespace GarneVex.Features.UserControls
{
    public partial class CtrlStretchPolylineStylePage : DevExpress.XtraEditors.XtraUserControl, IStyleControl, IFeaturesUc
    {
        #region Property


        /// <summary>
        /// The feature whose Style is cast to PolylineStyle throughout and changed in place, not
        /// copied.
        /// </summary>
        private DalnoLin.Data.Feature curFeature;
        public TxFeatureType FeatureType
        {
            get;
            set;
        }
        /// <summary>
        /// Looked up from the application's main form on every access rather than stored.
        /// </summary>
        public GarneVex.Core.Scene.TxSceneControl m_GlobeControl
        {
            get { return GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl; }
        }

        public string TabCaption { get; set; } = "样式";
        #endregion

        /// <summary>
        /// Used only in the constructor to find the feature; RefreshManager does not replace it.
        /// </summary>
        private BaseGeometryCtrls manager;
        /// <summary>
        /// Effects panel built in code rather than by the designer; its breathing rate and
        /// breathing switch are copied into each material that RefreshStyleSetting builds.
        /// </summary>
        private PolyglineSpecialEffectsUc effectUc;
        /// <summary>
        /// Unit of the repeat boxes: RepeatTimes for the "拉伸" and "填充" modes and Meter for "平铺", as
        /// set by cbxBodyFillMode_SelectedIndexChanged.
        /// </summary>
        private DalnoLin.Data.ImageTileSizeUnit bodyTextureSizeType = DalnoLin.Data.ImageTileSizeUnit.RepeatTimes;
        /// <summary>
        /// effectUc is created and added to Controls before InitializeComponent adds the designer
        /// groups. The feature is read from manager.TxFtureNode.Fture once and is not fetched
        /// again. Load is wired last, so InitControlValue runs only after the control is fully
        /// built.
        /// </summary>
        public CtrlStretchPolylineStylePage(BaseGeometryCtrls _manager)
        {
            effectUc = new PolyglineSpecialEffectsUc(_manager);
            effectUc.Dock = DockStyle.Top;
            effectUc.CheckBreathChanged += new System.EventHandler(EffectUc_CheckBreathChanged);
            effectUc.BreathEditValueChanged += new System.EventHandler(EffectUc_BreathEditValueChanged);
            effectUc.GrowEditValueChanged += new System.EventHandler(EffectUc_GrowEditValueChanged);
            effectUc.CheckGrowChanged += new System.EventHandler(EffectUc_CheckGrowChanged);
            effectUc.CombGrowChanged += new System.EventHandler(EffectUc_CombGrowChanged);
            effectUc.SwitchGrowChanged += new System.EventHandler(EffectUc_SwitchGrowChanged);
            this.Controls.Add(effectUc);
            InitializeComponent();
            m_isLoaded = false;
            manager = _manager;
            this.curFeature = manager.TxFtureNode.Fture;
            this.Load += new System.EventHandler(this.CtrlStretchPolygonStylePage_Load);
        }

        /// <summary>
        /// Each effects event rebuilds the whole style at once; unlike StyleSettingChanged, these
        /// handlers do not check m_isLoaded.
        /// </summary>
        private void EffectUc_SwitchGrowChanged(object sender, EventArgs e)
        {
            RefreshStyleSetting();
        }

        private void EffectUc_CombGrowChanged(object sender, EventArgs e)
        {
            RefreshStyleSetting();
        }

        private void EffectUc_CheckGrowChanged(object sender, EventArgs e)
        {
            RefreshStyleSetting();
        }

        private void EffectUc_GrowEditValueChanged(object sender, EventArgs e)
        {
            RefreshStyleSetting();
        }

        private void EffectUc_BreathEditValueChanged(object sender, EventArgs e)
        {
            RefreshStyleSetting();
        }

        private void EffectUc_CheckBreathChanged(object sender, EventArgs e)
        {
            RefreshStyleSetting();
        }

        /// <summary>
        /// Order matters: the arrow list and the controls are filled before m_isLoaded is set, and
        /// movSwitch.Toggled is wired last, so setting movSwitch.IsOn inside InitControlValue does
        /// not trigger a rebuild.
        /// </summary>
        private void CtrlStretchPolygonStylePage_Load(object sender, System.EventArgs e)
        {
            IntImgListControl();
            InitControlValue();
            m_isLoaded = true;
            movSwitch.Toggled += movSwitch_Toggled;
        }
        /// <summary>
        /// Lists the .png files in the arrow image directory as ArrowImgInfo items. The extension
        /// test is an exact, case-sensitive comparison, so a file ending in .PNG is skipped. If the
        /// directory is missing, the list stays unbound, but the selection handler is still
        /// attached.
        /// </summary>
        private void IntImgListControl()
        {
            if (Directory.Exists(ConfigPathCommon.DefaultArrowPolygonImageDirPath))
            {
                var arrowImgPaths = Directory.GetFiles(ConfigPathCommon.DefaultArrowPolygonImageDirPath).ToList();
                var arrowImgs = new System.Collections.Generic.List<ArrowImgInfo>();
                foreach (var imgPath in arrowImgPaths)
                {
                    if (Path.GetExtension(imgPath).Equals(".png"))
                    {
                        arrowImgs.Add(new ArrowImgInfo
                        {
                            ImgPath = imgPath,
                            ArrowImg = ImgHelper.FromFileStream(imgPath)
                        });
                    }
                }
                imageListBoxControl1.DataSource = arrowImgs;

            }

            // Attached after DataSource is set, so binding the list does not count as a user
            // selection.
            imageListBoxControl1.SelectedIndexChanged += imageListBoxControl1_SelectedIndexChanged;
        }

        /// <summary>
        /// Two paths. If an extrusion symbol exists, every control is loaded from it, with defaults
        /// built from the line symbol where the body or tail is missing. If there is none, the
        /// style groups are disabled and show values derived only from the plain line symbol.
        /// </summary>
        private void InitControlValue()
        {
            var extrusionSymbol = (curFeature.Style as DalnoLin.Data.PolylineStyle).ExtrusionSymbol;
            if (extrusionSymbol != null)
            {
                var bodyPolygonSymbol = extrusionSymbol.BodySymbol as DalnoLin.Data.PolygonSymbol;
                var tailLineSymbol = extrusionSymbol.TailSymbol as DalnoLin.Data.LineSymbol;
                spinExtrudeValueEdit.Value = (decimal)extrusionSymbol.Height;
                cbxStretchMode.EditValue = extrusionSymbol.HeightReference.ToDescription();
                // A missing body symbol is replaced by one that uses the line symbol as its
                // outline and the line colour at alpha 204 (about 80% opaque) as its fill.
                if (bodyPolygonSymbol == null)
                    bodyPolygonSymbol = new DalnoLin.Data.PolygonSymbol() { OutLineSymbol = (curFeature.Style as DalnoLin.Data.PolylineStyle).LineSymbol, Material = new DalnoLin.Data.ColorMaterial() { Color = Color.FromArgb(204, new LineSymbolStyle((curFeature.Style as DalnoLin.Data.PolylineStyle).LineSymbol).LineColor) } };
                var bodyPolygonStyle = new PolygonSymbolStyle(bodyPolygonSymbol);
                colorFillPickEdit.EditValue = bodyPolygonStyle.FillColor;
                colorBodyOutlinePickEdit.EditValue = bodyPolygonStyle.OutlineColor;
                cbxBodyOutlineType.EditValue = bodyPolygonStyle.OutlineTypeName;
                spinBodyOutlineWidthEdit.EditValue = bodyPolygonStyle.OutlineWidth;
                checkBodyLineVisible.Checked = bodyPolygonStyle.UsingOutline;
                checkUseBodyTexture.Checked = bodyPolygonStyle.UsingImg;
                // The flow direction controls start disabled and are enabled below only when a
                // textured, moving body is loaded.
                movSwitch.Enabled = checkv.Enabled = checkh.Enabled = false;

                // Texture settings are read only when the style uses an image and the body symbol
                // is enabled; otherwise the designer defaults stay in place.
                if (bodyPolygonStyle.UsingImg && bodyPolygonSymbol.Enabled)
                {
                    if (bodyPolygonStyle.ImgData != null)
                    {
                        pictureBodyFillImgEdit.Image = bodyPolygonStyle.ImgData;
                        // Any non-empty Tag makes RefreshStyleSetting carry the picture into the
                        // style. The designer's default picture has no Tag and is therefore not
                        // written back.
                        pictureBodyFillImgEdit.Tag = "ImgUrl";
                    }
                    cbxBodyFillMode.EditValue = bodyPolygonStyle.TextureTypeName;
                    popupContainerEdit1.Enabled = checkUseBodyTexture.Checked;

                    chkMoving.Checked = bodyPolygonStyle.Moving;
                    if (bodyPolygonStyle.Moving)
                    {
                        // A non-zero MovingX means horizontal flow. MovingX 1 sets the switch off
                        // and any other non-zero value sets it on; for example, MovingX -1 checks
                        // checkh and turns movSwitch on. SetMoveDirection applies the reverse
                        // mapping.
                        if (bodyPolygonStyle.MovingX != 0)
                        {
                            checkh.Checked = true;
                            checkv.Checked = false;
                            movSwitch.IsOn = bodyPolygonStyle.MovingX == 1 ? false : true;
                        }
                        else
                        {
                            checkh.Checked = false;
                            checkv.Checked = true;
                            movSwitch.IsOn = bodyPolygonStyle.MovingY == 1 ? false : true;
                        }
                    }
                    if (chkMoving.Checked)
                    {
                        movSwitch.Enabled = checkv.Enabled = checkh.Enabled = true;
                    }
                    trackBarSpeed.Enabled = bodyPolygonStyle.Moving;
                    // Inverse of the mapping in RefreshStyleSetting: slider = 203 - MovingRate, so
                    // a MovingRate of 168 puts the slider at 35.
                    trackBarSpeed.EditValue = 203f - bodyPolygonStyle.MovingRate;
                    // "填充" reads TextureSize through ToPointF as repeat counts. "平铺" reads Width
                    // and Height and switches both boxes to a decimal mask. "拉伸" keeps the boxes
                    // hidden.
                    switch (bodyPolygonStyle.TextureTypeName)
                    {
                        case "拉伸":
                            break;
                        case "填充":
                            this.panelBodyRepeatControl.Visible = true;
                            this.labelBodyFillUnit.Visible = false;
                            labelBodyFill.Text = "横纵次数";
                            this.txtBodyHorizentalRepeatCount.Text = bodyPolygonStyle.TextureSize.ToPointF().X.ToString();
                            this.txtBodyVerticalRepeatCount.Text = bodyPolygonStyle.TextureSize.ToPointF().Y.ToString();
                            break;
                        case "平铺":
                            this.panelBodyRepeatControl.Visible = true;
                            this.labelBodyFillUnit.Visible = true;
                            labelBodyFill.Text = "贴图长度";
                            this.txtBodyHorizentalRepeatCount.Text = bodyPolygonStyle.TextureSize.Width.ToString();
                            this.txtBodyVerticalRepeatCount.Text = bodyPolygonStyle.TextureSize.Height.ToString();
                            txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            break;
                    }
                }
                // A missing top line falls back to the polyline's own line symbol, or to an opaque
                // light green line of width 1 when that is also absent.
                if (tailLineSymbol == null)
                {
                    if ((curFeature.Style as DalnoLin.Data.PolylineStyle).LineSymbol == null)
                        tailLineSymbol = new DalnoLin.Data.LineSymbol { Material = new DalnoLin.Data.ColorMaterial() { Color = Color.FromArgb(255, 127, 255, 127) }, Width = 1f };
                    else
                        tailLineSymbol = (curFeature.Style as DalnoLin.Data.PolylineStyle).LineSymbol;
                }
                var tailLineSymbolStyle = new LineSymbolStyle(tailLineSymbol);
                colorTailOutlinePickEdit.EditValue = tailLineSymbolStyle.LineColor;
                cbxTailOutlineType.EditValue = tailLineSymbolStyle.LineTypeName;
                spinTailOutlineWidthEdit.EditValue = tailLineSymbolStyle.LineWidth;
                // If this changes Checked, checkTailLineVisible_CheckedChanged runs and syncs the
                // tail editors' enabled state; its write-back is blocked because m_isLoaded is
                // still false.
                checkTailLineVisible.Checked = tailLineSymbol.Enabled;

                spinExtrudeValueEdit.Enabled = true;
                return;
            }
            // With no extrusion yet, the groups are disabled but still filled from the line
            // symbol, with the fill colour at alpha 204, so the page shows values derived from the
            // current line.
            groupOutlineStyle.Enabled = false;
            groupTextureMapSettings.Enabled = false;
            colorFillPickEdit.Enabled = false;
            cbxStretchMode.Enabled = false;
            spinExtrudeValueEdit.Enabled = false;
            LineSymbolStyle curLineStyle = new LineSymbolStyle((curFeature.Style as DalnoLin.Data.PolylineStyle).LineSymbol);
            colorFillPickEdit.EditValue = Color.FromArgb(204, curLineStyle.LineColor);
            colorBodyOutlinePickEdit.EditValue = curLineStyle.LineColor;
            cbxBodyOutlineType.EditValue = curLineStyle.LineTypeName;
            spinBodyOutlineWidthEdit.EditValue = curLineStyle.LineWidth;

            colorTailOutlinePickEdit.EditValue = curLineStyle.LineColor;
            cbxTailOutlineType.EditValue = curLineStyle.LineTypeName;
            spinTailOutlineWidthEdit.EditValue = curLineStyle.LineWidth;
        }

        /// <summary>
        /// Shared handler for designer edits. It ignores changes until loading finishes, then
        /// clamps both outline widths to 1..10, although the spin editors allow up to 999, and
        /// rebuilds the style. For example, a typed 15 becomes 10 and 0 becomes 1. Writing the
        /// clamped value back can raise EditValueChanged again; that second pass finds the value in
        /// range.
        /// </summary>
        private void StyleSettingChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded) return;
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
        /// Rebuilds the extrusion symbol from the controls. An existing symbol is reused, and its
        /// Height and HeightReference are updated in place. A missing one is created with empty
        /// body and tail symbols. Unless the early return below is taken, the body and tail are
        /// replaced by new symbols built through PolygonSymbolStyle and LineSymbolStyle.
        /// </summary>
        private void RefreshStyleSetting()
        {
            var extrusionSymbol = (curFeature.Style as DalnoLin.Data.PolylineStyle).ExtrusionSymbol;
            if (extrusionSymbol == null)
            {
                extrusionSymbol = new DalnoLin.Data.ExtrusionSymbol();
                extrusionSymbol.BodySymbol = new DalnoLin.Data.PolygonSymbol();
                extrusionSymbol.TailSymbol = new DalnoLin.Data.LineSymbol();
            }

            extrusionSymbol.Height = Convert.ToDouble(spinExtrudeValueEdit.Value);
            // cbxStretchMode holds the description text of a height-reference value; ToExtrudeType
            // converts it back, the reverse of ToDescription in InitControlValue.
            extrusionSymbol.HeightReference = cbxStretchMode.EditValue.ToString().ToExtrudeType();
            spinExtrudeValueEdit.Enabled = true;
            Color fillColor = colorFillPickEdit.EditValue;
            PolygonSymbolStyle bodyPolyonStyle = new PolygonSymbolStyle();
            bodyPolyonStyle.FillColor = fillColor;
            bodyPolyonStyle.UsingOutline = checkBodyLineVisible.Checked;
            bodyPolyonStyle.OutlineColor = colorBodyOutlinePickEdit.EditValue;
            bodyPolyonStyle.OutlineWidth = (float)Convert.ToDouble(spinBodyOutlineWidthEdit.Value);
            bodyPolyonStyle.OutlineTypeName = cbxBodyOutlineType.EditValue.ToString();
            if (checkUseBodyTexture.Checked)
            {
                bodyPolyonStyle.UsingImg = true;
                // The picture is carried over only when Tag is set. That happens when an image
                // comes from the feature, the arrow list or the file dialog.
                if (!string.IsNullOrEmpty(pictureBodyFillImgEdit.Tag?.ToString()))
                    bodyPolyonStyle.ImgData = pictureBodyFillImgEdit.Image;
                // If either repeat box does not parse as a number, such as an empty box, the
                // method returns before anything is assigned to the feature. By then, an existing
                // extrusion symbol has already received the new height and reference.
                if (!double.TryParse(txtBodyHorizentalRepeatCount.Text, out double textureX) ||
                    !double.TryParse(txtBodyVerticalRepeatCount.Text, out double textureY))
                    return;
                bodyPolyonStyle.TextureXsize = (float)textureX;
                bodyPolyonStyle.TextureYsize = (float)textureY;
                bodyPolyonStyle.TextureTypeName = cbxBodyFillMode.EditValue.ToString();

                bodyPolyonStyle.Moving = chkMoving.Checked;
                SetMoveDirection(bodyPolyonStyle);
                // Slider values 3..200 map to MovingRate 200..3, so the right end, labelled "快",
                // gives the smallest rate: slider 35 gives 168, and slider 200 gives 3.
                bodyPolyonStyle.MovingRate = 203f - trackBarSpeed.Value;
            }
            else
                bodyPolyonStyle.UsingImg = false;
            var bodyPolygonSymbol = bodyPolyonStyle.GetPolygonSymbol();
            // Breathing settings go onto both the fill material and the outline material; grow
            // settings from effectUc are not copied here.
            bodyPolygonSymbol.Material.BreathingRate = effectUc.BreathingRate;
            bodyPolygonSymbol.Material.EnableBreathing = effectUc.EnableBreathing;
            bodyPolygonSymbol.OutLineSymbol.Material.BreathingRate = effectUc.BreathingRate;
            bodyPolygonSymbol.OutLineSymbol.Material.EnableBreathing = effectUc.EnableBreathing;
            extrusionSymbol.BodySymbol = bodyPolygonSymbol;

            var tailLineStyle = new LineSymbolStyle();
            // With the top line hidden, a LineSymbolStyle with its default values is used, and the
            // resulting symbol is marked disabled below.
            if (checkTailLineVisible.Checked)
            {
                tailLineStyle.LineColor = colorTailOutlinePickEdit.EditValue;
                tailLineStyle.LineWidth = (float)Convert.ToDouble(spinTailOutlineWidthEdit.Value);
                tailLineStyle.LineTypeName = cbxTailOutlineType.EditValue.ToString();
            }
            var tailPolygonSymbol = tailLineStyle.GetLineSymbol();
            tailPolygonSymbol.Material.BreathingRate = effectUc.BreathingRate;
            tailPolygonSymbol.Material.EnableBreathing = effectUc.EnableBreathing;
            extrusionSymbol.TailSymbol = tailPolygonSymbol;
            // The tail symbol is also assigned as the polyline's LineSymbol, so the line and the
            // extrusion top share one object.
            extrusionSymbol.TailSymbol.Enabled = checkTailLineVisible.Checked;
            (curFeature.Style as DalnoLin.Data.PolylineStyle).LineSymbol = tailPolygonSymbol;
            (curFeature.Style as DalnoLin.Data.PolylineStyle).ExtrusionSymbol = extrusionSymbol;
        }

        /// <summary>
        /// Picking an arrow image shows it in the picture box and stores its path in Tag, which
        /// makes RefreshStyleSetting use it. Index -1 comes from the reset in
        /// popupContainerEdit1_Properties_Popup and is ignored. An item whose image is null changes
        /// nothing.
        /// </summary>
        private void imageListBoxControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (imageListBoxControl1.SelectedIndex == -1)
                return;
            var curArrowImg = imageListBoxControl1.SelectedItem as ArrowImgInfo;
            if (curArrowImg.ArrowImg != null)
            {
                pictureBodyFillImgEdit.Image = curArrowImg.ArrowImg;
                pictureBodyFillImgEdit.Tag = curArrowImg.ImgPath;
                StyleSettingChanged(null, null);
            }
        }
        /// <summary>
        /// False until Load has filled the controls; handlers that check it skip write-backs caused
        /// by that filling.
        /// </summary>
        private bool m_isLoaded = false;
        /// <summary>
        /// BtnCancel, BtnOk, Selected and UnSelected do nothing; edits already reach the feature's
        /// style as each control changes.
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

        /// <summary>
        /// Clearing the selection each time the popup opens lets the user pick the same image again
        /// and still raise SelectedIndexChanged.
        /// </summary>
        private void popupContainerEdit1_Properties_Popup(object sender, EventArgs e)
        {
            imageListBoxControl1.SelectedIndex = -1;
        }


        #region 事件
        /// <summary>
        /// The same combo also sends EditValueChanged to StyleSettingChanged, so one pick can
        /// rebuild the style twice.
        /// </summary>
        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded) return;
            RefreshStyleSetting();
        }
        /// <summary>
        /// The texture editors and the flow checkbox follow this box. The speed slider and
        /// direction controls follow chkMoving instead.
        /// </summary>
        private void checkUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            pictureBodyFillImgEdit.Enabled = checkUseBodyTexture.Checked;
            cbxBodyFillMode.Enabled = checkUseBodyTexture.Checked;
            panelBodyRepeatControl.Enabled = checkUseBodyTexture.Checked;
            popupContainerEdit1.Enabled = checkUseBodyTexture.Checked;
            chkMoving.Enabled = checkUseBodyTexture.Checked;
            StyleSettingChanged(null, null);
        }


        /// <summary>
        /// Matches the top-line editors to the checkbox, then goes through StyleSettingChanged so
        /// the load guard applies.
        /// </summary>
        private void checkTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorTailOutlinePickEdit.Enabled = checkTailLineVisible.Checked;
            cbxTailOutlineType.Enabled = checkTailLineVisible.Checked;
            spinTailOutlineWidthEdit.Enabled = checkTailLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// Same pattern as the top line, applied to the body outline editors.
        /// </summary>
        private void checkBodyLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            colorBodyOutlinePickEdit.Enabled = checkBodyLineVisible.Checked;
            cbxBodyOutlineType.Enabled = checkBodyLineVisible.Checked;
            spinBodyOutlineWidthEdit.Enabled = checkBodyLineVisible.Checked;
            StyleSettingChanged(null, null);
        }

        /// <summary>
        /// Lets the user pick a .png, .jpg or .jpeg texture, starting in a subfolder of
        /// ConfigPath.CurrentResourcesDirPath. The chosen path goes into Tag, so the image is
        /// written to the style.
        /// </summary>
        private void pictureBodyFillImgEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            dlg.Filter = @"(图片)|*.png;*.jpg;*.jpeg;";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                byte[] bytes = File.ReadAllBytes(dlg.FileName);
                // The file is read fully into memory before decoding, so the image does not hold
                // the file open.
                // The stream stays open for the image's lifetime, as GDI+ reads from it lazily.
                var stream = new MemoryStream(bytes);
                pictureBodyFillImgEdit.Image = Image.FromStream(stream);

                pictureBodyFillImgEdit.Tag = dlg.FileName;
                StyleSettingChanged(null, null);
            }
        }

        /// <summary>
        /// Each mode resets the repeat boxes and their mask. "拉伸" hides the boxes and sets 1 x 1
        /// with an integer mask. "平铺" shows the metre label with 2 x 2 and a decimal mask. "填充"
        /// shows 2 x 2 repeat counts with an integer mask. Setting the boxes' Text fires their
        /// EditValueChanged, which can rebuild the style before the final call.
        /// </summary>
        private void cbxBodyFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded) return;

            if (cbxBodyFillMode.EditValue.Equals("拉伸"))
            {
                this.panelBodyRepeatControl.Visible = false;
                this.txtBodyHorizentalRepeatCount.Text = "1";
                this.txtBodyVerticalRepeatCount.Text = "1";
                this.bodyTextureSizeType = DalnoLin.Data.ImageTileSizeUnit.RepeatTimes;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if (cbxBodyFillMode.EditValue.Equals("平铺"))
            {
                this.panelBodyRepeatControl.Visible = true;
                this.labelBodyFillUnit.Visible = true;
                labelBodyFill.Text = "贴图长度";
                this.txtBodyHorizentalRepeatCount.Text = "2";
                this.txtBodyVerticalRepeatCount.Text = "2";
                this.bodyTextureSizeType = DalnoLin.Data.ImageTileSizeUnit.Meter;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (cbxBodyFillMode.EditValue.Equals("填充"))
            {
                this.panelBodyRepeatControl.Visible = true;
                this.labelBodyFillUnit.Visible = false;
                labelBodyFill.Text = "横纵次数";
                this.txtBodyHorizentalRepeatCount.Text = "2";
                this.txtBodyVerticalRepeatCount.Text = "2";
                this.bodyTextureSizeType = DalnoLin.Data.ImageTileSizeUnit.RepeatTimes;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            RefreshStyleSetting();
        }
        #endregion

        /// <summary>
        /// Keeps the manager and feature set in the constructor.
        /// </summary>
        public void RefreshManager(BaseGeometryCtrls manager)
        {
        }

        /// <summary>
        /// When flow is switched on, the direction is restored from the body's current
        /// PolygonDynamicMaterial, using the same sign mapping as InitControlValue. If there is no
        /// such material, flow starts horizontal with the switch off, which means MovingX 1. This
        /// path reads the feature's ExtrusionSymbol, so one must exist.
        /// </summary>
        private void chkMoving_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded) return;
            this.trackBarSpeed.Enabled = chkMoving.Checked;
            movSwitch.Enabled = checkv.Enabled = checkh.Enabled = chkMoving.Checked;
            if (chkMoving.Checked)
            {
                var extrusionSymbol = (curFeature.Style as DalnoLin.Data.PolylineStyle).ExtrusionSymbol;
                var mat = (extrusionSymbol.BodySymbol as DalnoLin.Data.PolygonSymbol)?.Material as DalnoLin.Data.PolygonDynamicMaterial;
                if (mat != null)
                {
                    var x = mat.MovementDirection.X;
                    var y = mat.MovementDirection.Y;
                    if (x != 0)
                    {
                        checkh.Checked = true;
                        checkv.Checked = false;
                        movSwitch.IsOn = x == 1 ? false : true;
                    }
                    else
                    {
                        checkh.Checked = false;
                        checkv.Checked = true;
                        movSwitch.IsOn = y == 1 ? false : true;
                    }
                }
                else
                {
                    checkh.Checked = true;
                    movSwitch.IsOn = false;
                }
            }

            RefreshStyleSetting();
        }

        private void pictureBodyFillImgEdit_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// No input checks are made; the page always reports valid.
        /// </summary>
        public bool GetValidate()
        {
            return true;
        }

        /// <summary>
        /// Bound to Click rather than CheckedChanged, so the Checked values set in InitControlValue
        /// and chkMoving_CheckedChanged do not trigger a rebuild.
        /// </summary>
        private void checkh_Click(object sender, EventArgs e)
        {
            checkh.Checked = !checkh.Checked;
            ButtonCheckChanged();
        }

        private void chckv_Click(object sender, EventArgs e)
        {
            checkv.Checked = !checkv.Checked;
            ButtonCheckChanged();
        }

        private void ButtonCheckChanged()
        {
            RefreshStyleSetting();
        }

        /// <summary>
        /// Vertical takes precedence if both buttons are checked. On the chosen axis, switch on
        /// means -1 and off means +1, and the other axis is set to 0; for example, checkh with the
        /// switch on gives MovingX -1 and MovingY 0. With neither checked, MovingX and MovingY keep
        /// the values PolygonSymbolStyle starts with.
        /// </summary>
        private void SetMoveDirection(PolygonSymbolStyle bodyPolyonStyle)
        {
            if (checkv.Checked)
            {
                bodyPolyonStyle.MovingX = 0;
                bodyPolyonStyle.MovingY = movSwitch.IsOn ? -1 : 1;
            }
            else if (checkh.Checked)
            {
                bodyPolyonStyle.MovingY = 0;
                bodyPolyonStyle.MovingX = movSwitch.IsOn ? -1 : 1;
            }
        }

        /// <summary>
        /// Wired only after loading, in the Load handler, so it rebuilds directly without checking
        /// m_isLoaded.
        /// </summary>
        private void movSwitch_Toggled(object sender, EventArgs e)
        {
            RefreshStyleSetting();
        }
    }
}
