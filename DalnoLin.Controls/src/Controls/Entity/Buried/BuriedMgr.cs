/*
 * Implements the IBuried tracking interface as a no-op, so callers can invoke any hook or read any
 * property and nothing is recorded.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Core.Interface.Buried;

namespace DalnoLin.Controls.Entity.Buried
{
    /// <summary>
    /// Every tracking hook is empty and the properties are never assigned, so they keep their
    /// default values.
    /// </summary>
    public class BuriedMgr : IBuried
    {
        /// <summary>
        /// Reads 0 because the private setter is never used; the string properties below likewise
        /// read null.
        /// </summary>
        public int HaveOfflineLic
        {
            get; private set;
        }

        public string GSOVersion
        {
            get; private set;
        }

        public string SoftVersion
        {
            get; private set;
        }

        public string ComputerName { get; private set; }

        public string MacAddress { get; private set; }

        public void AddProgramRunningDataToSQL(int menuCode, bool addPrjID, Dictionary<string, string> info = null)
        {
        }
        public virtual void AddProgramRuntimeDataToSQL(int menuCode, JObject target = null)
        {
        }

        /// <summary>
        /// The delegate is never invoked, so any work a caller wraps here does not run.
        /// </summary>
        public void CatchBuriedException(Action action)
        {
        }

        /// <summary>
        /// A subclass can override the virtual hooks to do real recording; the two non-virtual
        /// methods cannot be overridden.
        /// </summary>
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
