// Program D's opening of a feature's bubble (missing from the tree): written from its caller, FeatureMouseEvent.
using GeoScene.Data;
using DalnoLin.Feature.Class.PopupContent;
using DalnoLin.Feature.Class.PopupContent.Class;

namespace DalnoLin.Feature.Class.PopUpContent
{
    /// <summary>
    /// Opens the balloon window with the content of a clicked feature's description.
    /// </summary>
    public static class PopUpShow
    {
        public static void Show(GSOFeature feature)
        {
            if (feature == null || string.IsNullOrWhiteSpace(feature.Description))
                return;
            BasePopUpContent content = PopUpContentFactory.GetDescriptionParams(feature);
            content?.PopUpShow();
        }
    }
}
