// Program D's facade drawing window (missing from the tree): written from its caller, OnDrawFacadePolygonCtrlAction,
// after its twins FormPlaneStyleSetting and FormSpatialBodyStyleSetting over the part's PaintTexturePolygon.
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// 立面纹理设置界面: while it is open, lines drawn on the globe become walls of the set name, height and side
    /// picture, the picture repeated every set distance.
    /// </summary>
    public class FormFacadeStyleSetting : Controls.FormBase.XtraFormBase
    {
        private readonly PaintTexturePolygon paint = new PaintTexturePolygon();
        private readonly KeyControlManager keyManager = new KeyControlManager();
        private TextEdit textEditName;
        private TextEdit textEditFacadeHeight;
        private ButtonEdit btnSelectSidePicture;
        private TextEdit textEditSideHDistance;
        private TextEdit textEditSideVDistance;

        public FormFacadeStyleSetting()
        {
            SuspendLayout();
            Text = "立面样式设置";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            var rows = new FormRows(this);
            textEditName = rows.Text("名称：", "");
            textEditFacadeHeight = rows.Text("立面高度(米)：", "");
            btnSelectSidePicture = rows.File("立面贴图：", "(图片)|*.jpg;*.bmp;*.png;*.gif");
            textEditSideHDistance = rows.Text("水平重复(米)：", "");
            textEditSideVDistance = rows.Text("垂直重复(米)：", "");
            rows.AddWide(new LabelControl { Text = "在地球上绘制线，双击结束，生成立面。" });
            ClientSize = new System.Drawing.Size(rows.Right + 12, rows.Y);
            ResumeLayout(false);
            Load += FormFacadeStyleSetting_Load;
            FormClosing += (s, e) => paint.Dispose();
        }

        private void FormFacadeStyleSetting_Load(object sender, EventArgs e)
        {
            foreach (var edit in new[] { textEditFacadeHeight, textEditSideHDistance, textEditSideVDistance })
            {
                edit.KeyDown += new KeyEventHandler(keyManager.TextEdit_KeyDown);
                edit.KeyPress += new KeyPressEventHandler(keyManager.TextEdit_KeyPress);
            }
            paint.Init(EnumPaintType.PaintFacade);
            // The edits write into paint on every keystroke, so the next wall drawn takes them.
            textEditName.DataBindings.Add("Text", paint, "featureName", false, DataSourceUpdateMode.OnPropertyChanged);
            textEditFacadeHeight.DataBindings.Add("Text", paint, "facadeHeight", false, DataSourceUpdateMode.OnPropertyChanged);
            btnSelectSidePicture.DataBindings.Add("Text", paint, "texturePath", false, DataSourceUpdateMode.OnPropertyChanged);
            textEditSideHDistance.DataBindings.Add("Text", paint, "textureHDistance", false, DataSourceUpdateMode.OnPropertyChanged);
            textEditSideVDistance.DataBindings.Add("Text", paint, "textureVDistance", false, DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
