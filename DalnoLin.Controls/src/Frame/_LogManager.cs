// Program D's _LogManager, missing from DalnoLin.Controls: written after program G's twin (GarneVex.Frame._LogManager, GarneVex.Controls), typed on DalnoLin.Core.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    public class _LogManager : ILogManager
    {
        private Dictionary<Type, ILog> loggers = new Dictionary<Type, ILog>();

        /// <summary>
        /// Works out the calling method's class from the stack, one frame up, and returns that
        /// class's logger.
        /// </summary>
        public ILog Logger
        {
            get
            {
                StackTrace st = new StackTrace();
                StackFrame sf = st.GetFrame(1);

                MethodBase mb = sf.GetMethod();
                Type t = mb.ReflectedType;
                return CreateLog(t);
            }
        }
        public ILog CreateLog(Type type)
        {
            // One logger is kept per type, so repeated calls for the same type return the same
            // instance.
            if (loggers.ContainsKey(type))
            {
                return loggers[type];
            }
            else
            {
                _NLog log = new _NLog(type);
                loggers.Add(type, log);
                return log;
            }
        }
    }
}
