/*
 * Groups a field value with a texture path and that texture's width, height and angle.
 */
namespace DalnoLin.BasePlugin.WinForm
{
    public struct RoadFieldTexture
    {
        public string m_strFieldVal;
        public string m_strTexPath;
        public float m_fTexWidth;
        public float m_fTexHeight;
        public float m_fAngle;
    }
}
