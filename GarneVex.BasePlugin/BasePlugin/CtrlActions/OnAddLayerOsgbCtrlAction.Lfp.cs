// The other half of OnAddLayerOsgbCtrlAction, missing from the tree: the handler its constructor registers for
// oblique-model index files (.lfp).
using System.IO;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.BasePlugin.CtrlActions
{
    partial class OnAddLayerOsgbCtrlAction
    {
        /// <summary>
        /// Opens a .lfp index: TransLfp2Json writes its 3D-tiles configuration beside it (a.lfp gives a.json)
        /// and adds that file under parentNode. A missing file adds nothing.
        /// </summary>
        public void LfpExcute(string filePath, ITxNode parentNode)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return;
            }
            TransLfp2Json(filePath, Path.ChangeExtension(filePath, ".json"), parentNode);
        }
    }
}
