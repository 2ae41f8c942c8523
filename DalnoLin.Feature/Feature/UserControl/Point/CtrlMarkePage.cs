// Program D's style page of a marker-like feature (missing from the tree): written from its caller,
// FrmFeatureDynamicRoute; it hosts the part's style-info controls by the feature's geometry.
using DevExpress.XtraEditors;
using GeoScene.Data;
using System.Windows.Forms;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.UserControl.Point
{
    /// <summary>
    /// Under a caption, the style settings that fit the feature: the moving model of a dynamic route, the flowing
    /// line of a dynamic line, or the picture of a marker.
    /// </summary>
    public class CtrlMarkePage : UCBase
    {
        private readonly GSOFeature m_Feature;
        private readonly bool m_useTemplate;
        private readonly bool m_isCreate;
        private readonly string m_title;

        /// <param name="useTemplate">The feature's present look is kept as the template the settings start from.</param>
        /// <param name="isCreate">The feature is being made.</param>
        public CtrlMarkePage(GSOFeature feature, bool useTemplate, bool isCreate, string title)
        {
            m_Feature = feature;
            m_useTemplate = useTemplate;
            m_isCreate = isCreate;
            m_title = title;
            Name = "CtrlMarkePage";
            Size = new System.Drawing.Size(420, 480);
            Load += (s, e) => Build();
        }

        public override void Build()
        {
            if (m_isLoaded)
                return;
            m_isLoaded = true;
            var group = new GroupControl { Text = m_title, Dock = DockStyle.Fill };
            Control info = CreateInfo();
            if (info != null)
            {
                info.Dock = DockStyle.Fill;
                group.Controls.Add(info);
            }
            Controls.Add(group);
        }

        private Control CreateInfo()
        {
            GSOFeature template = m_useTemplate || m_isCreate ? m_Feature.Clone() : null;
            switch (m_Feature.Geometry)
            {
                case GSOGeoDynamicRoute _:
                    return new CtrlRouteModelStyleInfo(m_Feature, template);
                case GSOGeoMarker _:
                    return new CtrlPictureMarkStyleInfo(m_Feature, template);
                case GSOGeoPolyline3D _:
                    return new CtrlDynamicLineStyleInfo(m_Feature);
            }
            return null;
        }
    }
}
