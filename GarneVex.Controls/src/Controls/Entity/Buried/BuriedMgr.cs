/*
 * Implements IBuried with no behavior: every method body is empty. The get-only properties are
 * never assigned, so HaveOfflineLic reads 0 and the string properties read null. The virtual
 * methods are the places where a subclass can override behavior to record data.
 */
#region
using System;
using System.Collections.Generic;
using GarneVex.Core.Interface.Buried;
using Newtonsoft.Json.Linq;
#endregion

namespace GarneVex.Controls.Entity.Buried
{
    public class BuriedMgr : IBuried
    {
        public int HaveOfflineLic { get; }

        public string GSOVersion { get; }

        public string SoftVersion { get; }

        public string ComputerName { get; }

        public string MacAddress { get; }

        public void AddProgramRunningDataToSQL(
          int menuCode,
          bool addPrjID,
          Dictionary<string, string> info = null)
        {
        }

        public virtual void AddProgramRuntimeDataToSQL(int menuCode, JObject target = null)
        {
        }

        public void BuriedInfo(int menuCode)
        {
        }

        public void BuriedInfo(int menuCode, bool addPrjID, Dictionary<string, string> info = null)
        {
        }

        public void CatchBuriedException(Action action)
        {
        }

        public virtual void InsertProgramClose()
        {
        }

        public virtual void InsertProgramStartupInfo()
        {
        }

        public virtual void RecordErrorMsg(Exception exception, string message)
        {
        }
    }
}
