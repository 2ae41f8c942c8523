// Program D's style page of polygons (missing from the tree): written from its callers (CommonPolygonStyleCtrls and the
// advanced style window), around the part's polygon style settings control, CtrlSimplePolygonStyleSetting.
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// Fill, outline and label of the polygon, and the picture laid on its surface. A picture can only be laid on a
    /// polygon that is not clamped to the ground.
    /// </summary>
    public class CtrlPolygonAdvancedStylePage : UCBase
    {
        private readonly BaseGeometryStyleManager _manager;
        private CtrlSimplePolygonStyleSetting styleSetting;
        private CheckEdit chkTexture;
        private ButtonEdit txtTexture;
        private bool loading;

        public CtrlPolygonAdvancedStylePage(BaseGeometryStyleManager manager)
        {
            _manager = manager;
            InitializeComponent();
            Load += CtrlPolygonAdvancedStylePage_Load;
        }

        private GSOGeometry Geometry => _manager.CurGSOFeature.Geometry;

        private void InitializeComponent()
        {
            SuspendLayout();
            styleSetting = new CtrlSimplePolygonStyleSetting(_manager.CurGSOFeature) { Location = new System.Drawing.Point(0, 0) };
            Controls.Add(styleSetting);
            var rows = new FormRows(this, 96, 300, styleSetting.Height + 8);
            chkTexture = rows.AddWide(new CheckEdit { Text = "贴图填充" });
            txtTexture = rows.File("贴图图片：", "图片(*.png;*.jpg;*.jpeg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp");
            Name = "CtrlPolygonAdvancedStylePage";
            Size = new System.Drawing.Size(Math.Max(styleSetting.Width, rows.Right + 12), rows.Y);
            ResumeLayout(false);
            chkTexture.CheckedChanged += (s, e) => ApplyTexture();
            txtTexture.EditValueChanged += (s, e) => ApplyTexture();
        }

        private void CtrlPolygonAdvancedStylePage_Load(object sender, EventArgs e)
        {
            styleSetting.CtrlPolygonStylePage_Load(null, null);
            loading = true;
            try
            {
                var style = Geometry.Style as GSOSimplePolygonStyle3D;
                chkTexture.Checked = style != null && style.UsingTexture;
                txtTexture.Text = style?.TextureParam?.TexturePath ?? string.Empty;
            }
            finally
            {
                loading = false;
            }
            RefreshTextureState();
        }

        /// <summary>Allows a surface picture only while the polygon is not clamped to the ground.</summary>
        public void RefreshTextureState()
        {
            bool allowed = Geometry.AltitudeMode != EnumAltitudeMode.ClampToGround;
            chkTexture.Enabled = allowed;
            txtTexture.Enabled = allowed && chkTexture.Checked;
        }

        private void ApplyTexture()
        {
            txtTexture.Enabled = chkTexture.Enabled && chkTexture.Checked;
            if (loading) return;
            var style = Geometry.Style as GSOSimplePolygonStyle3D;
            if (style == null) return;
            string path = txtTexture.Text;
            style.UsingTexture = chkTexture.Checked && File.Exists(path);
            if (style.UsingTexture)
            {
                if (style.TextureParam == null)
                    style.TextureParam = new GSOTextureParam();
                style.TextureParam.TexturePath = path;
            }
            Geometry.Style = style;
            GarneVex.Instance.MainForm?.GlobeControl?.Refresh();
        }
    }
}
