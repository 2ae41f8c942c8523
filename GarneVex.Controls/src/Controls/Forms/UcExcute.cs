/*
 * Clickable tile that shows one FuncInfo's image above its method name. Clicks on the inner panel,
 * picture and label are all re-raised as this control's own Click, so callers only need to
 * subscribe to the tile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GarneVex.Controls.Forms
{
    public partial class UcExcute : DevExpress.XtraEditors.XtraUserControl
    {
        private PictureEdit pictureEdit1;
        private LabelControl labelControl1;
        private PanelControl panelControl1;
        public FuncInfo Func
        {
            get; set;
        }
        public UcExcute()
        {
            InitializeComponent();
            this.panelControl1.Click += Control_ClickClick;
            this.pictureEdit1.Click += Control_ClickClick;
            this.labelControl1.Click += Control_ClickClick;
        }
        private void Control_ClickClick(object sender, EventArgs e)
        {
            this.OnClick(e);
        }
        public void SetEditData(FuncInfo funcInfo)
        {
            Func = funcInfo;
            this.pictureEdit1.EditValue = funcInfo.Image;
            // funcInfo and its FuncAttribute must be non-null; this text replaces the label's
            // designer default caption.
            this.labelControl1.Text = funcInfo.FuncAttribute.MethName;
        }
    }
}
