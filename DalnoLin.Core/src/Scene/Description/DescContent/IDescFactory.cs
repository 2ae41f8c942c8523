/*
 * Declares a single method that derives, from a GSOFeature, the identification string that keys
 * its description content.
 */
using GeoScene.Data;

namespace DalnoLin.Core.Scene.Description.DescContent
{
    public interface IDescFactory
    {
        /// <summary>
        /// 序列化描述，ea-txt},ea-txt-gso;ea-DescFlag-gzg};ugid} 
        /// </summary>
        /// <param name="feature">gso要素</param>
        string GetIdentificatiom(GSOFeature feature);
    }
}
