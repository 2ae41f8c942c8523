/*
 * Gives entities a Copy method that returns a reflection-based deep copy of the same runtime type.
 */
using GeoScene.Data;

namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// LightSpeed Framework基本实体类
    /// </summary>
    public class LSEntity
    {

        public LSEntity Copy()
        {
            return LSEntityHelper.Copy(this);
        }

    }
}
