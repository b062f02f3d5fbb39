using System;
using Ralsanex.Kernos.AppModel;
using LedState = Ralsanex.Kernos.Platform.LedState;
using Xunit;

namespace KernosUI.Tests
{
    public class AppModelTests
    {
        private sealed class TestContext : Context
        {
            private readonly bool engMode;

            public TestContext(string[] args, bool engMode) : base(args)
            {
                this.engMode = engMode;
            }

            public override bool EngModeAvailable { get { return engMode; } }
            protected override Manufacturer CreateManufacturer() { return null; }
            protected override FolderPaths CreateFolderPaths() { return null; }
            protected override Product CreateProduct() { return null; }
            protected override IViewFactory CreateViewFactory() { return null; }
            protected override ICommandFactory CreateCommandFactory() { return null; }
            protected override void RegisterViewModels() { }
        }

        [Fact]
        public void WithoutPlatformServiceTheApplicationRunsAsPcAndOnlyEngineeringModeTakesThePlatformArgument()
        {
            using (var user = new TestContext(new[] { "/platform:ftb1" }, false))
            {
                Assert.True(user.Platform.IsPc);
                Assert.Equal("PC PLATFORM", user.Platform.ModelName);
                Assert.Equal(PlatformModel.Pc, user.Platform.SoftwareModel);
                Assert.Equal("PC", user.Platform.DisplayName);
                Assert.False(user.Platform.VirtualKeyboardRequired);
                Assert.True(user.MainViewStyle.MaximizedOnStartup);
                Assert.Equal(MainViewStyle.StatusBarStyle.Full, user.MainViewStyle.StatusBar);
            }

            using (var eng = new TestContext(new[] { "-PLATFORM:Ftb1" }, true))
            {
                Assert.Equal(PlatformModel.Pc, eng.Platform.HardwareModel);
                Assert.Equal(PlatformModel.Ftb1, eng.Platform.SoftwareModel);
                Assert.Equal("FTB-1", eng.Platform.DisplayName);
                Assert.Equal(800, eng.MainViewStyle.DefaultWidth);
                Assert.Equal(480, eng.MainViewStyle.DefaultHeight);
                Assert.Equal(MainViewStyle.TitleBarStyle.SideBarTopWithBattery, eng.MainViewStyle.TitleBar);
            }
        }

        [Fact]
        public void ModelNamesDisplayNamesAndArgumentsAreReadByTheirOwnRules()
        {
            Assert.Equal(PlatformModel.Ftb2Pro, PlatformModel.Pc.FromModelName("FTB-2 Pro"));
            Assert.Equal("FTB-200v2", PlatformModel.Ftb200V2.ToModelName());
            Assert.Equal("FTB-200 v2", PlatformModel.Ftb200V2.ToModelDisplayName());
            Assert.Equal(PlatformModel.Pc, PlatformModel.Pc.FromModelName("ftb-1"));
            Assert.Equal(PlatformModel.Ftb1V2Pro, PlatformModel.Pc.FromArgument("FTB1V2PRO"));
            // Pc can't be chosen by argument: the model passed in is kept.
            Assert.Equal(PlatformModel.Ftb4, PlatformModel.Ftb4.FromArgument("pc"));
        }

        [Fact]
        public void MessageBoxDefaultResultTakesTheNonDestructiveButton()
        {
            Assert.Equal(WindowResult.OK, new MsgBoxOptions(WindowButtons.OK, WindowIcon.None).DefaultResult);
            Assert.Equal(WindowResult.No, new MsgBoxOptions(WindowButtons.YesNo, WindowIcon.Question).DefaultResult);
            Assert.Equal(WindowResult.No, new MsgBoxOptions(WindowButtons.OverwriteOrCancelQuestion, WindowIcon.Warning).DefaultResult);
            Assert.Equal(WindowResult.Abort, new MsgBoxOptions(WindowButtons.AbortRetryIgnore, WindowIcon.Error).DefaultResult);
            Assert.Equal(WindowResult.Cancel, new MsgBoxOptions(WindowButtons.YesNoCancel, WindowIcon.Question).DefaultResult);
            Assert.Equal(WindowResult.Yes, new MsgBoxOptions(WindowButtons.YesNo, WindowIcon.Question, WindowResult.Yes).DefaultResult);
        }

        [Fact]
        public void ServicesAreResolvedOnceAndReleasedWithTheContext()
        {
            var context = new TestContext(new string[0], false);
            LedService leds = context.Services.Get<LedService>();
            Assert.Same(leds, context.Services.Get<LedService>());
            // A PC has no leds: every id gives the empty led, which reads Off.
            Assert.Same(Led.Empty, leds.GetLed(LedId.PassFail));
            Assert.Equal(LedState.Off, leds.GetLed(LedId.Alarm).State);

            Assert.Null(context.Services.TryGet<IMessageDialogService>());
            Assert.Throws<InvalidOperationException>(() => context.Services.Get<IMessageDialogService>());

            context.Dispose();
            Assert.True(context.Services.IsRegistered<LedService>());
            Assert.NotSame(leds, context.Services.Get<LedService>());
        }
    }
}
