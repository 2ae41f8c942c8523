/*
 * A drawing-settings dialog for textured spatial bodies that edits a PaintTexturePolygon through
 * WinForms data binding. On Load it attaches the shared key handlers to the four texture distance
 * edits, prepares the painter for the space type and binds every editor to a named paint member.
 * The two picture buttons store the chosen image path in their Tag, which is bound to the top or
 * side texture path, and show the image as a preview. Closing the form disposes the painter.
 */
using DevExpress.XtraEditors;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// 立柜纹理设置界面
    /// </summary>
    public partial class FormSpatialBodyStyleSetting : Controls.FormBase.XtraFormBase
    {
        public FormSpatialBodyStyleSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One handler object serves the KeyDown and KeyPress events of all four distance edits.
        /// </summary>
        private KeyControlManager keyManager = new KeyControlManager();

        /// <summary>
        /// Owned by this form: every binding targets it, and it is disposed when the form closes.
        /// </summary>
        private PaintTexturePolygon paint = new PaintTexturePolygon();

        GSOGlobeControl globe => GarneVex.Instance.MainForm.GlobeControl;



        private void FormSpatialBodyStyleSetting_Load(object sender, EventArgs e)
        {
            textEditSideHDistance.KeyDown += new KeyEventHandler(keyManager.TextEdit_KeyDown);
            textEditSideHDistance.KeyPress += new KeyPressEventHandler(keyManager.TextEdit_KeyPress);
            textEditTopHDistance.KeyDown += new KeyEventHandler(keyManager.TextEdit_KeyDown);
            textEditTopHDistance.KeyPress += new KeyPressEventHandler(keyManager.TextEdit_KeyPress);
            textEditSideVDistance.KeyDown += new KeyEventHandler(keyManager.TextEdit_KeyDown);
            textEditSideVDistance.KeyPress += new KeyPressEventHandler(keyManager.TextEdit_KeyPress);
            textEditTopVDistance.KeyDown += new KeyEventHandler(keyManager.TextEdit_KeyDown);
            textEditTopVDistance.KeyPress += new KeyPressEventHandler(keyManager.TextEdit_KeyPress);

            this.MouseLeave += FormSpatialBodyStyleSetting_MouseLeave;
            // Init runs before BindingDatas so each binding reads its first values from the
            // prepared painter.
            paint.Init(EnumPaintType.PaintSpace);
            BindingDatas();
        }

        private void FormSpatialBodyStyleSetting_MouseLeave(object sender, EventArgs e)
        {
            labelControl1.Focus();//需要否决否则鼠标停留在 TextEditSideHDistance 上时由于IsMouseDir实时判断影响智能引擎
        }

        private void BindingDatas()
        {
            // Each Clear comes before its Add because WinForms rejects a second binding on the
            // same control property. This keeps BindingDatas callable more than once.
            textEditSpatialName.DataBindings.Clear();
            // Member names are strings resolved at bind time, so renaming a paint member breaks
            // only at runtime. OnPropertyChanged writes the value back as the text changes rather
            // than when the field loses focus.
            textEditSpatialName.DataBindings.Add("Text", paint, "featureName", false, DataSourceUpdateMode.OnPropertyChanged);
            textEditSideHDistance.DataBindings.Clear();
            textEditSideHDistance.DataBindings.Add("Text", paint, "textureHDistance", false, DataSourceUpdateMode.OnPropertyChanged);
            textEditSideVDistance.DataBindings.Clear();
            textEditSideVDistance.DataBindings.Add("Text", paint, "textureVDistance", false, DataSourceUpdateMode.OnPropertyChanged);
            textEditTopHDistance.DataBindings.Clear();
            textEditTopHDistance.DataBindings.Add("Text", paint, "topTextureHDistance", false, DataSourceUpdateMode.OnPropertyChanged);
            textEditTopVDistance.DataBindings.Clear();
            textEditTopVDistance.DataBindings.Add("Text", paint, "topTextureVDistance", false, DataSourceUpdateMode.OnPropertyChanged);

            textEditFacadeHeight.DataBindings.Clear();
            textEditFacadeHeight.DataBindings.Add("Text", paint, "facadeHeight", false, DataSourceUpdateMode.OnPropertyChanged);

            // The picture buttons bind Tag, not Text, so the texture path travels through the Tag
            // that the click handlers set.
            btnSelectSidePicture.DataBindings.Clear();
            btnSelectSidePicture.DataBindings.Add("Tag", paint, "texturePath", false, DataSourceUpdateMode.OnPropertyChanged);
            btnSelectTopPicture.DataBindings.Clear();
            btnSelectTopPicture.DataBindings.Add("Tag", paint, "topTexturePath", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void btnSelectTopPicture_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = System.IO.Path.Combine(ConfigPathCommon.TexturePath, "墙面");
            openFileDialog.Filter = "(图片)|*.jpg;*.bmp;*.png;*.gif";
            // Cancelling the dialog leaves the button, its Tag and the bound path unchanged.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The path goes into Tag first. The remaining steps only restyle the button as a
                // zoomed preview and remove its caption so the text does not overlay the image.
                btnSelectTopPicture.Tag = openFileDialog.FileName;
                this.btnSelectTopPicture.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                this.btnSelectTopPicture.BackgroundImageLayout = ImageLayout.Zoom;
                this.btnSelectTopPicture.BackgroundImage = new Bitmap(openFileDialog.FileName);
                this.btnSelectTopPicture.Text = string.Empty;
                labelControl1.Focus();
            }
        }

        /// <summary>
        /// Follows the same steps as the top picture, but writes the side texture path instead.
        /// </summary>
        private void btnSelectSidePicture_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = System.IO.Path.Combine(ConfigPathCommon.TexturePath, "墙面");
            openFileDialog.Filter = "(图片)|*.jpg;*.bmp;*.png;*.gif";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                btnSelectSidePicture.Tag = openFileDialog.FileName;
                this.btnSelectSidePicture.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                this.btnSelectSidePicture.BackgroundImageLayout = ImageLayout.Zoom;
                this.btnSelectSidePicture.BackgroundImage = new Bitmap(openFileDialog.FileName);
                this.btnSelectSidePicture.Text = string.Empty;
                labelControl1.Focus();
            }
        }

        /// <summary>
        /// Releases the painter owned by this form.
        /// </summary>
        private void FormSpatialBodyStyleSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            paint.Dispose();
        }
    }
}
