/*
 * Lets the user pick one model file and places it at the globe's current focal point, then opens
 * the model edit form for it. The dialog filter defaults to tbm, glb and gltf files, and
 * ControlCall.args replaces it whenever it is non-empty. The new node is marked as a model feature
 * and Location() is called on it. Editing then starts on its feature and the edit form is shown.
 * In that form the confirm action saves the owning feature layer and the position action flies the
 * globe back to the feature.
 */
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.BasePlugin.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using GarneVex.Features.UserControl;
using GarneVex.Frame;

namespace GarneVex.Features.CtrlActions
{
    public class OnAddModelCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "模型(*.tbm,*.glb,*.gltf)|*.tbm;*.glb;*.gltf";
            dlg.Multiselect = false;
            if (!string.IsNullOrEmpty(ControlCall.args))
            {
                dlg.Filter = ControlCall.args;
            }
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var location = Globe.GlobeManipulator.Viewpoint.FocalPoint;
                GeoPoint pos = new GeoPoint();
                pos.Longitude = location.Longitude;
                pos.Latitude = location.Latitude;
                pos.Height = location.Height;
                // A focal point below the ground is clamped, e.g. a height of -12.5 gives a model
                // placed at 0.
                if (pos.Height < 0)
                {
                    pos.Height = 0;
                }
                var node = Globe.AddModel(dlg.FileName, pos, null) as TxFeature;
                node.FeatureType = Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType.Model;
                node?.Location();
                if (node != null)
                {
                    // StartEditing runs before the form is built because the form is handed the
                    // editor already bound to this feature.
                    Globe.ModelEditor.StartEditing(node.Fture);
                    var frm = new FrmLayerModelEdit(Globe.ModelEditor);
                    frm.PositionAction = () => { Globe.GlobeManipulator.FlyTo(node.Fture); };
                    frm.SureOkAction = () =>
                    {
                        (node.TxLayer as FeatureLayer).Save();
                    };
                    frm.FrmShow(Globe, Controls.FormBase.EnumLocation.Center);
                }
            }
        }
    }
}
