/*
 * Has no members of its own; Program fills its DicProInfo filter before querying SQLite.
 */
using GarneVex.CommonTools.DataBase;

namespace DalnoLin.UploadingManager
{
    public class BuriedPointSearch : BaseSearch
    {
    }
}
