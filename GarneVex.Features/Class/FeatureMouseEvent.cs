// Missing from program G's feature plug-in: what a click on a feature in the globe does (select its node in the layer
// tree and show its pop-up), written from the plug-in start (Plugin.Init).
using System;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.PopupContent;

namespace GarneVex.Features.Class
{
    /// <summary>
    /// Listens to feature clicks of the globe. A click on a feature selects its node in the layer tree and, when the
    /// feature has pop-up content, shows it; features marked as pit logos are ignored.
    /// </summary>
    public class FeatureMouseEvent
    {
        private readonly TxSceneControl _globe;
        private readonly IFormMain _main;

        public FeatureMouseEvent(TxSceneControl globe, IFormMain main)
        {
            _globe = globe;
            _main = main;
        }

        public void Init()
        {
            _globe.FeatureMouseClick += Globe_FeatureMouseClick;
        }

        private void Globe_FeatureMouseClick(object sender, MouseActionEventArgs e)
        {
            Feature feature = e?.Feature;
            if (feature == null)
                return;
            if (!string.IsNullOrEmpty(feature.Description) && feature.Description.StartsWith("[Dig_Pit_Logo]"))
                return;

            var node = FeatureMethEx.GetNode(feature);
            if (node != null && _main?.TreeView != null)
                _main.TreeView.FocuseNode = node;

            if (string.IsNullOrWhiteSpace(feature.Description))
                return;
            try
            {
                var content = PopUpContentFactory.GetBasePopUpContent(feature, (feature.Layer as Layer)?.Url ?? string.Empty);
                content?.PopUpShow();
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
            }
        }
    }
}
