using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;
using Castle.DynamicProxy;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The test case handler feature (116): the start/stop button and the reset tool bar item on the test activation,
    /// the test timer between its presets and the instrument's delayed stop duration, and the event logger that lists
    /// the instrument's log, the tool bar's Inject on the global injection. The models reach the presenters and controllers as the model distribution hands them on.
    /// </summary>
    public class TestCaseHandlerTests
    {
        /// <summary>Takes the distribution orders and delivers models to their receivers as a shipment would.</summary>
        private sealed class Distribution : IModelDistributionManagerFactory, IModelDistributionManager
        {
            private readonly List<IDistributionDescription> m_orders = new List<IDistributionDescription>();
            private IModelDistributionNotificationListener m_listener;

            public IModelDistributionManager CreateModelDistributionManager() { return this; }
            public void EnableDeliveryNotifications(IModelDistributionNotificationListener listener) { m_listener = listener; }
            public void BeginConnectModels(Type modelRecipientType) { }
            public void EndConnectModels() { }
            public void DisconnectModels() { m_orders.Clear(); }
            public void Add(IDistributionDescription description) { m_orders.Add(description); }
            public void Remove(IModelID modelID) { m_orders.RemoveAll(o => o.DeliveryDescription.ModelID.Equals(modelID)); }
            public void ApplyOrderModifications() { }
            public IList<IModelID> CurrentlyOrderedModels { get { return m_orders.Select(o => o.DeliveryDescription.ModelID).ToList(); } }
            public void OnReceive(IModelShipment modelShipment) { }
            public void Dispose() { }

            public void Deliver(IModelID modelID, IDbObject model)
            {
                m_listener.OnBeginShipmentDelivery();
                foreach (IDistributionDescription order in m_orders.Where(o => o.DeliveryDescription.ModelID.Equals(modelID)).ToList())
                    order.Receiver(modelID, model);
                m_listener.OnEndShipmentDelivery();
            }

            public void AllDeliveredOnce() { m_listener.OnAllModelsDeliveredOnce(); }
            public IList<IDistributionDescription> Orders { get { return m_orders; } }
        }

        /// <summary>Holds the models the controllers are built on, as the client database does.</summary>
        private sealed class ClientDb : IClientDbManager
        {
            public readonly Dictionary<IDbObjectID, IDbObject> Models = new Dictionary<IDbObjectID, IDbObject>();

            public T AddFormatter<T>(IDbObjectID objectID, bool objectIsAlwaysLive, IDbObjectBinaryFormatter<T> formatter) where T : IDbObject
            {
                T model = formatter.CreateDbObject();
                Models[objectID] = model;
                return model;
            }

            public void RemoveFormatter(IDbObjectID objectID) { Models.Remove(objectID); }
            public void RaiseObjectChanged(IDbObjectID objectID) { }
        }

        /// <summary>The instrument's test activation control, as the test case handler hands it on.</summary>
        private sealed class TestActivationCtrl : ITestActivationCtrl
        {
            public readonly List<string> Commands = new List<string>();
            public bool? DurationEnable;
            public uint? DurationInSeconds;

            public void ResetStatistics() { Commands.Add("reset"); }
            public void StartTest() { Commands.Add("start"); }
            public void StopTest() { Commands.Add("stop"); }
            public bool DelayedStartTimeEnable { set { } }
            public long DelayedStartTimeInUTCSeconds { set { } }
            public bool DelayedStartTimeArmEnable { set { } }
            public bool DelayedStopTimeEnable { set { } }
            public long DelayedStopTimeInUTCSeconds { set { } }
            public bool DelayedStopDurationEnable { set { DurationEnable = value; } }
            public uint DelayedStopDurationInSeconds { set { DurationInSeconds = value; } }
        }

        private sealed class Providers : IStartStopModelProvider, IDbTestTimerDependencyProvider, IDbLoggerCtrlDependenciesProvider, ISuspendResumeNotifier
        {
            public readonly TestActivationCtrl Ctrl = new TestActivationCtrl();

            public ITestActivationCtrl TestActivation { get { return Ctrl; } }
            public ITestActivationCtrl TestActivationCtrl { get { return Ctrl; } }
            public IModelID TestActivationID { get { return Id("TestActivation"); } }
            public IModelID ReportGenerationInfoModelID { get { return Id("ReportGenerationInfo"); } }
            public IDbReportGenerationInfoModelCtrl ReportGenerationInfoModelCtrl { get { return null; } }
            public IDbUnitPresentationGroupActivatorProcessor UnitPresentationGroupActivatorProcessor { get { return null; } }
            public ISuspendResumeNotifier SuspendResumeNotifier { get { return this; } }
            public void Register(ISuspendResumeListener listener) { }
            public void Unregister(ISuspendResumeListener listener) { }

            public IModelID LoggerSettingsID { get { return Id("LoggerSettings"); } }
            public IModelID TestLoggerDeltaID { get { return Id("LoggerDelta"); } }
            public IModelID TestLoggerID { get { return Id("Logger"); } }
            public IDbLoggerRangeCtrl LoggerRangeOperation { get; set; }
            public IDbLoggerStatisticCtrl LoggerStatisticOperation { get; set; }
            public IDbApplicationGlobalizationProcessor ApplicationGlobalizationProcessor { get { return new AlarmNames(); } }
        }

        /// <summary>Names an alarm by the condition its identifier holds ("Cond.LOS" is "LOS").</summary>
        private sealed class AlarmNames : IDbApplicationGlobalizationProcessor
        {
            public string Translate(TranslationInformation information) { return information.Key.Split('.').Last(); }
            public bool TryTranslate(IPositionContainer position, out string translation) { translation = null; return false; }
            public void Add(IDbGlobalizationProcessor keyTranslator, params string[] key) { }
            public void Remove(IDbGlobalizationProcessor keyTranslator, params string[] key) { }
            public void RemoveAll(IDbGlobalizationProcessor keyTranslator) { }
            public void Add(IDbPositionGlobalizationProcessor positionTranslator, uint priority) { }
            public void Remove(IDbPositionGlobalizationProcessor positionTranslator) { }
        }

        private sealed class StartStopView : IStartStopView
        {
            public StartButtonState State { get; set; }
            public bool Enabled { get; set; }
            public event EventHandler StartPressed;
            public event EventHandler StopPressed;
            public void PressStart() { StartPressed(this, EventArgs.Empty); }
            public void PressStop() { StopPressed(this, EventArgs.Empty); }
        }

        private sealed class Host : IMainFormService, IViewActivationService, IStartStopViewIDLayoutParam, IInvokable, IRemotableObjectFactory, IRemotableObjectSponsor
        {
            public readonly Form MainForm = new Form();
            public readonly List<ViewID> Loaded = new List<ViewID>();

            public Form GetMainForm() { return MainForm; }
            public void LoadView(ViewID viewID) { Loaded.Add(viewID); }
            public bool IsViewLoaded(ViewID viewID) { return Loaded.Contains(viewID); }
            public event EventHandler<ViewLoadedEventArgs> ViewLoaded { add { } remove { } }
            public ViewID StartedViewIDToShow { get { return new ViewID(typeof(TestCaseHandlerTests), 1); } }
            public IGenerateReportFormGetterLayoutParam GenerateReportFormLayoutParam { get { return null; } }
            public IAsyncResult BeginInvoke(Delegate method) { method.DynamicInvoke(); return null; }
            public IAsyncResult BeginInvoke(Delegate method, params object[] args) { method.DynamicInvoke(args); return null; }
            public object EndInvoke(IAsyncResult result) { return null; }
            public object Invoke(Delegate method) { return method.DynamicInvoke(); }
            public object Invoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }
            public bool InvokeRequired { get { return false; } }
            public TInterface CreateRemotableObjectForTarget<TInterface>(TInterface realObject) { return realObject; }
            public void StartSponsoring(MarshalByRefObject marshalByRefObject) { }
            public void StopSponsoring(MarshalByRefObject marshalByRefObject) { }
            public TimeSpan Renewal(ILease lease) { return TimeSpan.Zero; }
        }

        private sealed class ToolBarItemView : IToolBarItemView
        {
            public string DisplayText { get; set; }
            public Image Icon { get; set; }
            public bool Enabled { get; set; }
            public Color BackColor { set { } }
            public Color ButtonBackColor { set { } }
            public Color ButtonBorderColor { set { } }
            public Color ButtonBorderHoverColor { set { } }
            public Color ButtonHoverColor { set { } }
            public Size ButtonSize { set { } }
            public Image DisabledImage { set { } }
            public Font Font { set { } }
            public Color ForeColor { set { } }
            public Image HoverImage { set { } }
            public int NumberOfColumn { set { } }
            public int NumberOfRow { set { } }
            public Image PressedImage { set { } }
            public bool TransparentImage { set { } }
            public Point TransparentPixelPosition { set { } }
            public bool RadioButtonMode { set { } }
            public bool Checked { set { } }
            public event EventHandler OnClick;
            public void Click() { OnClick(this, EventArgs.Empty); }
        }

        private static readonly ShipmentManagerID Shipments = ShipmentManagerID.CreateNewInstance();
        private static readonly PrimitiveBinaryFormatterFactory Primitives = new PrimitiveBinaryFormatterFactory();

        private static IModelID Id(string name)
        {
            return new ModelID(Shipments, new DbObjectID("Shell", "TelecomDir.Bert", name));
        }

        private static TestActivation Activation(bool running)
        {
            var activation = new TestActivation();
            activation.RunningStatus.Value = running;
            return activation;
        }

        [Fact]
        public void StartAndStopButtons_StartAndStopTheTest_AndTheButtonFollowsTheRunningTest()
        {
            var view = new StartStopView();
            var providers = new Providers();
            var distribution = new Distribution();
            var host = new Host();
            IApplicationViewPresenter presenter = new StartStopPresenter(view, host, providers, host, host, distribution,
                new ViewItemPresenterFactory(null, null), host, host, host);
            presenter.ConnectView();
            presenter.ConnectModels();
            distribution.Deliver(providers.TestActivationID, Activation(false));
            Assert.Equal(StartButtonState.Start, view.State);

            view.PressStart();
            distribution.Deliver(providers.TestActivationID, Activation(true));
            Assert.Equal(StartButtonState.Stop, view.State);
            // A test that starts brings its results view up.
            Assert.Equal(new[] { host.StartedViewIDToShow }, host.Loaded);

            view.PressStop();
            distribution.Deliver(providers.TestActivationID, Activation(false));
            Assert.Equal(new[] { "start", "stop" }, providers.Ctrl.Commands);
            Assert.Equal(StartButtonState.Start, view.State);
        }

        [Fact]
        public void ResetToolBarItem_IsEnabledWhileTheTestRuns_AndResetsTheStatistics()
        {
            var view = new ToolBarItemView();
            var providers = new Providers();
            var distribution = new Distribution();
            IApplicationViewPresenter presenter = new ResetToolBarItemPresenter(view, providers, new Host(), distribution,
                new ViewItemPresenterFactory(null, null));
            presenter.ConnectView();
            presenter.ConnectModels();
            Assert.Equal("Reset", view.DisplayText);
            Assert.NotNull(view.Icon);

            distribution.Deliver(providers.TestActivationID, Activation(false));
            Assert.False(view.Enabled);
            distribution.Deliver(providers.TestActivationID, Activation(true));
            Assert.True(view.Enabled);

            view.Click();
            Assert.Equal(new[] { "reset" }, providers.Ctrl.Commands);
        }

        private sealed class GlobalInjectionProvider : IGlobalInjectionStatusIndicatorModelProvider
        {
            public IModelID GlobalInjectionID { get { return Id("GlobalInjection"); } }
            public IDbGlobalInjectionProcessor GlobalInjectionOperation { get; set; }
        }

        [Fact]
        public void InjectToolBarItem_TakesTheClientDatabasesGlobalInjection_AndStartsThenStopsTheInjection()
        {
            var view = new ToolBarItemView();
            var global = new ConnectorsTests.Recorder();
            var provider = new GlobalInjectionProvider { GlobalInjectionOperation = ConnectorsTests.Recorder.For<IDbGlobalInjectionProcessor>(global) };
            var distribution = new Distribution();
            IApplicationViewPresenter presenter = new GlobalInjectionToolBarItemPresenter(view, provider, new Host(), distribution,
                new ViewItemPresenterFactory(null, null));
            presenter.ConnectView();
            presenter.ConnectModels();

            // The global injection is a model of the client database, which opens accounts for instant deliveries only.
            foreach (IDistributionDescription order in distribution.Orders)
                Assert.Equal(Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery.ObjectShipmentConfigurationMode.InstantDelivery,
                    WarehouseConfiguration.CreateFromDeliveryDescription(order.DeliveryDescription).ShipmentConfiguration.Mode);

            // Its status is available, as the global injection controller gives it: the button can be used.
            var model = new DbGlobalInjection();
            model.InjectionStatus.State = DataState.Editable;
            distribution.Deliver(provider.GlobalInjectionID, model);
            Assert.True(view.Enabled);
            view.Click();
            model.InjectionStatus.Value = true;
            distribution.Deliver(provider.GlobalInjectionID, model);
            view.Click();
            Assert.Equal(new[] { "StartInjection", "StopInjection" }, global.Calls.Select(c => c.Method.Name));
        }

        private static DbTestTimerCtrl TestTimer(Providers providers, Distribution distribution, ClientDb clientDb)
        {
            var timer = new DbTestTimerCtrl(distribution, new DbObjectID("Shell", "TelecomDir.Bert", "DbTestTimer"),
                new DbTestTimerBinaryFormatter(Primitives), DbObjectPersistencyDescription.None, clientDb, false);
            timer.Initialize();
            timer.ConnectModels(providers);
            return timer;
        }

        [Fact]
        public void TestTimerPreset_SetsTheInstrumentsStopDuration()
        {
            var providers = new Providers();
            DbTestTimerCtrl timer = TestTimer(providers, new Distribution(), new ClientDb());

            timer.DurationPreset = TestTimerDurationPreset.FourHours;
            Assert.True(providers.Ctrl.DurationEnable);
            Assert.Equal(4 * 3600u, providers.Ctrl.DurationInSeconds);

            // A user-defined duration starts at one second, until the user enters one.
            timer.DurationPreset = TestTimerDurationPreset.UserDefined;
            Assert.Equal(1u, providers.Ctrl.DurationInSeconds);

            timer.DurationPreset = TestTimerDurationPreset.Disabled;
            Assert.False(providers.Ctrl.DurationEnable);
        }

        [Fact]
        public void TestTimer_ShowsTheInstrumentsDurationAsItsPreset_OrAsUserDefined()
        {
            var providers = new Providers();
            var distribution = new Distribution();
            var clientDb = new ClientDb();
            TestTimer(providers, distribution, clientDb);
            var model = (IDbTestTimer)clientDb.Models.Values.Single();
            Func<uint, TestActivation> activationWithDuration = seconds =>
            {
                var activation = Activation(false);
                // The state the instrument gives a setting the user may change.
                activation.DelayedStopDurationEnable.State = activation.DelayedStopDurationInSeconds.State = DataState.Editable;
                activation.DelayedStopDurationEnable.Value = true;
                activation.DelayedStopDurationInSeconds.Value = seconds;
                return activation;
            };

            distribution.Deliver(providers.TestActivationID, activationWithDuration(7200));
            Assert.Equal(TestTimerDurationPreset.TwoHours, model.DurationPreset.Value);
            Assert.Equal(DataState.Unavailable, model.UserDefinedDelayedStopDurationInSeconds.State);

            distribution.Deliver(providers.TestActivationID, activationWithDuration(5400));
            Assert.Equal(TestTimerDurationPreset.UserDefined, model.DurationPreset.Value);
            Assert.Equal(5400u, model.UserDefinedDelayedStopDurationInSeconds.Value);
        }

        [Fact]
        public void TestTimer_OffersEachPresetOnce_HoweverOftenTheInstrumentReports()
        {
            var providers = new Providers();
            var distribution = new Distribution();
            var clientDb = new ClientDb();
            TestTimer(providers, distribution, clientDb);
            var model = (IDbTestTimer)clientDb.Models.Values.Single();

            // The instrument reports no usable stop duration, so the preset stays unset.
            distribution.Deliver(providers.TestActivationID, Activation(false));
            distribution.Deliver(providers.TestActivationID, Activation(false));
            Assert.Equal(10, model.DurationPreset.AvailableList.Count);
            Assert.Equal(10, model.DurationPreset.AvailableList.Distinct().Count());
        }

        [Fact]
        public void TestTimerArmSwitch_ArmsTheTimerWhenTicked()
        {
            var view = new ConnectorsTests.Recorder();
            var arm = new ConnectorsTests.Recorder();
            foreach (var item in typeof(ITestTimerView).GetProperties())
                view.Answers["get_" + item.Name] = new ProxyGenerator().CreateInterfaceProxyWithoutTarget(item.PropertyType, item.Name == "ArmEnabled" ? arm : new ConnectorsTests.Recorder());
            var timer = new ConnectorsTests.Recorder();
            var provider = new ConnectorsTests.Recorder();
            provider.Answers["get_TestTimerCtrl"] = ConnectorsTests.Recorder.For<IDbTestTimerCtrl>(timer);
            IApplicationViewPresenter presenter = new TestTimerPresenter(ConnectorsTests.Recorder.For<ITestTimerView>(view),
                ConnectorsTests.Recorder.For<ITestTimerModelProvider>(provider), new Distribution(),
                new ViewItemPresenterFactory(ConnectorsTests.Recorder.For<IUserInputBlocker>(new ConnectorsTests.Recorder()),
                    ConnectorsTests.Recorder.For<IViewItemPresenterDataStateManagementHelper>(new ConnectorsTests.Recorder())));
            presenter.ConnectView();

            arm.Answers["get_Status"] = true;
            ((EventHandler)arm.Calls.Last(c => c.Method.Name == "add_StatusChanged").Arguments[0])(null, EventArgs.Empty);
            Assert.Equal(new object[] { true }, timer.ValuesSet("DelayedStartTimeArmEnable"));
        }

        /// <summary>The event logger's controllers as its feature installs them, connected to the distribution.</summary>
        private sealed class Logger
        {
            public readonly Providers Providers = new Providers();
            public readonly Distribution Distribution = new Distribution();
            public readonly ClientDb ClientDb = new ClientDb();
            public readonly DbLoggerCtrl Ctrl;

            public Logger()
            {
                var range = new DbLoggerRangeCtrl(new DbObjectID("Shell", "TelecomDir", "DbLoggerRange"), new DbLoggerRangeBinaryFormatter(Primitives), DbObjectPersistencyDescription.None, ClientDb);
                var statistic = new DbLoggerStatisticCtrl(new DbObjectID("Shell", "TelecomDir", "DbLoggerStatistic"), new DbLoggerStatisticBinaryFormatter(Primitives), DbObjectPersistencyDescription.None, ClientDb);
                Ctrl = new DbLoggerCtrl(Distribution, new DbObjectID("Shell", "TelecomDir", "DbLogger"), new DbLoggerBinaryFormatter(Primitives), DbObjectPersistencyDescription.None, ClientDb);
                range.Initialize();
                statistic.Initialize();
                Ctrl.Initialize();
                Providers.LoggerRangeOperation = range;
                Providers.LoggerStatisticOperation = statistic;
                Ctrl.ConnectModels(Providers);
            }

            public IDbLoggerRange Range { get { return ClientDb.Models.Values.OfType<IDbLoggerRange>().Single(); } }
            public IDbLoggerStatistic Statistic { get { return ClientDb.Models.Values.OfType<IDbLoggerStatistic>().Single(); } }

            public void Settings(SortingMode sortingMode, TimeMode timeMode)
            {
                var settings = new DbLoggerSettings();
                settings.SortingMode.Value = sortingMode;
                settings.TimeMode.Value = timeMode;
                Distribution.Deliver(Providers.LoggerSettingsID, settings);
            }

            /// <summary>The instrument's log: the test started at 100 s, lost its signal at 130 s and its power at 160 s.</summary>
            public void InstrumentLog()
            {
                var log = new TestLogger();
                log.LogEvents.Add(1, new LogEventContainer { Identifier = 1, Time = 100, EventType = LoggerEventType.TestStarted });
                log.LogEvents.Add(2, new LogAlarmEventContainer { Identifier = 2, Time = 130, EventType = LoggerEventType.Alarm, CSharpEventIdentifier = "Cond.LOS" });
                log.LogEvents.Add(3, new LogEventContainer { Identifier = 3, Time = 160, EventType = LoggerEventType.SystemPowerFailure });
                Distribution.Deliver(Providers.TestLoggerID, log);
                Distribution.AllDeliveredOnce();
            }

            public uint[] Shown { get { return Range.Range.Value.Select(e => e.Identifier).ToArray(); } }
        }

        [Fact]
        public void EventLogger_ListsTheInstrumentsLog_ByIdOrByEvent()
        {
            var logger = new Logger();
            logger.Settings(SortingMode.ID, TimeMode.Absolute);
            logger.InstrumentLog();

            logger.Ctrl.Range(0, 2);
            Assert.Equal(new uint[] { 1, 2, 3 }, logger.Shown);
            Assert.Equal(3, logger.Statistic.TotalCount.Value);
            Assert.True(logger.Statistic.IsInitialized.Value);

            // By event: "LOS", "Power Failure", "Test Started".
            logger.Settings(SortingMode.Event, TimeMode.Absolute);
            Assert.Equal(new uint[] { 2, 3, 1 }, logger.Shown);
            Assert.Equal(SortingMode.Event, logger.Range.SortingMode.Value);
        }

        [Fact]
        public void EventLogger_ShowsTimesFromTheTestStart_AndEmptiesWhenTheInstrumentClearsItsLog()
        {
            var logger = new Logger();
            logger.Settings(SortingMode.ID, TimeMode.Absolute);
            logger.InstrumentLog();
            logger.Ctrl.Range(0, 2);

            logger.Settings(SortingMode.ID, TimeMode.Relative);
            Assert.Equal(new[] { 0, 30, 60 }, logger.Range.Range.Value.Select(e => e.Time).ToArray());
            Assert.Equal(TimeMode.Relative, logger.Range.TimeMode.Value);

            var delta = new TestLoggerDelta();
            delta.DeltaLogRecords.Value.Add(new LogEventContainer { Identifier = 4, Time = 170, EventType = LoggerEventType.LoggerReset });
            logger.Distribution.Deliver(logger.Providers.TestLoggerDeltaID, delta);
            Assert.Empty(logger.Range.Range.Value);
            Assert.Equal(0, logger.Statistic.TotalCount.Value);
        }

        [Fact]
        public void GlobalStatusIndicator_HidesThePassFailPart_WhileTheInstrumentDoesNotSupportTheVerdict()
        {
            var shown = new ConnectorsTests.Recorder();
            var provided = new ConnectorsTests.Recorder();
            provided.Answers["get_ExpertModeStatisticID"] = Id("ExpertModeStatistic");
            provided.Answers["get_GlobalAlarmErrorStatisticID"] = Id("GlobalAlarmErrorStatistic");
            provided.Answers["get_TestChronometerID"] = Id("Statistic");
            var distribution = new Distribution();
            IApplicationViewPresenter presenter = new GlobalStatusIndicatorPresenter(ConnectorsTests.Recorder.For<IGlobalStatusIndicatorView>(shown),
                ConnectorsTests.Recorder.For<IGlobalStatusAndPassFailIndicatorModelProvider>(provided), new Host(),
                ConnectorsTests.Recorder.For<IAlarmIndicatorViewIDLayoutParam>(new ConnectorsTests.Recorder()), distribution, new ViewItemPresenterFactory(null, null));
            presenter.ConnectView();
            presenter.ConnectModels();

            // The verdict's state as the instrument gives it when the test has no pass/fail verdict.
            var statistic = new DbExpertModeStatistic();
            distribution.Deliver(Id("ExpertModeStatistic"), statistic);
            Assert.Equal(Ralsanex.Kernos.UI.Framework.Controls.GlobalAlarmConfiguration.AlarmStatusOnly, shown.ValuesSet("GlobalAlarmStatusConfiguration").Last());

            statistic.GlobalVerdict.State = DataState.Readonly;
            distribution.Deliver(Id("ExpertModeStatistic"), statistic);
            Assert.Equal(Ralsanex.Kernos.UI.Framework.Controls.GlobalAlarmConfiguration.PassFailAndAlarmStatus, shown.ValuesSet("GlobalAlarmStatusConfiguration").Last());
        }
    }
}
