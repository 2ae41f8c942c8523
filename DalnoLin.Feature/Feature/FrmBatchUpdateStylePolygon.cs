/*
 * Lets the user choose one polygon style (fill, outline, texture) and puts it on a set of features
 * or on a shapefile layer's style. On load, a starting style is read from the first polygon that
 * has a simple style, or from the layer, and it fills the controls. Apply builds a new style from
 * the controls and passes it to setStyle, which writes it to every polygon and multipolygon part
 * and to the layer. The first Apply records each polygon's earlier style as a restore action.
 * Closing after Apply asks the user and, on confirmation, replays those actions; OK applies and
 * then clears isHasApply so the change is kept.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Feature.Class;
using DevExpress.XtraEditors;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.Feature
{
    /// <summary>
    /// 批量设置矢量面风格界面
    /// </summary>
    public partial class FrmBatchUpdateStylePolygon : XtraFormBase
    {
        //每个面在第一次Apply前的原始风格
        private readonly List<Action> restoreStyles = new List<Action>();
        /// <summary>
        /// Works directly on the given features; layer stays null, so setStyle only touches these
        /// features.
        /// </summary>
        public FrmBatchUpdateStylePolygon(GSOGlobeControl globe, GSOFeatures fs)
        {
            InitializeComponent();
            this.globe = globe;
            this.fs = fs;
        }

        public FrmBatchUpdateStylePolygon(GSOGlobeControl globe, GSOLayer layer)
        {
            InitializeComponent();
            this.globe = globe;
            this.layer = layer;

            // A layer that is not a shapefile layer is swapped for its features and layer is
            // cleared. Only shapefile layers therefore get their layer style changed and saved.
            if (layer != null && !Utility.isShpLayer(layer))
            {
                fs = Utility.getRealFeaturesByLayer(layer, false); //获取实体数据
                this.layer = null;
            }
        }
        private void FrmBatchUpdateStylePolygon_Load(object sender, EventArgs e)
        {
            ///从选中的面数据中取第一个ppg
            if (fs != null && fs.Length > 0)
            {
                for (int i = 0; i < fs.Length; i++)
                {
                    if(fs[i].Geometry.Type== EnumGeometryType.PolygonG)
                    {
                        GSOGeoPolygon3D pg = fs[i].Geometry as GSOGeoPolygon3D;
                        if (pg.Style is GSOSimplePolygonStyle3D style)
                        {
                            //把这个style先记录下来，以便在关闭界面没有Apply的情况下恢复
                            oldStyle = style.Clone() as GSOSimplePolygonStyle3D;
                            // Only the first simple polygon style found is kept; it fills the
                            // controls, and a restore gives every feature its own style back.
                            break;
                        }
                    }
                }
            }

            ///从选中的矢量图层中取第一个ppg
            if (layer != null)
            {
                // Runs after the feature scan, so a layer style replaces any feature style found
                // above.
                if (layer.Style is GSOSimplePolygonStyle3D lstyle)
                {
                    oldStyle = lstyle.Clone() as GSOSimplePolygonStyle3D;
                }
            }

            ///如果一个都没有，直接创建一个风格
            if (oldStyle == null)
                oldStyle = GlobalParameters.DefaultPolygonStyle;

            //更新ui
            pictureBoxFillColor.BackColor = Color.FromArgb(255, oldStyle.FillColor);
            // Alpha 0-255 becomes a percent by integer division: alpha 128 gives 12800 / 255 = 50.
            // The colour box shows the colour at full alpha; opacity is held only in the spin
            // editor.
            numericUpDownFillOpaque.Value = oldStyle.FillColor.A * 100 / 255;
            var lineStyle = (oldStyle.OutlineStyle as GSOSimpleLineStyle3D);
            if (lineStyle == null)
                lineStyle = new GSOSimpleLineStyle3D();
            pictureBoxLineColor.BackColor = Color.FromArgb(255, lineStyle.LineColor);
            numericUpDownLineOpaque.Value = lineStyle.LineColor.A * 100/255;
            spinEditLineWidth.Value = (decimal)lineStyle.LineWidth;
            int id = (int)lineStyle.LineType;
            // The combo has five line patterns (indices 0-4). A larger line type is shown as the
            // first, solid entry.
            comboBoxLineType.SelectedIndex = id > 4 ? 0 : id;

            //更新纹理ui
            if (oldStyle.TextureParam == null)
                oldStyle.TextureParam = new GSOTextureParam();

            // The enum value is used directly as the index into the two-item size-type combos.
            cboxRepeatU.SelectedIndex = (int)oldStyle.TextureParam.USizeType;
            tBoxUVal.Text = oldStyle.TextureParam.USize.ToString();
            cboxRepeatV.SelectedIndex = (int)oldStyle.TextureParam.VSizeType;
            tboxVVal.Text = oldStyle.TextureParam.VSize.ToString();
            tboxUOrg.Text = oldStyle.TextureParam.StartU.ToString();
            tboxVOrg.Text = oldStyle.TextureParam.StartV.ToString();
            tboxTexPath.Text = oldStyle.TextureParam.TexturePath.ToString();

            // Setting Checked fires the CheckedChanged handlers; the group enabling below sets the
            // same states explicitly.
            checkBoxFill.Checked = oldStyle.Fill;
            checkBoxOutline.Checked = oldStyle.OutLineVisible;
            checkEditUsingTexture.Checked = oldStyle.UsingTexture;

            groupBoxFill.Enabled = oldStyle.Fill;
            groupBoxOutLine.Enabled = oldStyle.OutLineVisible;
            groupBoxTexture.Enabled = oldStyle.UsingTexture;
        }

        private void simpleButtonApply_Click(object sender, EventArgs e)
        {
            // A fresh style object is built on each Apply. setStyle gives this single instance to
            // every polygon, so they all share it.
            GSOSimplePolygonStyle3D style = new GSOSimplePolygonStyle3D();

            // Percent back to alpha: 50 * 255 / 100 = 127.5, cast to 127. An alpha of 128 that was
            // loaded is therefore saved as 127.
            style.FillColor = Color.FromArgb((int)(numericUpDownFillOpaque.Value * 255 / 100), pictureBoxFillColor.BackColor);

            GSOSimpleLineStyle3D linestyle = new GSOSimpleLineStyle3D()
            {
                LineColor = Color.FromArgb((int)(numericUpDownLineOpaque.Value * 255 / 100), pictureBoxLineColor.BackColor),
                LineWidth = (int)spinEditLineWidth.Value,
            };
            // The combo index maps straight to EnumLineType, mirroring the load step.
            linestyle.LineType = (EnumLineType)comboBoxLineType.SelectedIndex;
            style.OutlineStyle = linestyle;

            //如果没有TextureParam创建一个
            if (style.TextureParam == null)
                style.TextureParam = new GSOTextureParam();

            //风格中纹理风格
            style.TextureParam.USizeType = (EnumTexSizeType)cboxRepeatU.SelectedIndex;
            // float.Parse throws on text that is not a number. That ends the handler before
            // setStyle runs and before isHasApply is set.
            style.TextureParam.USize = float.Parse(tBoxUVal.Text);
            style.TextureParam.VSizeType = (EnumTexSizeType)cboxRepeatV.SelectedIndex;
            style.TextureParam.VSize = float.Parse(tboxVVal.Text);
            style.TextureParam.StartU = (float)tboxUOrg.Value;
            style.TextureParam.StartV = (float)tboxVOrg.Value;
            style.TextureParam.TexturePath = tboxTexPath.Text;

            style.Fill = checkBoxFill.Checked;
            style.OutLineVisible = checkBoxOutline.Checked;
            style.UsingTexture = checkEditUsingTexture.Checked;

            setStyle(style);

            // From here on, later Applies record no restore actions, and closing will prompt.
            isHasApply = true;
            Core.GarneVex.Instance.MainForm.WorkSpaceMgr.SetWorKSpaceStatusEdit();
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // Applies first. Clearing isHasApply afterwards makes FormClosing skip both the prompt
            // and the restore, so the change is kept.
            simpleButtonApply_Click(null, null);
            isHasApply = false;
            Close();
        }

        private void simpleButtonCanel_Click(object sender, EventArgs e)
        {
            // Closing runs FrmBatchUpdateStylePolygon_FormClosing, which restores the original
            // styles only if Apply was pressed.
            Close();
        }

        private void FrmBatchUpdateStylePolygon_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isHasApply)
            {
                // Answering No cancels the close and keeps the applied style.
                if (DevExpress.XtraEditors.XtraMessageBox.Show("面风格已经修改，是否确定放弃修改？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    ///把面的风格设置为原始风格
                    setStyle(oldStyle);
                    // setStyle(oldStyle) runs while isHasApply is still true, so it records
                    // nothing. It resets the layer to its cloned original and gives every polygon
                    // oldStyle for a moment. These actions then give each polygon back the exact
                    // style it had before the first Apply.
                    foreach (var restore in restoreStyles)
                        restore();
                    globe?.Refresh();
                }
            }
        }

        private void setStyle(GSOSimplePolygonStyle3D style)
        {
            // A null style leaves every feature and the layer untouched.
            if (style == null)
                return;

            if (fs != null && fs.Length > 0)
            {
                for (int i = 0; i < fs.Length; i++)
                {
                    if (fs[i].Geometry.Type == EnumGeometryType.PolygonG)
                    {
                        GSOGeoPolygon3D pg = fs[i].Geometry as GSOGeoPolygon3D;
                        // The earlier style is captured only before the first Apply. pg and s are
                        // new locals on each iteration, so each closure restores its own polygon.
                        if (!isHasApply) { var s = pg.Style; restoreStyles.Add(() => pg.Style = s); }
                        pg.Style = style;
                    }
                    else if (fs[i].Geometry.Type == EnumGeometryType.MultiPolygonG)
                    {
                        GSOGeoMultiGeometry mpg = fs[i].Geometry as GSOGeoMultiGeometry;
                        // Each part of a multipolygon is styled separately; parts that are not
                        // GSOGeoPolygon3D are skipped.
                        for (int j = 0; j < mpg.GetCount(); j++)
                        {
                            GSOGeoPolygon3D pg = mpg.GetSubGeometry(j) as GSOGeoPolygon3D;
                            if (pg != null && !isHasApply) { var s = pg.Style; restoreStyles.Add(() => pg.Style = s); }
                            if (pg != null)
                                pg.Style = style;
                        }
                    }
                }
            }

            if (layer != null)
            {
                layer.Style = style;
                // The layer style is written and then persisted through Utility.SaveLayerStyle.
                Utility.SaveLayerStyle(layer);
            }

            globe?.Refresh();
        }

        private void pictureBoxLineColor_Click(object sender, EventArgs e)
        {
            // FullOpen shows the custom colour section at once. Only the RGB of the chosen colour
            // is used later; Apply takes the alpha from the opacity spin editor.
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                pictureBoxLineColor.BackColor = dlg.Color;
            }
        }

        private void pictureBoxFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                pictureBoxFillColor.BackColor = dlg.Color;
            }
        }

        private void checkBoxFill_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling a group only greys out its controls. Apply still reads their values into
            // the new style.
            groupBoxFill.Enabled = checkBoxFill.Checked;
        }

        private void checkBoxOutline_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxOutLine.Enabled = checkBoxOutline.Checked;
        }

        private void checkEditUsingTexture_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxTexture.Enabled = checkEditUsingTexture.Checked;
        }

        private void buttonTexPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The first filter entry lists common image types; the second lets any file be chosen.
            openFileDialog.Filter = "图片(*.png,*.jpg,*.jpeg,*.bmp,*.gif,*.tga)|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tga|(*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                tboxTexPath.Text = openFileDialog.FileName;
            }
        }
    }
}
