/*
 * Lets the user edit the simple polygon style of one feature: fill colour and transparency,
 * outline colour, width, line type and transparency, and label visibility. The constructor stores
 * the feature and its style. Load copies the style into the editors. Each editor event then calls
 * updateStyle, which writes all editor values back into the style, reattaches it to the geometry
 * and refreshes the globe. The isLoaded flag ties the two directions together by muting
 * updateStyle while Load fills the editors.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Windows.Forms;

using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// 简单多边形样式类型的样式设置界面
    /// </summary>
    public partial class CtrlSimplePolygonStyleSetting : XtraUserControl
    {
        /// <summary>
        /// 多边形对象
        /// </summary>
        public GSOFeature mfeature = null;
        /// <summary>
        /// 样式
        /// </summary>
        public GSOSimplePolygonStyle3D simpleStyle3D = null;

        public CtrlSimplePolygonStyleSetting(GSOFeature feature)
        {
            InitializeComponent();
            mfeature = feature;
            // A null feature, a null geometry or a style of another type leaves simpleStyle3D
            // null, and Load then falls back to the default style.
            if (feature != null && feature.Geometry != null)
            {
                simpleStyle3D = feature.Geometry.Style as GSOSimplePolygonStyle3D;
            }
        }

        /// <summary>
        /// True only while Load runs. Setting editor values there raises their change events, and
        /// this flag makes updateStyle return instead of writing back half-filled editors.
        /// </summary>
        private bool isLoaded = false;

        ///<summary>
        /// 加载
        ///</summary>
        public void CtrlPolygonStylePage_Load(object sender, EventArgs e)
        {
            isLoaded = true;
            if (simpleStyle3D == null)
            {
                // This default object is what updateStyle later edits and assigns to the geometry.
                simpleStyle3D = GlobalParameters.DefaultPolygonStyle;
            }
            //设置界面初值
            pictureBoxFillColor.BackColor = System.Drawing.Color.FromArgb(255, simpleStyle3D.FillColor);
            // Converts alpha to a transparency percent. For example, A = 128 gives 128*100/255.0 =
            // 50.196, which rounds to 50, so 100 - 50 = 50%. A = 255 gives 0%.
            numericUpDownFillOpaque.Value = 100 - (int)System.Math.Round((simpleStyle3D.FillColor.A * 100 / 255.0));

            //设置界面初值
            GSOSimpleLineStyle3D lineStyle = (simpleStyle3D as GSOPolygonStyle3D).OutlineStyle as GSOSimpleLineStyle3D;
            if (lineStyle == null)
            {
                lineStyle = GlobalParameters.DefaultPolylineStyle;
            }
            //设置界面初值
            numericUpDownOutOpaque.Value = 100 - (int)System.Math.Round((lineStyle.LineColor.A * 100 / 255.0));

            // The preview colour is forced opaque; alpha is kept only in the transparency spin
            // editor and recombined in updateStyle.
            pictureBoxLineColor.BackColor = System.Drawing.Color.FromArgb(255, lineStyle.LineColor);
            // Rounded to two decimals to suit the width editor, whose designer range is 0.01 to
            // 10.
            spinEditLineWidth.Value = (decimal)System.Math.Round(lineStyle.LineWidth, 2);

            switch (lineStyle.LineType)
            {
                case EnumLineType.Solid:
                    comboBoxLineType.SelectedIndex = 0;
                    break;
                case EnumLineType.Dash:
                    comboBoxLineType.SelectedIndex = 1;
                    break;
                case EnumLineType.Dot:
                    comboBoxLineType.SelectedIndex = 2;
                    break;
                case EnumLineType.DashDot:
                    comboBoxLineType.SelectedIndex = 3;
                    break;
                case EnumLineType.DashDotDot:
                    comboBoxLineType.SelectedIndex = 4;
                    break;
            }

            // Checked only when a label exists and is visible.
            checkEditLabelVisible.Checked = mfeature.Label != null && mfeature.Label.Visible;
            isLoaded = false;
        }

        /// <summary>
        /// 更新样式
        /// </summary>
        private void updateStyle()
        {
            // Skips updates while Load is filling the editors, or when there is no style to edit.
            if (isLoaded == true || simpleStyle3D == null) { return; }

            // Inverse of the Load conversion. For example, 50% gives (100 - 50) * 2.55 = 127.5,
            // and Math.Round with its default to-even rounding gives 128. 0% gives 255 and 100%
            // gives 0.
            double fillOpacity = (100 - (double)numericUpDownFillOpaque.Value) * 2.55;
            // Fill and outline are switched on at every update, whatever the style had before.
            simpleStyle3D.Fill = true;
            simpleStyle3D.FillColor = System.Drawing.Color.FromArgb(Convert.ToByte(Math.Round(fillOpacity)), pictureBoxFillColor.BackColor);
            simpleStyle3D.OutLineVisible = true;

            GSOSimpleLineStyle3D lineStyle = simpleStyle3D.OutlineStyle as GSOSimpleLineStyle3D;
            if (lineStyle == null)
            {
                // The default line style is then edited and attached by the assignment below.
                lineStyle = GlobalParameters.DefaultPolylineStyle;
            }

            double olutOpacity = (100 - (double)numericUpDownOutOpaque.Value) * 2.55;
            lineStyle.LineColor = System.Drawing.Color.FromArgb(Convert.ToByte(Math.Round(olutOpacity)), pictureBoxLineColor.BackColor);
            lineStyle.LineWidth = (double)spinEditLineWidth.Value;
            switch (comboBoxLineType.SelectedIndex)
            {
                case 0:
                    lineStyle.LineType = EnumLineType.Solid;
                    break;
                case 1:
                    lineStyle.LineType = EnumLineType.Dash;
                    break;
                case 2:
                    lineStyle.LineType = EnumLineType.Dot;
                    break;
                case 3:
                    lineStyle.LineType = EnumLineType.DashDot;
                    break;
                case 4:
                    lineStyle.LineType = EnumLineType.DashDotDot;
                    break;
            }
            // Reassigning is what attaches a fallback line style to the polygon style.
            simpleStyle3D.OutlineStyle = lineStyle;
            mfeature.Geometry.Style = simpleStyle3D;
            if (mfeature.Label == null)
            {
                // The label is created even when the box is unchecked, so the next line always has
                // a label to set. It takes the feature name and the default label style.
                GSOLabel label = new GSOLabel();
                label.Text = mfeature.Name;
                label.Style = DalnoLin.Feature.Class.GlobalParameters.DefaultLabelStyle;
                mfeature.Label = label;
            }
            mfeature.Label.Visible = checkEditLabelVisible.Checked;
            // Refresh is skipped when GlobeControl is null.
            GarneVex.Instance.MainForm.GlobeControl?.Refresh();
        }

        /// <summary>
        /// 填充颜色
        /// </summary>
        private void pictureBoxFillColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current preview colour. Only OK changes the preview and
            // applies the style; cancel leaves both untouched.
            ColorDialog cDialog = new ColorDialog();
            cDialog.FullOpen = true;
            cDialog.Color = pictureBoxFillColor.BackColor;
            if (cDialog.ShowDialog() == DialogResult.OK)
            {
                pictureBoxFillColor.BackColor = cDialog.Color;
                updateStyle();
            }
        }

        /// <summary>
        /// 透明度
        /// </summary>
        private void numericUpDownFillOpaque_ValueChanged(object sender, EventArgs e)
        {
            // Both this and the EditValueChanged handler call updateStyle, so one edit may apply
            // the style more than once.
            updateStyle();
        }

        private void numericUpDownFillOpaque_EditValueChanged(object sender, EventArgs e)
        {
            updateStyle();
        }

        /// <summary>
        /// 线颜色
        /// </summary>
        private void pictureBoxLineColor_Click(object sender, EventArgs e)
        {
            // The same flow as the fill colour, but for the outline preview.
            ColorDialog cDialog = new ColorDialog();
            cDialog.FullOpen = true;
            cDialog.Color = pictureBoxLineColor.BackColor;
            if (cDialog.ShowDialog() == DialogResult.OK)
            {
                pictureBoxLineColor.BackColor = cDialog.Color;
                updateStyle();
            }
        }

        /// <summary>
        /// 线宽
        /// </summary>
        private void spinEditLineWidth_EditValueChanged(object sender, EventArgs e)
        {
            updateStyle();
        }

        /// <summary>
        /// 线类型
        /// </summary>
        private void comboBoxLineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateStyle();
        }

        /// <summary>
        /// 标签可见性
        /// </summary>
        private void checkEditLabelVisible_CheckedChanged(object sender, EventArgs e)
        {
            updateStyle();
        }

        /// <summary>
        /// 线透明度
        /// </summary>
        private void numericUpDownOutOpaque_EditValueChanged(object sender, EventArgs e)
        {
            updateStyle();
        }

    }
}
