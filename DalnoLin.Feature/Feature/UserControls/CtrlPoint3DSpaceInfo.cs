// Program D's spatial-information page of a point feature (missing from the tree): written from its caller,
// FrmFeatureSettings; the page of CtrlEntitySpaceInfo for markers and models.
using GeoScene.Data;
using GeoScene.Globe;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// The spatial-information page of a point feature (a marker or a model).
    /// </summary>
    public class CtrlPoint3DSpaceInfo : CtrlEntitySpaceInfo
    {
        public CtrlPoint3DSpaceInfo(GSOFeature feature, GSOGlobeControl globeControl) : base(feature, globeControl)
        {
        }
    }
}
