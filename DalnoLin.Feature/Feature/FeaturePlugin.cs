// Program D's feature plug-in entry (missing from the tree): written after program D's other plug-ins
// (DalnoLin.Edit3DPPT's _Edit3DPPTPlugin, DalnoLin.OutputWorkSpaceDB's OutputPlugin) and program G's twin GarneVex.Features.Plugin.
using System;
using DalnoLin.BasePlugin.Class;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.PopupContent.Class;
using DalnoLin.Feature.Class.TemplateStyle;

namespace DalnoLin.Feature
{
    /// <summary>
    /// Wires the feature plug-in to the main window: clicking a feature opens its bubble and double-clicking it its
    /// editor, the pop-up contents are known to the core's description helper, model files open through the model
    /// editor, and the style templates and plotting settings are read once the window is loaded.
    /// </summary>
    [PluginAttr("要素标绘", "要素样式、气泡内容与标绘")]
    public class FeaturePlugin : _Plugin
    {
        private IFormMain Main => GarneVex.Instance.MainForm;

        public override void Init()
        {
            new FeatureMouseEvent(Main.GlobeControl, Main).Init();
            PopUpContentFactory.Register();
            HandleManager.RegisterDataHandle<ObjDataHandler>();
            Main.FormLoaded += Main_FormLoaded;
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            try
            {
                FeatureTemplateManager.InitFeatureTemplate();
                LineDisplaySetting.ReadLineDisplaySetting();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager?.Logger?.Error(ex);
            }
        }
    }
}
