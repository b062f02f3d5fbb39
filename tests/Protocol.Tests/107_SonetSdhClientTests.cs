using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The SONET/SDH client (107): the signal label lists of its trace and label setup, and the way it shows a
    /// received trace in the results and the report; the traces and labels setup section of a TU-3 structure's report.
    /// </summary>
    public class SonetSdhClientTests
    {
        [Fact]
        public void TheSdhOverheadPageScrollsToDefaultAllOhBesideItsSideLabels()
        {
            // The transmit view, grown with its font, was cut to the size the page gives it, its button beyond it and
            // the page not scrolling; its side labels, anchored right too, then covered the first bytes.
            using (var form = new System.Windows.Forms.Form())
            {
                var page = new OhSdhPage { Size = new System.Drawing.Size(650, 420) };
                form.Controls.Add(page);
                form.Show();
                var tx = page.Controls.Find("m_txControl", false)[0];
                tx.Visible = true;
                page.PerformLayout();

                var button = tx.Controls.Find("m_btnDefaultAllOH", false)[0];
                Assert.True(tx.ClientRectangle.Contains(button.Bounds), button.Bounds + " outside " + tx.ClientRectangle);
                Assert.True(tx.Right <= page.ClientSize.Width || page.HorizontalScroll.Visible);
                Assert.True(tx.Bottom <= page.ClientSize.Height || page.VerticalScroll.Visible);
                Assert.True(tx.Controls.Find("m_lblSectionMs", false)[0].Right <= tx.Controls.Find("m_byteRs1_1", false)[0].Left);
            }
        }

        [Fact]
        public void TheStm0eOverheadPagesNameTheirA2Byte()
        {
            // The second framing byte of an STM-0e reads A2 on the receive and transmit pages, not A1 a second time.
            using (var rx = new OhControlStm0eRx())
            using (var tx = new OhControlStm0eTx())
            {
                Assert.Equal(LanguageResources.A2, ((OHByteDisplay)rx.Controls.Find("m_byteSection2_1", true)[0]).ByteName);
                Assert.Equal(LanguageResources.A2, ((Ralsanex.Protocol.Application.UI.GridValueButton)tx.Controls.Find("m_byteSection2_1", true)[0]).TopText);
            }
        }

        [Fact]
        public void SignalLabelListsSendTheCodeTheirTextNames()
        {
            // Each C2 (HOP) and V5 (LOP) choice is sent as the label value; its text is the resource of that
            // very code, in both modes.
            foreach (var mode in new[] { SonetSdhMode.Sonet, SonetSdhMode.Sdh })
            {
                string prefix = mode == SonetSdhMode.Sonet ? "Sonet" : "Sdh";
                var c2 = new ValidListReferencePathSignalLabel(mode).ReferenceList.ToList();
                Assert.Equal(50, c2.Count);
                foreach (var entry in c2)
                {
                    Assert.Equal(LanguageResources.ResourceManager.GetString(prefix + "TxHOP_C2_0x" + ((int)entry.Key).ToString("X2")), entry.Value);
                }

                var v5 = new ValidListReferenceVtSignalLabel(mode).ReferenceList.ToList();
                Assert.Equal(8, v5.Count);
                foreach (var entry in v5)
                {
                    Assert.Equal(LanguageResources.ResourceManager.GetString(prefix + "TxLOP_V5_0x" + ((int)entry.Key).ToString("X2")), entry.Value);
                }
            }
        }

        [Fact]
        public void TheVtNumberKeypadOpensOnTheNumberTheTabShows()
        {
            // A click on the VT Number entry hands its keypad the tab's text, the util's printable position.
            ITFSonetSdhLoPositionUtil vt15 = new TFSonetSdhLoPositionUtil(HoType.Sts1, LoType.Vt15);
            vt15.LValue = 3;
            vt15.MValue = 2;
            var keypad = new Ralsanex.Kernos.UI.Framework.TextInput.VirtualKeyboardFactory().CreateVtNumberTextInputManager((sender, args) => args.IsValid = true);

            keypad.Text = vt15.PrintablePosition;

            Assert.Equal("3,2", keypad.Text);
        }

        [Fact]
        public void TheAuNumberShowsTheLevelsItsRateHas()
        {
            // 098 marks the levels an STM-1 lacks (AUG-64, AUG-16, AUG-4) Unavailable: its AU-4 reads "1,0", not "0,0,0,1,0".
            System.Reflection.Assembly core = typeof(Ralsanex.Protocol.Application.Core.MainUIThreadInvoker).Assembly;
            var helper = (IViewItemPresenterDataStateManagementHelper)System.Activator.CreateInstance(
                core.GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            var blocker = (Ralsanex.Protocol.Application.FrameworkTypes.IUserInputBlocker)System.Activator.CreateInstance(
                core.GetType("Ralsanex.Protocol.Application.Core.UserInputBlocker"), new object[] { null });
            using (var box = new System.Windows.Forms.TextBox())
            {
                IViewItemPresenter presenter = new DbDataHopTimeslotViewItemPresenter(new Ralsanex.Protocol.Application.UI.ApplicationUIFactory().CreateTextViewItem(box),
                    helper, blocker, SonetSdhMode.Sdh);
                presenter.ConnectView();
                var position = new DbData<ITFSonetSdhHoPositionContainer> { State = DataState.Readonly };
                position.Value = ((ITFSonetSdhHoPositionUtil)new TFSonetSdhHoPositionUtil(RateType.Stm1, HoType.Au4)).PositionContainer;

                ((IDbDataHopTimeslotViewItemPresenter)presenter).SetDbData(position);

                Assert.Equal("1,0", box.Text);
            }
        }

        [Fact]
        public void TheVtNumberShowsEachPositionItIsGiven()
        {
            // A read-only VT Number (a receive side coupled to its transmit side) follows the position it is given.
            System.Reflection.Assembly core = typeof(Ralsanex.Protocol.Application.Core.MainUIThreadInvoker).Assembly;
            var helper = (IViewItemPresenterDataStateManagementHelper)System.Activator.CreateInstance(
                core.GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            var blocker = (Ralsanex.Protocol.Application.FrameworkTypes.IUserInputBlocker)System.Activator.CreateInstance(
                core.GetType("Ralsanex.Protocol.Application.Core.UserInputBlocker"), new object[] { null });
            using (var box = new System.Windows.Forms.TextBox())
            {
                IViewItemPresenter presenter = new DbDataLopNumberViewItemPresenter(new Ralsanex.Protocol.Application.UI.ApplicationUIFactory().CreateTextViewItem(box),
                    helper, blocker, SonetSdhMode.Sonet);
                presenter.ConnectView();
                var position = new DbData<ITFSonetSdhLoPositionContainer> { State = DataState.Readonly };
                position.Value = ((ITFSonetSdhLoPositionUtil)new TFSonetSdhLoPositionUtil(HoType.Sts1, LoType.Vt15)).PositionContainer;
                ((IDbDataLopNumberViewItemPresenter)presenter).SetDbData(position);

                ITFSonetSdhLoPositionUtil vt15 = new TFSonetSdhLoPositionUtil(HoType.Sts1, LoType.Vt15);
                vt15.LValue = 3;
                vt15.MValue = 2;
                position.Value = vt15.PositionContainer;
                ((IDbDataLopNumberViewItemPresenter)presenter).SetDbData(position);

                Assert.Equal("3, 2", box.Text);
            }
        }

        [Fact]
        public void TheStsNumberKeypadKeepsTheFieldWhoseTypedValueItShortens()
        {
            // "05" typed in the sequential field of an OC-12 STS-1 reads back "5.2.2": the range shown stays the
            // sequential one (1 to 12), not the STS-3 one of the next field (1 to 4).
            var settings = new StsNumberTextInputSettings { SonetSdhHoPositionUtil = new TFSonetSdhHoPositionUtil(RateType.Oc12, HoType.Sts1) };
            var maskTree = new Ralsanex.Selnerix.Windows.Controls.MaskTree { MaskString = settings.MaskString };
            using (var form = new StsNumberTextInputForm())
            {
                new StsNumberEditionControlPresenter(maskTree, form.StsNumberEditionControl, form.RangeInputInformationControl, settings);
                var press = typeof(Ralsanex.Kernos.UI.Framework.TextInput.EditionControl).GetMethod("OnEditionControlNormalKeyPress",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                press.Invoke(form.StsNumberEditionControl, new object[] { '0', 0, 1 });
                press.Invoke(form.StsNumberEditionControl, new object[] { '5', 1, 0 });

                Assert.Equal("5.2.2", maskTree.GetString());
                Assert.Equal("12", form.RangeInputInformationControl.Controls.Find("m_lblMaximumValue", true)[0].Text);
            }
        }

        [Fact]
        public void EachS1MessageHasItsOwnText()
        {
            // The S1 list is chosen by its text: two codes of one text ("Reserved") select back the first.
            foreach (var mode in new[] { SonetSdhMode.Sonet, SonetSdhMode.Sdh })
            {
                Assert.Equal(16, new ValidListReferenceSyncStatusMessage(mode).ReferenceList.Select(entry => entry.Value).Distinct().Count());
            }
        }

        [Fact]
        public void ScenarioContentTakesTheSetupInTheStatesTheSetupControllerGivesIt()
        {
            // 125's setup controller leaves rate and positions in Configuration, the Ho it derives from
            // the mapping in Readonly and an unused Lo in Unavailable; the layout needs rate, Ho and
            // position from that setup (its zoom-in title prints the Ho position).
            var setup = new DbSonetSdhSetup();
            setup.Rate.Value = RateType.Oc3;
            setup.Rate.State = DataState.Editable;
            setup.Ho.Value = HoType.Sts1;
            setup.Ho.State = DataState.Readonly;
            setup.HoPosition.Value = ((ITFSonetSdhHoPositionUtil)new TFSonetSdhHoPositionUtil(RateType.Oc3, HoType.Sts1)).PositionContainer;
            setup.HoPosition.State = DataState.Editable;
            setup.Lo.State = DataState.Unavailable;
            var content = new SonetSdhFeatureAdaptiveContentContainer();

            Assert.True(SonetSdhFeatureAdaptiveContentHelper.OnSonetSdhSetupChanged(setup, content, false));
            Assert.Equal(SonetSdhMode.Sonet, content.SonetSdhMode);
            Assert.Equal(RateType.Oc3, content.RateType);
            Assert.Equal(HoType.Sts1, content.HoType);
            Assert.Same(setup.HoPosition.Value, content.HoPosition);
            Assert.Equal(LoType.None, content.LoType);
        }

        [Fact]
        public void ReceivedTraceIsMarkedWithItsFormat()
        {
            var translator = new SonetSdhT50ReceivedTraceLabelValueTranslator { Padding = T50Padding.Space };

            // A 16-byte trace carries a CRC-7 and is shown with a leading tag, padded to its 15 characters.
            translator.TraceFormat = TraceFormat._16Bytes;
            Assert.Equal("<crc7>ABC" + new string(' ', 12), translator.ValueToString(translator.StringToValue("ABC")));

            // A 64-byte trace ends in CR LF and is shown with a trailing tag, padded to its 62 characters.
            translator.TraceFormat = TraceFormat._64Bytes;
            Assert.Equal("ABC" + new string(' ', 59) + "<cr><lf>", translator.ValueToString(translator.StringToValue("ABC")));
        }

        [Fact]
        public void TheSonetSdhLayoutOrganizerServesItsPagesLayoutParams()
        {
            // As the Performance tab's layer buttons and the Functions tab's APS and OH pages ask the scenario's
            // container for their layout params.
            using (var container = new Castle.Windsor.WindsorContainer())
            {
                container.Register(Ralsanex.Protocol.Application.Core.ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetSdhLayoutOrganizer>());

                Assert.True(container.Kernel.HasComponent(typeof(ISectionRsPerformanceMonitoringLayerButtonLayoutParam)));
                Assert.True(container.Kernel.HasComponent(typeof(ILopPerformanceMonitoringLayerButtonLayoutParam)));
                Assert.True(container.Kernel.HasComponent(typeof(IPointerAdjustLayoutParam)));
                Assert.True(container.Kernel.HasComponent(typeof(IApsViewLayoutParam)));
                Assert.True(container.Kernel.HasComponent(typeof(IOhSonetSdhPageLayoutParam)));
            }
        }
    
        private sealed class TxLayout : ITraceLabelTxLayoutParam
        {
            public SonetSdhMode SonetSdhModeTx { get { return SonetSdhMode.Sdh; } }
            public LoType LoTypeTx { get { return LoType.Tu3; } }
        }

        [Fact]
        public void ATu3StructuresTracesAndLabelsSetupSectionTakesItsPathInjectionsAndSynchronizes()
        {
            // The report waits for each section to take every model it orders. A TU-3 low-order path is transmitted
            // by the same path injection objects as the high-order path (125's TAFgTu3Tx), not the VT/TU ones.
            var models = new ConnectorsTests.Recorder();
            foreach (string id in new[] { "TcmConfigurationTxID", "SonetSdhSetupTxID", "RsInjectionTxID", "HopInjectionTxID", "HopOhInjectionTxID",
                                          "LopInjectionTxID", "LopOhInjectionTxID" })
                models.Answers["get_" + id] = ConnectorsTests.Id(id);
            var items = new ConnectorsTests.Recorder();
            items.Answers["CreateDbDataT50ValueTextViewItemPresenter"] = ConnectorsTests.Recorder.For<IDbDataT50ValueTextViewItemPresenter>(new ConnectorsTests.Recorder());
            items.Answers["CreateDbDataValueTextViewItemPresenter"] = ConnectorsTests.Recorder.For<IDbDataValueTextViewItemPresenter>(new ConnectorsTests.Recorder());
            var distribution = new ConnectorsTests.Distribution();
            Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new TracesLabelsSetupReportSectionPresenter(
                ConnectorsTests.Recorder.For<ITracesLabelsSetupReportSectionView>(new ConnectorsTests.Recorder()),
                ConnectorsTests.Recorder.For<ITracesLabelsSetupReportSectionModelProvider>(models),
                distribution, ConnectorsTests.Recorder.For<IViewItemPresenterFactory>(items), new TxLayout());
            bool synchronized = false;
            presenter.ViewSynchronizedWithModelsEvent += (sender, args) => synchronized = true;
            presenter.ConnectView();
            presenter.ConnectModels();

            var setup = new DbSonetSdhSetup();
            setup.Lo.Value = LoType.Tu3;
            distribution.Deliver(ConnectorsTests.Id("SonetSdhSetupTxID"), setup);
            var injection = new DbBasePathInjection();
            injection.TraceMessages[TraceFormat._16Bytes] = new DbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50>();
            distribution.Deliver(ConnectorsTests.Id("LopInjectionTxID"), injection);
            distribution.Deliver(ConnectorsTests.Id("LopOhInjectionTxID"), new DbBasePathOhInjection());
            ((Ralsanex.Protocol.Application.ModelServices.IModelDistributionNotificationListener)presenter).OnAllModelsDeliveredOnce();

            Assert.True(synchronized);
        }
    

        [Fact]
        public void TheTracesAndLabelsReportSectionsFollowATcmChangeAfterTheirFirstLayout()
        {
            // TCM turned on after a section was first laid out shows its TCM rows in the report.
            var models = new ConnectorsTests.Recorder();
            foreach (string id in new[] { "TcmConfigurationTxID", "SonetSdhSetupTxID", "RsInjectionTxID", "HopInjectionTxID", "HopOhInjectionTxID",
                                          "LopInjectionTxID", "LopOhInjectionTxID" })
                models.Answers["get_" + id] = ConnectorsTests.Id(id);
            var items = new ConnectorsTests.Recorder();
            items.Answers["CreateDbDataT50ValueTextViewItemPresenter"] = ConnectorsTests.Recorder.For<IDbDataT50ValueTextViewItemPresenter>(new ConnectorsTests.Recorder());
            items.Answers["CreateDbDataValueTextViewItemPresenter"] = ConnectorsTests.Recorder.For<IDbDataValueTextViewItemPresenter>(new ConnectorsTests.Recorder());
            var view = new ConnectorsTests.Recorder();
            var distribution = new ConnectorsTests.Distribution();
            Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new TracesLabelsSetupReportSectionPresenter(
                ConnectorsTests.Recorder.For<ITracesLabelsSetupReportSectionView>(view), ConnectorsTests.Recorder.For<ITracesLabelsSetupReportSectionModelProvider>(models),
                distribution, ConnectorsTests.Recorder.For<IViewItemPresenterFactory>(items), new TxLayout());
            presenter.ConnectView();
            presenter.ConnectModels();

            distribution.Deliver(ConnectorsTests.Id("SonetSdhSetupTxID"), new DbSonetSdhSetup());
            var tcm = new DbTcmConfigurationCoupled();
            distribution.Deliver(ConnectorsTests.Id("TcmConfigurationTxID"), tcm);
            tcm.TcmEnable.Value = true;
            distribution.Deliver(ConnectorsTests.Id("TcmConfigurationTxID"), tcm);

            Assert.Equal(new object[] { false, true }, view.Calls.Where(c => c.Method.Name == "UpdateView").Select(c => c.Arguments[1]));

            foreach (string id in new[] { "SonetSdhSetupRxID", "RsStatisticRxID", "HopStatisticRxID", "HopTcmConfigurationRxID", "RsInjectionRxID", "HopInjectionRxID" })
                models.Answers["get_" + id] = ConnectorsTests.Id(id);
            var resultView = new ConnectorsTests.Recorder();
            distribution = new ConnectorsTests.Distribution();
            presenter = new TracesLabelsResultReportSectionPresenter(ConnectorsTests.Recorder.For<ITracesLabelsResultReportSectionView>(resultView),
                ConnectorsTests.Recorder.For<ITracesLabelsResultReportSectionModelProvider>(models), distribution, ConnectorsTests.Recorder.For<IViewItemPresenterFactory>(items),
                ConnectorsTests.Recorder.For<ITraceLabelTxRxLayoutParam>(new ConnectorsTests.Recorder()));
            presenter.ConnectView();
            presenter.ConnectModels();

            distribution.Deliver(ConnectorsTests.Id("SonetSdhSetupRxID"), new DbSonetSdhSetup());
            tcm.TcmEnable.Value = false;
            distribution.Deliver(ConnectorsTests.Id("HopTcmConfigurationRxID"), tcm);
            tcm.TcmEnable.Value = true;
            distribution.Deliver(ConnectorsTests.Id("HopTcmConfigurationRxID"), tcm);

            Assert.Equal(new object[] { false, true }, resultView.Calls.Where(c => c.Method.Name == "UpdateView").Select(c => c.Arguments[1]));
        }

        private sealed class RsInjectionProvider : IDbGlobalRsInjectionDependenciesModelProvider
        {
            public IModelID GlobalInjectionID { get { return ConnectorsTests.Id("GlobalInjection"); } }
            public IDbGlobalInjectionProcessor GlobalInjectionOperation { get; set; }
            public IModelID RsInjectionID { get { return ConnectorsTests.Id("RsInjection"); } }
            public IDbRsInjectionCtrl RsInjectionOperation { get; set; }
            public IModelID SonetSdhSetupTxID { get { return ConnectorsTests.Id("SonetSdhSetupTx"); } }
        }

        [Fact]
        public void TheSectionLayerOffersEachInjectionModeOnceAndInjectsInEach()
        {
            var global = new ConnectorsTests.Recorder();
            var injection = new ConnectorsTests.Recorder();
            var distribution = new ConnectorsTests.Distribution();
            var processor = new DbGlobalRsInjectionProcessor(distribution);
            processor.ConnectModels(new RsInjectionProvider
            {
                GlobalInjectionOperation = ConnectorsTests.Recorder.For<IDbGlobalInjectionProcessor>(global),
                RsInjectionOperation = ConnectorsTests.Recorder.For<IDbRsInjectionCtrl>(injection)
            });
            var setup = new DbSonetSdhSetup { State = ObjectState.Editable };
            setup.Rate.Value = RateType.Oc3;
            setup.Rate.State = DataState.Editable;
            distribution.Deliver(ConnectorsTests.Id("SonetSdhSetupTx"), setup);

            // Alarms at a rate; errors manual (single), at a rate or continuous, as the global injection's mode list shows them.
            var registration = global.Calls.Single(c => c.Method.Name == "RegisterInjectionLayer");
            Assert.Equal(new List<GlobalInjectionMode> { GlobalInjectionMode.Rate }, (List<GlobalInjectionMode>)registration.Arguments[4]);
            var errorModes = (List<GlobalInjectionMode>)registration.Arguments[5];
            Assert.Equal(new List<GlobalInjectionMode> { GlobalInjectionMode.Manual, GlobalInjectionMode.Rate, GlobalInjectionMode.Continuous }, errorModes);
            Assert.Equal(new List<GlobalInjectionType> { GlobalInjectionType.Alarm, GlobalInjectionType.Error }, (List<GlobalInjectionType>)registration.Arguments[6]);

            foreach (GlobalInjectionMode mode in errorModes)
                processor.StartInjection(GlobalInjectionType.Error, mode);
            Assert.Equal(1, injection.Calls.Count(c => c.Method.Name == "SendManualError"));
            Assert.Equal(new object[] { false, true }, injection.ValuesSet("AutomatedErrorContinuousModeStatus"));
            Assert.Equal(new object[] { true, true }, injection.ValuesSet("AutomatedErrorGenerationStatus"));
        }

        private sealed class HopInjectionProvider : IDbGlobalHopInjectionDependenciesModelProvider
        {
            public IModelID GlobalInjectionID { get { return ConnectorsTests.Id("GlobalInjection"); } }
            public IDbGlobalInjectionProcessor GlobalInjectionOperation { get; set; }
            public IModelID HopInjectionID { get { return ConnectorsTests.Id("HopInjection"); } }
            public IDbBasePathInjectionCtrl HopInjectionOperation { get; set; }
            public IModelID SonetSdhSetupTxID { get { return ConnectorsTests.Id("SonetSdhSetupTx"); } }
        }

        [Fact]
        public void TheStsPathLayerIsOfferedFromTheSetupInTheStateTheRunningTestGivesIt()
        {
            // While the test runs, 024's state operation gives the setup's data (125's rate among them) its started state.
            var global = new ConnectorsTests.Recorder();
            var distribution = new ConnectorsTests.Distribution();
            new DbGlobalHopInjectionProcessor(distribution).ConnectModels(new HopInjectionProvider
            {
                GlobalInjectionOperation = ConnectorsTests.Recorder.For<IDbGlobalInjectionProcessor>(global),
                HopInjectionOperation = ConnectorsTests.Recorder.For<IDbBasePathInjectionCtrl>(new ConnectorsTests.Recorder())
            });
            var setup = new DbSonetSdhSetup { State = ObjectState.Readonly };
            setup.Rate.Value = RateType.Oc3;
            Ralsanex.Protocol.Instrument.Framework.Database.IStateOperation running = new Ralsanex.Protocol.Instrument.Framework.Database.StateOperation(
                new List<Ralsanex.Protocol.Instrument.Database.ICtrlDataState> { new Ralsanex.Protocol.Instrument.Database.CtrlData<RateType>(setup.Rate) },
                new Ralsanex.Protocol.Instrument.Framework.Database.AlwaysSupportedEvaluator());
            running.SetStartState();
            distribution.Deliver(ConnectorsTests.Id("SonetSdhSetupTx"), setup);

            Assert.Single(global.Calls, c => c.Method.Name == "RegisterInjectionLayer");
        }

        /// <summary>Creates each item presenter the view asks for, recording the calls made on them.</summary>
        private sealed class ItemPresenters : Castle.DynamicProxy.IInterceptor
        {
            public readonly List<Castle.DynamicProxy.IInvocation> Created = new List<Castle.DynamicProxy.IInvocation>();
            public readonly ConnectorsTests.Recorder Items = new ConnectorsTests.Recorder();

            public void Intercept(Castle.DynamicProxy.IInvocation invocation)
            {
                Created.Add(invocation);
                invocation.ReturnValue = new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget(invocation.Method.ReturnType, Items);
            }
        }

        [Fact]
        public void TheApsTransmitHalfShowsTheInjectionInTheStateItsOfferedSettingsGiveAndSendsFromIt()
        {
            // The instrument gives the MS overhead injection the state of its elements (settings it offers: Editable);
            // the transmit half shows it, and a changed request goes out with the channel it shows.
            var models = new ConnectorsTests.Recorder();
            var operation = new ConnectorsTests.Recorder();
            models.Answers["get_MsOhInjectionID"] = ConnectorsTests.Id("MsOhInjection");
            models.Answers["get_MsOhInjectionOperation"] = ConnectorsTests.Recorder.For<IDbMsOhInjectionCtrl>(operation);
            var view = new ConnectorsTests.Recorder();
            var items = new ItemPresenters();
            var distribution = new ConnectorsTests.Distribution();
            Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new ApsViewTxPresenter(
                ConnectorsTests.Recorder.For<IApsViewTx>(view), ConnectorsTests.Recorder.For<IApsViewTxModelProvider>(models),
                ConnectorsTests.Recorder.For<IApsViewTxLayoutParam>(new ConnectorsTests.Recorder()), distribution,
                (IViewItemPresenterFactory)new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget(typeof(IViewItemPresenterFactory), items));
            presenter.ConnectView();
            presenter.ConnectModels();

            var injection = new DbMsOhInjection();
            injection.ApsSwitchingMode.State = injection.ApsLinearChannelId.State = injection.ApsLinearRequest.State = DataState.Editable;
            injection.State = ObjectState.Editable;
            injection.ApsLinearChannelId.Value = ApsLinearChannelId.NETwo;
            distribution.Deliver(ConnectorsTests.Id("MsOhInjection"), injection);

            Assert.Equal(new object[] { ApsSwitchingMode.Linear }, view.ValuesSet("Mode"));
            Assert.Contains(items.Items.Calls, c => c.Method.Name == "SetDbData" && c.Arguments[0] == injection.ApsLinearChannelId);
            var request = items.Created.Single(c => c.GenericArguments[0] == typeof(ApsLinearRequest)).Arguments[2];
            ((PresenterOpHandler<ApsLinearRequest>)request)(ApsLinearRequest.ManualSwitchChannel);
            var sent = operation.Calls.Single(c => c.Method.Name == "SetLinearAps").Arguments;
            Assert.Equal(new object[] { ApsLinearRequest.ManualSwitchChannel, ApsLinearChannelId.NETwo }, sent.Take(2));
        }

        [Fact]
        public void TheSequencePanelWarnsOfThePortFrequencyOffsetOnlyWhileItKeepsTheSequenceFromRunning()
        {
            // Functions > Pointer Adjustment > Sequence: a sequence that runs (its generation editable) shows no warning;
            // the instrument holds the generation unavailable while the port's frequency offset is on.
            var models = new ConnectorsTests.Recorder();
            models.Answers["get_PtrInjectionHoId"] = ConnectorsTests.Id("PtrAdjInjection");
            models.Answers["get_PtrStatisticHoId"] = ConnectorsTests.Id("PtrAdjStatisticTx");
            var view = new ConnectorsTests.Recorder();
            var distribution = new ConnectorsTests.Distribution();
            Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new PointerAdjustControlTxSequenceGraphPresenter(
                ConnectorsTests.Recorder.For<IPointerAdjustControlTxSequenceGraphView>(view), ConnectorsTests.Recorder.For<IPointerAdjustControlTxSequenceGraphModelProvider>(models),
                distribution, (IViewItemPresenterFactory)new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget(typeof(IViewItemPresenterFactory), new ItemPresenters()),
                PointerAdjustControlOrderPathPresenterMode.Ho, ConnectorsTests.Recorder.For<IPointerAdjustLayoutParam>(new ConnectorsTests.Recorder()));
            presenter.ConnectView();
            presenter.ConnectModels();

            var injection = new DbPtrInjection();
            injection.PtrSequenceGenerationStatus.Value = true;
            injection.PtrSequenceGenerationStatus.State = DataState.Editable;
            distribution.Deliver(ConnectorsTests.Id("PtrAdjInjection"), injection);
            injection.PtrSequenceGenerationStatus.State = DataState.Unavailable;
            distribution.Deliver(ConnectorsTests.Id("PtrAdjInjection"), injection);
            Assert.Equal(new object[] { false, true }, view.ValuesSet("IsPortFrequencyOffsetActive"));
        }

        [Fact]
        public void TheHighOrderPathAlarmRowsShowTheirWholeNameInTheColumnTheBoxGivesThem()
        {
            // A name wider than its column wraps and only its first words show ("Sonet Hop" for every row).
            using (var control = new HopAlarmsCondensedAppControl { SonetSdhMode = SonetSdhMode.Sonet })
            using (var bitmap = new System.Drawing.Bitmap(1, 1))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                var list = control.Controls.OfType<Ralsanex.Kernos.Windows.Controls.XAlarmListView>().Single();
                var items = list.Items.Cast<Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem>().ToList();
                Assert.Equal(11, items.Count);
                Assert.All(items, item => Assert.True(graphics.MeasureString(item.Text, list.Font).Width <= list.Columns[0].Width, item.Text));
            }
        }

        [Fact]
        public void ThePathDefectRowTakesItsPlaceAgainWhenTheBoxReturnsToSonet()
        {
            // SDH has no PDI-P row; back in SONET it sits seventh again, between PLM and RDI, not last.
            using (var control = new HopAlarmsCondensedAppControl { SonetSdhMode = SonetSdhMode.Sdh })
            {
                control.SonetSdhMode = SonetSdhMode.Sonet;

                var list = control.Controls.OfType<Ralsanex.Kernos.Windows.Controls.XAlarmListView>().Single();
                Assert.Equal(LanguageResources.SonetHopAlarmPdi, list.Items.Cast<Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem>().ElementAt(6).Text);
            }
        }

        /// <summary>The report services a report layout organizer is handed: section builders named by their view ID, one
        /// registered workspace (the alarms) with no section yet, and the sections added to it with their view info.</summary>
        private sealed class ReportServices : Castle.DynamicProxy.IInterceptor
        {
            public readonly Ralsanex.Kernos.UI.Framework.ViewID Alarms = new Ralsanex.Kernos.UI.Framework.ViewID(typeof(object), 1);
            public readonly List<Ralsanex.Protocol.Application.Report.IReportSectionViewInfo> Added = new List<Ralsanex.Protocol.Application.Report.IReportSectionViewInfo>();

            public void Intercept(Castle.DynamicProxy.IInvocation invocation)
            {
                switch (invocation.Method.Name)
                {
                    case "get_ReportBuildingServices":
                        invocation.ReturnValue = new ApplicationReportBuildingServices((Ralsanex.Protocol.Application.Report.IReportWorkspaceBuilderFactory)
                            new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget(typeof(Ralsanex.Protocol.Application.Report.IReportWorkspaceBuilderFactory), this));
                        return;
                    case "GetRegisteredWorkspaces": invocation.ReturnValue = new List<Ralsanex.Kernos.UI.Framework.ViewID> { Alarms }; return;
                    case "GetWorkspaceRegisteredChildren": invocation.ReturnValue = new List<Ralsanex.Kernos.UI.Framework.ViewID>(); return;
                    case "Add": Added.Add((Ralsanex.Protocol.Application.Report.IReportSectionViewInfo)invocation.Arguments[1]); return;
                    case "CreateApplicationReportSectionBuilder":
                        invocation.ReturnValue = new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget(invocation.Method.ReturnType,
                            new BuilderOf { ID = (Ralsanex.Kernos.UI.Framework.ViewID)invocation.Arguments[0], Services = this });
                        return;
                }
                if (invocation.Method.ReturnType.IsInterface)
                    invocation.ReturnValue = new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget(invocation.Method.ReturnType, this);
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = System.Activator.CreateInstance(invocation.Method.ReturnType);
            }
        }

        private sealed class BuilderOf : Castle.DynamicProxy.IInterceptor
        {
            public Ralsanex.Kernos.UI.Framework.ViewID ID;
            public ReportServices Services;

            public void Intercept(Castle.DynamicProxy.IInvocation invocation)
            {
                if (invocation.Method.Name == "get_ViewID")
                    invocation.ReturnValue = ID;
                else
                    Services.Intercept(invocation);
            }
        }

        [Fact]
        public void TheSdhReportsAlarmSectionsAreTitledWithTheirLayer()
        {
            // The report's alarm sections of the RS/MS and AU layers, and the traces/labels result section, carry the
            // caption their organiser gives them, not the title label's designer name ("m_xrlblSectionTitle").
            var services = new ReportServices();
            var organizer = new SonetSdhFeatureReportLayoutOrganizer(new Ralsanex.Protocol.Client.Framework.Types.OrganizationID(null, "SonetSdhBert"),
                (IApplicationCoreReportLayoutOrganizerServicesProvider)new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget(typeof(IApplicationCoreReportLayoutOrganizerServicesProvider), services));
            organizer.SonetSdhAndLopTypeChangeAdaptiveContent = (Ralsanex.Protocol.Client.Framework.IAdaptiveContentLayoutController)
                new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget(typeof(Ralsanex.Protocol.Client.Framework.IAdaptiveContentLayoutController), services);
            organizer.AlarmsSectionWorkspaceID = services.Alarms;
            organizer.TracesLabelsSectionWorkspaceID = services.Alarms;
            organizer.Initialize();
            organizer.DirectionConfiguration = DirectionConfiguration.BothCoupled;
            var content = new SonetSdhFeatureAdaptiveContentContainer { SonetSdhMode = SonetSdhMode.Sdh, LoType = LoType.None };

            organizer.UpdateSonetSdhLopTypeLayouts(content, content);

            Assert.Equal(new[] { "AU", "RS/MS", LanguageResources.TracesLabelsTitle }, services.Added.Select(info =>
            {
                var section = new ApplicationReportTests.CoverSection();
                section.ApplyViewInfo(info);
                var title = section.Bands.OfType<DevExpress.XtraReports.UI.GroupHeaderBand>().Single().Controls.OfType<DevExpress.XtraReports.UI.XRLabel>().Single();
                return title.Visible ? title.Text.Trim() : null;
            }).OrderBy(title => title));
        }

        [Fact]
        public void ThePointerAdjustmentPageOpensAndScrollsToTheSequencePanel()
        {
            // Functions > Pointer Adjustment builds the page, whose sequence graph reads its lock picture from its
            // resources: without them the page throws and the program closes.
            using (var page = new PointerAdjustPage())
            {
                var sequence = (System.Windows.Forms.Control)page.TxSequence;
                Assert.Contains(sequence, page.Controls.Cast<System.Windows.Forms.Control>());

                // In the program's page area, beside the side bar, the sequence panel (its Sequence button, T4, T5,
                // Periodic, Init-Cool) lies within what the page scrolls to.
                page.Size = new System.Drawing.Size(650, 429);
                page.PointerAdjustManualSequencialMode = PointerAdjustManualSequencialMode.SequencialMode;
                page.PerformLayout();
                Assert.True(page.DisplayRectangle.Contains(sequence.Bounds), sequence.Bounds + " outside " + page.DisplayRectangle);
            }
        }

        [Fact]
        public void TheSdhAlarmRowsShowTheirNamesWithinTheirColumn()
        {
            // The Alarm Error page with an STM-1 structure: the AU path box in SDH mode and the interface box.
            using (var hop = new HopAlarmsDetailedAppControl())
            using (var connector = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsCondensedAppControl())
            {
                hop.SonetSdhMode = SonetSdhMode.Sdh;
                foreach (var box in new object[] { hop, connector })
                {
                    var list = (Ralsanex.Kernos.Windows.Controls.XAlarmListView)box.GetType().GetFields(
                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .First(f => f.FieldType == typeof(Ralsanex.Kernos.Windows.Controls.XAlarmListView)).GetValue(box);
                    foreach (Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem row in list.Items)
                    {
                        int width = System.Windows.Forms.TextRenderer.MeasureText(row.Text, list.Font, System.Drawing.Size.Empty,
                            System.Windows.Forms.TextFormatFlags.NoPadding).Width;
                        Assert.True(width <= list.Columns[0].Width, row.Text + " " + width + " > " + list.Columns[0].Width);
                    }
                }
            }
        }
    }
}
