using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace DalnoLin.Core.Interface.Buried
{
    /// <summary>
    /// Usage recording service covering startup, shutdown, feature runs and errors. HaveOfflineLic
    /// is an int rather than a bool.
    /// </summary>
    public interface IBuried
    {
        /// <summary>
        /// 离线权限
        /// </summary>
        int HaveOfflineLic { get; }

        /// <summary>
        ///  Gso版本号
        /// </summary>
        string GSOVersion { get; }

        /// <summary>
        /// 软件版本号
        /// </summary>
        string SoftVersion { get; }

        /// <summary>
        /// 计算机名称
        /// </summary>
        string ComputerName { get; }

        /// <summary>
        /// mac
        /// </summary>
        string MacAddress { get; }

        /// <summary>
        /// 记录程序的启动信息
        /// </summary>
        void InsertProgramStartupInfo();

        /// <summary>
        /// 记录程序的关闭信息
        /// </summary>
        void InsertProgramClose();

        /// <summary>
        /// 添加功能运行事件
        /// </summary>
        /// <param name="menuCode">功能代码</param>
        /// <param name="target">扩展字段</param>
        void AddProgramRuntimeDataToSQL(int menuCode, JObject target=null);

        /// <summary>
        /// 记录报错信息
        /// </summary>
        /// <param name="exception">异常信息</param>
        /// <param name="message">用户自己定义的信息</param>
        void RecordErrorMsg(Exception exception, string message);

        /// <summary>
        /// 捕获异常信息
        /// </summary>
        /// <param name="action">方法</param>
        void CatchBuriedException(Action action);

        /// <summary>
        /// 添加功能运行事件
        /// </summary>
        /// <param name="menuCode">功能代码</param>
        /// <param name="addPrjID">是否添加项目ID</param>
        /// <param name="info">扩展字段</param>
        void AddProgramRunningDataToSQL(int menuCode, bool addPrjID = true, Dictionary<string,string>info = null);
    }
}
