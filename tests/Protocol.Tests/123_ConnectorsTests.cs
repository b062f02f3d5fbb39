using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Xunit;
using ConnectorTexts = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources;

namespace Protocol.Tests
{
    /// <summary>
    /// The connector feature (123): the electrical interface as a layer of the global error/alarm injection (the layer it
    /// registers, the injections it starts and stops on the instrument's electrical connector injection, the injection
    /// status it reports back from the injection model), and the interface families that pick the alarm and error rows.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class ConnectorsTests
    {
        /// <summary>Takes the distribution orders and delivers models to their receivers as a shipment would.</summary>
        internal sealed class Distribution : IModelDistributionManagerFactory, IModelDistributionManager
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
            public IList<IDistributionDescription> Orders { get { return m_orders; } }
            public void OnReceive(IModelShipment modelShipment) { }
            public void Dispose() { }

            public void Deliver(IModelID modelID, IDbObject model)
            {
                m_listener.OnBeginShipmentDelivery();
                foreach (IDistributionDescription order in m_orders.Where(o => o.DeliveryDescription.ModelID.Equals(modelID)).ToList())
                    order.Receiver(modelID, model);
                m_listener.OnEndShipmentDelivery();
            }
        }

        /// <summary>Records the calls made on an interface it stands for; answers with the values given.</summary>
        internal sealed class Recorder : IInterceptor
        {
            public readonly List<IInvocation> Calls = new List<IInvocation>();
            public readonly Dictionary<string, object> Answers = new Dictionary<string, object>();

            public void Intercept(IInvocation invocation)
            {
                Calls.Add(invocation);
                object answer;
                if (Answers.TryGetValue(invocation.Method.Name, out answer))
                    invocation.ReturnValue = answer;
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
            }

            public IEnumerable<object> ValuesSet(string property)
            {
                return Calls.Where(c => c.Method.Name == "set_" + property).Select(c => c.Arguments[0]);
            }

            public static T For<T>(Recorder recorder) where T : class
            {
                return (T)new ProxyGenerator().CreateInterfaceProxyWithoutTarget(typeof(T), recorder);
            }
        }

        private static readonly ShipmentManagerID Shipments = ShipmentManagerID.CreateNewInstance();

        internal static IModelID Id(string name)
        {
            return new ModelID(Shipments, new DbObjectID("Shell", "TelecomDir.Bert", name));
        }

        private sealed class InjectionProvider : IDbGlobalElecConnInjectionDependenciesModelProvider
        {
            public IModelID GlobalInjectionID { get { return Id("GlobalInjection"); } }
            public IDbGlobalInjectionProcessor GlobalInjectionOperation { get; set; }
            public IModelID ElectricalConnectorInjectionID { get { return Id("ElecConnInjection"); } }
            public IDbElecConnInjectionCtrl ElectricalConnectorInjectionOperation { get; set; }
            public IModelID InterfaceSetupTxID { get { return null; } }
        }

