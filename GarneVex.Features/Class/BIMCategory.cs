/*
 * Data holder for a BIM category's name, count and properties.
 */
namespace GarneVex.Features.Class
{
    public class BIMCategory
    {
        public string name { get; set; }

        public int count { get; set; }

        public Props props { get; set; }
    }
}
