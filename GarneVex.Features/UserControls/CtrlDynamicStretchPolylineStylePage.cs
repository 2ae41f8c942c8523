/*
 * Edits the extrusion style of a polyline feature: on Load the editors are filled from the
 * feature's PolylineStyle.ExtrusionSymbol, and after that almost every edit goes through
 * StyleSettingChanged or RefreshStyleSetting, which rebuild the body and tail symbols from the
 * editor values and store them back on the feature at once. The m_isLoaded flag keeps handlers
 * that fire while values are first loaded from writing anything back. A body texture comes either
 * from a file dialog or from a popup list of .png images, and pictureBodyFillImgEdit.Tag records
 * whether the shown image should be copied into the style.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.TableLayout;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.CommonTools;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;
using GarneVex.Features.Properties;
using GarneVex.Features.UserControl;
using GarneVex.Features.UserControl.FeatureStyleControl;
using Path = System.IO.Path;

namespace GarneVex.Features.UserControls
{
    public partial class CtrlDynamicStretchPolylineStylePage : DevExpress.XtraEditors.XtraUserControl, Class.FeatureStyleCtrlManager.IStyleControl, IFeaturesUc
    {
        /// <summary>
        /// Taken from the manager's node in the constructor. Its Style is cast with "as
        /// PolylineStyle" throughout, so a style of any other type makes those casts null and the
        /// member accesses throw.
        /// </summary>
        private Feature curFeature;
        BaseGeometryCtrls manager;
        private DalnoLin.Data.Geometry m_Geometry;
        public string TabCaption { get; set; } = "拉伸";

        /// <summary>
        /// Only forwards to the private auto-property featureType below.
        /// </summary>
        public GarneVex.Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType FeatureType
        {
            get => featureType;
            set => featureType = value;
        }

        GarneVex.Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType featureType
        {
            get;
            set;
        }
        /// <summary>
        /// Looked up through VelviVio.Instance.MainForm on every access; here it is used only to
        /// redraw the scene after the texture file dialog closes.
        /// </summary>
        public TxSceneControl m_GlobeControl
        {
            get
            {
                return VelviVio.Instance.MainForm.GlobeControl;
            }
        }

        /// <summary>
        /// Set by cbxBodyFillMode_SelectedIndexChanged: Meter for 平铺, RepeatTimes for 拉伸 and 填充.
        /// </summary>
        ImageTileSizeUnit bodyTextureSizeType = ImageTileSizeUnit.RepeatTimes;
        /// <summary>
        /// Stays false until Load finishes, so the Checked and EditValue changes that
        /// InitControlValue makes do not write half-loaded values back to the feature.
        /// </summary>
        bool m_isLoaded = false;
        /// <summary>
        /// manager.TxFtureNode.Fture is read at once, so the manager and its node must already
        /// exist; filling the editors waits for the Load event.
        /// </summary>
        public CtrlDynamicStretchPolylineStylePage(BaseGeometryCtrls _manager)
        {
            InitializeComponent();
            m_isLoaded = false;
            this.manager = _manager;
            this.curFeature = manager.TxFtureNode.Fture;
            this.Load += CtrlStretchPolygonStylePage_Load;
        }
        /// <summary>
        /// The image list is filled before the control values, and the flag is set last, so only
        /// user edits after this point reach RefreshStyleSetting.
        /// </summary>
        private void CtrlStretchPolygonStylePage_Load(object sender, EventArgs e)
        {
            IntImgListControl();
            InitControlValue();
            m_isLoaded = true;
        }


        /// <summary>
        /// Only files whose extension is exactly ".png" are kept; the comparison is case-sensitive,
        /// so ".PNG" files are skipped. The handler is attached even when the directory is missing,
        /// and attaching it after DataSource is set keeps selection changes caused by binding away
        /// from it.
        /// </summary>
        private void IntImgListControl()
        {
            if (Directory.Exists(ConfigPathCommon.DefaultArrowPolygonImageDirPath))
            {
                List<string> data = Directory.GetFiles(ConfigPathCommon.DefaultArrowPolygonImageDirPath).ToList();
                List<ArrowImgInfo> list = new List<ArrowImgInfo>();
                foreach (var item in data)
                {
                    if (Path.GetExtension(item).Equals(".png"))
                    {
                        list.Add(new ArrowImgInfo()
                        {
                            ImgPath = item,
                            ArrowImg = ImgHelper.FromFileStream(item)
                        });
                    }

                }
                this.imageListBoxControl1.DataSource = list;
            }
            imageListBoxControl1.SelectedIndexChanged += ImageListBoxControl1_SelectedIndexChanged;
        }

        /// <summary>
        /// Takes one of two branches: with an existing extrusion symbol it fills every editor from
        /// the body and tail symbols, building fallbacks where they are null; without one it fills
        /// the editors from the plain line symbol and disables them.
        /// </summary>
        void InitControlValue()
        {

            ExtrusionSymbol symbol = (curFeature.Style as PolylineStyle).ExtrusionSymbol;

            if (symbol != null)
            {
                PolygonSymbol bodySymbol = symbol.BodySymbol as PolygonSymbol;
                LineSymbol tailSymbol = symbol.TailSymbol as LineSymbol;

                #region 立面样式

                spinExtrudeValueEdit.Value = (decimal)symbol.Height;
                // The description text must match one of cbxStretchMode's items, because
                // RefreshStyleSetting turns the combo text back into a value with ToExtrudeType.
                cbxStretchMode.EditValue = symbol.HeightReference.ToDescription();

                #endregion

                #region 底线

                PolygonSymbolStyle bodyStyle;
                // The fallback body reuses the feature's line symbol as its outline and fills with
                // the line color at alpha 204, which is 80% of 255.
                if (bodySymbol == null)
                {
                    bodySymbol = new PolygonSymbol()
                    {
                        OutLineSymbol = (curFeature.Style as PolylineStyle).LineSymbol,
                        Material = new ColorMaterial() { Color = Color.FromArgb(204, new LineSymbolStyle((curFeature.Style as PolylineStyle).LineSymbol).LineColor) }
                    };
                }
                bodyStyle = new PolygonSymbolStyle(bodySymbol);

                //线框
                colorFillPickEdit.EditValue = bodyStyle.FillColor;
                colorBodyOutlinePickEdit.EditValue = bodyStyle.OutlineColor;
                cbxBodyOutlineType.EditValue = bodyStyle.OutlineTypeName;
                spinBodyOutlineWidthEdit.EditValue = bodyStyle.OutlineWidth;

                checkBodyLineVisible.Checked = bodyStyle.UsingOutline;

                checkUseBodyTexture.Checked = bodyStyle.UsingImg;
                // The texture editors are filled only when the style uses an image and the body
                // symbol is enabled; otherwise they keep their designer defaults.
                if (bodyStyle.UsingImg && bodySymbol.Enabled)
                {
                    if (bodyStyle.ImgData != null)
                    {
                        pictureBodyFillImgEdit.Image = bodyStyle.ImgData;
                        // A marker rather than a path: any non-empty Tag makes RefreshStyleSetting
                        // copy this image into the new style.
                        pictureBodyFillImgEdit.Tag = "ImgUrl";
                    }
                    cbxBodyFillMode.EditValue = bodyStyle.TextureTypeName;
                    popupContainerEdit1.Enabled = checkUseBodyTexture.Checked;
                    chkMoving.Checked = bodyStyle.Moving;
                    trackBarSpeed.Enabled = bodyStyle.Moving;
                    // The track bar shows 203 minus the rate. For example, a MovingRate of 168
                    // gives 35, the designer default, and the bar's range of 3 to 200 matches
                    // rates of 200 down to 3.
                    trackBarSpeed.EditValue = 203 - bodyStyle.MovingRate;

                    // 拉伸 leaves the repeat panel hidden as in the designer. 填充 shows repeat counts
                    // read from TextureSize as a point. 平铺 shows tile lengths in meters taken from
                    // its Width and Height.
                    switch (bodyStyle.TextureTypeName)
                    {
                        case "拉伸":
                            break;
                        case "填充":
                            panelBodyRepeatControl.Visible = true;
                            labelBodyFillUnit.Visible = false;
                            labelBodyFill.Text = "横纵次数";
                            txtBodyHorizentalRepeatCount.Text = bodyStyle.TextureSize.ToPointF().X.ToString();
                            txtBodyVerticalRepeatCount.Text = bodyStyle.TextureSize.ToPointF().Y.ToString();
                            break;
                        case "平铺":
                            panelBodyRepeatControl.Visible = true;
                            labelBodyFillUnit.Visible = true;
                            labelBodyFill.Text = "贴图长度";
                            txtBodyHorizentalRepeatCount.Text = bodyStyle.TextureSize.Width.ToString();
                            txtBodyVerticalRepeatCount.Text = bodyStyle.TextureSize.Height.ToString();
                            // The mask changes to "f" so lengths can have decimals; the counts
                            // keep the designer's integer mask "d".
                            txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                            break;
                    }
                }
                #endregion

                #region 顶线
                // With no tail symbol, the feature's own line symbol is used. If that is also
                // null, a width-1 line with color (255, 127, 255, 127) is built.
                if (tailSymbol == null)
                {
                    if ((curFeature.Style as PolylineStyle).LineSymbol == null)
                    {
                        tailSymbol = new LineSymbol()
                        {
                            Material = new ColorMaterial() { Color = Color.FromArgb(255, 127, 255, 127) },
                            Width = 1
                        };
                    }
                    else
                    {
                        tailSymbol = (curFeature.Style as PolylineStyle).LineSymbol;
                    }
                }
                LineSymbolStyle topStyle = new LineSymbolStyle(tailSymbol);

                colorTailOutlinePickEdit.EditValue = topStyle.LineColor;
                cbxTailOutlineType.EditValue = topStyle.LineTypeName;
                spinTailOutlineWidthEdit.EditValue = topStyle.LineWidth;

                // The checkbox follows the tail symbol's Enabled flag, not anything in
                // LineSymbolStyle.
                checkTailLineVisible.Checked = tailSymbol.Enabled;
                #endregion

                spinExtrudeValueEdit.Enabled = true;
            }
            else
            {
                //选择了 PolylineStyle.LineStyle

                groupOutlineStyle.Enabled = false;
                // Each editor sits in a disabled group or is disabled here, so the user cannot
                // start an edit in this state; the values below are only shown.
                groupTextureMapSettings.Enabled = false;
                colorFillPickEdit.Enabled = false;
                cbxStretchMode.Enabled = false;
                spinExtrudeValueEdit.Enabled = false;

                LineSymbolStyle lineStyle = new LineSymbolStyle((curFeature.Style as PolylineStyle).LineSymbol);
                // Matches the fallback fill in the other branch: the line color at alpha 204.
                colorFillPickEdit.EditValue = Color.FromArgb(204, lineStyle.LineColor);
                colorBodyOutlinePickEdit.EditValue = lineStyle.LineColor;
                cbxBodyOutlineType.EditValue = lineStyle.LineTypeName;
                spinBodyOutlineWidthEdit.EditValue = lineStyle.LineWidth;
                colorTailOutlinePickEdit.EditValue = lineStyle.LineColor;
                cbxTailOutlineType.EditValue = lineStyle.LineTypeName;
                spinTailOutlineWidthEdit.EditValue = lineStyle.LineWidth;

            }

        }

        #region 触发样式参数改变事件
        /// <summary>
        /// Clamps both line widths to between 1 and 10 before rebuilding, although the spin editors
        /// allow values up to 999. For example, typing 25 is reset to 10 and 0 is reset to 1.
        /// </summary>
        void StyleSettingChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
            {
                return;
            }
            if (this.spinBodyOutlineWidthEdit.Value > 10)
            {
                this.spinBodyOutlineWidthEdit.EditValue = 10;
                this.spinBodyOutlineWidthEdit.Refresh();
            }
            if (this.spinTailOutlineWidthEdit.Value > 10)
            {
                this.spinTailOutlineWidthEdit.EditValue = 10;
                this.spinTailOutlineWidthEdit.Refresh();
            }
            if (this.spinBodyOutlineWidthEdit.Value < 1)
            {
                this.spinBodyOutlineWidthEdit.EditValue = 1;
                this.spinBodyOutlineWidthEdit.Refresh();
            }
            if (this.spinTailOutlineWidthEdit.Value < 1)
            {
                this.spinTailOutlineWidthEdit.EditValue = 1;
                this.spinTailOutlineWidthEdit.Refresh();
            }
            RefreshStyleSetting();
        }

        /// <summary>
        /// 拉伸体样式参数发生变化
        /// </summary>
        void RefreshStyleSetting()
        {
            // Each call builds new body and tail symbols from the current editor values instead of
            // changing the existing ones. When the feature has no extrusion symbol yet, a new one
            // is created with empty body and tail symbols.
            ExtrusionSymbol symbol = (curFeature.Style as PolylineStyle).ExtrusionSymbol;
            if (symbol == null)
            {
                symbol = new ExtrusionSymbol();
                LineSymbol originLineSymbol = (curFeature.Style as PolylineStyle).LineSymbol;
                symbol.BodySymbol = new PolygonSymbol();
                symbol.TailSymbol = new LineSymbol();

            }
            //体参数

            symbol.Height = Convert.ToDouble(spinExtrudeValueEdit.Value);
            // This parse depends on the combo text being one of the item strings that
            // ToExtrudeType understands.
            symbol.HeightReference = cbxStretchMode.EditValue.ToString().ToExtrudeType();
            spinExtrudeValueEdit.Enabled = true;

            Color fillColor = colorFillPickEdit.EditValue;

            PolygonSymbolStyle style = new PolygonSymbolStyle();
            style.FillColor = fillColor;

            #region 体样式
            style.UsingOutline = checkBodyLineVisible.Checked;
            style.OutlineColor = colorBodyOutlinePickEdit.EditValue;
            style.OutlineWidth = (float)Convert.ToDouble(spinBodyOutlineWidthEdit.Value);
            style.OutlineTypeName = cbxBodyOutlineType.EditValue.ToString();

            if (checkUseBodyTexture.Checked)
            {
                style.UsingImg = true;
                // The image is copied only when Tag is non-empty. The file dialog and the list set
                // Tag to a path, and loading sets it to a marker, so the designer's default image
                // is never copied until the user picks one.
                if (!string.IsNullOrEmpty(pictureBodyFillImgEdit.Tag?.ToString()))
                {
                    style.ImgData = pictureBodyFillImgEdit.Image;
                }

                // If either size box does not parse as a number, for example when it is empty, the
                // method returns before BodySymbol, TailSymbol and the feature's style are
                // assigned.
                if (!double.TryParse(this.txtBodyHorizentalRepeatCount.Text, out double textureXsize)
                    || !double.TryParse(this.txtBodyVerticalRepeatCount.Text, out double textureYsize))
                {
                    return;
                }
                style.TextureXsize = (float)textureXsize;
                style.TextureYsize = (float)textureYsize;
                style.TextureTypeName = this.cbxBodyFillMode.EditValue.ToString();
                style.Moving = chkMoving.Checked;

                // The inverse of the mapping in InitControlValue: a track bar value of 35 is
                // stored as a rate of 168.
                style.MovingRate = 203 - this.trackBarSpeed.Value;

            }
            else
            {
                style.UsingImg = false;
            }
            symbol.BodySymbol = style.GetPolygonSymbol();
            #endregion

            #region 顶线样式
            LineSymbol lineSymbol = symbol.TailSymbol as LineSymbol;

            LineSymbolStyle topStyle = new LineSymbolStyle();

            // When the top line is hidden, topStyle keeps its defaults and the symbol is only
            // marked disabled below.
            if (checkTailLineVisible.Checked)
            {
                topStyle.LineColor = colorTailOutlinePickEdit.EditValue;
                topStyle.LineWidth = (float)Convert.ToDouble(spinTailOutlineWidthEdit.Value);
                topStyle.LineTypeName = cbxTailOutlineType.EditValue.ToString();

            }
            symbol.TailSymbol = topStyle.GetLineSymbol();
            // After this, the tail symbol also becomes the feature's plain LineSymbol, and then
            // the extrusion symbol is stored on the feature.
            symbol.TailSymbol.Enabled = checkTailLineVisible.Checked;
            #endregion


            (curFeature.Style as PolylineStyle).LineSymbol = symbol.TailSymbol as LineSymbol;
            (curFeature.Style as PolylineStyle).ExtrusionSymbol = symbol;
        }

        #endregion


        private void ImageListBoxControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The popup's Popup handler sets the index to -1, which raises this handler with
            // nothing selected; that case is ignored.
            if (imageListBoxControl1.SelectedIndex == -1) return;
            ArrowImgInfo info = imageListBoxControl1.SelectedItem as ArrowImgInfo;
            if (info.ArrowImg != null)
            {
                pictureBodyFillImgEdit.Image = info.ArrowImg;
                pictureBodyFillImgEdit.Tag = info.ImgPath;
                StyleSettingChanged(null, null);
            }
        }

        private void popupContainerEdit1_Properties_Popup(object sender, EventArgs e)
        {
            // Clearing the selection each time the popup opens means that choosing the same image
            // again still changes the index and applies it.
            imageListBoxControl1.SelectedIndex = -1;
        }

        /// <summary>
        /// Attached to SelectedIndexChanged only. The same combo's EditValueChanged goes through
        /// StyleSettingChanged, so a single change can rebuild the style twice.
        /// </summary>
        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
            {
                return;
            }
            RefreshStyleSetting();
        }



        /// <summary>
        ///  立面 ，  底线颜色立面纹理等状态改变
        /// </summary>
        private void checkUseBodyTexture_CheckedChanged(object sender, EventArgs e)
        {
            // This also runs when InitControlValue changes Checked, which is how loaded values set
            // these editors' Enabled state; the refresh is then ignored because m_isLoaded is
            // still false. trackBarSpeed is left alone because it follows chkMoving.
            pictureBodyFillImgEdit.Enabled = checkUseBodyTexture.Checked;
            cbxBodyFillMode.Enabled = checkUseBodyTexture.Checked;
            panelBodyRepeatControl.Enabled = checkUseBodyTexture.Checked;
            popupContainerEdit1.Enabled = checkUseBodyTexture.Checked;
            this.chkMoving.Enabled = checkUseBodyTexture.Checked;
            StyleSettingChanged(null, null); //刷新样式
        }

        /// <summary>
        ///  顶线颜色立面纹理等状态改变
        /// </summary>
        private void checkTailLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the top-line editors only while the top line is shown; the rebuild then
            // marks the tail symbol with the same flag.
            colorTailOutlinePickEdit.Enabled = checkTailLineVisible.Checked;
            cbxTailOutlineType.Enabled = checkTailLineVisible.Checked;
            spinTailOutlineWidthEdit.Enabled = checkTailLineVisible.Checked;
            StyleSettingChanged(null, null); //刷新样式
        }

        /// <summary>
        /// 底面状态改变
        /// </summary>
        private void checkBodyLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the outline editors only while the body outline is shown; the rebuild copies
            // the flag into UsingOutline.
            colorBodyOutlinePickEdit.Enabled = checkBodyLineVisible.Checked;
            cbxBodyOutlineType.Enabled = checkBodyLineVisible.Checked;
            spinBodyOutlineWidthEdit.Enabled = checkBodyLineVisible.Checked;
            StyleSettingChanged(null, null); //刷新样式
        }


        private void pictureBodyFillImgEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The dialog opens in the "纹理图片" folder under the current resources directory and
            // shows only png, jpg and jpeg files.
            dialog.InitialDirectory = Path.Combine(ConfigPath.CurrentResourcesDirPath, "纹理图片");
            dialog.Filter = "(图片)|*.png;*.jpg;*.jpeg;";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The bytes are read into memory first so the image does not hold the file open.
                // A copy of the decoded image is kept, so the stream can be disposed here.
                using (var fstream = new MemoryStream(File.ReadAllBytes(dialog.FileName)))
                using (var loaded = Image.FromStream(fstream))
                {
                    pictureBodyFillImgEdit.Image = new Bitmap(loaded);
                }
                // A non-empty Tag is what makes RefreshStyleSetting copy this image into the
                // style.
                pictureBodyFillImgEdit.Tag = dialog.FileName; //临时保存本地路径
                StyleSettingChanged(null, null); //刷新样式
            }
            // Runs whether or not a file was chosen.
            m_GlobeControl.Refresh();
        }

        /// <summary>
        /// 底面纹理填充模式选择改变
        /// </summary>
        private void cbxBodyFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
            {
                return;
            }

            // Each mode sets default sizes before rebuilding: 拉伸 hides the panel and sets the
            // counts to 1 by 1; 平铺 shows tile lengths of 2 by 2 meters with a decimal mask; 填充
            // shows repeat counts of 2 by 2 with an integer mask.
            if (cbxBodyFillMode.EditValue.Equals("拉伸"))
            {
                panelBodyRepeatControl.Visible = false;
                txtBodyHorizentalRepeatCount.Text = "1";
                txtBodyVerticalRepeatCount.Text = "1";
                bodyTextureSizeType = ImageTileSizeUnit.RepeatTimes;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            else if (cbxBodyFillMode.EditValue.Equals("平铺"))
            {
                panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = true;
                labelBodyFill.Text = "贴图长度";

                txtBodyHorizentalRepeatCount.Text = "2";
                txtBodyVerticalRepeatCount.Text = "2";
                bodyTextureSizeType = ImageTileSizeUnit.Meter;
                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "f");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "f");
            }
            else if (cbxBodyFillMode.EditValue.Equals("填充"))
            {
                panelBodyRepeatControl.Visible = true;
                labelBodyFillUnit.Visible = false;
                labelBodyFill.Text = "横纵次数";

                txtBodyHorizentalRepeatCount.Text = "2";
                txtBodyVerticalRepeatCount.Text = "2";
                bodyTextureSizeType = ImageTileSizeUnit.RepeatTimes;

                txtBodyHorizentalRepeatCount.Properties.MaskSettings.Set("mask", "d");
                txtBodyVerticalRepeatCount.Properties.MaskSettings.Set("mask", "d");
            }
            RefreshStyleSetting();
        }

        /// <summary>
        /// Edits are written to curFeature as they are made, and these bodies do nothing, so
        /// nothing is committed or reverted here.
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

        private void chkMoving_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_isLoaded)
            {
                return;
            }
            // The speed bar is usable only while the flow effect is on; RefreshStyleSetting reads
            // chkMoving to set Moving and always stores the rate from the bar.
            trackBarSpeed.Enabled = chkMoving.Checked;
            RefreshStyleSetting();
        }

        private void pictureBodyFillImgEdit_EditValueChanged(object sender, EventArgs e)
        {

        }
        public bool GetValidate()
        {
            // No input is checked here, so this always returns true.
            return true;
        }

    }

}
