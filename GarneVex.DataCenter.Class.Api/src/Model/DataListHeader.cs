/*
 * Header model that adds nothing to BaseHeader, so only Authorization is sent.
 */
namespace GarneVex.DataCenter.Class.Api.Model
{
    public class DataListHeader: BaseHeader
    {
    }
}
