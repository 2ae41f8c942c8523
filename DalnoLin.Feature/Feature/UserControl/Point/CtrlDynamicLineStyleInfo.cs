/*
 * Shows the arrow and line style of the feature being edited in the panel's controls, and writes
 * control changes back into that feature's style. On Load the panel swaps in the default dynamic
 * style when arrows are missing or hidden, then fills every control from the style while the
 * handle flag is set. Once the flag is cleared, slider, combo and toggle changes all go to
 * UpdateStyleChanged, which rewrites the existing arrow style and line style from every control at
 * once and then refreshes the globe. The colour pickers and the motion check box call
 * UpdateStyleChanged directly after updating their own control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GeoScene.Data;
using DalnoLin.Controls;
using DevExpress.XtraEditors.Repository;
using DalnoLin.Core;

namespace DalnoLin.Feature.UserControl.Point
{
    /// <summary>
    /// 动态轨迹符号信息
    /// </summary>
    public partial class CtrlDynamicLineStyleInfo : DevExpress.XtraEditors.XtraUserControl
    {
        //正在编辑的要素
        public GSOFeature featureEditing = null;
        //模板要素
        private GSOFeature templateFeature = null;
        //字体名称
        private List<string> fontFileList = new List<string>();
        //当前地球控件
        public Core.SceneControl globeContol => GarneVex.Instance.MainForm.GlobeControl;

        //控制事件的发生
        private bool handle = false;

        /// <summary>
        /// 初始化
        /// </summary>
        public CtrlDynamicLineStyleInfo(GSOFeature featureEditing)
        {
            this.InitializeComponent();

            // featureEditing must be non-null, because Load and every handler dereference it
            // without a check.
            this.featureEditing = featureEditing;
        }

        private void CtrlDynamicLineStyleInfo_Load(object sender, EventArgs e)
        {
            // The flag makes UpdateStyleChanged and the other guarded handlers return while
            // controls are filled, so loading does not write back into the style.
            // checkLineMotion_CheckedChanged has no such guard, so filling its check box still
            // calls Play or Stop on the arrow, though its call to UpdateStyleChanged returns
            // early.
            this.handle = true;

            // A line with no arrow style, or with arrows hidden, is replaced by the default
            // dynamic style, so the panel always opens on a line that has arrows. The direct cast
            // applies only when the style is a GSOSimpleLineStyle3D.
            GSOSimpleLineStyle3D currentStyle = featureEditing.Geometry?.Style as GSOSimpleLineStyle3D;
            if (currentStyle != null && (currentStyle.ArrowStyle == null
                || !currentStyle.ArrowVisible)
                )
            {
                featureEditing.Geometry.Style = DalnoLin.Feature.Class.GlobalParameters.DefalutDynamicLineStyle;
            }
            // A null or non-simple-line style leaves every control at its designer default.
            this.SetControlsByStyle(featureEditing.Geometry?.Style);
            
            this.handle = false;
        }

        /// <summary>
        /// 根据样式设置控件
        /// </summary>
        /// <param name="lineStyle"></param>
        private void SetControlsByStyle(GSOStyle lineStyle)
        {
            // The as-test covers both a null style and any other style type.
            if (lineStyle as GSOSimpleLineStyle3D == null)
                return;

            GSOSimpleLineStyle3D fillStyle = (GSOSimpleLineStyle3D)lineStyle;
            //设置箭头样式
            GSOArrowStyle arrow = fillStyle.ArrowStyle == null ? new GSOArrowStyle() : fillStyle.ArrowStyle;

            this.trackBarArrowSize.Value = (int)arrow.BodyWidth;
            
            // Alpha 0–255 becomes a whole percent by integer division, e.g. A=204 gives
            // 204*100/255 = 80.
            this.trackBarArrowOpaque.Value = arrow.ArrowColor.A * 100 / 255;
            // The colour box always shows the colour fully opaque; transparency lives only in the
            // opacity slider.
            this.pictureArrowColor.BackColor = Color.FromArgb(255, arrow.ArrowColor.R, arrow.ArrowColor.G, arrow.ArrowColor.B);
            
            this.trackBarArrowGap.Value =(int)arrow.ArrowGap;
            // The toggle is the inverse of depth testing: on means arrows are drawn without being
            // hidden behind other scene content.
            this.toggleSwitchCoverArrow.IsOn = !arrow.UsingDepthTest;

            this.trackBarArrowOpaque.ToolTip = this.trackBarArrowOpaque.Value.ToString() + "%";
            this.trackBarArrowSize.ToolTip = this.trackBarArrowSize.Value.ToString();
            this.trackBarArrowGap.ToolTip = this.trackBarArrowGap.Value.ToString();



            // The line counts as visible whenever its alpha is non-zero; zero alpha is how this
            // panel hides the line.
            this.checkEditLineVisible.Checked = (fillStyle.LineColor.A == 0 ) ? false : true;
            this.pictureLineColor.BackColor = Color.FromArgb(255, fillStyle.LineColor.R, fillStyle.LineColor.G, fillStyle.LineColor.B);
            // The combo index is the enum's integer value, so the item order must match
            // EnumLineType; the write-back cast in UpdateStyleChanged relies on the same order.
            this.cbxLineType.SelectedIndex = (int)fillStyle.LineType;
            this.trackBarLineWidth.Value = (int)fillStyle.LineWidth;
            this.trackBarLineOpaque.Value = fillStyle.LineColor.A * 100 / 255;

            this.trackBarLineOpaque.ToolTip = this.trackBarLineOpaque.Value.ToString() + "%";
            this.trackBarLineWidth.ToolTip = this.trackBarLineWidth.Value.ToString();

            this.checkLineMotion.Checked = arrow.IsPlaying;
            this.trackBarMotionSpeed.Value = (int)arrow.Speed;
            this.toggleCounterMotionSwitch.IsOn = arrow.IsNegtiveDir;
            this.trackBarMotionSpeed.ToolTip = this.trackBarMotionSpeed.Value.ToString();

            // With handle set, checking this box does not reach checkShowLabel_CheckedChanged's
            // label creation.
            this.checkShowLabel.Checked = (featureEditing.Label != null && featureEditing.Label.Visible) ? true : false;
        }

        /// <summary>
        /// 根据控件的设置，更新样式
        /// </summary>
        private void UpdateStyleChanged(object sender, EventArgs e)
        {
            // Every control change rewrites all style values, not just the one that changed.
            if (this.handle)
                return;

            GSOGeometry geometry = featureEditing.Geometry;
            if (geometry != null)
            {
                //设置线样式
                GSOSimpleLineStyle3D lineStyle = geometry.Style as GSOSimpleLineStyle3D;
                GSOArrowStyle arrow = lineStyle?.ArrowStyle;
                // Only an existing arrow style is edited; a style without one is left untouched.
                if (arrow == null)
                    return;

                //设置箭头样式
                arrow.BodyWidth =(float) this.trackBarArrowSize.Value;
                // Arrow body and head sizes follow the slider width, e.g. width 6 gives BodyLen
                // 25, HeadLen 20, HeadWidth 17.
                arrow.BodyLen = arrow.BodyWidth + 19;
                arrow.HeadLen = arrow.BodyWidth + 14;
                arrow.HeadWidth = arrow.BodyWidth + 11;
                // Percent back to alpha truncates, so values can drift: 50% gives alpha 127, which
                // reads back as 49%.
                arrow.ArrowColor = Color.FromArgb(this.trackBarArrowOpaque.Value* 255 / 100, this.pictureArrowColor.BackColor);
                arrow.ArrowGap = this.trackBarArrowGap.Value;
                arrow.UsingDepthTest = !this.toggleSwitchCoverArrow.IsOn;

                this.trackBarArrowOpaque.ToolTip = this.trackBarArrowOpaque.Value.ToString() + "%";
                this.trackBarArrowSize.ToolTip = this.trackBarArrowSize.Value.ToString();
                this.trackBarArrowGap.ToolTip = this.trackBarArrowGap.Value.ToString();

                lineStyle.LineColor = Color.FromArgb(this.trackBarLineOpaque.Value * 255 / 100, this.pictureLineColor.BackColor);
                lineStyle.LineType = (EnumLineType)this.cbxLineType.SelectedIndex;
                lineStyle.LineWidth = this.trackBarLineWidth.Value;
                // The one toggle sets depth testing for both the arrows and the line.
                lineStyle.UsingDepthTest= !this.toggleSwitchCoverArrow.IsOn;

                this.trackBarLineOpaque.ToolTip = this.trackBarLineOpaque.Value.ToString() + "%";
                this.trackBarLineWidth.ToolTip = this.trackBarLineWidth.Value.ToString();

                
                arrow.Speed = this.trackBarMotionSpeed.Value;
                arrow.IsNegtiveDir= this.toggleCounterMotionSwitch.IsOn;
                this.trackBarMotionSpeed.ToolTip = this.trackBarMotionSpeed.Value.ToString();
                // Re-syncs the check box with the feature's label; the write fires the label
                // handler only when the box differs from the label's state.
                this.checkShowLabel.Checked = (featureEditing.Label != null && featureEditing.Label.Visible) ? true : false;

                // Arrows are forced visible, and the style is assigned back to the geometry so the
                // changes take effect.
                lineStyle.ArrowVisible = true;
                lineStyle.ArrowStyle = arrow;
                featureEditing.Geometry.Style = lineStyle;
                

                //刷新视域
                globeContol?.Refresh();
            }
        }


        private void pictureArrowColor_Click(object sender, EventArgs e)
        {
            // Guarded so a click while controls are being filled opens no dialog.
            if (this.handle)
                return;

            System.Windows.Forms.ColorDialog selColorDlg = new System.Windows.Forms.ColorDialog();
            selColorDlg.FullOpen = true;
            // The dialog opens on the current colour; the returned alpha is discarded and opacity
            // comes from the slider.
            selColorDlg.Color = pictureArrowColor.BackColor;

            if (selColorDlg.ShowDialog() == DialogResult.OK)
            {
                pictureArrowColor.BackColor = Color.FromArgb(255, selColorDlg.Color.R, selColorDlg.Color.G, selColorDlg.Color.B);
                // UpdateStyleChanged ignores its arguments, so null sender and args are fine.
                UpdateStyleChanged(null, null);
            }
        }


        private void pictureBoxOutlineColor_Click(object sender, EventArgs e)
        {
            if (this.handle)
                return;

            System.Windows.Forms.ColorDialog selColorDlg = new System.Windows.Forms.ColorDialog();
            selColorDlg.FullOpen = true;
            selColorDlg.Color = pictureLineColor.BackColor;

            if (selColorDlg.ShowDialog() == DialogResult.OK)
            {
                pictureLineColor.BackColor = Color.FromArgb(255, selColorDlg.Color.R, selColorDlg.Color.G, selColorDlg.Color.B);
                // Same flow as the arrow colour: the box takes the chosen RGB, then the whole
                // style is rewritten.
                UpdateStyleChanged(null, null);
            }
        }



        private void checkLineMotion_CheckedChanged(object sender, EventArgs e)
        {
            GSOGeometry geometry = featureEditing.Geometry;
            if (geometry != null)
            {
                //设置线样式
                GSOSimpleLineStyle3D lineStyle = geometry.Style as GSOSimpleLineStyle3D;
                GSOArrowStyle arrow = lineStyle?.ArrowStyle;
                if (arrow == null)
                    return;

                // Animation is started or stopped on the arrow object itself, separately from the
                // Speed and direction values.
                if (this.checkLineMotion.Checked)
                {
                    arrow.Play();
                }
                else
                {
                    arrow.Stop();
                }

                // Speed and direction controls are only usable while motion is on.
                this.trackBarMotionSpeed.Enabled = this.checkLineMotion.Checked;
                this.toggleCounterMotionSwitch.Enabled = this.checkLineMotion.Checked;
                this.labelControl8.Enabled= this.checkLineMotion.Checked;
                this.labelControl9.Enabled = this.checkLineMotion.Checked;

                // Writes speed, direction and every other control value into the style after the
                // play state changes.
                UpdateStyleChanged(null, null);
            }
        }

        private void checkEditOutlineVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (handle)
                return;
            if (this.checkEditLineVisible.Checked)
            {
                // Changing the opacity slider fires its EditValueChanged, so UpdateStyleChanged
                // writes the new alpha: 0 hides the line, and re-checking always restores 80%, not
                // the previous value.
                this.trackBarLineOpaque.Value = 80;
            }
            else
            {
                this.trackBarLineOpaque.Value = 0;
            }
            // All line-related editors and their labels are disabled while the line is hidden.
            this.pictureLineColor.Enabled = this.checkEditLineVisible.Checked;
            this.cbxLineType.Enabled = this.checkEditLineVisible.Checked;
            this.trackBarLineWidth.Enabled = this.checkEditLineVisible.Checked;
            this.trackBarLineOpaque.Enabled = this.checkEditLineVisible.Checked;
            this.label3.Enabled=this.checkEditLineVisible.Checked;
            this.labelControl7.Enabled =this.checkEditLineVisible.Checked;
            this.label9.Enabled =this.checkEditLineVisible.Checked;
            this.labelControl2.Enabled =this.checkEditLineVisible.Checked;

        }

        private void checkShowLabel_CheckedChanged(object sender, EventArgs e)
        {
            if(handle)
                return;

            // An existing label is only shown or hidden, never replaced.
            if (featureEditing.Label != null)
            {
                featureEditing.Label.Visible = checkShowLabel.Checked;
            }
            else
            {
                // A new label is created only when the box is checked and none exists; it takes
                // the feature's name and the shared default label style. Unchecking with no label
                // does nothing.
                if (checkShowLabel.Checked)
                {
                    GSOLabel label = new GSOLabel();
                    label.Style = Feature.Class.GlobalParameters.DefaultLabelStyle;
                    label.Text = featureEditing.Name;
                    featureEditing.Label = label;
                }
            }

           
        }

        private void trackBarLineOpaque_MouseHover(object sender, EventArgs e)
        {
        }
    }
}
