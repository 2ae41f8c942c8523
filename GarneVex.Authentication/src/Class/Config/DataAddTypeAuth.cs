using System.Collections.Generic;
using GarneVex.Controls.Entity.Authority;

namespace GarneVex.Authentication.Class.Config
{
    /// <summary>
    /// 加载数据类型: the data file types (extensions) kept for the user's member level.
    /// </summary>
    public class DataAddTypeAuth : FuncitionDic
    {
        public override string Key => "DataAddTypeAuth";

        public List<string> DataTypes { get; set; } = new List<string>();
    }
}
