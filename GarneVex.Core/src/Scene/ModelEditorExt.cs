using DalnoLin.Controls;
using DalnoLin.Data;

namespace GarneVex.Core.Scene
{

    public static class ModelEditorExt
    {
        /// <summary>
        /// 设置缩放
        /// </summary>
        /// <param name="editor"></param>
        /// <param name="scale"></param>
        public static void SetScale(this ModelEditor editor, double scale)
        {
            // All three axes get the same value, so the model always scales uniformly.
            editor.Scale = new Point3d(scale, scale, scale);
        }
        /// <summary>
        /// 获取缩放
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        public static double GetScale(this ModelEditor editor)
        {
            // Reads only Z; this matches SetScale only while the scale stays uniform.
            return editor.Scale.Z;
        }
    }

}
