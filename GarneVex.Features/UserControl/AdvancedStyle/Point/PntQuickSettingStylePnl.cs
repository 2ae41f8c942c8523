/*
 * Shows a point style's billboard icon and toggles whether it is displayed. The constructor hosts
 * an icon picker, built from the feature, inside the panel control. RefreshCtrlValue loads the
 * current image and enabled flag. Only after it runs does the checkbox write its state back
 * through UpdateStyle. The Load handler does nothing.
 */
using DevExpress.LookAndFeel;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.FeatureStyleControl.Point;

namespace GarneVex.Features.UserControl.AdvancedStyle.Point
{
    //图标类型设置面板
    public partial class PntQuickSettingStylePnl : XtraUserControl, ISettingStylePnl
    {
        private CtrlIconPicker iconPickerCtrl;
        private BaseGeometryCtrls _manager;
        public PntQuickSettingStylePnl(BaseGeometryCtrls manager)
        {
            InitializeComponent();
            _manager = manager;
            // The manager's feature node must already be set at construction, and the picker
            // receives the feature itself.
            iconPickerCtrl = new CtrlIconPicker(_manager.TxFtureNode.Fture);
            panelIconControl.Controls.Add(iconPickerCtrl);
         
        }

      

        public void RefreshCtrlValue()
        {
            this.chkImageVisible.CheckedChanged -= chkImageVisible_CheckedChanged;

            // A style of any other type leaves the controls as they are; the handler is still
            // re-attached.
            var style = _manager.TxFtureNode.Fture.Style as DalnoLin.Data.PointStyle;

            if (style != null)
            {
              
                
                if(style.BillboardSymbol?.Image != null)
                { 
                    this.iconPickerCtrl.SetInitImg(style.BillboardSymbol.Image);
                }

                if (style.BillboardSymbol != null)
                    this.chkImageVisible.Checked = style.BillboardSymbol.Enabled;
            }

            this.chkImageVisible.CheckedChanged += chkImageVisible_CheckedChanged;
        }

        internal void UpdateStyle()
        {
            var style = _manager.TxFtureNode.Fture.Style as DalnoLin.Data.PointStyle;
            // Only the enabled flag is written here; with no PointStyle or no billboard symbol,
            // the change is ignored.
            if (style?.BillboardSymbol != null)
                style.BillboardSymbol.Enabled = this.chkImageVisible.Checked;
        }

        private void chkImageVisible_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateStyle();
        }

        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {

         
        }
    }
}
