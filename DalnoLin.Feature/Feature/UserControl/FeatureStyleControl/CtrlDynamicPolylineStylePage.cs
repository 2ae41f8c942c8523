/*
 * Edits the arrow-animated line style of the manager's current feature. On load, a line style
 * without arrows is replaced by the global default dynamic style, and the style's values are
 * copied into the controls while the handle flag holds back the change handlers. Afterwards every
 * control change funnels into UpdateStyleChanged, which writes all control values back into the
 * GSOSimpleLineStyle3D and its arrow style and then refreshes the scene. The two check boxes do
 * extra work first: one plays or stops the animation, the other shows or hides the line through
 * its colour's alpha.
 */
using GeoScene.Data;
using GeoScene.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class;
using DalnoLin.Core;

namespace DalnoLin.Feature.UserControl.FeatureStyleControl
{
    public partial class CtrlDynamicPolylineStylePage : DevExpress.XtraEditors.XtraUserControl
    {
        #region 成员定义及初始化
        /// <summary>
        /// Source of CurGSOFeature, whose geometry style is read and rewritten; the style handlers
        /// dereference CurGSOFeature without a null check, so a current feature must exist.
        /// </summary>
        private BaseGeometryStyleManager _manager = null;
        private GSOFeature templateFeature;
        public SceneControl globeContol
        {
            // Looked up anew on every access through the main form, so the refresh targets
            // whatever globe control the main form holds at that moment.
            get => GarneVex.Instance.MainForm.GlobeControl;
        }

        /// <summary>
        /// True while controls are filled from the style, so their change events don't write
        /// half-filled values back; checkLineMotion_CheckedChanged does not test it, though its
        /// inner UpdateStyleChanged call does.
        /// </summary>
        private bool handle = false;
        #endregion

        #region 初始化加载
        public CtrlDynamicPolylineStylePage(BaseGeometryStyleManager manager)
        {
            _manager = manager;
            InitializeComponent();
        }

        private List<string> fontFileList = new List<string>();
        #endregion

        /// <summary>
        /// 加载时自动激活
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlDynamicLineStyleInfo_Load(object sender, EventArgs e)
        {
            handle = true;
            //如果非动态线样式，则设置为默认动态线样式
            var curLineStyle = _manager.CurGSOFeature.Geometry.Style as GSOSimpleLineStyle3D;
            // Only a GSOSimpleLineStyle3D with no arrow style or hidden arrows is replaced; any
            // other style type gives null here, is left unchanged, and SetControlsByStyle then
            // returns at once.
            if (curLineStyle != null && (curLineStyle.ArrowStyle == null || !curLineStyle.ArrowVisible))
            {
                _manager.CurGSOFeature.Geometry.Style = GlobalParameters.DefalutDynamicLineStyle;
            }
            //根据当前矢量线样式设置控件
            SetControlsByStyle(_manager.CurGSOFeature.Geometry?.Style);

            handle = false;
        }

        /// <summary>
        /// 风格根据当前矢量线风格属性设置

        /// </summary>
        /// <param name="lineStyle"></param>
        private void SetControlsByStyle(GSOStyle lineStyle)
        {
            if (lineStyle as GSOSimpleLineStyle3D == null)
                return;
            var simpLine3DStyle = (GSOSimpleLineStyle3D)lineStyle;

            // A missing arrow style is displayed with a fresh GSOArrowStyle's defaults, but
            // UpdateStyleChanged will not edit such a style because it returns when ArrowStyle is
            // null.
            var arrowStyle = simpLine3DStyle.ArrowStyle == null ? new GSOArrowStyle() : simpLine3DStyle.ArrowStyle;
            
            //箭应设置
            trackBarArrowSize.Value = ((int)arrowStyle.BodyWidth);
            trackBarArrowGap.Value = (int)arrowStyle.ArrowGap;
            colorArrowPickEdit.EditValue = (arrowStyle.ArrowColor);
            // The toggle means "not occluded", so it is the inverse of the depth test.
            toggleSwitchCoverArrow.IsOn = !arrowStyle.UsingDepthTest;
            trackBarArrowSize.ToolTip = trackBarArrowSize.Value.ToString();
            trackBarArrowGap.ToolTip = trackBarArrowGap.Value.ToString();

            //轨迹运动
            checkLineMotion.Checked = arrowStyle.IsPlaying;
            trackBarMotionSpeed.Value = (int)arrowStyle.Speed;
            toggleCounterMotionSwitch.IsOn = arrowStyle.IsNegtiveDir;
            trackBarMotionSpeed.ToolTip = trackBarMotionSpeed.Value.ToString();

            //轨迹线设置
            checkEditLineVisible.Checked = (simpLine3DStyle.LineColor.A == 0 ? 0 : 1) == 1;
            colorLinePickEdit.EditValue = (simpLine3DStyle.LineColor);
            // The combo index and the EnumLineType integer value are treated as the same number,
            // and UpdateStyleChanged casts it back the same way.
            cbxLineType.SelectedIndex = ((int)simpLine3DStyle.LineType);

            trackBarLineWidth.Value = ((int)simpLine3DStyle.LineWidth);
            trackBarLineWidth.ToolTip = trackBarLineWidth.Value.ToString();
        }

