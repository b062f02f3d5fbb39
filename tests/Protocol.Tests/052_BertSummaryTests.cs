using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Telecom;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 052's BERT summary page (Results > Summary) over the received pattern statistics, and the bit error injection mode
    /// it shows, taken from the pattern injection on the demo instrument (with the other tests that start it).
    /// </summary>
    [Collection("DemoOptionStores")]
    public class BertSummaryTests
    {
        internal sealed class Id : IModelID
        {
            public ShipmentManagerID ShipmentManagerID { get { return null; } }
            public IDbObjectID ObjectID { get { return null; } }
            public bool Equals(IModelID other) { return ReferenceEquals(this, other); }
        }

        /// <summary>Hands each model ordered to its receiver when the test delivers it.</summary>
        internal sealed class Distribution : IModelDistributionManagerFactory, IModelDistributionManager, IUserInputBlocker
        {
            private readonly Dictionary<IModelID, ModelReceivedHandler> m_receivers = new Dictionary<IModelID, ModelReceivedHandler>();
            public void Deliver(IModelID id, IDbObject model) { m_receivers[id](id, model); }
            public IModelDistributionManager CreateModelDistributionManager() { return this; }
            public void EnableDeliveryNotifications(IModelDistributionNotificationListener listener) { }
            public void BeginConnectModels(Type modelRecipientType) { }
            public void EndConnectModels() { }
            public void DisconnectModels() { m_receivers.Clear(); }
            public void Add(IDistributionDescription description) { m_receivers[description.DeliveryDescription.ModelID] = description.Receiver; }
            public void Remove(IModelID modelID) { m_receivers.Remove(modelID); }
            public void ApplyOrderModifications() { }
            public IList<IModelID> CurrentlyOrderedModels { get { return new List<IModelID>(m_receivers.Keys); } }
            public void OnReceive(IModelShipment modelShipment) { }
            public void Dispose() { }
            public int GetNewId() { return 1; }
            public void BlockAndWait(int id) { }
            public void Unblock(int id) { }
            public void WaitUntilFullyUnblocked() { }
        }

        private sealed class Models : IBertSummaryModelProvider, IBertSummaryLayoutParam
        {
            public IModelID TestActivationID { get; } = new Id();
            public IModelID PatternStatisticRxID { get; } = new Id();
            public IModelID PatternSdtStatisticRxID { get; } = new Id();
            public IDbSdtThresholdInjectionCtrl PatternSdtThresholdInjection { get { return null; } }
            public IModelID PatternSdtThresholdInjectionID { get; } = new Id();
            public IDbPatternThresholdInjectionCtrl PatternThresholdInjection { get { return null; } }
            public IModelID PatternThresholdInjectionID { get; } = new Id();
            public IModelID FrequencyRxID { get; } = new Id();
            public IModelID PatternSdtThresholdStatisticID { get; } = new Id();
            public IModelID PatternThresholdStatisticID { get; } = new Id();
            public IModelID ExpertModeStatisticID { get; } = new Id();
            public IModelID GlobalAlarmErrorStatisticID { get; } = new Id();
            public IModelID TestChronometerID { get; } = new Id();
            public IModelID PowerUpAndRestoreStatisticsID { get; } = new Id();
            public IModelID PatternInjectionID { get; } = new Id();
            public IDbPatternInjectionCtrl PatternInjectionOperation { get { return null; } }
            public IModelID GlobalInjectionID { get; } = new Id();
            public IDbGlobalInjectionProcessor GlobalInjectionOperation { get { return null; } }
            public IModelID BitErrorInjectionID { get; } = new Id();
            public IDbBitErrorInjectionProcessor BitErrorInjectionOperation { get; } = new Injection();
            public DirectionConfiguration DirectionConfiguration { get { return DirectionConfiguration.BothCoupled; } }
        }

        /// <summary>Records the summary's injection commands.</summary>
        private sealed class Injection : IDbBitErrorInjectionProcessor
        {
            public readonly List<string> Commands = new List<string>();
            public GlobalInjectionMode InjectionMode { set { Commands.Add(value.ToString()); } }
            public void StartInjection() { Commands.Add("start"); }
            public void StopInjection() { Commands.Add("stop"); }
            public void ConnectModels(IDbBitErrorInjectionDependenciesProvider dependencies) { }
            public void DisconnectModels() { }
            public bool IsConnected { get { return true; } }
        }

        private sealed class ClientDb : IClientDbManager, IDbPersistableModelManager, IDbBitErrorInjectionDependenciesProvider
        {
            public IDbObject Model;
            public T AddFormatter<T>(IDbObjectID objectID, bool objectIsAlwaysLive, IDbObjectBinaryFormatter<T> formatter) where T : IDbObject
            {
                T model = formatter.CreateDbObject();
                Model = model;
                return model;
            }
            public void RemoveFormatter(IDbObjectID objectID) { }
            public void RaiseObjectChanged(IDbObjectID objectID) { }
            public void AddModel(IDbPersistableModelRegistration<IDbTextFormatter> modelRegistration) { }
            public void RemoveModel(IDbObjectID dbObjectID) { }
            public void Save(IDbObjectID dbObjectID, IDbObject dbObject) { }
            public IModelID PatternInjectionID { get; } = new Id();
            public IDbPatternInjectionCtrl PatternInjectionOperation { get { return null; } }
            public IModelID GlobalInjectionID { get; } = new Id();
            public IDbGlobalInjectionProcessor GlobalInjectionOperation { get { return null; } }
        }

        [Fact]
        public void TheBitErrorInjectionTakesTheModeThePatternInjectsInOnTheInstrument()
        {
            TFSonetSdhOnTheInstrumentTests.WithReceiveSection(rs => rs.RsStatisticID, (template, portal, rs, statistic) =>
            {
                ITAPatternTx pattern = template.Tx.Pattern.TA;
                var ids = new List<IDbObjectID> { pattern.InjectionID };
                var receiver = new InstrumentFrameworkTests.Receiver();
                var account = portal.ObjectShipmentManager.OpenAccount(
                    Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery.ObjectShipmentConfiguration.InstantDelivery, receiver);
                portal.ObjectShipmentManager.AddObjectsToShipment(account, ids);
                Func<IDbObject> injection = () => receiver.Get<IDbObject>(ids[0]);
                InstrumentFrameworkTests.WaitFor(() => injection() != null);

                var clientDb = new ClientDb();
                var distribution = new Distribution();
                var ctrl = new DbBitErrorInjectionCtrl(distribution, new DbObjectID("Shell", "TelecomDir.Bert", "DbBitErrorInjection"),
                    new DbBitErrorInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory()),
                    new DbBitErrorInjectionTextFormatter(new PrimitiveTextFormatterFactory()), DbObjectPersistencyDescription.None, clientDb, clientDb);
                ctrl.Initialize();
                ctrl.ConnectModels(clientDb);
                var model = (IDbBitErrorInjection)clientDb.Model;
                distribution.Deliver(clientDb.PatternInjectionID, injection());
                Assert.Equal(new[] { GlobalInjectionMode.Manual, GlobalInjectionMode.Continuous, GlobalInjectionMode.Rate }, model.Mode.AvailableList);

                // The pattern injects at its maximum rate (continuously): the summary's mode follows (MaxRate, not Amount).
                pattern.InjectionOperation.AutomatedErrorContinuousModeStatus = true;
                pattern.InjectionOperation.AutomatedErrorGenerationStatus = true;
                InstrumentFrameworkTests.WaitFor(() => ((IDbPatternInjection)injection()).AutomatedErrorGenerationStatus.Value);
                distribution.Deliver(clientDb.PatternInjectionID, injection());
                Assert.Equal(GlobalInjectionMode.Continuous, model.Mode.Value);
                pattern.InjectionOperation.AutomatedErrorGenerationStatus = false;
                portal.ObjectShipmentManager.RemoveObjectsFromShipment(account, ids);
                portal.ObjectShipmentManager.CloseAccount(account);
            });
        }

        [Fact]
        public void TheReceivedBitErrorsLightTheSummaryAndFillItsBar()
        {
            var models = new Models();
            var distribution = new Distribution();
            var helper = (IViewItemPresenterDataStateManagementHelper)Activator.CreateInstance(typeof(MainUIThreadInvoker).Assembly
                .GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            var statistic = new DbPatternStatisticRx();
            foreach (PatternAlarmType alarm in Enum.GetValues(typeof(PatternAlarmType)))
                statistic.Alarms[alarm] = new DbData<AlarmContainer> { Value = new AlarmContainer(), State = DataState.Readonly };
            statistic.Errors[PatternErrorType.BitError] = new DbData<ErrorContainer>
            {
                // As the instrument measures them: 3 bit errors in 2 seconds, one of them in the current second.
                Value = new ErrorContainer { Count = 3, Second = 2, Rate = 2e-9, Current = AlarmState.Present, History = AlarmState.Present },
                State = DataState.Readonly
            };
            using (var page = new BertSummaryPage())
            {
                page.WrapControlsInViewItems(new ApplicationUIFactory());
                Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new BertSummaryPresenter(
                    page, models, models, distribution, new ViewItemPresenterFactory(distribution, helper));
                presenter.ConnectView();
                presenter.ConnectModels();
                distribution.Deliver(models.PatternStatisticRxID, statistic);

                var bitError = (XAlarmListViewItem)typeof(BertSummaryPage).GetField("m_bitErrorItem",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
                Assert.Equal(XAlarmState.AlarmOn, bitError.AlarmState);
                Assert.Equal("3", bitError.SubItems[1].Text);
                Assert.Equal(2e-9, page.MeterBar.CurrentValue);
            }
        }

        [Fact]
        public void TheMetersCaptionNamesTheThresholdsUnit()
        {
            var models = new Models();
            var distribution = new Distribution();
            var helper = (IViewItemPresenterDataStateManagementHelper)Activator.CreateInstance(typeof(MainUIThreadInvoker).Assembly
                .GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            // A bit error threshold set as a count: the meter counts, and its caption says so.
            var threshold = new DbPatternThresholdInjection { State = ObjectState.Editable };
            var container = new ThresholdContainer { ActiveUnit = ThresholdUnit.Count };
            container.Units[ThresholdUnit.Count] = new ThresholdUnitItem { Value = 10 };
            threshold.Thresholds[PatternThreshold.Bit] = new DbData<ThresholdContainer> { Value = container, State = DataState.Editable };
            using (var page = new BertSummaryPage())
            {
                page.WrapControlsInViewItems(new ApplicationUIFactory());
                Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new BertSummaryPresenter(
                    page, models, models, distribution, new ViewItemPresenterFactory(distribution, helper));
                presenter.ConnectView();
                presenter.ConnectModels();
                distribution.Deliver(models.PatternThresholdInjectionID, threshold);

                var captions = new List<string>();
                foreach (System.Windows.Forms.Control control in ((System.Windows.Forms.Control)typeof(BertSummaryPage).GetField("m_gbBert",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page)).Controls)
                    if (control is XLabel && control.Text.StartsWith("Bit Error "))
                        captions.Add(control.Text);
                Assert.Equal(new[] { "Bit Error Count" }, captions);
            }
        }

        [Fact]
        public void TheSummaryShowsTheModeThePatternInjectsInAndItsInjectButtonStartsIt()
        {
            var models = new Models();
            var distribution = new Distribution();
            var helper = (IViewItemPresenterDataStateManagementHelper)Activator.CreateInstance(typeof(MainUIThreadInvoker).Assembly
                .GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            // As 018's controller gives it while the pattern injects at its maximum rate: the mode in use is Readonly.
            var injection = new DbBitErrorInjection();
            injection.Mode.AvailableList.AddRange(new[] { GlobalInjectionMode.Manual, GlobalInjectionMode.Continuous, GlobalInjectionMode.Rate });
            injection.Mode.Value = GlobalInjectionMode.Continuous;
            injection.Mode.State = DataState.Readonly;
            injection.InjectionStatus.Value = true;
            injection.InjectionStatus.State = DataState.Editable;
            using (var page = new BertSummaryPage())
            {
                page.WrapControlsInViewItems(new ApplicationUIFactory());
                Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new BertSummaryPresenter(
                    page, models, models, distribution, new ViewItemPresenterFactory(distribution, helper));
                presenter.ConnectView();
                presenter.ConnectModels();
                distribution.Deliver(models.BitErrorInjectionID, injection);
                Assert.Equal("MaxRate", page.BitError.SelectedEntryText);

                // Injection stopped: the summary's Inject (its LED button in MaxRate) starts it again.
                injection.Mode.State = DataState.Editable;
                injection.InjectionStatus.Value = false;
                distribution.Deliver(models.BitErrorInjectionID, injection);
                var led = (XLedButton)typeof(BertSummaryPage).GetField("m_ledBtnInject",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
                typeof(System.Windows.Forms.Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(led, new object[] { EventArgs.Empty });
                Assert.Equal(new[] { "start" }, ((Injection)models.BitErrorInjectionOperation).Commands);
            }
        }
    }
}
