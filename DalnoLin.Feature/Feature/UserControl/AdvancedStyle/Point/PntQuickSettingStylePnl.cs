/*
 * Quick-setting panel for a point feature's marker style: an embedded CtrlIconPicker shows the
 * icon, and a check box toggles whether the icon is visible. On load, RefreshCtrlValue fills both
 * from the marker style before the check box handler is attached, so the initial value is not
 * written back. Each later toggle calls UpdateStyle, which sets IconVisible on the current
 * feature's marker style and redraws the globe.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data;
using GeoScene.Data;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.UserControl.FeatureStyleControl.Point;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager;

namespace DalnoLin.Feature.UserControl.AdvancedStyle.Point
{
    public partial class PntQuickSettingStylePnl : DevExpress.XtraEditors.XtraUserControl, IQuickSettingStylePnl
    {
        private CtrlIconPicker iconPickerCtrl;
        BaseGeometryStyleManager _manager;

        public PntQuickSettingStylePnl(BaseGeometryStyleManager manager)
        {
            InitializeComponent();

            _manager = manager;

            // The picker uses the same manager and is placed inside the designer's
            // panelIconControl.
            iconPickerCtrl = new CtrlIconPicker(manager);
            panelIconControl.Controls.Add(iconPickerCtrl);
        }

        public void RefreshCtrlValue(GSOStyle geometryStyle)
        {
            if (geometryStyle != null)
            {
                //刷新默认图标显示
                var curIconPath = (geometryStyle as GSOMarkerStyle3D).IconPath;
                Image img = null;
                // If the icon file is missing, nothing is refreshed, so the picker and the check
                // box keep their current state.
                if (File.Exists(curIconPath))
                {
                    img = ImgHelper.FromFileIgnoreGif(curIconPath);
                    iconPickerCtrl.SetInitImg(img, (geometryStyle as GSOMarkerStyle3D).IconPath);

                    chkImageVisible.Checked = (geometryStyle as GSOMarkerStyle3D).IconVisible;
                }
            }
        }

        internal void UpdateStyle()
        {
            GSOMarkerStyle3D pntStyle = _manager.CurGSOFeature.Geometry.Style as GSOMarkerStyle3D;

            // This panel writes only the visibility here, not the icon path.
            pntStyle.IconVisible = chkImageVisible.Checked;

            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void chkImageVisible_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStyle();
        }

        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            RefreshCtrlValue(_manager.CurGSOFeature.Geometry.Style);

            chkImageVisible.CheckedChanged += chkImageVisible_CheckedChanged;
        }
    }
}
