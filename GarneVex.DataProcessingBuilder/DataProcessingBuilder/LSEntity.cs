/*
 * Lets an entity produce a deep copy of itself through the reflection-based copier.
 */
namespace GarneVex.DataProcessingBuilder
{
    public class LSEntity
    {
        public LSEntity Copy()
        {
            return LSEntityHelper.Copy(this);
        }
    }
}
