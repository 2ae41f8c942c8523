/*
 * A dialog that writes one icon path and one anchor alignment into the 3D marker styles of a
 * feature set, or into a shp layer's own style. The constructor picks the target: features, or a
 * layer that is either kept as a shp layer or turned into its features. On load, an existing
 * marker style is cloned into oldStyle to fill the path box, preview and alignment combo. Apply
 * builds a style from the controls and hands it to setStyle, which records each marker's first
 * original in oldStyles before overwriting. Closing after an Apply asks whether to discard and, on
 * yes, restores those originals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Core;
using DalnoLin.Controls.FormBase;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Forms;
using GSOGeoMarker = GeoScene.Data.GSOGeoMarker;
using GSOMarkerStyle3D = GeoScene.Data.GSOMarkerStyle3D;


namespace DalnoLin.Feature
{
    /// <summary>
    /// 批量设置要素图标风格
    /// </summary>
    public class FrmBatchUpdateStyleMarkerIcon : XtraFormBase
    {
        /// <summary>
        /// Parent for the icon picker and redrawn after every change; the null-conditional calls
        /// let it be null.
        /// </summary>
        GSOGlobeControl globe = null;
        /// <summary>
        /// Non-null only for a shp layer; setStyle then writes and saves this layer's style as well
        /// as touching fs.
        /// </summary>
        GSOLayer layer = null;
        /// <summary>
        /// Starts empty so the layer path always has a collection; the feature constructor may
        /// still store null, which the loops check for.
        /// </summary>
        GSOFeatures fs = new GSOFeatures();
        /// <summary>
        /// Snapshot that seeds the controls on load, and that FormClosing passes to setStyle to put
        /// a layer's style back.
        /// </summary>
        GSOMarkerStyle3D oldStyle = null;
        /// <summary>
        /// Each marker's own style from before its first change, put back when the user discards.
        /// </summary>
        Dictionary<GSOGeoMarker, GSOStyle> oldStyles = new Dictionary<GSOGeoMarker, GSOStyle>();
        /// <summary>
        /// Set by Apply and cleared by OK; FormClosing prompts and restores only while it is true.
        /// </summary>
        bool isHasApply = false;

        private SimpleButton simpleButtonApply;
        private SimpleButton simpleButtonCanel;
        private SimpleButton simpleButtonOk;
        private ComboBoxEdit comboBoxEditMarkerAlign;
        private LabelControl labelControl4;
        private LabelControl labelControl1;
        private PictureEdit pictureBoxIconPath;
        private TextEdit textEditIconPath;
        #region 自定义区
        /// <summary>
        /// 批量为要素设置风格
        /// </summary>
        /// <param name="globe">三维scene窗体</param>
        /// <param name="fs">要素</param>
        public FrmBatchUpdateStyleMarkerIcon(GSOGlobeControl globe, GSOFeatures fs)
        {
            InitializeComponent();
            this.globe = globe;
            // May be null; Load and setStyle check for null before looping.
            this.fs = fs;
        }

        /// <summary>
        /// 批量为要素设置风格
        /// </summary>
        /// <param name="globe">三维scene窗体</param>
        /// <param name="layer">要素图层</param>
        public FrmBatchUpdateStyleMarkerIcon(GSOGlobeControl globe, GSOLayer layer)
        {
            InitializeComponent();
            this.globe = globe;
            this.layer = layer;
            //判断如果是DM栅格/矢量图层，以及UI图层 则单独进行处理
            if (layer != null && !Utility.isShpLayer(layer))
            {
                // Non-shp layers are edited through their features. Clearing layer keeps setStyle
                // from changing or saving a layer style.
                fs = Utility.getRealFeaturesByLayer(layer, false);
                this.layer = null;
            }
        }
        #endregion 自定义区

        #region 事件区
        /// <summary>
        /// Scans the features before the layer, so a shp layer's style wins when both are present.
        /// If neither yields a 3D marker style, the path box stays empty and no alignment is
        /// selected, so the user must set both before Apply passes its checks.
        /// </summary>
        private void FrmBatchUpdateStyleMarkerIcon_Load(object sender, EventArgs e)
        {
            if (fs!=null&&fs.Length>0)
            {
                for (int i = 0; i < fs.Length; i++)
                {
                    // Multi-point features are not used for the snapshot, only for writing in
                    // setStyle.
                    if (fs[i].Geometry.Type == EnumGeometryType.GEOMETRY_POINT)
                    {
                        GSOGeoMarker geoMarker = fs[i].Geometry as GSOGeoMarker;
                        // A style that is not a 3D marker style gives null here and the scan moves
                        // on to the next feature.
                        GSOMarkerStyle3D temp = geoMarker.Style as GSOMarkerStyle3D;
                        if (temp != null)
                        {
                            // Only the first single-point feature that has a 3D marker style is
                            // captured, for the icon and alignment shown; a discard puts back each
                            // marker's own style (oldStyles).
                            this.oldStyle = temp.Clone() as GSOMarkerStyle3D;
                            break;
                        }
                    }                    
                }

            }
            if (layer != null)
            {
                GSOMarkerStyle3D temp = layer.Style as GSOMarkerStyle3D;
                if (temp != null)
                {
                    // A layer's own style replaces any snapshot taken from features. layer is only
                    // non-null here for shp layers.
                    this.oldStyle = temp.Clone() as GSOMarkerStyle3D;
                }
            }
            if (oldStyle != null)
            {
                textEditIconPath.Text = oldStyle.IconPath;
                try
                {
                    // A missing or empty file leaves the preview blank; load errors are logged and
                    // do not stop the form from opening.
                    if (!string.IsNullOrWhiteSpace(oldStyle.IconPath)
                        && File.Exists(oldStyle.IconPath))
                    {
                        Bitmap img = (Bitmap)Image.FromFile(oldStyle.IconPath);
                        pictureBoxIconPath.Image = img;
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
                // Inverse of the mapping in Apply: the combo index is 8 minus the EnumAlign value,
                // so enum value 8 selects the first item ("左上") and 0 selects the last ("右下").
                comboBoxEditMarkerAlign.SelectedIndex = 8 - (int)oldStyle.Align;
            }
        }

        /// <summary>
        /// Checks the path first and then the alignment. Each failed check shows a message and
        /// returns before any style is touched, so isHasApply keeps its earlier value.
        /// </summary>
        private void simpleButtonApply_Click(object sender, EventArgs e)
        {
            string filePath = this.textEditIconPath.Text;
            // The path box is read-only, so the path comes only from the icon picker or the style
            // loaded on open.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                XtraMessageBox.Show("请单击图标按钮，选择一个图标文件","提示");
                return;
            }
            EnumAlign align;
            int markerAlign = this.comboBoxEditMarkerAlign.SelectedIndex;
            // SelectedIndex is -1 while nothing is chosen.
            if (markerAlign < 0)
            {
                XtraMessageBox.Show("请选择对齐方式", "提示");
                return;
            }
            // The combo lists the nine positions from top-left to bottom-right, and the enum value
            // runs the other way: index 0 becomes 8, index 4 stays 4, index 8 becomes 0.
            align = (EnumAlign)(8 - markerAlign);

            // Only icon and alignment are set; setStyle copies just these two onto existing
            // styles, so this object's other defaults never reach the markers.
            GSOMarkerStyle3D style = new GSOMarkerStyle3D();
            style.IconPath = filePath;
            style.Align = align;
            // Since setStyle records only the first original per marker, pressing Apply twice and
            // then discarding restores the style from before the first Apply.
            this.setStyle(style);
            // Makes closing ask for confirmation and restore the old styles if the user discards.
            isHasApply = true;
            // Marks the workspace as edited.
            GarneVex.Instance.MainForm.WorkSpaceMgr.SetWorKSpaceStatusEdit();
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            simpleButtonApply_Click(null,null);
            // Cleared after Apply so FormClosing neither prompts nor restores oldStyle; OK keeps
            // the change.
            isHasApply = false;
            this.Close();
        }

        /// <summary>
        /// Leaves all decisions to FormClosing, which may still cancel the close if an Apply is
        /// pending.
        /// </summary>
        private void simpleButtonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Runs for every close, whether from OK, Cancel or the title bar. Answering Yes discards;
        /// answering No keeps the form open.
        /// </summary>
        private void FrmBatchUpdateStyleMarkerIcon_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isHasApply)
            {
                DialogResult drResult = XtraMessageBox.Show("图标风格已经修改，是否确定放弃修改？", "提示", MessageBoxButtons.YesNo);
                if (drResult == DialogResult.No)
                {
                    // Applied changes stay on the globe while the form remains open.
                    e.Cancel = true;
                }
                else
                {
                    // Each marker gets back its own style. A layer's style goes back through
                    // setStyle, which returns without changes when oldStyle is null.
                    foreach (KeyValuePair<GSOGeoMarker, GSOStyle> old in oldStyles)
                    {
                        // The value is either a clone taken before the first edit or the marker's
                        // original non-3D style object, which setStyle never edited.
                        old.Key.Style = old.Value;
                    }
                    if (layer != null)
                    {
                        // For a shp layer fs keeps its empty initial collection, so this call only
                        // rewrites and saves the layer style.
                        this.setStyle(oldStyle);
                    }
                    globe?.Refresh();
                }
            }
        }

        /// <summary>
        /// Writes icon and alignment into every marker of a single-point feature and into every
        /// marker inside a multi-point feature, then into the layer style if a layer is set. A null
        /// style returns at once, with no changes and no refresh.
        /// </summary>
        private void setStyle(GSOMarkerStyle3D style)
        {
            if (style == null)
            {
                return;
            }
            if (fs != null && fs.Length > 0)
            {
                for (int i = 0; i < fs.Length; i++)
                {
                    if (fs[i].Geometry.Type == EnumGeometryType.GEOMETRY_POINT)
                    {
                        GSOGeoMarker geoMarker = fs[i].Geometry as GSOGeoMarker;
                        GSOMarkerStyle3D temp = geoMarker.Style as GSOMarkerStyle3D;
                        // Only the first visit stores an original. With Apply called twice, the
                        // second call finds the key and keeps the snapshot from before the first
                        // call.
                        if (!oldStyles.ContainsKey(geoMarker))
                        {
                            // A 3D style is cloned because the same object is edited in place just
                            // below; storing it directly would make the saved copy change too. Any
                            // other style is replaced by a new object, so the original reference
                            // is saved unchanged.
                            oldStyles.Add(geoMarker, temp != null ? temp.Clone() : geoMarker.Style);
                        }
                        // The existing style object is edited so its other settings survive; only
                        // icon and alignment are overwritten. Assigning it back attaches a newly
                        // created style.
                        if (temp == null)
                        {
                            temp = new GSOMarkerStyle3D();                            
                        }
                        temp.IconPath = style.IconPath;
                        temp.Align = style.Align;
                        geoMarker.Style = temp;
                    }
                    else if (fs[i].Geometry.Type == EnumGeometryType.GEOMETRY_POINT_MULTI)
                    {
                        GSOGeoMultiGeometry multi = fs[i].Geometry as GSOGeoMultiGeometry;
                        // Indexes run from 0 to GetCount() minus 1; an empty multi-geometry writes
                        // nothing.
                        for (int subi = 0; subi < multi.GetCount(); subi++)
                        {
                            // Sub-geometries that are not markers are skipped.
                            GSOGeoMarker geoMarker = multi.GetSubGeometry(subi) as GSOGeoMarker;
                            if (geoMarker == null)
                            {
                                continue;
                            }
                            GSOMarkerStyle3D temp = geoMarker.Style as GSOMarkerStyle3D;
                            // Same first-visit rule as for single markers, so a marker is never
                            // recorded twice.
                            if (!oldStyles.ContainsKey(geoMarker))
                            {
                                oldStyles.Add(geoMarker, temp != null ? temp.Clone() : geoMarker.Style);
                            }
                            if (temp == null)
                            {
                                temp = new GSOMarkerStyle3D();
                            }
                            temp.IconPath = style.IconPath;
                            temp.Align = style.Align;
                            geoMarker.Style = temp;
                        }
                    }
                }
                
            }
            // Edited in place like the markers, so the layer style's other settings are kept.
            if (layer != null)
            {
                GSOMarkerStyle3D temp = layer.Style as GSOMarkerStyle3D;
                if (temp == null)
                {
                    temp = new GSOMarkerStyle3D();
                }
                temp.IconPath = style.IconPath;
                temp.Align = style.Align;
                layer.Style = temp;
                // Only the layer path saves the style here; feature edits are not persisted by
                // this method.
                Utility.SaveLayerStyle(layer);
            }
            // Redraws so the change shows on the globe straight away.
            globe?.Refresh();
        }


        /// <summary>
        /// Opens the picker with the current path. Only an OK result changes anything; the path box
        /// is the only place Apply reads the path from.
        /// </summary>
        private void pictureBoxIconPath_Click(object sender, EventArgs e)
        {
            FrmIconSelect frmIconSelect = new FrmIconSelect(this.textEditIconPath.Text);
            if (frmIconSelect.FrmShowDialog(this.globe, EnumLocation.Centre) == DialogResult.OK)
            {
                try
                {
                    // The returned path is stored even if the file is missing, so Apply can still
                    // write a path that has no preview.
                    this.textEditIconPath.Text = frmIconSelect.PictureUrl;
                    // An empty selection clears the preview. A non-empty path that does not exist
                    // keeps the previous image.
                    if (File.Exists(frmIconSelect.PictureUrl))
                    {
                        Bitmap img = (Bitmap)Image.FromFile(frmIconSelect.PictureUrl);
                        pictureBoxIconPath.Image = img;
                    }
                    else if (string.IsNullOrEmpty(frmIconSelect.PictureUrl))
                    {
                        pictureBoxIconPath.Image = null;
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            }
        }

        #endregion 事件区
        /// <summary>
        /// Holds designer-created components for Dispose; InitializeComponent does not assign it,
        /// so it stays null here.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButtonApply = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCanel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditMarkerAlign = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxIconPath = new DevExpress.XtraEditors.PictureEdit();
            this.textEditIconPath = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMarkerAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIconPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonApply
            // 
            this.simpleButtonApply.Location = new System.Drawing.Point(109, 121);
            this.simpleButtonApply.Name = "simpleButtonApply";
            this.simpleButtonApply.Size = new System.Drawing.Size(62, 27);
            this.simpleButtonApply.TabIndex = 27;
            this.simpleButtonApply.Text = "应用";
            this.simpleButtonApply.Click += new System.EventHandler(this.simpleButtonApply_Click);
            // 
            // simpleButtonCanel
            // 
            this.simpleButtonCanel.Location = new System.Drawing.Point(245, 121);
            this.simpleButtonCanel.Name = "simpleButtonCanel";
            this.simpleButtonCanel.Size = new System.Drawing.Size(62, 27);
            this.simpleButtonCanel.TabIndex = 26;
            this.simpleButtonCanel.Text = "取消";
            this.simpleButtonCanel.Click += new System.EventHandler(this.simpleButtonCanel_Click);
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Location = new System.Drawing.Point(177, 121);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(62, 27);
            this.simpleButtonOk.TabIndex = 25;
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // comboBoxEditMarkerAlign
            // 
            this.comboBoxEditMarkerAlign.Location = new System.Drawing.Point(77, 67);
            this.comboBoxEditMarkerAlign.Name = "comboBoxEditMarkerAlign";
            this.comboBoxEditMarkerAlign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditMarkerAlign.Properties.Items.AddRange(new object[] {
            "左上",
            "中上",
            "右上",
            "左中",
            "中间",
            "右中",
            "左下",
            "中下",
            "右下"});
            this.comboBoxEditMarkerAlign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditMarkerAlign.Size = new System.Drawing.Size(194, 20);
            this.comboBoxEditMarkerAlign.TabIndex = 28;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(11, 70);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 29;
            this.labelControl4.Text = "对齐方式：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(11, 26);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 30;
            this.labelControl1.Text = "图标路径：";
            // 
            // pictureBoxIconPath
            // 
            this.pictureBoxIconPath.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxIconPath.Location = new System.Drawing.Point(277, 18);
            this.pictureBoxIconPath.Name = "pictureBoxIconPath";
            this.pictureBoxIconPath.Properties.NullText = " ";
            this.pictureBoxIconPath.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.pictureBoxIconPath.Size = new System.Drawing.Size(30, 30);
            this.pictureBoxIconPath.TabIndex = 31;
            this.pictureBoxIconPath.Click += new System.EventHandler(this.pictureBoxIconPath_Click);
            // 
            // textEditIconPath
            // 
            this.textEditIconPath.Location = new System.Drawing.Point(77, 23);
            this.textEditIconPath.Name = "textEditIconPath";
            this.textEditIconPath.Properties.ReadOnly = true;
            this.textEditIconPath.Size = new System.Drawing.Size(194, 20);
            this.textEditIconPath.TabIndex = 32;
            // 
            // FrmBatchUpdateStyleMarkerIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 158);
            this.Controls.Add(this.textEditIconPath);
            this.Controls.Add(this.pictureBoxIconPath);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.comboBoxEditMarkerAlign);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.simpleButtonApply);
            this.Controls.Add(this.simpleButtonCanel);
            this.Controls.Add(this.simpleButtonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmBatchUpdateStyleMarkerIcon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量设置要素图标风格";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBatchUpdateStyleMarkerIcon_FormClosing);
            this.Load += new System.EventHandler(this.FrmBatchUpdateStyleMarkerIcon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMarkerAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIconPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
