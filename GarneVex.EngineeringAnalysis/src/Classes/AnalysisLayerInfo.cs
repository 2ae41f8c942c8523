/*
 * Describes one analysis layer: intersect and display flags, the scene layer itself, and a caption
 * taken from that layer.
 */
using DalnoLin.Scene;

namespace GarneVex.EngineeringAnalysis.Classes
{
    public class AnalysisLayerInfo
    {
        private string layerCaption = string.Empty;
        public string LayerCaption
        {
            get
            {
                // The caption is computed once from the file name part of the layer URL and then
                // cached; while no layer is set it stays empty.
                if (string.IsNullOrEmpty(layerCaption) && LayerObj != null)
                {
                    layerCaption = System.IO.Path.GetFileName(LayerObj.Url);
                }
                return layerCaption;
            }
        }

        public bool IsIntersect { get; set; }

        public bool Show { get; set; }

        public Layer LayerObj { get; set; }
    }
}
