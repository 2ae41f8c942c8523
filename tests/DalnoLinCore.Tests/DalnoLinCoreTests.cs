using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DalnoLin.Core;
using Xunit;

namespace DalnoLinCore.Tests
{
    /// <summary>
    /// Stands for an interface of the program that a test needs but does not exercise: every call
    /// returns the default value, and an interface-typed result is again such an object.
    /// </summary>
    public class NullObject : RealProxy
    {
        public NullObject(Type type) : base(type) { }

        public static T Create<T>() { return (T)new NullObject(typeof(T)).GetTransparentProxy(); }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            object value = null;
            if (type.IsInterface)
                value = new NullObject(type).GetTransparentProxy();
            else if (type.IsValueType && type != typeof(void))
                value = Activator.CreateInstance(type);
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }

    public class CountingAction : _CtrlAction
    {
        public List<object[]> Runs = new List<object[]>();

        public override void Run(params object[] data)
        {
            Runs.Add(data);
        }

        public override object RunAction(object obj)
        {
            return "ran " + obj;
        }
    }

    public class DalnoLinCoreTests
    {
        static DalnoLinCoreTests()
        {
            var app = DalnoLin.Core.GarneVex.Instance;
            if (app.LogManager == null)
            {
                app._logManager = NullObject.Create<ILogManager>();
                app.Init();
                app._mainForm = NullObject.Create<IFormMain>();
            }
        }

        [Fact]
        public void RegisteredActionRunsThroughTheApplication_AndASecondRegistrationOfTheKeyIsIgnored()
        {
            var app = DalnoLin.Core.GarneVex.Instance;
            var first = new CountingAction { Key = "DalnoLinCore.Tests.CountingAction" };
            var second = new CountingAction { Key = "DalnoLinCore.Tests.CountingAction" };
            app.AddCtlAction(first);
            app.AddCtlAction(second);

            Assert.Same(first, app.GetControlActionBykey(first.Key));
            var sender = new object();
            app.RunLockAction(sender, first.Key, 7, "x");
            Assert.Single(first.Runs);
            Assert.Equal(new object[] { 7, "x" }, first.Runs[0]);
            Assert.Same(sender, first.ActionControl);
            Assert.Empty(second.Runs);

            Assert.Equal("ran 5", app.RunAction(null, first.Key, 5));
            // An unknown key runs nothing and returns nothing.
            Assert.Null(app.RunAction(null, "DalnoLinCore.Tests.None"));
        }

        [Fact]
        public void DataHandlersOfAFileComeHighestLevelFirst()
        {
            // A file added to the layer tree goes to the first handler: the system handler of
            // its kind, before the default handler that takes any data.
            List<IDataHandle> handles = HandleManager.GetDataHandleByPath("C:\\data\\scene.LRP");
            Assert.Equal(2, handles.Count);
            Assert.IsType<PribeVikCustomDataHandle>(handles[0]);
            Assert.IsType<DefaultDataHandle>(handles[1]);
            Assert.Equal("C:\\data\\scene.LRP", handles[0].FilePath);
        }
    }
}
