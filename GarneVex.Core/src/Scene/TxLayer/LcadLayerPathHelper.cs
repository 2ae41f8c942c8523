/*
 * Works out where a .lcad imagery node's file lives on this machine. TryGetLcadAbsolutePath takes
 * the trimmed ImgeLayer.Url or else DataPath. It resolves a relative path against the folder of
 * TpzPath or, failing that, the folder of the workspace path, and normalizes it with
 * PathWrap.GetFullPathName. It succeeds only when the extension is .lcad in any letter case and
 * the file exists. IsLcadImageryNode is the same type and IsLcad test without any path work.
 */
using System.IO;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.CommonTools;

namespace GarneVex.Core.Scene.TxLayer
{
    public static class LcadLayerPathHelper
    {
        /// <summary>
        /// 判断是否是 .lcad 的 ImageryLayer 节点
        /// </summary>
        public static bool IsLcadImageryNode(ITxNode node)
        {
            var imgNode = node as TxImageryLayer;
            return imgNode != null && imgNode.IsLcad;
        }
        /// <summary>
        /// 针对 LCAD 节点，获取在当前机器上“真正存在”的绝对路径。
        /// 1. 优先 ImgeLayer.Url
        /// 2. Url 为空则退回到 DataPath（TxLayerBase.DataPath）
        /// 3. 如果是绝对路径直接用
        /// 4. 如果是相对路径，就基于 TpzPath 目录或工作空间目录还原
        /// </summary>
        public static bool TryGetLcadAbsolutePath(ITxNode node, out string fullPath)
        {
            // Every early false return leaves fullPath null.
            fullPath = null;

            var imgNode = node as TxImageryLayer;
            if (imgNode == null || !imgNode.IsLcad)
                return false;

            // 先尝试用 Url，再退回到 DataPath
            string rawPath =
                !string.IsNullOrWhiteSpace(imgNode.ImgeLayer?.Url)
                    ? imgNode.ImgeLayer.Url.Trim()
                    : imgNode.DataPath;

            // A blank Url falls back to DataPath; if that is blank too, there is nothing to
            // resolve.
            if (string.IsNullOrWhiteSpace(rawPath))
                return false;

            // 如果还是相对路径，基于 TpzPath 所在目录来还原
            if (!Path.IsPathRooted(rawPath))
            {
                // 优先用当前 tpz 所在目录
                string baseDir = Path.GetDirectoryName(imgNode.TpzPath);

                // 如果 TpzPath 为空，退回到当前工作空间目录
                if (string.IsNullOrEmpty(baseDir))
                {
                    // Any exception while reaching the workspace path is swallowed, which leaves
                    // baseDir empty so the check below returns false.
                    try
                    {
                        var workSpacePath = VelviVio.Instance?.MainForm?.WorkSpaceMgr?.WorkPath;
                        if (!string.IsNullOrEmpty(workSpacePath))
                            baseDir = Path.GetDirectoryName(workSpacePath);
                    }
                    catch
                    {
                        // 这里简单忽略，最后如果还是 null，就在后面的判断里返回 false
                    }
                }

                if (string.IsNullOrEmpty(baseDir))
                    return false;

                rawPath = PathWrap.GetFullPathName(baseDir, rawPath);
            }
            else
            {
                // 绝对路径也统一格式化一下
                rawPath = PathWrap.GetFullPathName(rawPath);
            }

            // 最后再保险确认扩展名确实是 .lcad
            if (!string.Equals(Path.GetExtension(rawPath), ".lcad", System.StringComparison.OrdinalIgnoreCase))
                return false;

            // fullPath is set before the existence test, so a false result here still hands back
            // the resolved path.
            fullPath = rawPath;
            return File.Exists(fullPath);
        }
    }

}
