/*
 * Declares a plugin subclass whose Init override does nothing when called.
 */
namespace GarneVex.EngineeringAnalysis
{
    public class EngineeringPlugin : GarneVex.Core._Plugin
    {
        public override void Init()
        {
            
        }
    }
}
