/*
 * Hooks feature handling into the host application when the plugin starts. Init begins loading
 * feature templates on a background task and subscribes handlers to the main form and the globe.
 * The form-loaded handler waits for that task, so templates are ready before the form is used. The
 * closing handler removes the template temp directory. Feature layers added from .tpkg files with
 * no attribute fields get a Name field filled from each feature's name. Double-clicking a feature
 * opens one shared edit window, which is reused for later picks after the current edit is saved.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.PopupContent;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Class.PopupContent;
using GarneVex.Features.Class.TemplateStyle;
using GarneVex.Features.Forms;

namespace GarneVex.Features
{
    public class Plugin : _Plugin
    {
        private ILog logger = null;
        /// <summary>
        /// Set in Init and waited on in Main_FormLoaded; the null-conditional wait copes with it
        /// never having been set.
        /// </summary>
        private Task templateTask;
        /// <summary>
        /// Holds the single open edit window; FeatureEdit_FormClosed resets it to null so the next
        /// double-click builds a new one.
        /// </summary>
        private FrmFeatureEdit featureEdit;
        public Plugin()
        {
            logger = VelviVio.Instance.LogManager.CreateLog(this.GetType());
        }

        public override void Init()
        {
            logger.Info("初始化要素模板");
            templateTask = Task.Run(() => { FeatureTemplateManager.InitFeatureTemplate(); });
            logger.Info("初始化要素插件Init方法");
            Main.FormLoaded += Main_FormLoaded;
            new FeatureMouseEvent(Globe, Main).Init();
            Main.BeforeFormClosing += Main_BeforeFormClosing;
            Globe.MouseDoubleClick += Globe_MouseDoubleClick;
            Globe.AfterAddLayerEvent += Globe_AfterAddLayerEvent;
            logger.Info("初始化要素插件Init方法结束");
        }

        private void Globe_AfterAddLayerEvent(object sender, LayerAddedEventArgs e)
        {
            // Only feature layers whose URL ends in .tpkg are handled; all other layers pass
            // through untouched.
            if (e.Layer is FeatureLayer && e.Layer.Url.EndsWith(".tpkg"))
            {
                FeatureLayer featureLayer = e.Layer as FeatureLayer;

                // An empty schema means the layer has no fields yet, so a Name field is added,
                // filled for every feature, and saved as the layer's feature name field; layers
                // that already have fields keep them as they are.
                if (featureLayer.AttributeSchema.Length == 0)
                {
                    featureLayer.AddAttributeField("Name", AttributeType.String);
                    this.SetFeatureAttribute(featureLayer.Root);
                    Core.Scene.FeatureAnalysis.UserDefine.FeatureLayerUserDefInfo userDefineInfo = new Core.Scene.FeatureAnalysis.UserDefine.FeatureLayerUserDefInfo() { FeatureNameField = "Name" };
                    featureLayer.SaveUserDefineInfo(userDefineInfo);
                }
            }
        }

        /// <summary>
        /// Walks the group tree depth-first, recursing into nested groups and copying each
        /// feature's Name into its Name attribute; other item types are skipped.
        /// </summary>
        private void SetFeatureAttribute(FeatureGroup root)
        {
            foreach (object item in root)
            {
                if (item is FeatureGroup)
                {
                    SetFeatureAttribute(item as FeatureGroup);
                }
                else if (item is Feature)
                {
                    (item as Feature).SetAttribute("Name", (item as Feature).Name);
                }
            }
        }
        private void Globe_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The double-click is ignored when picking is off, when the right button is used, or
            // outside normal pick mode.
            if (!Globe.AllowPicking) return;
            if (e.Button == MouseButtons.Right) return;
            if (Globe.Action == DalnoLin.Controls.SceneControl.ActionType.NormalPick)
            {
                PickObject pickObject = Globe.Scene.Pick(e.X, e.Y);

                if (pickObject != null)
                {

                    Feature pickedFeature = pickObject.PickedFeature;

                    // Features whose description starts with the [Dig_Pit_Logo] marker are not
                    // opened for editing.
                    if (pickedFeature != null && (pickedFeature.Description.StartsWith("[Dig_Pit_Logo]") == false))
                    {
                        // 根据拾取要素取节点
                        var feaNode = FeatureMethEx.GetNode(pickedFeature);
                        // Without a matching node there is nothing to edit, so the click is
                        // dropped.
                        if (feaNode == null) return;
                        Globe.SetDefaultCur();
                        // 编辑点，面，线属性时开启编辑
                        if (pickedFeature.Geometry.Type == GeometryType.Point || pickedFeature.Geometry.Type == GeometryType.Polyline || pickedFeature.Geometry.Type == GeometryType.Polygon)
                        {
                            // Points also get the model editor, except for points positioned along
                            // a route.
                            if (pickedFeature.Geometry.Type == GeometryType.Point)
                            {
                                var ppger = (pickedFeature.Geometry as PointGeometry).Position;
                                // 沿航线飞的点图层不用开启编辑
                                if (ppger.GetType() != typeof(AlongRoutePositionProperty))
                                {
                                    // 开启模型编辑
                                    Globe.ModelEditor.StartEditing(pickedFeature);
                                }
                            }
                            // 如果编辑窗是空
                            if (featureEdit == null)
                            {
                                // First pick: highlights are cleared and a new window is bound to
                                // the picked node and its layer.
                                Globe.ClearFeatureHighLight();
                                featureEdit = new FrmFeatureEdit(feaNode as TxFeature, pickedFeature.Layer as FeatureLayer);
                                featureEdit.FormClosed += FeatureEdit_FormClosed;
                                featureEdit.FrmShow(Globe);
                            }
                            // 如果编辑窗不是空
                            else
                            {
                                // When a window is already open, the current edit is saved first,
                                // and the newly picked feature is loaded into the same window only
                                // once the save callback runs.
                                featureEdit.Save(result => { featureEdit.LoadFeature(feaNode as TxFeature, pickedFeature.Layer as FeatureLayer); });
                            }
                        }
                    }
                }
            }
        }

        // 在编辑表单关闭后， 对featureEdit实例置为空
        private void FeatureEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            featureEdit = null;
        }

        private void Main_BeforeFormClosing(object sender, FormClosingEventArgs e)
        {
            FeatureTemplateManager.RemoveTempDir();
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            logger.Info("初始化要素模板结束");
            PopupManager.PopupFactory = new PopUpContentFactory();
            logger.Info("[Startup] 模板 Wait 开始");
            // Blocks the form-loaded handler until the template loading started in Init has
            // finished.
            templateTask?.Wait();
            logger.Info("[Startup] 模板 Wait 结束");

            // Only the concrete FormMain exposes the ground-overlay file-drop hook.
            if (Main is Frame.FormMain formMain)
                formMain.GroundOverlayFileDropAction = OnGroundOverlayFileDrop;
        }

        private void OnGroundOverlayFileDrop(string imagePath)
        {
            // Null or empty paths are ignored; otherwise the path is passed to whatever open
            // handler the bridge holds, if one is set.
            if (string.IsNullOrEmpty(imagePath)) return;
            GroundOverlayFileDropBridge.OpenFromSelect?.Invoke(imagePath);
        }
    }
}
