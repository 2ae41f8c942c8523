/*
 * Binds one point feature that moves along a route to the editors of this panel, in both
 * directions. On Load, SetControlsByStyle copies the feature's route position (closed flag,
 * speed), model symbol (Z rotation, scale) and label symbol into the editors while the handle flag
 * is raised. After that, each editor's change handler writes its value straight back into the
 * feature's geometry or style, so edits apply immediately. The handle flag is the shared state
 * that keeps the initial fill from writing back. A preview polyline can also be added to the
 * globe's memory layer, and it is removed again when the control is disposed.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using DalnoLin.Data;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Features.Class.AdvanceStyle;

namespace GarneVex.Features.UserControl.Point
{
    public partial class CtrlRouteModelStyleInfo : XtraUserControl, IFeaturesUc
    {
        /// <summary>
        /// True only while SetControlsByStyle fills the editors; every change handler returns early
        /// while it is set, so loading the values does not write them back into the feature.
        /// </summary>
        private bool handle = false;
        /// <summary>
        /// The feature being edited. Its Geometry is expected to be a PointGeometry whose Position
        /// is an AlongRoutePositionProperty, and its Style a PointStyle.
        /// </summary>
        public Feature featureEditing;

        public TxSceneControl globeContol
        {
            get { return VelviVio.Instance.MainForm.GlobeControl; }
        }

        /// <summary>
        /// Preview polyline feature created by checkBtnSmoothPre; it is null until the preview is
        /// first turned on.
        /// </summary>
        private Feature smoothLIne = null;
        private List<string> fontFileList = new List<string>();

        /// <summary>
        /// The label style used when the feature has no label. The same instance is both shown in
        /// the editors and attached to the feature, so later label edits change this object too.
        /// </summary>
        LabelSymbol defaultDynamicRouteLabelStyle = new LabelSymbol()
        {
            HorizontalOrigin = HorizontalOrigin.Center,
            VerticalOrigin = VerticalOrigin.Bottom,
            FontSize = 15,
            FontName = "黑体",
            FillColor = System.Drawing.Color.White,
            OutlineWidth = 0,
            BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 126, 91),
            ShowBackGround = true,
            PixelOffset = new System.Drawing.PointF(0, -50),
            HintLineSymbol = new LineSymbol()
            {
                Width = 1,
                Material = new ColorMaterial()
                {
                    Color = System.Drawing.Color.FromArgb(255, 255, 200, 184)
                }
            },
            ShowHintLine = true,
            Avoidance = false
        };

        public CtrlRouteModelStyleInfo(Feature featureEditing)
        {
            InitializeComponent();
            this.featureEditing = featureEditing;
            fontFileList = new List<string>();
        }

        /// <summary>
        /// The preview line is detached only if it is still attached to a parent; if it was never
        /// shown, nothing happens.
        /// </summary>
        private void CtrlRouteModelStyleInfo_Disposed(object sender, EventArgs e)
        {
            if (smoothLIne != null)
            {
                smoothLIne?.Parent?.Remove(smoothLIne);
            }
        }
        private void CtrlRouteModelStyleInfo_Load(object sender, EventArgs e)
        {
            this.handle = true;

            // Raising handle before this call means none of the ValueChanged, Toggled or
            // CheckedChanged events fired by setting editor values reach the feature.
            this.SetControlsByStyle(featureEditing?.Geometry as PointGeometry);

            this.handle = false;

            // The cleanup handler is attached only once Load has run.
            this.Disposed += CtrlRouteModelStyleInfo_Disposed;
        }

        private void SetControlsByStyle(PointGeometry pntGeometry)
        {
            if (pntGeometry == null)
            {
                return;
            }
            // Both symbols come from the same PointStyle cast. The model symbol is read without a
            // null check, but the label symbol may be null and is handled below.
            ModelSymbol model = (featureEditing?.Style as PointStyle).ModelSymbol;
            LabelSymbol labelsymbol = (featureEditing?.Style as PointStyle).LabelSymbol;

            toggleSwitchClosedMotion.IsOn = (pntGeometry.Position as AlongRoutePositionProperty).Closed;

            //轨迹运动速度为千米每小时
            numUpDownRouteSpeed.Value = (decimal)((pntGeometry.Position as AlongRoutePositionProperty).Speed);

            spinEditModelRotation.Value = (decimal)model.Rotation.Z;
            // Only Scale.X is read because the scale handler always writes the same value to all
            // three axes. The value is rounded to two decimals, for example 1.256 becomes 1.26.
            spinModelScaleEdit.Value = Math.Round((decimal)model.Scale.X, 2);
            if (labelsymbol != null)
            {
                checkLabelVisible.Checked = labelsymbol.Enabled;
                numUpDownILabelSize.Value = (decimal)labelsymbol.FontSize;
                pictBoxLabelTextColor.EditValue = labelsymbol.FillColor;
                pictBoxLabelBackColor.EditValue = labelsymbol.BackgroundColor;
                numUpDownILabelSize.Enabled = labelsymbol.Enabled;
                pictBoxLabelTextColor.Enabled = labelsymbol.Enabled;
                pictBoxLabelBackColor.Enabled = labelsymbol.Enabled;
            }
            else
            {
                // With no label, the editors are disabled but still filled from the default style,
                // so turning the label on later shows the values that will actually be attached.
                checkLabelVisible.Checked = false;
                numUpDownILabelSize.Enabled = false;
                pictBoxLabelTextColor.Enabled = false;
                pictBoxLabelBackColor.Enabled = false;

                numUpDownILabelSize.Value = (decimal)defaultDynamicRouteLabelStyle.FontSize;
                pictBoxLabelTextColor.EditValue = defaultDynamicRouteLabelStyle.FillColor;
                pictBoxLabelBackColor.EditValue = defaultDynamicRouteLabelStyle.BackgroundColor;
            }

        }

        private void numericUpDownLabelSize_ValueChanged(object sender, EventArgs e)
        {
            if (handle) return;
            // A label edit is dropped when the feature has no label symbol; the editor is disabled
            // in that case anyway.
            LabelSymbol labelSymbol = (featureEditing.Style as PointStyle)?.LabelSymbol;
            if (labelSymbol != null)
            {
                labelSymbol.FontSize = (float)numUpDownILabelSize.Value;
            }
        }

        private void numericUpDownRouteSpeed_ValueChanged(object sender, EventArgs e)
        {
            if (handle) return;
            // This matches the editor's MaxValue of 9999. Assigning Value here raises ValueChanged
            // again, and the second pass then skips the clamp.
            if(numUpDownRouteSpeed.Value >9999) numUpDownRouteSpeed.Value = 9999;
            AlongRoutePositionProperty position = (((featureEditing.Geometry as PointGeometry).Position) as AlongRoutePositionProperty);
            position.Speed = (double)numUpDownRouteSpeed.Value;

        }

        private void spinEditModelRotation_ValueChanged(object sender, EventArgs e)
        {
            if (handle) return;
            if (spinEditModelRotation.Value > 360)
            {
                spinEditModelRotation.Value = 360;
            }
            double rotationZ = (double)spinEditModelRotation.Value;

            (featureEditing.Style as PointStyle).ModelSymbol.Rotation = new Point3d((featureEditing.Style as PointStyle).ModelSymbol.Rotation.X, (featureEditing.Style as PointStyle).ModelSymbol.Rotation.Y, rotationZ);
        }

        private void checkLabelVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (handle) return;
            else
            {
                // If a label exists, only its Enabled flag is toggled. If none exists and the box
                // is checked, the default style is attached. Unchecking with no label changes
                // nothing on the feature.
                if (featureEditing.Style.LabelSymbol != null)
                {
                    featureEditing.Style.LabelSymbol.Enabled = this.checkLabelVisible.Checked;
                }
                else
                {
                    #region 添加默认动态标签样式
                    if (checkLabelVisible.Checked)
                    {
                        LabelSymbol labelStyle = defaultDynamicRouteLabelStyle;

                        featureEditing.Style.LabelSymbol = labelStyle;

                    }
                    #endregion
                }
                // The label editors follow the checkbox in every branch, matching how
                // SetControlsByStyle enables them.
                numUpDownILabelSize.Enabled = checkLabelVisible.Checked;
                pictBoxLabelTextColor.Enabled = checkLabelVisible.Checked;
                pictBoxLabelBackColor.Enabled = checkLabelVisible.Checked;
            }
        }

        /// <summary>
        /// Builds a preview polyline from the current route points and shows it in the globe's
        /// memory layer. Unchecking removes it from whatever parent holds it.
        /// </summary>
        private void checkBtnSmoothPre_CheckedChanged(object sender, EventArgs e)
        {
            if (handle) return;
            if (checkBtnSmoothPre.Checked)
            {
                smoothLIne = new Feature();
                // The route points are used directly as the preview line's positions.
                GeoPoint[] points = (((featureEditing.Geometry as PointGeometry).Position) as AlongRoutePositionProperty).Route;
                PolylineGeometry geometry = new PolylineGeometry();
                geometry.Positions = points;
                smoothLIne = new Feature
                {
                    Geometry = geometry,
                    Style = new PolylineStyle
                    {
                        LineSymbol = new LineSymbol { Material = new ColorMaterial { Color = System.Drawing.Color.FromArgb(255, 250, 220, 25) }, Width = 1 },
                        HeightReference = HeightReference.None,

                    }
                };
                smoothLIne.Geometry = geometry;
                globeContol.MeneryLayer.Root.Add(smoothLIne);
            }
            else
            {
                // If the preview was never added to a layer, the null-conditional makes this a
                // no-op.
                smoothLIne?.Parent?.Remove(smoothLIne);
            }

        }

        private void btnSmoothLine_Click(object sender, EventArgs e)
        {
            // The action runs only after the user answers Yes. Cancel leaves the route untouched.
            string str = "是否将模型运动轨迹进行平滑操作？注意：该操作不可恢复";
            XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this, "提示", str,
                System.Windows.Forms.MessageBoxIcon.None, "平滑", "取消");
            if (XtraMessageBox.Show(args) == System.Windows.Forms.DialogResult.Yes)
            {
                GeoPoint[] points = (((featureEditing.Geometry as PointGeometry).Position) as AlongRoutePositionProperty).Route;
                // The feature's Tag is expected to hold a Feature. It receives the new polyline,
                // and the positions produced by PolylineGeometry are written back as the route, so
                // the moving point follows the same line.
                PolylineGeometry geometry = new PolylineGeometry(points);
                (featureEditing.Tag as Feature).Geometry = geometry;

                (((featureEditing.Geometry as PointGeometry).Position) as AlongRoutePositionProperty).Route = geometry.Positions;

                //暗坑：轨迹平滑之后的速度将被置为0
                (((featureEditing.Geometry as PointGeometry).Position) as AlongRoutePositionProperty).Speed = Convert.ToDouble(numUpDownRouteSpeed.Value);
            }
        }

        private void spinModelScaleEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (handle) return;
            // The scale is applied uniformly: 1.5 gives (1.5, 1.5, 1.5). The editor limits it to
            // between 0.001 and 50.
            double scale = (double)spinModelScaleEdit.Value;
            (featureEditing.Style as PointStyle).ModelSymbol.Scale = new Point3d(scale, scale, scale);
        }

        private void toggleSwitchClosedMotion_Toggled(object sender, EventArgs e)
        {
            // This only sets the Closed flag on the route position; no route points are changed.
            if (handle) return;
            (((featureEditing.Geometry as PointGeometry).Position) as AlongRoutePositionProperty).Closed = toggleSwitchClosedMotion.IsOn;
        }

        #region 实现接口的方法
        //取消（不保存实体数据）
        public void BtnCancel()
        {
        }

        //保存实体要素
        public void BtnOk()
        {
        }

        //ctrl被选中
        public void Selected()
        {
        }

        //ctrl被取消选中
        public void UnSelected()
        {
        }

        #endregion

        private void pictBoxLabelTextColor_EditValueChanged(object sender, EventArgs e)
        {
            if (handle) return;
            LabelSymbol labelSymbol = (featureEditing.Style as PointStyle)?.LabelSymbol;
            if (labelSymbol != null)
            {
                // The colour is passed straight from the picker's EditValue.
                labelSymbol.FillColor = (pictBoxLabelTextColor.EditValue);
            }

        }

        private void pictBoxLabelBackColor_EditValueChanged(object sender, EventArgs e)
        {
            if (handle) return;
            LabelSymbol labelSymbol = (featureEditing.Style as PointStyle)?.LabelSymbol;
            if (labelSymbol != null)
            {
                // As with the text colour, this change is dropped when the feature has no label
                // symbol.
                labelSymbol.BackgroundColor = pictBoxLabelBackColor.EditValue;
            }

        }

        /// <summary>
        /// No work is needed here because every edit has already been written to the feature.
        /// </summary>
        public void RefreshManager(BaseGeometryCtrls manager)
        {
        }

        /// <summary>
        /// Always reports valid; value ranges are enforced by the editors' limits and the clamps in
        /// the handlers.
        /// </summary>
        public bool GetValidate()
        {
            return true;
        }
    }
}
