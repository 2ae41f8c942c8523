using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace GarneVex.Core.Interface.Buried
{
    /// <summary>
    /// 用户埋点信息接口
    /// </summary>
    public interface IBuried 
    {
        #region SQLite参数
        /// <summary>
        /// 免费离线授权标记
        /// </summary>
        int HaveOfflineLic { get; }
        //引擎版本
        string GSOVersion { get; }
        /// <summary>
        /// 软件版本
        /// </summary>
        string SoftVersion { get; }
        /// <summary>
        /// 计算机名
        /// </summary>
        string ComputerName { get; }
        /// <summary>
        /// MAC地址
        /// </summary>
        string MacAddress { get; }
		#endregion

		#region 公开方法
		/// <summary>
		/// 记录程序启动时的相关信息
		/// </summary>
		void InsertProgramStartupInfo();

        /// <summary>
        /// SQLite插入关闭程序时间
        /// </summary>
        void InsertProgramClose();

        /// <summary>
        /// 記錄程式運行数据到SQLite
        /// </summary>
        /// <param name="menuCode"></param>
        /// <param name="target"></param>
        void AddProgramRuntimeDataToSQL(int menuCode, JObject target = null);

        /// <summary>
        /// 异常信息写入到远程服务器
        /// </summary>
        /// <param name="exception">异常</param>
        /// <param name="message">异常信息</param>
        void RecordErrorMsg(Exception exception, string message);

        /// <summary>
        /// 统计功能异常
        /// </summary>
        /// <param name="action"></param>
        void CatchBuriedException(Action action);

        #endregion

        #region 新接口
        /// <summary>
        /// 利用BuriedInfo类或者approot类再次封装login接口 && closetime接口
        /// 
        /// 记录需要传输到远程服务器的信息
        /// </summary>
        void BuriedInfo(int menuCode);

        /// <summary>
        /// When addPrjID is true, the project id is added to the recorded data. The info entries
        /// are optional extras.
        /// </summary>
        void BuriedInfo(int menuCode, bool addPrjID,Dictionary<string,string> info = null);

        /// <summary>
        /// Same parameters as BuriedInfo, but writes the running data to the local SQLite store.
        /// </summary>
        void AddProgramRunningDataToSQL(int menuCode, bool addPrjID, Dictionary<string, string> info = null);
		#endregion
    }

}
