// Program D's 3D buffer window (missing from the tree): written from its caller, OnCreateBuffer3DCtrlAction; the 2D
// buffer window raised into a volume.
using GeoScene.Data;
using GeoScene.Globe;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// The area within a distance of a drawn or picked line, raised into a volume of the chosen height and added to
    /// the target layer. A drawn line is only a helper and is not kept.
    /// </summary>
    public class FrmAnalysisBuffer3D : FrmDrawBuffer
    {
        private readonly bool isSelected;
        private SpinEdit spinHeight;

        /// <param name="isSelected">The line was picked from the scene (otherwise it was drawn for this buffer).</param>
        public FrmAnalysisBuffer3D(GSOGlobeControl globe, GSOFeature feature, bool isSelected) : base(globe, feature)
        {
            this.isSelected = isSelected;
            Text = "三维缓冲区分析";
            FormClosed += (s, e) =>
            {
                if (!this.isSelected)
                    feature?.Delete();
            };
        }

        protected override void AddOptions()
        {
            spinHeight = rows.Spin("拉伸高度(米)：", 0.01m, 100000, 100, 10);
            spinHeight.Properties.IsFloatValue = true;
        }

        protected override GSOFeature CreateBufferFeature(GSOGeoPolygon3D buffer)
        {
            GSOFeature result = base.CreateBufferFeature(buffer);
            buffer.AltitudeMode = EnumAltitudeMode.RelativeToGround;
            buffer.ExtrudeStyle = new GSOExtrudeStyle
            {
                ExtrudeType = EnumExtrudeType.ExtrudeToValue,
                ExtrudeValue = (double)spinHeight.Value,
                BodyStyle = buffer.Style,
                TailStyle = buffer.Style,
                BodyPartVisible = true,
                TailPartVisible = true,
            };
            return result;
        }
    }
}
