using GeoScene.Data;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.BasePlugin.Class
{
    /// <summary>
    /// Handles model files dropped or opened on the globe by placing the model and opening the
    /// model editor for it.
    /// </summary>
    public class ObjDataHandler : BaseLayerDataHandle, IDataHandle
    {
        public bool AutoTransfer = true;
        public override DataHandLevel HandLevel
        {
            get { return DataHandLevel.Two; }
        }

        public override string SupportDataExt
        { get { return ".obj,.3ds,.gcm"; } }

        public override bool IsTerrain()
        {
            return false;
        }

        public override bool Excute()
        {
            FeatureHandle fh = GlobeControl.AddModel(FilePath, ParentNode, FlyTo) as FeatureHandle;
            // The model is placed here, so the caller is never asked to add the file again: a
            // null handle (not placed) and a placed model both return false.
            if (fh == null)
                return false;
            (fh._feature.Geometry as GSOGeoModel)?.Load();
            FrmModelEdit frm = FrmModelEdit.GetFrmModelEdit(fh._feature, fh.Layer, GlobeControl);
            frm.FrmShow(GlobeControl);
            return false;
        }
    }
}
