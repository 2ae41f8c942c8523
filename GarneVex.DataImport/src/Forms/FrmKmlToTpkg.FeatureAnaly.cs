using DalnoLin.Data;

namespace GarneVex.DataImport.Forms
{
    // The other half of FrmKmlToTpkg (missing from the tree): the per-feature step of the KML
    // conversion, which is the feature plug-in's FrmKmlToTpkg.FeatureAnaly (its twin in GarneVex.Features).
    public partial class FrmKmlToTpkg
    {
        /// <summary>
        /// Gives a converted feature its default style, resolves the files its description links
        /// to against the KML's folder (the source chosen in this window when _layerPath is
        /// empty) and records its kind.
        /// </summary>
        public static void FeatureAnaly(Feature feature, string _layerPath = "")
        {
            GarneVex.Features.Forms.FrmKmlToTpkg.FeatureAnaly(feature, string.IsNullOrEmpty(_layerPath) ? layerPath : _layerPath);
        }
    }
}
