using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Scene;
using Moq;
using Xunit;

namespace Core.Tests
{
    public class CountingAction : _CtrlAction
    {
        public int Runs;
        public int Switches;
        public int Closes;

        public override void Run(params object[] data) { Runs++; }

        public override void OnSwitch(params object[] data) { Switches++; }

        public override void OnClose() { Closes++; }
    }

    public class SwitchingAction : CountingAction
    {
        public override bool IsSwitch => true;
    }

    public class LoadedAction : CountingAction
    {
    }

    public class SurvivingAction : CountingAction
    {
    }

    public class TestPluginManager : PluginManager
    {
        public override IEnumerable<Lazy<ICtrlAction>> CtlActions { get; set; }

        public override IEnumerable<Lazy<IPlugin>> Plugins { get; set; } = Enumerable.Empty<Lazy<IPlugin>>();

        public override IPluginManager MyComposePart() => this;
    }

    /// <summary>
    /// The application object as the start sets it up: a log, and a main window with a globe
    /// control and a signed-in user whose licence level each test chooses.
    /// </summary>
    public class AppFixture
    {
        public Mock<IUserLicense> License { get; } = new Mock<IUserLicense>();
        public Mock<IFuncitionDic> ActionAuth { get; } = new Mock<IFuncitionDic>();

        public AppFixture()
        {
            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
            VelviVio.Instance.Init();

            var authority = new Mock<IAuthentication>();
            authority.Setup(a => a.UserLicense).Returns(License.Object);
            authority.Setup(a => a.FindByKey("ActionAuth")).Returns(ActionAuth.Object);
            var main = new Mock<IFormMain>();
            main.Setup(m => m.Authority).Returns(authority.Object);
            main.Setup(m => m.GlobeControl).Returns(new TxSceneControl());
            VelviVio.Instance._mainForm = main.Object;
        }
    }

    public class CoreTests : IClassFixture<AppFixture>
    {
        private readonly AppFixture _app;

        public CoreTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void RunLockActionRunsTheRegisteredAction()
        {
            var action = new CountingAction { Key = "Core.Tests.Run" };
            VelviVio.Instance.AddCtlAction(action);

            VelviVio.Instance.RunLockAction(null, "Core.Tests.Run");

            Assert.Equal(1, action.Runs);
        }

        [Fact]
        public void RunLockActionRefusesAControlWhoseVipLevelTheUserLacks()
        {
            var action = new CountingAction { Key = "Core.Tests.Vip" };
            VelviVio.Instance.AddCtlAction(action);
            var button = new BaseControl
            {
                controlKey = "Core.Tests.VipButton",
                actionKey = "Core.Tests.Vip",
                VipType = EnumVipType.SuperVip,
                VipMessage = "vip needed",
                BuyVipBuriedCode = "code"
            };

            _app.License.Setup(l => l.VipType).Returns(EnumVipType.SimpleVip);
            VelviVio.Instance.RunLockAction(button, "Core.Tests.Vip");
            Assert.Equal(0, action.Runs);
            _app.ActionAuth.Verify(a => a.ShowFormPurchaseMsg("vip needed", "code"), Times.Once);

            _app.License.Setup(l => l.VipType).Returns(EnumVipType.SuperVip);
            VelviVio.Instance.RunLockAction(button, "Core.Tests.Vip");
            Assert.Equal(1, action.Runs);
        }

        [Fact]
        public void SwitchActionTogglesBetweenOnSwitchAndOnClose()
        {
            var action = new SwitchingAction { Key = "Core.Tests.Switch" };
            VelviVio.Instance.AddCtlAction(action);
            var button = new BaseControl { controlKey = "Core.Tests.SwitchButton", actionKey = "Core.Tests.Switch" };
            VelviVio.Instance.AddControl(button);

            VelviVio.Instance.RunLockAction(button, "Core.Tests.Switch");
            Assert.Equal((1, 0, CheckState.Checked), (action.Switches, action.Closes, button.itemChecked));

            VelviVio.Instance.RunLockAction(button, "Core.Tests.Switch");
            Assert.Equal((1, 1, CheckState.Unchecked), (action.Switches, action.Closes, button.itemChecked));
            Assert.Equal(0, action.Runs);
        }

        [Fact]
        public void GetControlByShortKeyMatchesMenuShortcutAgainstKeyNames()
        {
            var save = new BaseControl { controlKey = "Core.Tests.SaveButton", shortcutKey = "[Ctrl]+[S]" };
            VelviVio.Instance.AddControl(save);

            Assert.Contains(save, VelviVio.Instance.GetControlByShortKey("Control, S"));
            Assert.DoesNotContain(save, VelviVio.Instance.GetControlByShortKey("Control, D"));
        }

        [Fact]
        public void PluginManagerKeysEachActionByItsFullTypeName()
        {
            var action = new LoadedAction { Key = "a key the action chose" };
            var manager = new TestPluginManager { CtlActions = new[] { new Lazy<ICtrlAction>(() => action) } };

            manager.InitPlugins();

            Assert.Equal(typeof(LoadedAction).FullName, action.Key);
            Assert.Same(action, VelviVio.Instance.GetControlActionBykey(typeof(LoadedAction).FullName));
        }

        [Fact]
        public void PluginManagerRegistersTheOtherActionsWhenOneFailsToLoad()
        {
            var action = new SurvivingAction();
            var manager = new TestPluginManager
            {
                CtlActions = new[] { new Lazy<ICtrlAction>(() => throw new InvalidOperationException("broken plug-in")), new Lazy<ICtrlAction>(() => action) }
            };

            manager.InitPlugins();

            Assert.Same(action, VelviVio.Instance.GetControlActionBykey(typeof(SurvivingAction).FullName));
        }
    }
}
