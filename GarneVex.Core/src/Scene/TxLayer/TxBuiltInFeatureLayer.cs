/*
 * Gives a built-in feature layer node its own node type, a save-as step and a file-backed rename.
 * On save-as, the layer's data file is saved into a folder beside the workspace file, and DataPath
 * is updated before the base save runs. Renaming checks the new caption, moves the file on disk,
 * removes this node and loads the moved file as a new node under the same parent.
 */
using System;
using System.IO;
using Path = System.IO.Path;
using System.Windows.Forms;
using System.Xml.Serialization;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Core.Scene.TxLayer
{
    /// <summary>
    /// Tools registers this type separately as a child of layer and root groups and as a parent of
    /// features and feature groups, because its matching ignores the TxFeatureLayer base.
    /// </summary>
    public class TxBuiltInFeatureLayer : TxFeatureLayer, ITxNode
    {
        public TxBuiltInFeatureLayer() : base()
        {
        }

        [XmlIgnore]
        public override NodeType TxNodeType => NodeType.BuiltInFeatureLayer;

        public override void ProjectSave(bool isSaveAs)
        {
            // In a plain save DataPath is left unchanged and only base.ProjectSave runs.
            string path = this.DataPath;
            if (isSaveAs)
            {
                bu.Info("开始内置图层SaveAs："+ this.DataPath);
                // With WorkPath "D:\w\a.tpz" and DataPath ending "roads.tpkg", the copy goes to
                // "D:\w\a\roads.tpkg".
                string filedir = Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath);
                if (!Directory.Exists(filedir))
                {
                    Directory.CreateDirectory(filedir);
                }
                string workSpaceName = Path.GetFileName(Main.WorkSpaceMgr.WorkPath);
                string fileName = Path.GetFileName(DataPath);
                // Saves into a folder named after the workspace without ".tpz", keeping the
                // original file name.
                path = Path.Combine(filedir, workSpaceName.Replace(".tpz", ""), fileName);
                // DataPath is reassigned before SaveAs and before base.ProjectSave, so both see
                // the new location.
                this.DataPath = path;
                var s = this.FteLayer.SaveAs(path);

                bu.Info("内置图层保存成功SaveAs");
            }
            base.ProjectSave(isSaveAs);
        }

        public override void SetTxNodeCaption(string caption)
        {
            // An unchanged caption does nothing.
            if (caption != Caption)
            {
                // Each rejected name shows a warning later on the UI task and calls Rename again
                // so the user can retype, while the file stays untouched.
                if (string.IsNullOrEmpty(caption))
                {
                    Main.BeginInvokeTask(() =>
                    {
                        VelviVio.Instance.MainForm.MessageBox("文件名称不能为空，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Rename();
                    });
                    return;
                }
                // Adds the ".tpkg" extension; if the result equals the current caption there is
                // nothing to rename.
                if (!caption.EndsWith(".tpkg"))
                {
                    string newCaption = caption + ".tpkg";
                    if (newCaption == Caption) return;
                    caption = newCaption;
                }
                // ContainsSpecialCharacters returning false is treated as an invalid name here.
                bool flag = this.ContainsSpecialCharacters(caption);
                if (!flag)
                {
                    Main.BeginInvokeTask(() =>
                    {
                        VelviVio.Instance.MainForm.MessageBox("文件名称不能包含特殊字符，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Rename();
                    });
                    return;
                }
                string beforePath = this.FteLayer.Url;
                // The file stays in its folder: Url "D:\d\old.tpkg" with caption "new.tpkg" gives
                // "D:\d\new.tpkg".
                string afterPath = Path.Combine(Path.GetDirectoryName(beforePath), caption);

                // An existing target file cancels the rename before anything is removed or moved.
                if (File.Exists(afterPath))
                {
                    Main.BeginInvokeTask(() =>
                    {
                        VelviVio.Instance.MainForm.MessageBox("文件已存在，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Rename();
                    });
                    return;
                }
                //旧的移除
                this.Remove();

                //改内置名称
                File.Move(beforePath, afterPath);

                // The renamed file is loaded as a new node under the same parent, then given
                // focus.
                ITxNode mW = this.SceneCtl.AddData<TxBuiltInFeatureLayer>(afterPath, this.ParentNode);
                // If AddData returns null, tree focus and target node are left as they were.
                if (mW != null)
                {
                    this.TreeList.FocuseNode = mW;
                    this.TreeList.DestLayerNode = mW;
                }
            }
        }
    }
}
