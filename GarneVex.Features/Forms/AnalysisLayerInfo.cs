// Missing from program G's feature plug-in: an entry of the elevation-layer list of FrmFeaturesExtractElevation.
using DalnoLin.Scene;

namespace GarneVex.Features.Forms
{
    /// <summary>A layer heights can be taken from, with the caption shown for it (its file name).</summary>
    public class AnalysisLayerInfo
    {
        public string LayerCaption => LayerObj == null ? string.Empty : System.IO.Path.GetFileName(LayerObj.Url);

        /// <summary>Whether the layer covers the features (preferred when the list is filled).</summary>
        public bool IsIntersect { get; set; }

        public bool Show { get; set; }

        public Layer LayerObj { get; set; }
    }
}
