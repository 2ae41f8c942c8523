/*
 * Edits the marker style of a feature. On load it builds one icon grid per tab from the PNG files
 * in the "paddle" icon directory and in each of its subdirectories. It then turns the feature's
 * geometry into a marker that carries the template's style, or the feature's own style, and copies
 * that style's values into the editors. While loading, the handle flag stays set so that change
 * events raised by filling the editors do not write back. After load, each editor change either
 * writes one value directly or calls textStyleChanged, which rebuilds the whole text style from
 * all editors, and each icon click sets IconPath. The globe is refreshed after each write.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using DevExpress.XtraTab;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using GarneVex.CommonTools;
using DevExpress.Utils.Drawing;
using System.IO;

namespace DalnoLin.Feature.UserControl.Point
{
    /// <summary>
    /// 标注图片点面样式界面
    /// </summary>
    public partial class CtrlPictureMarkStyleInfo : XtraUserControl
    {
        public SceneControl globeContol => GarneVex.Instance.MainForm.GlobeControl;
        /// <summary>
        /// 正在编辑的要素
        /// </summary>
        public GSOFeature featureEditing;
        /// <summary>
        /// 正在编辑的要素的样式
        /// </summary>
        private GSOFeature templateFeature;
        /// <summary>
        /// Set to true only during Load; every change handler that checks it returns early while it
        /// is set, so filling the editors from the style does not push those values back into the
        /// style.
        /// </summary>
        private bool handle = false;
        private List<string> fontFileList = new List<string>();
        /// <summary>
        /// featureEditing is the feature whose geometry style is edited in place; templateFeature,
        /// when not null, supplies the style applied on load instead of the feature's own.
        /// </summary>
        public CtrlPictureMarkStyleInfo(GSOFeature featureEditing, GSOFeature templateFeature)
        {
            InitializeComponent();
            this.featureEditing = featureEditing;
            this.templateFeature = templateFeature;
            this.fontFileList = new List<string>();
        }

        private void CtrlMarkStyleInfo_Load(object sender, EventArgs e)
        {
            handle = true;
            // Root of the icon library; its own files go on the default tab and each subdirectory
            // becomes an extra tab.
            string defaultIconPath = Path.Combine(ConfigPath.CurrentResourceImageDirPath, "MarkIcon","paddle");
            // The default tab gets grid number 0 and subdirectory tabs are numbered from 1; the
            // tab text is the directory name, which SetControlsByStyle later matches against the
            // icon's parent directory.
            CreateGridControl(xtraTabDeafultImgPage,0, defaultIconPath);
            List<string> subDirPaths = Directory.GetDirectories(defaultIconPath)?.ToList();
            for(int i=0; i<subDirPaths?.Count; i++)
            {
                XtraTabPage page = new XtraTabPage();
                page.Text = Path.GetFileName(subDirPaths[i]);
                CreateGridControl(page, i+1, subDirPaths[i]);
                xtraTabControl1.TabPages.Add(page);
            }
            
            // Any geometry other than a dynamic marker is replaced by a new GSOGeoMarker at the
            // same position, so the rest of the control always works on a marker.
            if (featureEditing.Geometry.Type != EnumGeoType.enumGTDynMarker)
            {
                var marker = new GSOGeoMarker();
                marker.Position = (featureEditing.Geometry as GSOGeoMarker).Position;
                marker.Style = templateFeature?.Geometry.Style ?? featureEditing.Geometry.Style;
                featureEditing.Geometry = marker;
            }
            else if (templateFeature!=null)
            {
                // A dynamic marker keeps its geometry and only takes the template's style when a
                // template was given.
                featureEditing.Geometry.Style = templateFeature?.Geometry.Style;
            }
            SetControlsByStyle(featureEditing.Geometry?.Style);
            handle = false;
        }
        /// <summary>
        /// 根据三维样式类型设置界面控件
        /// </summary>
        /// <param name="style"></param>
        private void SetControlsByStyle(GSOStyle style)
        {
            // Only GSOMarkerStyle3D is handled; for any other style the editors keep their
            // designer defaults.
            if (!(style is GSOMarkerStyle3D styleMarker)) return;
            if (!string.IsNullOrWhiteSpace(styleMarker.IconPath))
            {
                // The tab is chosen by the icon's parent directory name, e.g. ".../paddle/a.png"
                // gives "paddle", mapped to the default tab's text, while ".../paddle/red/b.png"
                // gives "red".
                string iconDir =Path.GetFileName(Path.GetDirectoryName(styleMarker.IconPath));
                if (iconDir.Equals("paddle"))
                {
                    iconDir = "默认图标";
                }
                foreach (XtraTabPage page in xtraTabControl1.TabPages)
                {
                    if (iconDir.Equals(page.Text))
                    {
                        xtraTabControl1.SelectedTabPage = page;
                        // Controls[0] is the grid that CreateGridControl added to the page; the
                        // icon is then matched by file name only, and its list index is used as
                        // the row handle.
                        var iconDatas = (page.Controls[0] as GridControl)?.DataSource as List<IconInfo>;
                        foreach (var iconWeather in iconDatas)
                        {
                            if (Path.GetFileName(iconWeather.ImgPath).Equals(Path.GetFileName(styleMarker.IconPath)))
                            {
                                ((page.Controls[0] as GridControl).MainView as WinExplorerView).FocusedRowHandle = iconDatas.IndexOf(iconWeather);
                                break;
                            }
                        }
                        break;
                    }
                }            
            }
            numericUpDownIconScale.Value = (decimal)styleMarker.IconScale;
            // Creates an empty text style on the edited style itself when missing, so the reads
            // below and later writes in textStyleChanged have an object to use.
            if (styleMarker.TextStyle == null) styleMarker.TextStyle = new GSOTextStyle();
            var textstyle = styleMarker.TextStyle;
            pictureBoxTextColor.BackColor = textstyle.ForeColor;
            pictureBoxOutlineColor.BackColor = textstyle.OutlineColor;
            numericUpDownTextSize.Value = (decimal)textstyle.FontSize;
            // textStyleChanged reads SelectedItem.ToString(), so a font selection must exist by
            // the time any text handler runs.
            comboxFontStyle.SelectedItem = textstyle.FontName;
            // The alignment enum is mapped straight to a combo index, so the nine combo items must
            // stay in the same order as EnumAlign's values; textStyleChanged casts back the same
            // way.
            comBoxFontAlign.SelectedIndex = (int)textstyle.Alignment;
            spinEditOutlineWidth.Value = textstyle.OutlineWeight;
            // The check box means "hide icon", so its state is the inverse of IconVisible.
            checkImgVisible.Checked = !styleMarker.IconVisible;
        }

        /// <summary>
        /// Icon scale is written directly to the style instead of going through textStyleChanged.
        /// </summary>
        private void numericUpDownIconScale_ValueChanged(object sender, EventArgs e)
        {
            if (handle) return;
            if (featureEditing.Geometry?.Style is GSOMarkerStyle3D locationStyle)
            {
                locationStyle.IconScale = (double)numericUpDownIconScale.Value;
            }
            globeContol?.Refresh();
        }

        private void pictureBoxTextColor_EditValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 改变文字样式
        /// </summary>
        private void textStyleChanged()
        {
            var geometry = featureEditing.Geometry;
            if (geometry != null)
            {
                if (geometry.Style is GSOMarkerStyle3D style)
                {
                    if (style.TextStyle == null)
                    {
                        style.TextStyle = new GSOTextStyle();
                    }
                    // Alpha is forced to 255, so the colours written are always opaque whatever
                    // alpha the swatch holds.
                    style.TextStyle.ForeColor = Color.FromArgb(255, pictureBoxTextColor.BackColor.R, pictureBoxTextColor.BackColor.G, pictureBoxTextColor.BackColor.B);
                    style.TextStyle.OutlineColor = Color.FromArgb(255, pictureBoxOutlineColor.BackColor.R, pictureBoxOutlineColor.BackColor.G, pictureBoxOutlineColor.BackColor.B);
                    style.TextStyle.Alignment = (GeoScene.Data.EnumAlign)comBoxFontAlign.SelectedIndex;
                    style.TextStyle.FontName = comboxFontStyle.SelectedItem.ToString();
                    style.TextStyle.FontSize = (double)numericUpDownTextSize.Value;
                    style.TextStyle.OutlineWeight = (int)spinEditOutlineWidth.Value;
                    style.IconVisible= !checkImgVisible.Checked;
                }
                globeContol?.Refresh();

            }
        }
        /// <summary>
        /// This handler and the ones below it all skip work while handle is set and otherwise defer
        /// to textStyleChanged.
        /// </summary>
        private void comBoxFontAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (handle) return;

            textStyleChanged();
        }
        private void comboxFontStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (handle) return;

            textStyleChanged();
        }

        private void comboxFontStyle_EditValueChanged(object sender, EventArgs e)
        {

        }
        //TextColor
        private void pictureBoxTextColor_Click(object sender, EventArgs e)
        {
            if (handle) return;

            // The dialog opens on the swatch's current colour; on OK the colour is stored opaque
            // on the swatch and then written to the style.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = pictureBoxTextColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pictureBoxTextColor.BackColor = Color.FromArgb(255, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
                textStyleChanged();
            }
        }
        private void pictureBoxOutlineColor_Click(object sender, EventArgs e)
        {
            if (handle) return;

            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = pictureBoxOutlineColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                pictureBoxOutlineColor.BackColor = Color.FromArgb(255, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
                textStyleChanged();
            }
        }

        private void numericUpDownTextSize_ValueChanged(object sender, EventArgs e)
        {
            if (handle) return;
            textStyleChanged();
        }
        private void spinEditOutlineWidth_ValueChanged(object sender, EventArgs e)
        {
            if (handle) return;
            textStyleChanged();
        }

        private void numericUpDownIconScale_EditValueChanged(object sender, EventArgs e)
        {

        }
        private void pictureBoxOutlineColor_EditValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds a WinExplorer icon grid for one tab; count only makes the grid's name unique, and
        /// imgDirPath supplies the files, read non-recursively.
        /// </summary>
        private void CreateGridControl(XtraTabPage page, int count, string imgDirPath)
        {
            List<string> imgPaths = Directory.GetFiles(imgDirPath)?.ToList();
            if(imgPaths.Count==0)
            {
                xtraTabControl1.TabPages.Remove(page);
            }
            List<IconInfo> iconInfos = new List<IconInfo>();
            //默认图标
            if (page.Name.Equals("xtraTabDeafultImgPage"))
            {
                IconInfo info = new IconInfo() { ImgPath = ConfigPath.CurrentResourceDefaultIconPath };
                iconInfos.Add(info);
            }     
            //加载png图标
            foreach (var imgPath in imgPaths)
            {
                // Only .png files, compared without regard to case, are listed; other files in the
                // directory are ignored.
                if (Path.GetExtension(imgPath).ToLower().Equals(".png"))
                {
                    IconInfo info = new IconInfo() { ImgPath = imgPath };
                    iconInfos.Add(info);
                }              
            }
            GridControl gridCtrl = new GridControl() { Name = "gridControl" + count.ToString() };
            gridCtrl.ToolTipController =toolTipController1;
            // Icon thumbnails scale with the screen, e.g. a scale of 1.5 gives 38 × 1.5 = 57 pixel
            // squares.
            float scale = WinFormCommonHelper.GetComputerScreenScale();
            var iconView = new WinExplorerView();
            //设置内容区背景色
            iconView.Appearance.EmptySpace.BackColor = SystemColors.Control;
            iconView.Appearance.EmptySpace.Options.UseBackColor = true;
            // Field names bind to IconInfo's IconImg and ImgPath properties, shown as the image
            // and the description.
            iconView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn() { FieldName = "IconImg" });
            iconView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn() { FieldName = "ImgPath" });
            iconView.ColumnSet.SmallImageColumn = iconView.Columns["IconImg"];
            iconView.ColumnSet.DescriptionColumn = iconView.Columns["ImgPath"];
            iconView.GridControl = gridCtrl;
            iconView.Name = "winExplorerView1";
            iconView.OptionsView.Style = WinExplorerViewStyle.ExtraLarge;
            iconView.OptionsViewStyles.ExtraLarge.ContentMargins = new Padding(2);
            iconView.OptionsViewStyles.ExtraLarge.HorizontalIndent = 1;
            iconView.OptionsViewStyles.ExtraLarge.ImageSize = new Size((int)(38 * scale), (int)(38 * scale));
            iconView.OptionsViewStyles.ExtraLarge.VerticalIndent = 2;
            iconView.ViewCaptionHeight = 10;
            iconView.OptionsBehavior.Editable = false;
            gridCtrl.MainView = iconView;
            iconView.ItemClick += winExplorerView1_ItemClick;
            //数据绑定
            gridCtrl.DataSource = iconInfos;
            gridCtrl.Dock = DockStyle.Fill;
            page.Controls.Add(gridCtrl);
            // Leaves no item focused so that nothing looks selected until SetControlsByStyle
            // focuses the style's current icon.
            iconView.FocusInvalidRow();
        }
        /// <summary>
        /// Unlike the other handlers this one has no handle check; clicking an icon always sets
        /// IconPath on the edited marker style.
        /// </summary>
        private void winExplorerView1_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            WinExplorerView baseView = sender as WinExplorerView;

            IconInfo row = e.ItemInfo.Row.RowKey as IconInfo;
            //复制图片
            string dataPath = featureEditing.Layer.Name;
            string imgPath = row.ImgPath;
            // Unless the layer name ends in .kmz, it is treated as a data file path and the icon
            // is copied beside it, e.g. layer "dir/map.dat" and icon ".../paddle/a.png" give
            // "dir/map_Resc/标注图标资源/paddle/a.png"; an existing copy is reused, not overwritten.
            if (!Path.GetExtension(dataPath).ToLower().Equals(".kmz"))
            {
                //复制图标资源
                string rescDir = Path.Combine(Path.GetDirectoryName(dataPath), Path.GetFileNameWithoutExtension(dataPath) + "_Resc");
                if (!Directory.Exists(rescDir))
                {
                    Directory.CreateDirectory(rescDir);
                }
                imgPath =Path.Combine(rescDir, "标注图标资源", Path.GetFileName(Path.GetDirectoryName(row.ImgPath)), Path.GetFileName(row.ImgPath));
                if (!File.Exists(imgPath))
                {
                    if (!Directory.Exists(Path.GetDirectoryName(imgPath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(imgPath));
                    }
                    File.Copy(row.ImgPath, imgPath);
                }
            }
            (featureEditing.Geometry.Style as GSOMarkerStyle3D).IconPath = imgPath;
            globeContol?.Refresh();

        }
        private void checkImgVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (handle) return;
            textStyleChanged();
        }

        /// <summary>
        /// Shows the hovered icon's file name without extension; the key combines hit type and row
        /// handle so each item gets its own tooltip.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridControl gridControl = (xtraTabControl1.SelectedTabPage.Controls[0] as GridControl);
            var mainView = gridControl?.MainView;
            var fileInfos = gridControl.DataSource as List<IconInfo>;
            if (mainView == null) return;
            if (e.SelectedControl != gridControl) return;
            ToolTipControlInfo info = null;
            WinExplorerView view = gridControl.GetViewAt(e.ControlMousePosition) as WinExplorerView;
            if (view != null)
            {
                WinExplorerViewHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);
                if (hi.HitTest == WinExplorerViewHitTest.Item)
                {
                    object tooltipKey = hi.HitTest.ToString() + hi.RowHandle.ToString();
                    info = new ToolTipControlInfo(tooltipKey, string.Empty);
                    info.SuperTip = new SuperToolTip();
                    ToolTipItem ttitem = new ToolTipItem();
                    info.SuperTip.Items.Add(ttitem);
                    // The row handle indexes the bound list directly, which holds as long as the
                    // view keeps the list's order.
                    var itemText = Path.GetFileNameWithoutExtension(fileInfos[hi.RowHandle].ImgPath);
                    ttitem.Text = itemText;
                }
            }
            if (info != null) e.Info = info;
        }
    }
}
