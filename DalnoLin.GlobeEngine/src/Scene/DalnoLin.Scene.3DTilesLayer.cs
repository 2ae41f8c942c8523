/*
 * Txe3DTilesLayer exposes a static MaximumMemoryUsage value shared by all instances, read through
 * Module1.hta and written through Module1.htb.
 */
namespace DalnoLin.Scene
{
    /// <summary>3DTiles的图层对象</summary>
    public partial class Txe3DTilesLayer : Layer
    {
        public static uint MaximumMemoryUsage
        {
            get
            {
                return Module1.hta();
            }
            set
            {
                Module1.htb( value);
            }
        }

    }
}
