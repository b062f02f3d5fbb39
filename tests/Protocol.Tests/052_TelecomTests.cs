using System.Linq;
using System.IO;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Product81x880.Instrument.ProductManager;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 052: the telecom test applications as the module's options offer them; the dual receive BERT takes the DSn
    /// mappings its pages show (DS3, DS1, DS1 and E1 in DS3); the DS1 loop code page's entries.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class TelecomTests
    {
        [Fact]
        public void DualReceive_IsOfferedForTheDsnMappings_WhileItsOptionIsOn()
        {
            var manifest = (ModuleManifest)new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb810ModelName).IdentifyDemo();
            IProtocolModuleCapabilitiesManager manager = new ModuleCapabilitiesManager81x880(ModelType81x880.Ftb810);
            manager.Initialize(manifest);
            IDsnPdhCapabilities dsnPdh = manager.CapabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
            Assert.True(dsnPdh.IsDualRxAllowed(DsnPdhMapping.Ds3Ds1));
            Assert.True(dsnPdh.IsDualRxAllowed(DsnPdhMapping.Ds1));
            Assert.False(dsnPdh.IsDualRxAllowed(DsnPdhMapping.E4E3E2E1));

            string store = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3");
            File.WriteAllText(store, "24 0 DUALRX Dual receiver\n");
            try
            {
                manager = new ModuleCapabilitiesManager81x880(ModelType81x880.Ftb810);
                manager.Initialize((ModuleManifest)new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb810ModelName).IdentifyDemo());
                Assert.False(manager.CapabilityCatalog.GetCapabilities<IDsnPdhCapabilities>().IsDualRxAllowed(DsnPdhMapping.Ds3Ds1));
            }
            finally
            {
                File.Delete(store);
            }
        }

        [Fact]
        public void TheCoupledDsnPdhBertPublisherServesTheAutoDetectOfItsGlobalPage()
        {
            // As the Global tab's auto-detect control asks the scenario's container for its model provider.
            using (var container = new Castle.Windsor.WindsorContainer())
            {
                container.Register(Ralsanex.Protocol.Application.Core.ApplicationWindsorRegistrationHelper
                    .RegisterPresentationModelPublisher<Ralsanex.Protocol.Client.Telecom.DsnPdhBertCoupledScenarioPresentationModelPublisher>(default(Ralsanex.Protocol.Application.Core.ApplicationCoreUnitPresentationFamily)));

                Assert.True(container.Kernel.HasComponent(typeof(Ralsanex.Protocol.Client.Telecom.IAutoDetectModelProvider)));
            }
        }

        [Fact]
        public void ChoosingDsnPdhSonetDsnOrNiCsuActivatesAScenarioWhosePublisherServesItsPortStatusAndAlarmPages()
        {
            // As a scenario's layout organizer asks its container for the model providers of the shared status
            // indicator and the alarm/error pages when the test application is chosen.
            AssertServes<Ralsanex.Protocol.Client.Telecom.DsnPdhBertCoupledScenarioPresentationModelPublisher>(
                typeof(Ralsanex.Protocol.Client.Telecom.ICoupledElectricalTransportPerPortStatusModelProvider), typeof(Ralsanex.Protocol.Client.Telecom.IDsnPdhDs3PatternAlarmErrorModelProvider));
            AssertServes<Ralsanex.Protocol.Client.Telecom.SonetDsnCoupledScenarioPresentationModelPublisher>(
                typeof(Ralsanex.Protocol.Client.Telecom.ICoupledElectricalTransportPerPortStatusModelProvider));
            AssertServes<Ralsanex.Protocol.Client.Telecom.NICSUEmulationScenarioPresentationModelPublisher>(
                typeof(Ralsanex.Protocol.Client.Telecom.ICoupledElectricalTransportPerPortStatusModelProvider), typeof(Ralsanex.Protocol.Client.Telecom.IDsnPdhDs1AlarmErrorModelProvider));
        }

        [Fact]
        public void ModifyStructureToDecoupledOrSingleThroughActivatesAScenarioWhosePublisherServesItsPortStatus()
        {
            // The Signal tab's page is laid out after the port status indicators (and, in DSn/PDH BERT, with the auto-detect
            // control), whose model providers the decoupled DSn/PDH BERT and the Single Through SONET/SDH BERT layout
            // organizers ask the container for.
            AssertServes<Ralsanex.Protocol.Client.Telecom.DsnPdhBertDecoupledScenarioPresentationModelPublisher>(
                typeof(Ralsanex.Protocol.Client.Telecom.ITxElectricalTransportPerPortStatusModelProvider), typeof(Ralsanex.Protocol.Client.Telecom.IRxElectricalTransportPerPortStatusModelProvider),
                typeof(Ralsanex.Protocol.Client.Telecom.IAutoDetectModelProvider));
            AssertServes<Ralsanex.Protocol.Client.Telecom.SonetSdhBertThroughScenarioPresentationModelPublisher>(
                typeof(Ralsanex.Protocol.Client.Telecom.IRxElectricalTransportPerPortStatusModelProvider), typeof(Ralsanex.Protocol.Client.Telecom.IRxThroughOpticalTransportPerPortStatusModelProvider));
        }

        [Fact]
        public void ModifyStructureToAnElectricalSonetSdhRateActivatesAScenarioWhosePublisherServesItsElectricalPortStatus()
        {
            // At STS-1e, STS-3e or STM-1e (a BNC connector) the coupled SONET/SDH BERT layout organizer shows the electrical
            // port status indicator, whose model provider it asks the container for (at the next start too).
            AssertServes<Ralsanex.Protocol.Client.Telecom.SonetSdhBertCoupledScenarioPresentationModelPublisher>(
                typeof(Ralsanex.Protocol.Client.Telecom.ICoupledElectricalTransportPerPortStatusModelProvider));
        }

        [Fact]
        public void ThePublishersServeTheBoxesOfTheSonetDsnAlarmPage()
        {
            // As the SONET/SDH-DSn alarm/error page's boxes ask the container for their model providers: the interface
            // and section/line box (with a low-order path) the scenario's, the DS3, DS1, E1 or E3 box the DSn/PDH feature's.
            AssertServes<Ralsanex.Protocol.Client.Telecom.SonetDsnCoupledScenarioPresentationModelPublisher>(
                typeof(Ralsanex.Protocol.Client.Telecom.IInterfaceAndRsMsAlarmsErrorsZoomInBoxModelProvider));
            AssertServes<Ralsanex.Protocol.Client.DsnPdh.DsnPdhPresentationModelPublisher>(
                typeof(Ralsanex.Protocol.Client.DsnPdh.IDS3AlarmsErrorsZoomInBoxModelProvider), typeof(Ralsanex.Protocol.Client.DsnPdh.IDS1AlarmsErrorsZoomInBoxModelProvider),
                typeof(Ralsanex.Protocol.Client.DsnPdh.IE1AlarmsErrorsZoomInBoxModelProvider), typeof(Ralsanex.Protocol.Client.DsnPdh.IE3AlarmsErrorsZoomInBoxModelProvider));
        }

        [Fact]
        public void TheSonetDsnSignalStructureBarShowsTheDsnLayerOfTheSetupTheFeatureHandsOver()
        {
            // 024's feature setups come Editable while the test is stopped (Readonly while it runs).
            var view = new SignalStructureBar();
            var models = new ConnectorsTests.Recorder();
            foreach (string id in new[] { "TestActivationID", "ConnectorSetupID", "InterfaceSetupID", "SonetSdhSetupTxID", "DsnPdhSetupTxID" })
                models.Answers["get_" + id] = ConnectorsTests.Id(id);
            models.Answers["get_LayerAndMappingGlobalizationProcessor"] = ConnectorsTests.Recorder.For<Ralsanex.Protocol.Client.DsnPdh.IDbDsnPdhLayerAndMappingGlobalizationProcessor>(new ConnectorsTests.Recorder());
            var items = new ConnectorsTests.Recorder();
            items.Answers["CreateDbDataButtonViewItemPresenter"] =
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.ModelServices.IDbDataButtonViewItemPresenter>(new ConnectorsTests.Recorder());
            var distribution = new ConnectorsTests.Distribution();
            Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new Ralsanex.Protocol.Client.Telecom.SonetDsnCoupledSignalStructureAreaPresenter(
                view,
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Client.Telecom.ISonetDsnCoupledSignalStructureAreaModelProvider>(models), distribution,
                ConnectorsTests.Recorder.For<Ralsanex.Kernos.UI.Framework.IViewActivationService>(new ConnectorsTests.Recorder()),
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.ModelServices.IViewItemPresenterFactory>(items),
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.Framework.IModifyStructureFormGetterLayoutParam>(new ConnectorsTests.Recorder()));
            presenter.ConnectView();
            presenter.ConnectModels();

            var setup = new DbDsnPdhSetup();
            setup.State = Ralsanex.Protocol.Instrument.DatabaseTypes.ObjectState.Editable;
            setup.Mapping.Value = DsnPdhMapping.Ds3;
            distribution.Deliver(ConnectorsTests.Id("DsnPdhSetupTxID"), setup);

            Assert.Equal(new[] { true }, view.UseMapping2Set);
        }

        private sealed class SignalStructureBar : Ralsanex.Protocol.Client.Telecom.ICoupledSignalStructureAreaView
        {
            public readonly System.Collections.Generic.List<bool> UseMapping2Set = new System.Collections.Generic.List<bool>();
            public bool UseMapping2 { set { UseMapping2Set.Add(value); } }
            public string ConnectorText { set { } }
            public string RateText { set { } }
            public string Mapping1Text { set { } }
            public string Mapping2Text { set { } }
            public string Mapping3Text { set { } }
            public bool UseMapping3 { set { } }
            public Ralsanex.Protocol.Application.FrameworkTypes.IButtonViewItem ModifyStructureButtonViewItem { get { return null; } }
            public System.Drawing.Image TopologyIcon { set { } }
            public string Topology { set { } }
            public bool ShowTopology { set { } }
        }

        private static void AssertServes<TPublisher>(params System.Type[] modelProviders) where TPublisher : class, Ralsanex.Protocol.Client.Framework.IModelPublisher
        {
            using (var container = new Castle.Windsor.WindsorContainer())
            {
                container.Register(Ralsanex.Protocol.Application.Core.ApplicationWindsorRegistrationHelper
                    .RegisterPresentationModelPublisher<TPublisher>(default(Ralsanex.Protocol.Application.Core.ApplicationCoreUnitPresentationFamily)));
                foreach (System.Type modelProvider in modelProviders)
                    Assert.True(container.Kernel.HasComponent(modelProvider), typeof(TPublisher).Name + " serves " + modelProvider.Name);
            }
        }
    
        [Fact]
        public void TheDs1LoopCodePageHandsItsLoopUpAndDownCodesToEditableEntries()
        {
            var entry = new ConnectorsTests.Recorder();
            var view = new ConnectorsTests.Recorder();
            var textItem = ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem>(new ConnectorsTests.Recorder());
            for (int n = 1; n <= 10; n++)
                foreach (string name in new[] { "CodeName", "LoopUpEntry", "LoopDownEntry" })
                    view.Answers["get_" + name + n] = textItem;
            var items = new ConnectorsTests.Recorder();
            items.Answers["CreateDbDataStringBinaryTextViewItemPresenter"] =
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.ModelServices.IDbDataStringTextViewItemPresenter>(entry);
            var models = new ConnectorsTests.Recorder();
            models.Answers["get_DsnPdhPersistentSettingsID"] = ConnectorsTests.Id("DsnPdhPersistentSettings");
            var distribution = new ConnectorsTests.Distribution();
            Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new Ralsanex.Protocol.Client.DsnPdh.Ds1LoopCodeConfigPresenter(
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Client.DsnPdh.IDs1LoopCodeConfigPageView>(view),
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Client.DsnPdh.IDs1LoopbackModelProvider>(models), distribution,
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.ModelServices.IViewItemPresenterFactory>(items));
            presenter.ConnectView();
            presenter.ConnectModels();

            var settings = new DbDsnPdhPersistentSettings();
            foreach (LoopcodeIdPersistent id in System.Enum.GetValues(typeof(LoopcodeIdPersistent)))
                settings.Loopcodes.Value[id] = new LoopCodeContainer();
            distribution.Deliver(ConnectorsTests.Id("DsnPdhPersistentSettings"), settings);

            // Ten loop-up and ten loop-down entries, in the state the view items enable (Available) for the user to edit.
            var handed = entry.Calls.Where(c => c.Method.Name == "SetDbData").Select(c => ((Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataState)c.Arguments[0]).State).ToList();
            Assert.Equal(20, handed.Count);
            Assert.All(handed, state => Assert.Equal(Ralsanex.Protocol.Instrument.DatabaseTypes.DataState.Editable, state));
        }

        [Fact]
        public void TheDs3LineFieldsHiddenWhileUnavailableShowInTheirRowsOnceEditable()
        {
            using (var form = new System.Windows.Forms.Form())
            {
                var control = new Ralsanex.Protocol.Client.Telecom.CoupledDsnPhysicalInterfaceConfigurationAppControl();
                form.Controls.Add(control);
                control.WrapControlsInViewItems(new Ralsanex.Protocol.Application.UI.ApplicationUIFactory());
                ((Ralsanex.Protocol.Client.Telecom.IPhysicalInterfaceConfigurationControlView)control).Mapping = DsnPdhMapping.Ds3;
                form.Show();
                var combo = Descendants(control).OfType<System.Windows.Forms.ComboBox>().First();

                // As the presenters do at start: hidden while the instrument's data is unavailable (the page lays
                // out meanwhile), shown once it is editable.
                control.Termination.Visible = false;
                combo.Parent.Parent.PerformLayout();
                control.Termination.Visible = true;

                Assert.True(combo.Parent.Width >= combo.Right);
            }
        }

        [Fact]
        public void TheDecoupledPdhBoxesWrapTheFieldsTheirPresentersRead()
        {
            var factory = new Ralsanex.Protocol.Application.UI.ApplicationUIFactory();
            using (var rx = new Ralsanex.Protocol.Client.Telecom.DecoupledPdhPhysicalInterfaceConfigurationAppControl(Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx))
            using (var tx = new Ralsanex.Protocol.Client.Telecom.DecoupledPdhPhysicalInterfaceConfigurationAppControl(Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx))
            {
                rx.WrapControlsInViewItems(factory);
                tx.WrapControlsInViewItems(factory);

                // The Rx presenter reads the termination and the measured offset, the Tx presenter the editable offset.
                Assert.NotNull(rx.Termination);
                Assert.NotNull(rx.TextOffset);
                Assert.NotNull(tx.IncrementalOffset);
                Assert.NotNull(tx.OffsetStatus);
            }
        }

        [Fact]
        public void ThePdhInterfacePageScrollsToTheFrequencyBesideItsInterface()
        {
            // E3's page did not scroll, so the offset's + stood under the side bar.
            using (var form = new System.Windows.Forms.Form { ClientSize = new System.Drawing.Size(800, 600) })
            {
                var page = new Ralsanex.Protocol.Client.Telecom.PdhCoupledScenarioParameterSettingsPage { Size = new System.Drawing.Size(560, 340) };
                form.Controls.Add(page);
                form.Show();
                page.CoupledDsnPdhMuxedAppControlStatus = false;
                page.PerformLayout();
                var frequency = (System.Windows.Forms.Control)page.FrequencyControlView;

                Assert.True(frequency.Right > page.ClientSize.Width);
                Assert.True(page.HorizontalScroll.Visible, frequency.Bounds + " beyond " + page.ClientSize);
                Assert.True(page.DisplayRectangle.Width >= frequency.Right);
            }
        }

        [Fact]
        public void TheDecoupledSonetDsnPagesKeepThePatternUnderTheFramingAsItGrows()
        {
            // The pattern followed the framing beside it: a taller framing moved the pattern to its right, off the page.
            var tx = new Ralsanex.Protocol.Client.Telecom.TxDsnRxSonetDsnDecoupledScenarioParameterSettingsPage();
            var txSonet = new Ralsanex.Protocol.Client.Telecom.TxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPage();
            foreach (var page in new[] { new { Page = (System.Windows.Forms.Control)tx, Framing = (System.Windows.Forms.Control)tx.FramingControlView, Pattern = (System.Windows.Forms.Control)tx.PatternControlView },
                                         new { Page = (System.Windows.Forms.Control)txSonet, Framing = (System.Windows.Forms.Control)txSonet.FramingControlView, Pattern = (System.Windows.Forms.Control)txSonet.PatternControlView } })
            using (var form = new System.Windows.Forms.Form { ClientSize = new System.Drawing.Size(800, 600) })
            {
                form.Controls.Add(page.Page);
                form.Show();
                page.Framing.Height += 20;

                Assert.Equal(page.Framing.Left, page.Pattern.Left);
                Assert.Equal(page.Framing.Bottom, page.Pattern.Top);
            }
        }

        static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control control)
        {
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                yield return child;
                foreach (var grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