        /// <summary>
        /// 动态线样式参数修改处理
        /// </summary>
        private void UpdateStyleChanged(object sender, EventArgs e)
        {
            if (handle)
                return;
            var geo = _manager.CurGSOFeature.Geometry;
            if (geo != null)
            {
                //修改动画尺寸
                var geo3dStyle = geo.Style as GSOSimpleLineStyle3D;

                var arrowStyle = geo3dStyle?.ArrowStyle;

                // Only styles that already carry an arrow style are edited; the Load replacement
                // is what guarantees one for line styles.
                if (arrowStyle == null)
                    return;

                //箭头修改
                arrowStyle.BodyWidth = trackBarArrowSize.Value;
                // Arrow proportions follow from the body width alone; for example, size 6 gives
                // BodyLen 25, HeadLen 20 and HeadWidth 17.
                arrowStyle.BodyLen = arrowStyle.BodyWidth + 19;
                arrowStyle.HeadLen = arrowStyle.BodyWidth + 14;
                arrowStyle.HeadWidth = arrowStyle.BodyWidth + 11;
                arrowStyle.ArrowColor = colorArrowPickEdit.EditValue;
                arrowStyle.ArrowGap = trackBarArrowGap.Value;
                arrowStyle.UsingDepthTest = !toggleSwitchCoverArrow.IsOn;
                trackBarArrowSize.ToolTip = trackBarArrowSize.Value.ToString();
                trackBarArrowGap.ToolTip = trackBarArrowGap.Value.ToString();

                //轨迹线样式
                geo3dStyle.LineColor = colorLinePickEdit.EditValue;
                geo3dStyle.LineType = (EnumLineType)cbxLineType.SelectedIndex;
                geo3dStyle.LineWidth = trackBarLineWidth.Value;
                // The same toggle drives the depth test of both the arrows and the line.
                geo3dStyle.UsingDepthTest = !toggleSwitchCoverArrow.IsOn;
                trackBarLineWidth.ToolTip = trackBarLineWidth.Value.ToString();

                //轨迹线动画
                arrowStyle.Speed = trackBarMotionSpeed.Value;
                arrowStyle.IsNegtiveDir = toggleCounterMotionSwitch.IsOn;
                trackBarMotionSpeed.ToolTip = trackBarMotionSpeed.Value.ToString();

                // Arrows are forced visible on every update, so the Load check will not swap the
                // style out again on the next load.
                geo3dStyle.ArrowVisible = true;
                geo3dStyle.ArrowStyle = arrowStyle;
                _manager.CurGSOFeature.Geometry.Style = geo3dStyle;
                //刷新动态轨迹样式
                globeContol?.Refresh();
            }
        }

        /// <summary>
        /// 是否开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkLineMotion_CheckedChanged(object sender, EventArgs e)
        {
            var geo = _manager.CurGSOFeature.Geometry;
            if (geo != null)
            {
                //修改动画尺寸
                var arrowStyle = (geo.Style as GSOSimpleLineStyle3D)?.ArrowStyle;

                if (arrowStyle == null)
                    return;

                // The play state is changed only here through Play and Stop; UpdateStyleChanged
                // never writes IsPlaying.
                if (checkLineMotion.Checked)
                {
                    arrowStyle.Play();
                }
                else
                {
                    arrowStyle.Stop();
                }

                // Speed and direction stay editable only while the animation is playing.
                trackBarMotionSpeed.Enabled = checkLineMotion.Checked;
                toggleCounterMotionSwitch.Enabled = checkLineMotion.Checked;
                labelControl8.Enabled = checkLineMotion.Checked;
                labelControl9.Enabled = checkLineMotion.Checked;


                UpdateStyleChanged(null, null);

            }
        }

        private void checkEditOutlineVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (handle)
                return;
            Color lineColor = colorLinePickEdit.EditValue;

            if (checkEditLineVisible.Checked)
            {
                // RGB is kept and only alpha changes: 204 when shown, 0 when hidden. For example,
                // red (255,255,0,0) hidden becomes (0,255,0,0) and shown again becomes
                // (204,255,0,0), so any earlier alpha is lost.
                lineColor = Color.FromArgb(204, lineColor.R, lineColor.G, lineColor.B);
            }
            else
            {
                lineColor = Color.FromArgb(0, lineColor.R, lineColor.G, lineColor.B);
            }
            colorLinePickEdit.EditValue =(lineColor); //更新颜色和透明度


            // The line's colour, type and width controls and their labels are enabled only while
            // the line is shown.
            colorLinePickEdit.Enabled = checkEditLineVisible.Checked;
            cbxLineType.Enabled = checkEditLineVisible.Checked;
            trackBarLineWidth.Enabled = checkEditLineVisible.Checked;
            label3.Enabled = checkEditLineVisible.Checked;
            labelControl7.Enabled = checkEditLineVisible.Checked;
            label9.Enabled = checkEditLineVisible.Checked;
        }

        private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Skipped while loading, because SetControlsByStyle assigns this picker's value.
            if (handle)
                return;
            UpdateStyleChanged(sender, e);
        }

        private void colorArrowPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Skipped while loading, because SetControlsByStyle assigns the arrow colour too.
            if (handle)
                return;
            UpdateStyleChanged(sender, e);
        }
    }
}
