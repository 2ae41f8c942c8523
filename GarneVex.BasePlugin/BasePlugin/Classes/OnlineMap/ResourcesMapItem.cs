/*
 * Plain data holder for one entry of an online map resource list: identity, node type, label,
 * resource and image addresses, and flags for VIP and multitemporal data.
 */
namespace GarneVex.BasePlugin.Classes.OnlineMap
{
    public class ResourcesMapItem
    {
        public string id { get; set; }
        public string nodeType { get; set; }
        public string label { get; set; }
        public string resourceUrl { get; set; }
        public string coverImageUrl { get; set; }
        public bool isVip { get; set; }
        public bool isMultitemporal { get; set; }
        public string legendImageUrl { get; set; }
    }
}