        [Fact]
        public void ElectricalInterfaceJoinsTheGlobalInjectionAndDrivesTheConnectorInjection()
        {
            var global = new Recorder();
            var injection = new Recorder();
            var provider = new InjectionProvider
            {
                GlobalInjectionOperation = Recorder.For<IDbGlobalInjectionProcessor>(global),
                ElectricalConnectorInjectionOperation = Recorder.For<IDbElecConnInjectionCtrl>(injection)
            };
            var distribution = new Distribution();
            var processor = new DbGlobalElecConnInjectionProcessor(distribution);

            processor.ConnectModels(provider);

            // The layer is offered under the interface caption: alarms at a rate, errors manual, at a rate or continuous.
            IInvocation registration = global.Calls.Single(c => c.Method.Name == "RegisterInjectionLayer");
            Assert.Equal(ConnectorTexts.Interface, registration.Arguments[1]);
            Assert.Equal(new IDbObjectID[] { new DbObjectID("Shell", "TelecomDir.Bert", "ElecConnInjection") }, new[] { (IDbObjectID)registration.Arguments[2] });
            Assert.Same(processor, registration.Arguments[3]);
            Assert.Equal(new List<GlobalInjectionMode> { GlobalInjectionMode.Rate }, (List<GlobalInjectionMode>)registration.Arguments[4]);
            Assert.Equal(new List<GlobalInjectionMode> { GlobalInjectionMode.Manual, GlobalInjectionMode.Rate, GlobalInjectionMode.Continuous }, (List<GlobalInjectionMode>)registration.Arguments[5]);
            Assert.Equal(new List<GlobalInjectionType> { GlobalInjectionType.Alarm, GlobalInjectionType.Error }, (List<GlobalInjectionType>)registration.Arguments[6]);

            processor.StartInjection(GlobalInjectionType.Alarm, GlobalInjectionMode.Rate);
            processor.StartInjection(GlobalInjectionType.Error, GlobalInjectionMode.Manual);
            processor.StartInjection(GlobalInjectionType.Error, GlobalInjectionMode.Continuous);
            processor.StopInjection();
            Assert.Equal(new object[] { true, false }, injection.ValuesSet("AlarmGenerationStatus"));
            Assert.Equal(1, injection.Calls.Count(c => c.Method.Name == "SendManualError"));
            Assert.Equal(new object[] { true }, injection.ValuesSet("AutomatedErrorContinuousModeStatus"));
            Assert.Equal(new object[] { true, false }, injection.ValuesSet("AutomatedErrorGenerationStatus"));

            // The instrument's injection model says the alarm is on: the layer reports it as injecting.
            var model = new DbElecConnInjection();
            ((DbData<bool>)model.AlarmGenerationStatus).Value = true;
            distribution.Deliver(Id("ElecConnInjection"), model);
            IInvocation states = global.Calls.Last(c => c.Method.Name == "SetModeStates");
            Assert.Equal(true, states.Arguments[6]);
            Assert.Equal(DbGlobalElecConnInjectionProcessor.ElecConnInjectionOrganizationId, states.Arguments[7]);

            processor.DisconnectModels();
            Assert.Equal(DbGlobalElecConnInjectionProcessor.ElecConnInjectionOrganizationId,
                global.Calls.Single(c => c.Method.Name == "UnregisterInjectionLayer").Arguments[0]);
        }

        [Fact]
        public void TheConnectorAndClockFeaturesRegisterWhatTheirModelContainersCreate()
        {
            using (var unit = new WindsorWorkContext(new WindsorWorkContextFactory(), new TypedFactoryFacility()))
            {
                // As the unit creator installs a unit's features: an id, the unit's work context, then the container install.
                foreach (IFeatureInstaller feature in new IFeatureInstaller[] { new ConnectorFeatureInstaller(), new ClockSyncFeatureInstaller() })
                {
                    feature.SetOrganizationId(new OrganizationID(null, feature.FeatureName));
                    ((IContextualInstaller)feature).SetWorkContext(unit);
                    Ralsanex.Kernos.Framework.Core.WorkContextExtensions.Container(unit).Install(feature);
                }

                var kernel = Ralsanex.Kernos.Framework.Core.WorkContextExtensions.Container(unit).Kernel;
                Assert.True(kernel.HasComponent(typeof(IConnectorModelContainer)));
                Assert.True(kernel.HasComponent(typeof(IClockSyncModelContainer)));
                // ConnectorModelContainer creates the four frequency controllers by these names.
                foreach (string name in new[] { ConnectorFeatureInstaller.ElectFrequencyRxCtrl, ConnectorFeatureInstaller.ElectFrequencyTxCtrl,
                                                ConnectorFeatureInstaller.OptFrequencyRxCtrl, ConnectorFeatureInstaller.OptFrequencyTxCtrl })
                    Assert.True(kernel.HasComponent(name), name);
                Assert.True(kernel.HasComponent(typeof(IDbGlobalElecConnInjectionProcessor)));
                Assert.True(kernel.HasComponent(typeof(IDbGlobalOptConnInjectionProcessor)));
                Assert.True(kernel.HasComponent(typeof(IDbConnectorInterfaceAndAlarmAndErrorGlobalizationProcessor)));
                Assert.True(kernel.HasComponent(typeof(IDbClockGlobalizationProcessor)));
                // The formatters of the feature's own Db objects are found in its assembly.
                Assert.True(kernel.HasComponent(typeof(IDbObjectBinaryFormatter<DbFrequencyRx>)));
            }
        }

