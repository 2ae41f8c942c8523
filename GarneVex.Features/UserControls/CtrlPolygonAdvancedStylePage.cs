/*
 * A WinForms page that edits a polygon feature's style: fill and outline, texture fill with
 * optional flow animation, a water surface, and the height mode. Selected() calls LoadData, which
 * unhooks every editor handler, builds PolygonMaterial and LineMaterial wrappers from the
 * feature's PolygonStyle, copies their values into the editors, sets which editors are enabled,
 * and then hooks the handlers back up. From then on each handler writes its editor's value
 * straight into a wrapper, or into the style's HeightReference, so BtnOk and BtnCancel have
 * nothing to do. The texture and water checkboxes exclude each other, and the Load event fills the
 * height-mode list according to the feature kind.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;
using GarneVex.Features.Properties;
using GarneVex.Features.UserControl;
using DalnoLin.Data;
using Path = System.IO.Path;

namespace GarneVex.Features.UserControls
{
    /// <summary>
    /// A style page for the host's style-control manager. All of its state is the feature taken
    /// from the manager plus the two material wrappers rebuilt by LoadData.
    /// </summary>
    public class CtrlPolygonAdvancedStylePage : XtraUserControl, Class.FeatureStyleCtrlManager.IStyleControl,IFeaturesUc
    {
        #region 全局变量 

        public TxFeatureType FeatureType { get; set; } = TxFeatureType.Polygon;

        /// <summary>
        /// Captured once in the constructor, so LoadData reads the style of that feature even if
        /// the manager's node changes later; the height-mode handler instead goes through
        /// manager.TxFtureNode each time.
        /// </summary>
        private Feature m_feature = null;

        #endregion

        #region 初始化

        BaseGeometryCtrls manager;

        /// <summary>
        /// Reads manager.TxFtureNode.Fture before InitializeComponent, so the manager must already
        /// carry a node and feature when the page is built.
        /// </summary>
        public CtrlPolygonAdvancedStylePage(BaseGeometryCtrls _manager)
        {
            manager = _manager;
            m_feature = manager.TxFtureNode.Fture;
            InitializeComponent();
        }
       
        /// <summary>
        /// Fills the height-mode choices only when the user-define info exists and has a non-empty
        /// FeatureKind. Otherwise cbxAltitudeMode keeps the empty item list set by the designer.
        /// </summary>
        private void CtrlPolygonAdvancedStylePage_Load(object sender, EventArgs e)
        {
            var info = FeatureMethEx.GetUserDefineInfo(manager.TxFtureNode.Fture);
            if (info != null && !string.IsNullOrEmpty(info.FeatureKind))
            {
                LoadcbxAltitudeModeItem(info.FeatureKind);
            }
        }

        /// <summary>
        /// Kinds "点" and "标签" get four choices, including "相对地表", and every other kind gets three.
        /// The list is cleared first so a repeated call does not duplicate items.
        /// </summary>
        private void LoadcbxAltitudeModeItem(string kind)
        {
            // 点、标签
            if (kind == "点" || kind == "标签")
            {
                cbxAltitudeMode.Properties.Items.Clear();
                cbxAltitudeMode.Properties.Items.AddRange(new object[] { "海拔高度", "相对地表", "紧贴地表", "依附模型" });
            }
            else
            {
                cbxAltitudeMode.Properties.Items.Clear();
                cbxAltitudeMode.Properties.Items.AddRange(new object[] { "海拔高度", "紧贴地表", "依附模型" });
            }
        }


        /// <summary>
        /// Rebuilt on every LoadData from the current PolygonSymbol; all fill, texture, flow and
        /// water handlers write into it.
        /// </summary>
        private PolygonMaterial polygonMaterial;

        /// <summary>
        /// Wraps the polygon's outline symbol; the outline width, type and colour handlers write
        /// into it.
        /// </summary>
        private LineMaterial lineMaterial;

        /// <summary>
        /// Filled by an as-cast in LoadData, so it is null when the feature's style is not a
        /// PolygonStyle.
        /// </summary>
        private PolygonStyle m_Style = null;//矢量面对象




        #endregion

        #region  主要方法


        /// <summary>
        /// Loads the editors from the feature's style. It must run with the handlers detached,
        /// because each editor assignment would otherwise write a half-loaded value back into the
        /// materials.
        /// </summary>
        private void LoadData()
        {
            UnEvent();

            m_Style = m_feature.Style as PolygonStyle;
            PolygonSymbol polygonSymbol = m_Style?.PolygonSymbol;
            // Both wrappers get the breathing flag and rate from the polygon symbol's material, so
            // the outline follows the fill's breathing setting.
            polygonMaterial = new PolygonMaterial(polygonSymbol, polygonSymbol.Material.EnableBreathing, polygonSymbol.Material.BreathingRate);
            
            LineSymbol lineSymbol = polygonSymbol.OutLineSymbol;
            lineMaterial = new LineMaterial(lineSymbol, polygonSymbol.Material.EnableBreathing, polygonSymbol.Material.BreathingRate);
            
            colorFillPickEdit.EditValue = polygonMaterial.FillColor;
            colorOutlinePickEdit.EditValue = lineMaterial.LineColor;
            // The extension turns the material type into combo text ("实线" or "虚线"); the
            // outline-type handler turns it back with ToMaterialType.
            cbxOutlineType.EditValue = lineMaterial.MaterialType.ToLineTypeComboEditValue();
            spinOutlineWidthEdit.EditValue = lineMaterial.LineWidth;


            checkUseTexture.Checked = polygonMaterial.UsingMaterial;
            cbxFillMode.EditValue = polygonMaterial.TextureTypeName;
            // The Tag records where the picture came from: "ImgUrl" when the material already had
            // an image, empty for the built-in default. A file picked later stores its full path
            // in the Tag.
            if (polygonMaterial.ImgData != null)
            {
                pictureFillImgEdit.EditValue = polygonMaterial.ImgData;
                pictureFillImgEdit.Tag = "ImgUrl";
            }
            else
            {
                pictureFillImgEdit.EditValue = Resources.PolygonDefault;
                pictureFillImgEdit.Tag = "";
            }

            // The description text must match one of the strings placed in the combo by
            // LoadcbxAltitudeModeItem.
            cbxAltitudeMode.EditValue = m_Style.HeightReference.ToDescription();

            chkMoving.Checked = polygonMaterial.Moving;
            // The slider is inverted against the stored rate so that its right, "快" end means a
            // smaller MovingRate. With the 3..200 range, a rate of 35 shows as 168, and a rate of
            // 3 shows as 200.
            trackBarSpeed.EditValue = 203 - polygonMaterial.MovingRate;
            spinMoveAngle.EditValue = polygonMaterial.MoveAngle;

            // Called without setType, so it only adjusts the panel, labels and masks and leaves
            // TextureType alone. It also writes the default "1" or "2" into the repeat boxes,
            // which is why the stored TextureSize is assigned after it and not before.
            SetFillMode();
            txtHorizentalRepeatCount.EditValue = polygonMaterial.TextureSize.Width;
            txtVerticalRepeatCount.EditValue = polygonMaterial.TextureSize.Height;

             spinDirection.EditValue=polygonMaterial.FlowAzimuth;//水面方向：0-360度
             trackSpeed.EditValue = polygonMaterial.FlowSpeed; //水流速度
             trackSize.EditValue = polygonMaterial.WaveSize;  //水波大小

            ckwater.Checked = polygonMaterial.UsingWater;
            // Enabled states depend on the checkbox values set just above. BindEvent comes last so
            // that none of these assignments reach the handlers.
            ControlEnable();
            BindEvent();
        }
        /// <summary>
        /// Texture editors follow checkUseTexture. Flow speed and angle need both the texture and
        /// the moving box checked, and the water editors follow ckwater alone.
        /// </summary>
        private void ControlEnable() 
        {
            bool use = checkUseTexture.Checked;
            pictureFillImgEdit.Enabled = use;
            cbxFillMode.Enabled = use;
            txtHorizentalRepeatCount.Enabled = use;
            txtVerticalRepeatCount.Enabled = use;
            chkMoving.Enabled = use;
            var m = chkMoving.Checked;
            trackBarSpeed.Enabled = m & use;
            spinMoveAngle.Enabled = m & use;

            var w = ckwater.Checked;
            trackSpeed.Enabled = w;
            trackSize.Enabled = w;
            spinDirection.Enabled = w;

        }
        /// <summary>
        /// Every Selected runs UnEvent and then BindEvent, so each handler stays attached exactly
        /// once only while this list and the one in UnEvent name the same pairs.
        /// </summary>
        private void BindEvent()
        {
            this.cbxFillMode.EditValueChanged += cbxFillMode_EditValueChanged;
            this.txtHorizentalRepeatCount.EditValueChanged += txtHorizentalRepeatCount_EditValueChanged;
            this.txtVerticalRepeatCount.EditValueChanged += txtVerticalRepeatCount_EditValueChanged;
            this.pictureFillImgEdit.Click += pictureFillImgEdit_Click;
            this.checkUseTexture.CheckedChanged += checkUseTexture_CheckedChanged;
            this.spinOutlineWidthEdit.EditValueChanged += txtOutlineWidth_EditValueChanged;
            this.cbxOutlineType.SelectedIndexChanged += cbxOutlineType_SelectedIndexChanged;
            this.colorFillPickEdit.EditValueChanged += colorFillPickEdit_EditValueChanged;
            this.colorOutlinePickEdit.EditValueChanged += colorOutlinePickEdit_EditValueChanged;
            this.cbxAltitudeMode.SelectedIndexChanged += CbxAltitudeMode_SelectedIndexChanged;
            this.chkMoving.CheckedChanged += ChkMoving_CheckedChanged;
            this.trackBarSpeed.EditValueChanged += TrackBarSpeed_EditValueChanged;
            this.spinMoveAngle.EditValueChanged += SpinMoveAngle_EditValueChanged;
            this.ckwater.CheckedChanged += Ckwater_CheckedChanged;
            this.trackSpeed.EditValueChanged += TrackSpeed_EditValueChanged;
            this.trackSize.EditValueChanged += TrackSize_EditValueChanged;
            this.spinDirection.EditValueChanged += SpinDirection_EditValueChanged;

        }
        private void UnEvent()
        {
            cbxFillMode.EditValueChanged -= cbxFillMode_EditValueChanged;
            txtHorizentalRepeatCount.EditValueChanged -= txtHorizentalRepeatCount_EditValueChanged;
            txtVerticalRepeatCount.EditValueChanged -= txtVerticalRepeatCount_EditValueChanged;
            pictureFillImgEdit.Click -= pictureFillImgEdit_Click;
            checkUseTexture.CheckedChanged -= checkUseTexture_CheckedChanged;
            spinOutlineWidthEdit.EditValueChanged -= txtOutlineWidth_EditValueChanged;
            cbxOutlineType.SelectedIndexChanged -= cbxOutlineType_SelectedIndexChanged;
            colorFillPickEdit.EditValueChanged -= colorFillPickEdit_EditValueChanged;
            colorOutlinePickEdit.EditValueChanged -= colorOutlinePickEdit_EditValueChanged;
            cbxAltitudeMode.SelectedIndexChanged -= CbxAltitudeMode_SelectedIndexChanged;
            chkMoving.CheckedChanged -= ChkMoving_CheckedChanged;
            trackBarSpeed.EditValueChanged -= TrackBarSpeed_EditValueChanged;
            spinMoveAngle.EditValueChanged -= SpinMoveAngle_EditValueChanged;
            ckwater.CheckedChanged -= Ckwater_CheckedChanged;
            trackSpeed.EditValueChanged -= TrackSpeed_EditValueChanged;
            trackSize.EditValueChanged -= TrackSize_EditValueChanged;
            spinDirection.EditValueChanged -= SpinDirection_EditValueChanged;

        }

        private void SpinDirection_EditValueChanged(object sender, EventArgs e)
        {
            if (polygonMaterial != null)
            {
                // The spin editor is capped at 360 with an integer mask, so the azimuth arrives as
                // a whole number of degrees from 0 to 360.
                polygonMaterial.FlowAzimuth = (float)spinDirection.Value;//水面方向：0-360度
            }
        } 

        private void TrackSize_EditValueChanged(object sender, EventArgs e)
        {
            if (polygonMaterial != null)
            {
                polygonMaterial.WaveSize = trackSize.Value;  //水波大小
            }
        }

        private void TrackSpeed_EditValueChanged(object sender, EventArgs e)
        {
            if (polygonMaterial != null)
            {
                polygonMaterial.FlowSpeed = trackSpeed.Value; //水流速度
            }
        }

        private void SpinMoveAngle_EditValueChanged(object sender, EventArgs e)
        {
            decimal angle = spinMoveAngle.Value;
            if (polygonMaterial != null) polygonMaterial.MoveAngle = (double)angle;
        }

        private void TrackBarSpeed_EditValueChanged(object sender, EventArgs e)
        {
            // The inverse of the mapping in LoadData: a slider value of 3..200 stores a rate of
            // 200..3, so 168 stores 35.
            if (polygonMaterial != null) polygonMaterial.MovingRate = 203 - trackBarSpeed.Value;
        }

        private void CbxAltitudeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Converts the combo text back with ToAltitudeMode and writes to the feature's style
            // directly rather than through a material wrapper.
            manager.TxFtureNode.Fture.Style.HeightReference = cbxAltitudeMode.EditValue.ToString().ToAltitudeMode();
        }

        private void cbxFillMode_EditValueChanged(object sender, EventArgs e)
        {
            // A user change passes setType=true, so the chosen mode also updates TextureType.
            SetFillMode(true);
        }
        /// <summary>
        /// "拉伸" hides the repeat panel, forces 1×1 with an integer mask and uses RepeatTimes. "平铺"
        /// shows sizes in metres with a float mask and defaults to 2×2. "填充" shows repeat counts as
        /// integers, also 2×2 with RepeatTimes. Any other value changes nothing. When the handlers
        /// are bound, each Text assignment fires SetRepeatCount; for example, switching to "平铺"
        /// from 1×1 first stores 2×1 and then 2×2.
        /// </summary>
        private void SetFillMode(bool setType = false)
        {
            if (cbxFillMode.EditValue.Equals("拉伸"))
            {
                panelRepeatControl.Visible = false;
                txtHorizentalRepeatCount.Text = "1";
                txtVerticalRepeatCount.Text = "1";
                if (polygonMaterial != null & setType) polygonMaterial.TextureType = ImageTileSizeUnit.RepeatTimes;
                txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                labelFillUnit.Visible = false;
            }
            else if (cbxFillMode.EditValue.Equals("平铺"))
            {
                panelRepeatControl.Visible = true;
                labelFillUnit.Visible = true;
                labelFill.Text = "贴图长度";
                txtHorizentalRepeatCount.Text = "2";
                txtVerticalRepeatCount.Text = "2";
                if (polygonMaterial != null & setType) polygonMaterial.TextureType = ImageTileSizeUnit.Meter;
                txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (cbxFillMode.EditValue.Equals("填充"))
            {
                panelRepeatControl.Visible = true;
                labelFillUnit.Visible = false;
                labelFill.Text = "横纵次数";
                txtHorizentalRepeatCount.Text = "2";
                txtVerticalRepeatCount.Text = "2";
                if (polygonMaterial != null & setType) polygonMaterial.TextureType = ImageTileSizeUnit.RepeatTimes;
                txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
        }

        private void txtHorizentalRepeatCount_EditValueChanged(object sender, EventArgs e)
        {
            SetRepeatCount();
        }

        private void txtVerticalRepeatCount_EditValueChanged(object sender, EventArgs e)
        {
            SetRepeatCount();
        }

        /// <summary>
        /// Writes both boxes into TextureSize as one SizeF. If either text fails to parse, for
        /// example an empty box, it returns without changing the material. Texts "3" and "2.5" give
        /// SizeF(3, 2.5).
        /// </summary>
        private void SetRepeatCount()
        {
            if (polygonMaterial != null)
            {
                if (!double.TryParse(txtHorizentalRepeatCount.Text, out double widthValue) ||
                    !double.TryParse(txtVerticalRepeatCount.Text, out double heightValue)) return;
                float widthRepeat = (float)widthValue;
                float heightRepeat = (float)heightValue;
                polygonMaterial.TextureSize = new SizeF(widthRepeat, heightRepeat);
            }
        }

        /// <summary>
        /// Opens in the resources "纹理图片" folder and accepts png, jpg and jpeg. The file is read
        /// whole into a MemoryStream before the Image is made from it, and nothing changes when the
        /// dialog is cancelled.
        /// </summary>
        private void pictureFillImgEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            dlgOpen.Filter = "(图片)|*.png;*.jpg;*.jpeg;";
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                MemoryStream fs = new MemoryStream(File.ReadAllBytes(dlgOpen.FileName));
                pictureFillImgEdit.Image = Image.FromStream(fs);
                pictureFillImgEdit.Tag = dlgOpen.FileName;
                if (polygonMaterial != null) polygonMaterial.ImgData = pictureFillImgEdit.Image;
            }
        }

        /// <summary>
        /// Turning water on switches the material to water and clears the texture box with its
        /// handler detached, so that handler cannot reset the type to Colormaterial. Turning it off
        /// falls back to plain colour.
        /// </summary>
        private void Ckwater_CheckedChanged(object sender, EventArgs e)
        {
            if (ckwater.Checked)
            {
                //预览
                polygonMaterial.MaterialType = PolygonMaterialType.WaterMaterial;
                checkUseTexture.CheckedChanged -= checkUseTexture_CheckedChanged;
                checkUseTexture.Checked = false;
                checkUseTexture.CheckedChanged += checkUseTexture_CheckedChanged;
            }
            else
            {
                //预览
                polygonMaterial.MaterialType = PolygonMaterialType.Colormaterial;
            }
            ControlEnable();
        }

        /// <summary>
        /// With the texture enabled, the type is DynamicMaterial or ImageMaterial depending on
        /// chkMoving. The water box is cleared silently, mirroring Ckwater_CheckedChanged; with the
        /// texture off, the fill reverts to plain colour.
        /// </summary>
        private void checkUseTexture_CheckedChanged(object sender, EventArgs e)
        {
            if (polygonMaterial != null)
            {
                if (checkUseTexture.Checked)//启用贴图
                {
                    //预览
                    if (chkMoving.Checked) polygonMaterial.MaterialType = PolygonMaterialType.DynamicMaterial;
                    else polygonMaterial.MaterialType = PolygonMaterialType.ImageMaterial;
                    ckwater.CheckedChanged -= Ckwater_CheckedChanged;
                    ckwater.Checked = false;
                    ckwater.CheckedChanged += Ckwater_CheckedChanged;
                }
                else//启用纯色
                {
                    polygonMaterial.MaterialType = PolygonMaterialType.Colormaterial;
                }
            }
            ControlEnable();
        }

        /// <summary>
        /// chkMoving is enabled only while the texture box is checked (see ControlEnable), so this
        /// handler switches between the two image-based types and never touches the colour or water
        /// types.
        /// </summary>
        private void ChkMoving_CheckedChanged(object sender, EventArgs e)
        {
            if (polygonMaterial != null)
            {
                polygonMaterial.Moving = chkMoving.Checked;
                if (chkMoving.Checked)
                {
                    //预览
                    polygonMaterial.MaterialType = PolygonMaterialType.DynamicMaterial;
                }
                else
                {
                    //预览
                    polygonMaterial.MaterialType = PolygonMaterialType.ImageMaterial;
                }
            }
            ControlEnable();
        }

        private void txtOutlineWidth_EditValueChanged(object sender, EventArgs e)
        {
            if (lineMaterial != null) lineMaterial.LineWidth = (float)spinOutlineWidthEdit.Value;
        }

        private void cbxOutlineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the visible text "实线" or "虚线" and converts it to a line material type.
            if (lineMaterial != null) lineMaterial.MaterialType = cbxOutlineType.Text.ToMaterialType();
        }

        private void colorFillPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Passes the picker's EditValue through unchanged; the conversion, if any, is left to
            // the FillColor setter.
            if (polygonMaterial != null) polygonMaterial.FillColor = colorFillPickEdit.EditValue;
        }

        private void colorOutlinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (lineMaterial != null) lineMaterial.LineColor = colorOutlinePickEdit.EditValue;
        }

        #endregion

        #region 样式选择器统一接口
        /// <summary>
        /// Looked up through the singleton main form on every access, never cached.
        /// </summary>
        public GarneVex.Core.Scene.TxSceneControl m_GlobeControl { get => VelviVio.Instance.MainForm.GlobeControl; }
        public string TabCaption { get; set; } = "面";
       

        public void BtnCancel()
        {
        }

        public void BtnOk()
        {
        }

        /// <summary>
        /// The only path into LoadData: until the page is selected it shows the designer defaults,
        /// and the material fields stay null, so the null-guarded handlers do nothing.
        /// </summary>
        public void Selected()
        {
            LoadData();
        }

        public void UnSelected()
        {
          
        }

        #endregion
        public void RefreshManager(BaseGeometryCtrls manager)
        {
        }

        /// <summary>
        /// The page has no input it rejects, so it always reports itself valid.
        /// </summary>
        public bool GetValidate()
        {
            return true;
        }

        #region 组件设计器生成的代码

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which owns dxErrorProvider1, before the
        /// base control's own disposal.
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
        /// Designer layout. It sets the starting state LoadData later overwrites: flow controls
        /// disabled, the repeat panel hidden, fill mode "拉伸", the flow slider at 3..200, water
        /// speed at 1..1000, wave size at 1..500, and both angle spins capped at 360. The Load
        /// handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.groupTextureMapSettings = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinMoveAngle = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.trackBarSpeed = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.chkMoving = new DevExpress.XtraEditors.CheckEdit();
            this.panelRepeatControl = new DevExpress.XtraEditors.PanelControl();
            this.labelFillUnit = new DevExpress.XtraEditors.LabelControl();
            this.txtHorizentalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelFill = new DevExpress.XtraEditors.LabelControl();
            this.txtVerticalRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.pictureFillImgEdit = new DevExpress.XtraEditors.PictureEdit();
            this.checkUseTexture = new DevExpress.XtraEditors.CheckEdit();
            this.cbxFillMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.groupPolygonStyle = new DevExpress.XtraEditors.GroupControl();
            this.spinOutlineWidthEdit = new DevExpress.XtraEditors.SpinEdit();
            this.colorFillPickEdit = new CustomColorPickControl();
            this.colorOutlinePickEdit = new CustomColorPickControl();
            this.cbxOutlineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.cbxAltitudeMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.spinDirection = new DevExpress.XtraEditors.SpinEdit();
            this.ckwater = new DevExpress.XtraEditors.CheckEdit();
            this.trackSpeed = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.trackSize = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextureMapSettings)).BeginInit();
            this.groupTextureMapSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinMoveAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoving.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRepeatControl)).BeginInit();
            this.panelRepeatControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHorizentalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVerticalRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFillImgEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseTexture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPolygonStyle)).BeginInit();
            this.groupPolygonStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutlineWidthEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxOutlineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAltitudeMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckwater.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSize.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // groupTextureMapSettings
            // 
            this.groupTextureMapSettings.CaptionImageOptions.Location = DevExpress.Utils.GroupElementLocation.AfterText;
            this.groupTextureMapSettings.Controls.Add(this.labelControl2);
            this.groupTextureMapSettings.Controls.Add(this.spinMoveAngle);
            this.groupTextureMapSettings.Controls.Add(this.labelControl13);
            this.groupTextureMapSettings.Controls.Add(this.trackBarSpeed);
            this.groupTextureMapSettings.Controls.Add(this.labelControl8);
            this.groupTextureMapSettings.Controls.Add(this.labelControl9);
            this.groupTextureMapSettings.Controls.Add(this.labelControl10);
            this.groupTextureMapSettings.Controls.Add(this.chkMoving);
            this.groupTextureMapSettings.Controls.Add(this.panelRepeatControl);
            this.groupTextureMapSettings.Controls.Add(this.pictureFillImgEdit);
            this.groupTextureMapSettings.Controls.Add(this.checkUseTexture);
            this.groupTextureMapSettings.Controls.Add(this.cbxFillMode);
            this.groupTextureMapSettings.Controls.Add(this.labelControl14);
            this.groupTextureMapSettings.Controls.Add(this.labelControl15);
            this.groupTextureMapSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupTextureMapSettings.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupTextureMapSettings.Location = new System.Drawing.Point(10, 86);
            this.groupTextureMapSettings.Name = "groupTextureMapSettings";
            this.groupTextureMapSettings.Size = new System.Drawing.Size(484, 144);
            this.groupTextureMapSettings.TabIndex = 4;
            this.groupTextureMapSettings.Text = "贴图设置";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(230, 117);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(6, 14);
            this.labelControl2.TabIndex = 92;
            this.labelControl2.Text = "°";
            // 
            // spinMoveAngle
            // 
            this.spinMoveAngle.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinMoveAngle.Location = new System.Drawing.Point(157, 115);
            this.spinMoveAngle.Name = "spinMoveAngle";
            this.spinMoveAngle.Properties.Appearance.Options.UseTextOptions = true;
            this.spinMoveAngle.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinMoveAngle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMoveAngle.Properties.EditValueChangedDelay = 10;
            this.spinMoveAngle.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinMoveAngle.Properties.MaskSettings.Set("mask", "d");
            this.spinMoveAngle.Properties.MaxLength = 3;
            this.spinMoveAngle.Properties.MaxValue = new decimal(new int[] { 360, 0, 0, 0 });
            this.spinMoveAngle.Size = new System.Drawing.Size(70, 20);
            this.spinMoveAngle.TabIndex = 91;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(117, 117);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(36, 14);
            this.labelControl13.TabIndex = 90;
            this.labelControl13.Text = "方向：";
            // 
            // trackBarSpeed
            // 
            this.trackBarSpeed.EditValue = 35;
            this.trackBarSpeed.Enabled = false;
            this.trackBarSpeed.Location = new System.Drawing.Point(337, 117);
            this.trackBarSpeed.Name = "trackBarSpeed";
            this.trackBarSpeed.Properties.AutoSize = false;
            this.trackBarSpeed.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarSpeed.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarSpeed.Properties.Maximum = 200;
            this.trackBarSpeed.Properties.Minimum = 3;
            this.trackBarSpeed.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSpeed.Size = new System.Drawing.Size(123, 19);
            this.trackBarSpeed.TabIndex = 87;
            this.trackBarSpeed.Value = 35;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(320, 116);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 14);
            this.labelControl8.TabIndex = 89;
            this.labelControl8.Text = "慢";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(466, 116);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(12, 14);
            this.labelControl9.TabIndex = 88;
            this.labelControl9.Text = "快";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(251, 116);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 14);
            this.labelControl10.TabIndex = 86;
            this.labelControl10.Text = "流动速度：";
            // 
            // chkMoving
            // 
            this.chkMoving.Enabled = false;
            this.chkMoving.Location = new System.Drawing.Point(12, 113);
            this.chkMoving.Name = "chkMoving";
            this.chkMoving.Properties.Caption = "启用流动效果";
            this.chkMoving.Size = new System.Drawing.Size(97, 20);
            this.chkMoving.TabIndex = 85;
            // 
            // panelRepeatControl
            // 
            this.panelRepeatControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRepeatControl.Controls.Add(this.labelFillUnit);
            this.panelRepeatControl.Controls.Add(this.txtHorizentalRepeatCount);
            this.panelRepeatControl.Controls.Add(this.labelControl5);
            this.panelRepeatControl.Controls.Add(this.labelFill);
            this.panelRepeatControl.Controls.Add(this.txtVerticalRepeatCount);
            this.panelRepeatControl.Location = new System.Drawing.Point(5, 73);
            this.panelRepeatControl.Name = "panelRepeatControl";
            this.panelRepeatControl.Size = new System.Drawing.Size(257, 31);
            this.panelRepeatControl.TabIndex = 67;
            this.panelRepeatControl.Visible = false;
            // 
            // labelFillUnit
            // 
            this.labelFillUnit.Location = new System.Drawing.Point(238, 9);
            this.labelFillUnit.Name = "labelFillUnit";
            this.labelFillUnit.Size = new System.Drawing.Size(12, 14);
            this.labelFillUnit.TabIndex = 76;
            this.labelFillUnit.Text = "米";
            // 
            // txtHorizentalRepeatCount
            // 
            this.txtHorizentalRepeatCount.EditValue = "1";
            this.txtHorizentalRepeatCount.Location = new System.Drawing.Point(77, 7);
            this.txtHorizentalRepeatCount.Name = "txtHorizentalRepeatCount";
            this.txtHorizentalRepeatCount.Properties.EditFormat.FormatString = "d";
            this.txtHorizentalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtHorizentalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtHorizentalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtHorizentalRepeatCount.TabIndex = 64;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(149, 12);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(7, 14);
            this.labelControl5.TabIndex = 66;
            this.labelControl5.Text = "*";
            // 
            // labelFill
            // 
            this.labelFill.Location = new System.Drawing.Point(7, 9);
            this.labelFill.Name = "labelFill";
            this.labelFill.Size = new System.Drawing.Size(60, 14);
            this.labelFill.TabIndex = 63;
            this.labelFill.Text = "横纵次数：";
            // 
            // txtVerticalRepeatCount
            // 
            this.txtVerticalRepeatCount.EditValue = "1";
            this.txtVerticalRepeatCount.Location = new System.Drawing.Point(162, 7);
            this.txtVerticalRepeatCount.Name = "txtVerticalRepeatCount";
            this.txtVerticalRepeatCount.Properties.EditFormat.FormatString = "f";
            this.txtVerticalRepeatCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtVerticalRepeatCount.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            this.txtVerticalRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.txtVerticalRepeatCount.TabIndex = 65;
            // 
            // pictureFillImgEdit
            // 
            this.pictureFillImgEdit.EditValue = Resources.PolygonDefault;
            this.pictureFillImgEdit.Location = new System.Drawing.Point(326, 27);
            this.pictureFillImgEdit.Name = "pictureFillImgEdit";
            this.pictureFillImgEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureFillImgEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureFillImgEdit.Size = new System.Drawing.Size(154, 49);
            this.pictureFillImgEdit.TabIndex = 26;
            // 
            // checkUseTexture
            // 
            this.checkUseTexture.Location = new System.Drawing.Point(12, 24);
            this.checkUseTexture.Name = "checkUseTexture";
            this.checkUseTexture.Properties.Caption = "启用贴图";
            this.checkUseTexture.Size = new System.Drawing.Size(75, 20);
            this.checkUseTexture.TabIndex = 25;
            // 
            // cbxFillMode
            // 
            this.cbxFillMode.EditValue = "拉伸";
            this.cbxFillMode.Location = new System.Drawing.Point(82, 51);
            this.cbxFillMode.Name = "cbxFillMode";
            this.cbxFillMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFillMode.Properties.Items.AddRange(new object[] { "拉伸", "平铺", "填充" });
            this.cbxFillMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxFillMode.Size = new System.Drawing.Size(154, 20);
            this.cbxFillMode.TabIndex = 19;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(261, 26);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 14);
            this.labelControl14.TabIndex = 11;
            this.labelControl14.Text = "填充图片：";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(12, 52);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(60, 14);
            this.labelControl15.TabIndex = 10;
            this.labelControl15.Text = "填充类型：";
            // 
            // groupPolygonStyle
            // 
            this.groupPolygonStyle.Controls.Add(this.spinOutlineWidthEdit);
            this.groupPolygonStyle.Controls.Add(this.colorFillPickEdit);
            this.groupPolygonStyle.Controls.Add(this.colorOutlinePickEdit);
            this.groupPolygonStyle.Controls.Add(this.cbxOutlineType);
            this.groupPolygonStyle.Controls.Add(this.labelControl7);
            this.groupPolygonStyle.Controls.Add(this.labelControl6);
            this.groupPolygonStyle.Controls.Add(this.labelControl3);
            this.groupPolygonStyle.Controls.Add(this.labelControl4);
            this.groupPolygonStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPolygonStyle.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupPolygonStyle.Location = new System.Drawing.Point(10, 0);
            this.groupPolygonStyle.Name = "groupPolygonStyle";
            this.groupPolygonStyle.Size = new System.Drawing.Size(484, 86);
            this.groupPolygonStyle.TabIndex = 2;
            this.groupPolygonStyle.Text = "面样式";
            // 
            // spinOutlineWidthEdit
            // 
            this.spinOutlineWidthEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinOutlineWidthEdit.Location = new System.Drawing.Point(321, 51);
            this.spinOutlineWidthEdit.Name = "spinOutlineWidthEdit";
            this.spinOutlineWidthEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinOutlineWidthEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinOutlineWidthEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinOutlineWidthEdit.Properties.IsFloatValue = false;
            this.spinOutlineWidthEdit.Properties.MaskSettings.Set("mask", "N00");
            this.spinOutlineWidthEdit.Properties.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            this.spinOutlineWidthEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinOutlineWidthEdit.Size = new System.Drawing.Size(140, 20);
            this.spinOutlineWidthEdit.TabIndex = 12;
            // 
            // colorFillPickEdit
            // 
            this.colorFillPickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorFillPickEdit.Location = new System.Drawing.Point(82, 23);
            this.colorFillPickEdit.Name = "colorFillPickEdit";
            this.colorFillPickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorFillPickEdit.TabIndex = 11;
            // 
            // colorOutlinePickEdit
            // 
            this.colorOutlinePickEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorOutlinePickEdit.Location = new System.Drawing.Point(321, 21);
            this.colorOutlinePickEdit.Name = "colorOutlinePickEdit";
            this.colorOutlinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorOutlinePickEdit.TabIndex = 10;
            // 
            // cbxOutlineType
            // 
            this.cbxOutlineType.EditValue = "实线";
            this.cbxOutlineType.Location = new System.Drawing.Point(82, 49);
            this.cbxOutlineType.Name = "cbxOutlineType";
            this.cbxOutlineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxOutlineType.Properties.DropDownRows = 5;
            this.cbxOutlineType.Properties.Items.AddRange(new object[] { "实线", "虚线" });
            this.cbxOutlineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxOutlineType.Size = new System.Drawing.Size(140, 20);
            this.cbxOutlineType.TabIndex = 9;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(251, 52);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(72, 14);
            this.labelControl7.TabIndex = 7;
            this.labelControl7.Text = "轮廓线粗细：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 52);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(72, 14);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "轮廓线样式：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(251, 24);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 14);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "轮廓线颜色：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 24);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "面填充颜色：";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.cbxAltitudeMode);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl2.Location = new System.Drawing.Point(10, 316);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(484, 61);
            this.groupControl2.TabIndex = 9;
            this.groupControl2.Text = "高度模式";
            // 
            // cbxAltitudeMode
            // 
            this.cbxAltitudeMode.EditValue = "";
            this.cbxAltitudeMode.Location = new System.Drawing.Point(82, 29);
            this.cbxAltitudeMode.Name = "cbxAltitudeMode";
            this.cbxAltitudeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAltitudeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxAltitudeMode.Size = new System.Drawing.Size(154, 20);
            this.cbxAltitudeMode.TabIndex = 25;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 26;
            this.labelControl1.Text = "高度模式：";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl21);
            this.groupControl1.Controls.Add(this.spinDirection);
            this.groupControl1.Controls.Add(this.ckwater);
            this.groupControl1.Controls.Add(this.trackSpeed);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Controls.Add(this.trackSize);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.labelControl16);
            this.groupControl1.Controls.Add(this.labelControl17);
            this.groupControl1.Controls.Add(this.labelControl18);
            this.groupControl1.Controls.Add(this.labelControl19);
            this.groupControl1.Controls.Add(this.labelControl20);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(10, 230);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(484, 86);
            this.groupControl1.TabIndex = 10;
            this.groupControl1.Text = "水面";
            // 
            // spinDirection
            // 
            this.spinDirection.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinDirection.Location = new System.Drawing.Point(82, 55);
            this.spinDirection.Name = "spinDirection";
            this.spinDirection.Properties.Appearance.Options.UseTextOptions = true;
            this.spinDirection.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinDirection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinDirection.Properties.EditValueChangedDelay = 10;
            this.spinDirection.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinDirection.Properties.MaskSettings.Set("mask", "d");
            this.spinDirection.Properties.MaxLength = 3;
            this.spinDirection.Properties.MaxValue = new decimal(new int[] { 360, 0, 0, 0 });
            this.spinDirection.Size = new System.Drawing.Size(145, 20);
            this.spinDirection.TabIndex = 92;
            // 
            // ckwater
            // 
            this.ckwater.Location = new System.Drawing.Point(12, 26);
            this.ckwater.Name = "ckwater";
            this.ckwater.Properties.Caption = "启用水面";
            this.ckwater.Size = new System.Drawing.Size(84, 20);
            this.ckwater.TabIndex = 85;
            // 
            // trackSpeed
            // 
            this.trackSpeed.EditValue = 35;
            this.trackSpeed.Location = new System.Drawing.Point(337, 24);
            this.trackSpeed.Name = "trackSpeed";
            this.trackSpeed.Properties.AutoSize = false;
            this.trackSpeed.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackSpeed.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackSpeed.Properties.Maximum = 1000;
            this.trackSpeed.Properties.Minimum = 1;
            this.trackSpeed.Properties.ShowLabels = true;
            this.trackSpeed.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackSpeed.Size = new System.Drawing.Size(110, 22);
            this.trackSpeed.TabIndex = 84;
            this.trackSpeed.Value = 35;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(323, 59);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(12, 14);
            this.labelControl11.TabIndex = 83;
            this.labelControl11.Text = "小";
            // 
            // trackSize
            // 
            this.trackSize.EditValue = 35;
            this.trackSize.Location = new System.Drawing.Point(337, 59);
            this.trackSize.Name = "trackSize";
            this.trackSize.Properties.AutoSize = false;
            this.trackSize.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackSize.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackSize.Properties.Maximum = 500;
            this.trackSize.Properties.Minimum = 1;
            this.trackSize.Properties.ShowLabels = true;
            this.trackSize.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackSize.Size = new System.Drawing.Size(110, 22);
            this.trackSize.TabIndex = 79;
            this.trackSize.Value = 35;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(450, 59);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(12, 14);
            this.labelControl12.TabIndex = 82;
            this.labelControl12.Text = "大";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(261, 59);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 80;
            this.labelControl16.Text = "水波宽度：";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(323, 24);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(12, 14);
            this.labelControl17.TabIndex = 79;
            this.labelControl17.Text = "慢";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(450, 24);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(12, 14);
            this.labelControl18.TabIndex = 78;
            this.labelControl18.Text = "快";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(261, 24);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(60, 14);
            this.labelControl19.TabIndex = 76;
            this.labelControl19.Text = "水流速度：";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(16, 58);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(60, 14);
            this.labelControl20.TabIndex = 52;
            this.labelControl20.Text = "水流方向：";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(231, 58);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(6, 14);
            this.labelControl21.TabIndex = 93;
            this.labelControl21.Text = "°";
            // 
            // CtrlPolygonAdvancedStylePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupTextureMapSettings);
            this.Controls.Add(this.groupPolygonStyle);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlPolygonAdvancedStylePage";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(504, 384);
            this.Load += new System.EventHandler(this.CtrlPolygonAdvancedStylePage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextureMapSettings)).EndInit();
            this.groupTextureMapSettings.ResumeLayout(false);
            this.groupTextureMapSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinMoveAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoving.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRepeatControl)).EndInit();
            this.panelRepeatControl.ResumeLayout(false);
            this.panelRepeatControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHorizentalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVerticalRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFillImgEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseTexture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFillMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPolygonStyle)).EndInit();
            this.groupPolygonStyle.ResumeLayout(false);
            this.groupPolygonStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutlineWidthEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxOutlineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAltitudeMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckwater.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSize)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.GroupControl groupTextureMapSettings;
        private DevExpress.XtraEditors.CheckEdit checkUseTexture;
        private DevExpress.XtraEditors.ComboBoxEdit cbxFillMode;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.GroupControl groupPolygonStyle;
        private DevExpress.XtraEditors.ComboBoxEdit cbxOutlineType;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PictureEdit pictureFillImgEdit;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        /// <summary>
        /// Its mask is switched between integer ("d") and float ("f") by SetFillMode, so the value
        /// it holds is a repeat count or a length in metres depending on the fill mode.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtVerticalRepeatCount;
        private DevExpress.XtraEditors.TextEdit txtHorizentalRepeatCount;
        private DevExpress.XtraEditors.LabelControl labelFill;
        private CustomColorPickControl colorFillPickEdit;
        private CustomColorPickControl colorOutlinePickEdit;
        private DevExpress.XtraEditors.PanelControl panelRepeatControl;
        private DevExpress.XtraEditors.SpinEdit spinOutlineWidthEdit;
        private DevExpress.XtraEditors.LabelControl labelFillUnit;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAltitudeMode;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinMoveAngle;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TrackBarControl trackBarSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.CheckEdit chkMoving;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit ckwater;
        private DevExpress.XtraEditors.TrackBarControl trackSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TrackBarControl trackSize;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.SpinEdit spinDirection;
        private DevExpress.XtraEditors.LabelControl labelControl21;

        #endregion
    }
}
