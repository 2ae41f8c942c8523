/*
 * Enumerates coordinate parameter sets and degree display formats, each with -1 meaning empty.
 */
namespace DalnoLin.BasePlugin.Classes
{
    public enum Coord_Para_Type
    {
        Seven,
        Four,
        empty = -1
    }
    public enum Coord_Format
    {
        DU,//度
        DU_FEN_MIAO,//度分秒
        empty = -1
    }
}