        private sealed class FrequencyRxProvider : IFrequencyRxModelProvider
        {
            public IModelID FrequencyRxID { get { return Id("FrequencyRx"); } }
        }

        [Fact]
        public void TheReceiveFrequencyIsOrderedAtARateTheClientDatabaseServes()
        {
            // NI/CSU's interface page: the frequency is a client model, and an order that the client database refuses keeps
            // its account open, so that the application never ends.
            var distribution = new Distribution();
            var view = new Recorder();
            view.Answers["get_FrequencyRx"] = Recorder.For<Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem>(new Recorder());
            view.Answers["get_FrequencyOffsetRx"] = Recorder.For<Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem>(new Recorder());
            var helper = (IViewItemPresenterDataStateManagementHelper)Activator.CreateInstance(typeof(MainUIThreadInvoker).Assembly
                .GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new RxFreqAppControlPresenter(
                Recorder.For<IRxFrequencyView>(view), new FrequencyRxProvider(), distribution,
                new ViewItemPresenterFactory(Recorder.For<Ralsanex.Protocol.Application.FrameworkTypes.IUserInputBlocker>(new Recorder()), helper));
            presenter.ConnectView();
            presenter.ConnectModels();

            var clientDb = (IClientObjectShipmentManager)Activator.CreateInstance(typeof(ModelID).Assembly.GetType("Ralsanex.Protocol.Application.ModelServices.ClientDbManager"),
                Recorder.For<Ralsanex.Kernos.Framework.Core.IActionExecutionEngine>(new Recorder()), Recorder.For<IPolymorphicFormatter>(new Recorder()));
            clientDb.OpenAccount(WarehouseConfiguration.CreateFromDeliveryDescription(distribution.Orders.Single().DeliveryDescription).ShipmentConfiguration,
                Recorder.For<Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery.IObjectShipmentReceiver>(new Recorder()));
        }

        [Fact]
        public void InterfaceFamiliesPickTheAlarmAndErrorRows()
        {
            Assert.True(GuiConnectorsUtil.isPdh(InterfaceType.Ds1));
            Assert.True(GuiConnectorsUtil.isPdh(InterfaceType.E1));
            Assert.True(GuiConnectorsUtil.isDsn(InterfaceType.Ds3));
            Assert.True(GuiConnectorsUtil.isDsn(InterfaceType.E3));
            Assert.True(GuiConnectorsUtil.isSonetElectric(InterfaceType.Sts1e));
            Assert.True(GuiConnectorsUtil.isSdhElectric(InterfaceType.Stm1e));
            Assert.True(GuiConnectorsUtil.isSonet(InterfaceType.Oc48));
            Assert.True(GuiConnectorsUtil.isSdh(InterfaceType.Stm16));

            // Each electrical rate belongs to one family only, and an optical rate to none of the electrical ones.
            foreach (InterfaceType type in new[] { InterfaceType.Ds1, InterfaceType.E1, InterfaceType.Ds3, InterfaceType.E3, InterfaceType.Sts1e, InterfaceType.Stm1e })
            {
                int families = new[] { GuiConnectorsUtil.isPdh(type), GuiConnectorsUtil.isDsn(type), GuiConnectorsUtil.isSonetElectric(type), GuiConnectorsUtil.isSdhElectric(type) }.Count(b => b);
                Assert.Equal(1, families);
            }
            Assert.False(GuiConnectorsUtil.isPdh(InterfaceType.Oc3) || GuiConnectorsUtil.isDsn(InterfaceType.Oc3) || GuiConnectorsUtil.isSonetElectric(InterfaceType.Oc3));
        }

        [Fact]
        public void TheFrequencyOffsetSentShiftsTheFrequencyReceived()
        {
            TFSonetSdhOnTheInstrumentTests.WithTemplate<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTDsnPdhBertSetupCtrl>(
                Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID,
                template => template.Main.Rx.Connector.Electrical.StatisticID, (template, portal, delivered) =>
            {
                Func<IDbElecConnStatisticRx> received = () => (IDbElecConnStatisticRx)delivered();
                var sent = template.Main.Tx.Connector.Electrical.InjectionOperation;

                // The Interface tab's offset (ticked, then typed): sent in bit/s, received at the line rate plus it.
                sent.FrequencyOffsetStatus = true;
                sent.SetFrequencyOffset(FrequencyOffsetUnit.Bps, 1000);
                InstrumentFrameworkTests.WaitFor(() => received().NominalFrequency.Value > 0 && received().LiveFrequency.Value == received().NominalFrequency.Value + 1000);
                Assert.Equal(1000 * 1e6 / received().NominalFrequency.Value, received().LiveFrequencyOffset.Value.Units[FrequencyOffsetUnit.Ppm].Value, 6);
            });
        }

        [Fact]
        public void TheOpticalPortSendsItsLineRateShiftedByTheOffsetSent()
        {
            // SONET/SDH BERT at OC-3 on the SFP: the Interface tab's offset (ticked, then typed) on the optical connector.
            TFSonetSdhOnTheInstrumentTests.WithTemplate(template => template.Rx.Connector.Optical.StatisticID, (template, portal, delivered) =>
            {
                Func<IDbOpConnStatisticRx> received = () => (IDbOpConnStatisticRx)delivered();
                var sent = template.Tx.Connector.Optical.InjectionOperation;
                sent.FrequencyOffsetStatus = true;
                sent.SetFrequencyOffset(FrequencyOffsetUnit.MHz, 0.001);
                InstrumentFrameworkTests.WaitFor(() => received().LiveFrequency.Value == 155520000 + 1000);
            });
        }

        [Fact]
        public void AnOffsetBeyondTheRangeThePortOffersIsRefusedAndNotSent()
        {
            // OC-3 offers ±50 ppm (±0.007776 MHz): 0.02 MHz typed is refused (the keypad then reads "An invalid value
            // was entered.") and the port goes on sending the offset it had.
            TFSonetSdhOnTheInstrumentTests.WithTemplate(template => template.Rx.Connector.Optical.StatisticID, (template, portal, delivered) =>
            {
                Func<IDbOpConnStatisticRx> received = () => (IDbOpConnStatisticRx)delivered();
                var sent = template.Tx.Connector.Optical.InjectionOperation;
                sent.FrequencyOffsetStatus = true;
                sent.SetFrequencyOffset(FrequencyOffsetUnit.MHz, 0.001);
                InstrumentFrameworkTests.WaitFor(() => received().LiveFrequency.Value == 155520000 + 1000);
                Assert.ThrowsAny<Exception>(() => sent.SetFrequencyOffset(FrequencyOffsetUnit.MHz, 0.02));
                Assert.Equal(155520000UL + 1000, received().LiveFrequency.Value);
            });
        }

        [Fact]
        public void AnOffsetAtTheRangesBoundIsTakenAsTheKeypadSendsIt()
        {
            // OC-3's "+" from 0 sends the range's Max, +50 ppm, narrowed to a float as 026's incremental presenter sends
            // it (0.0077760000713 MHz): the port sends 155.527776 MHz.
            TFSonetSdhOnTheInstrumentTests.WithTemplate(template => template.Rx.Connector.Optical.StatisticID, (template, portal, delivered) =>
            {
                Func<IDbOpConnStatisticRx> received = () => (IDbOpConnStatisticRx)delivered();
                var sent = template.Tx.Connector.Optical.InjectionOperation;
                sent.FrequencyOffsetStatus = true;
                sent.SetFrequencyOffset(FrequencyOffsetUnit.MHz, Convert.ToSingle(0.007776));
                InstrumentFrameworkTests.WaitFor(() => received().LiveFrequency.Value == 155520000 + 7776);
            });
        }

        [Fact]
        public void AnOffsetHeldOverAChangeOfRateStaysWithinTheRangeTheNewRateOffers()
        {
            // -0.12 MHz taken at OC-48 (-48.2 ppm), then Modify structure to OC-3: the port sends OC-3's bound, -50 ppm,
            // not the -0.12 MHz held (-771.6 ppm).
            TFSonetSdhOnTheInstrumentTests.WithTemplate(template => template.Rx.Connector.Optical.StatisticID, (template, portal, delivered) =>
            {
                Func<IDbOpConnStatisticRx> received = () => (IDbOpConnStatisticRx)delivered();
                Action<InterfaceType> apply = rate =>
                {
                    var candidate = template.GetCandidateTestTyped<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTSonetSdhBertSetupCtrl>();
                    candidate.Tx.Interface.Setup.InterfaceSelection = rate;
                    template.ApplyCandidateTest(candidate);
                };
                apply(InterfaceType.Oc48);
                InstrumentFrameworkTests.WaitFor(() => received().NominalFrequency.Value == 2488320000);
                var sent = template.Tx.Connector.Optical.InjectionOperation;
                sent.FrequencyOffsetStatus = true;
                sent.SetFrequencyOffset(FrequencyOffsetUnit.MHz, -0.12);
                InstrumentFrameworkTests.WaitFor(() => received().LiveFrequency.Value == 2488320000 - 120000);
                apply(InterfaceType.Oc3);
                InstrumentFrameworkTests.WaitFor(() => received().NominalFrequency.Value == 155520000);
                InstrumentFrameworkTests.WaitFor(() => received().LiveFrequency.Value == 155520000 - 7776);
            });
        }

        [Fact]
        public void TheOpticalOffsetIsShownAndSentInMHz()
        {
            // Interface > Frequency on the SFP: the optical offset and its range are read in MHz, and a value typed is
            // sent in MHz.
            var frequency = new DbFrequencyTx();
            var clientDb = new Recorder();
            clientDb.Answers["AddFormatter"] = frequency;
            var injection = new Recorder();
            var models = new Recorder();
            models.Answers["get_OpticalConnectorInjectionTxID"] = Id("OpConnInjection");
            models.Answers["get_OpticalConnectorStatisticTxID"] = Id("OpConnStatisticTx");
            models.Answers["get_OpticalConnectorInjectionTxCtrl"] = Recorder.For<IDbOpConnInjectionCtrl>(injection);
            var distribution = new Distribution();
            var controller = new DbOptFrequencyTxCtrl(distribution, new DbObjectID("Shell", "TelecomDir.Bert", "FrequencyTx"),
                Recorder.For<IDbObjectBinaryFormatter<DbFrequencyTx>>(new Recorder()), Recorder.For<IDbObjectPersistencyDescription>(new Recorder()),
                Recorder.For<IClientDbManager>(clientDb));
            controller.Initialize();
            controller.ConnectModels(Recorder.For<IDbOptFrequencyTxModelDependenciesProvider>(models));

            Func<double, FrequencyOffsetContainer> inMHz = value =>
            {
                var container = new FrequencyOffsetContainer();
                container.Units[FrequencyOffsetUnit.MHz] = new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.UnitContainerValue { Value = value, IsValueSet = true };
                return container;
            };
            var model = new DbOpConnInjection();
            model.FrequencyOffset.Value = inMHz(0.005);
            model.FrequencyOffset.Min = inMHz(-0.007776);
            model.FrequencyOffset.Max = inMHz(0.007776);
            distribution.Deliver(Id("OpConnInjection"), model);
            Assert.Equal(new[] { 0.005, -0.007776, 0.007776 }, new[] { frequency.FrequencyOffsetTx.Value, frequency.FrequencyOffsetTx.Min, frequency.FrequencyOffsetTx.Max });

            controller.FrequencyOffsetTx = 0.001;
            Assert.Equal(new object[] { FrequencyOffsetUnit.MHz, 0.001 }, injection.Calls.Single(c => c.Method.Name == "SetFrequencyOffset").Arguments);
        }
    }
}
