using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 040: the spare bits page shows the rows of the layers the mapping carries, read from the mapping's name; the E1
    /// alarm box's and the DS3 error box's rows show their names whole.
    /// </summary>
    public class DsnPdhClientTests
    {
        [Fact]
        public void TheDs0PopupTakesTheTransmitUpdateOutsideWanWithItsSyncTimeslotsOptionOff()
        {
            // Decoupled DS1: the transmit update threw on the option that "Apply Channel Tx to Rx" shows, fed an editable
            // state with no value, so the timeslots and idle code after it were never shown.
            var ids = new ConnectorsTests.Recorder();
            foreach (string name in new[] { "Ds1ConfigurationRxID", "Ds1ConfigurationTxID", "Ds1InjectionTxID", "Ds1InjectionRxID", "FractionalT1StatisticID", "FractionalT1E1SettingsID" })
                ids.Answers["get_" + name] = new BertSummaryTests.Id();
            var models = ConnectorsTests.Recorder.For<IDs0FractionalConfigurationModelProvider>(ids);
            var layout = new ConnectorsTests.Recorder();
            layout.Answers["get_DsnPdhMappingTx"] = DsnPdhMapping.Ds1;
            layout.Answers["get_DsnPdhMappingRx"] = DsnPdhMapping.Ds1;
            layout.Answers["get_DirectionConfiguration"] = Ralsanex.Protocol.Application.ModelServices.DirectionConfiguration.BothDecoupled;
            var distribution = new BertSummaryTests.Distribution();
            var helper = (Ralsanex.Protocol.Application.ModelServices.IViewItemPresenterDataStateManagementHelper)Activator.CreateInstance(
                typeof(Ralsanex.Protocol.Application.Core.MainUIThreadInvoker).Assembly
                .GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            var injection = new DbDs1Injection();
            injection.SyncRxTxDs0Timeslot.Value = true;
            injection.SyncRxTxDs0Timeslot.State = DataState.Editable;
            foreach (Ds0Channel channel in Enum.GetValues(typeof(Ds0Channel)))
                injection.ChannelPayloadContent[channel] = new DbDataValidList<Ds0Content>();
            using (var view = new Ds0FractionalConfigurationPopup())
            {
                ((Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewItemContainer<Ralsanex.Protocol.Application.UI.IApplicationUIFactory>)view)
                    .WrapControlsInViewItems(new Ralsanex.Protocol.Application.UI.ApplicationUIFactory());
                Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new Ds0FractionalConfigurationPresenter(
                    view, models, ConnectorsTests.Recorder.For<IFractionalConfigurationLayoutParam>(layout), distribution,
                    new Ralsanex.Protocol.Application.ModelServices.ViewItemPresenterFactory(distribution, helper),
                    ConnectorsTests.Recorder.For<Ralsanex.Kernos.UI.Framework.IHelpResolverProviderService>(new ConnectorsTests.Recorder()),
                    ConnectorsTests.Recorder.For<Ralsanex.Kernos.UI.Framework.IMainFormService>(new ConnectorsTests.Recorder()));
                presenter.ConnectView();
                presenter.ConnectModels();

                distribution.Deliver(models.Ds1InjectionTxID, injection);

                Assert.False(view.SyncTimeslotRxTx.Enabled);
                Assert.False(view.SyncTimeslotRxTx.Visible);
            }
        }

        [Fact]
        public void TheSpareBitsPageShowsTheLayersOfTheMapping()
        {
            using (var form = new Form())
            {
                var page = new SpareBitsTxPage();
                form.Controls.Add(page);
                form.Show();

                page.SetMode(DsnPdhMapping.E4E3);

                Assert.Equal(new[] { "E4", "E3" }, page.Controls.OfType<Control>()
                    .Where(c => new[] { "E4", "E3", "E2", "E1" }.Contains(c.Text) && c.Visible).Select(c => c.Text));
            }
        }

        [Fact]
        public void TheE1AlarmRowsShowTheirWholeNameInTheColumnTheBoxGivesThem()
        {
            // A name wider than its column wraps and only its first words show ("E1 Alarm" on three rows).
            using (var control = new E1AlarmsCondensedAppControl())
            using (var bitmap = new System.Drawing.Bitmap(1, 1))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                var list = control.Controls.OfType<Ralsanex.Kernos.Windows.Controls.XAlarmListView>().Single();
                var items = list.Items.Cast<Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem>().ToList();
                Assert.Equal(6, items.Count);
                Assert.All(items, item => Assert.True(graphics.MeasureString(item.Text, list.Font).Width <= list.Columns[0].Width, item.Text));
            }
        }

        [Fact]
        public void TheDs3ErrorRowsEachShowTheirOwnWholeName()
        {
            // Names made from the keys ("Ds3 Error Cp Bit") are cut to "Ds3 Error" on all four rows.
            using (var control = new DS3ErrorsDetailedAppControl())
            using (var bitmap = new System.Drawing.Bitmap(1, 1))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                var list = control.Controls.OfType<Ralsanex.Kernos.Windows.Controls.XAlarmListView>().Single();
                var names = list.Items.Cast<Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem>().Select(item => item.Text).ToList();
                Assert.Equal(4, names.Distinct().Count());
                Assert.All(names, name => Assert.True(graphics.MeasureString(name, list.Font).Width <= list.Columns[0].Width, name));
            }
        }
    

        [Fact]
        public void TheFeacPageScrollsToEveryControlOfItsSubPages()
        {
            // In the program's page area beside the side bar, the codeword's Inject button stood beyond the sub-page,
            // which cut it off, and beyond the page, which did not scroll.
            using (var form = new Form())
            {
                var page = new FeacPage { Size = new System.Drawing.Size(650, 429) };
                form.Controls.Add(page);
                form.Show();
                page.UpdateView(DsnPdhMapping.Ds3, DsnPdhMapping.Ds3);
                page.PerformLayout();

                foreach (var subPage in new[] { (Control)page.Tx, (Control)page.Rx })
                {
                    Assert.True(subPage.Right <= page.ClientSize.Width || page.HorizontalScroll.Visible, subPage.Bounds + " beyond " + page.ClientSize);
                    Assert.True(subPage.Bottom <= page.ClientSize.Height || page.VerticalScroll.Visible, subPage.Bounds + " beyond " + page.ClientSize);
                    foreach (var control in subPage.Controls.OfType<Control>().Where(c => c.Visible))
                        Assert.True(subPage.ClientRectangle.Contains(control.Bounds), control.Name + " " + control.Bounds + " outside " + subPage.ClientRectangle);
                }
            }
        }

        [Fact]
        public void TheFdlBitOrientedPageScrollsToEveryControlOfItsSubPages()
        {
            // Both Inject buttons stood beyond the transmit sub-page, which cut them off, and beyond the page, which did
            // not scroll: a click there hit the side bar's Stop.
            using (var form = new Form())
            {
                var page = new FdlBitOrientedMessagesPage { Size = new System.Drawing.Size(650, 429) };
                form.Controls.Add(page);
                form.Show();
                page.Mode = Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Both;
                page.PerformLayout();

                foreach (var subPage in new[] { (Control)page.Tx, (Control)page.Rx })
                {
                    Assert.True(subPage.Right <= page.ClientSize.Width || page.HorizontalScroll.Visible, subPage.Bounds + " beyond " + page.ClientSize);
                    foreach (var control in subPage.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).Where(c => c.Visible))
                        Assert.True(subPage.ClientRectangle.Contains(subPage.RectangleToClient(control.RectangleToScreen(control.ClientRectangle))), control.Name + " outside " + subPage.ClientRectangle);
                }
                Assert.True(((Control)page.Rx).Top >= ((Control)page.Tx).Bottom);
            }
        }

        [Fact]
        public void TheFdlPrmPagesContinuousButtonAsksForTheGenerationItsClickTurnsOn()
        {
            // Its LED did not follow the click, so each click asked to stop a generation never started.
            using (var page = new FdlPerformanceMessageTxPage())
            {
                page.WrapControlsInViewItems(new Ralsanex.Protocol.Application.UI.ApplicationUIFactory());
                var asked = new System.Collections.Generic.List<bool>();
                page.InjectContinousViewItem.Enabled = true;
                page.InjectContinousViewItem.StatusChanged += (sender, e) => asked.Add(page.InjectContinousViewItem.Status);
                var button = page.Controls.OfType<Ralsanex.Kernos.Windows.Controls.XLedButton>().Single();

                button.PerformClick();
                button.PerformClick();

                Assert.Equal(new[] { true, false }, asked);
            }
        }

        [Fact]
        public void TheFdlPrmPagesReceivedRowsAndCountsStandClearOfItsEventCountsAndReportContentButtons()
        {
            // The buttons covered the link activity's Idle and Priority rows and the G1 and G2 labels and counts.
            using (var form = new Form())
            {
                var page = new FdlPerformanceMessagePage();
                form.Controls.Add(page);
                form.Show();
                page.Mode = Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Both;
                page.SelectedRxView = FdlRxViews.EventCount;

                var buttons = page.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Ralsanex.Protocol.Application.UI.PushdownButton>())
                    .Select(b => b.RectangleToScreen(b.ClientRectangle)).ToList();
                var counts = (Control)page.EventCountView;
                Assert.Equal(2, buttons.Count);
                foreach (var control in counts.Controls.OfType<Control>().Where(c => c.Visible))
                    Assert.All(buttons, b => Assert.False(b.IntersectsWith(control.RectangleToScreen(control.ClientRectangle)), control.Text + " " + control.RectangleToScreen(control.ClientRectangle) + " under " + b));
            }
        }

        [Fact]
        public void TheFdlPrmReportContentsHeadersEachStandOverTheirBitsColumn()
        {
            // Mono's font scaling moved the headers apart while the columns stayed 28 px: G5's value stood under U2.
            using (var form = new Form())
            {
                var page = new FdlPerformanceMessageReportCountPage();
                form.Controls.Add(page);
                form.Show();
                var list = page.Controls.OfType<Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView>().Single();

                // The columns in the order the presenter fills them.
                string[] bits = { "G3", "LV", "G4", "U1", "U2", "G5", "SL", "G6", "FE", "SE", "LB", "G1", "R", "G2", "Nm", "Nl" };
                int left = list.Left;
                for (int i = 0; i < bits.Length; i++)
                {
                    Control header = page.Controls["m_lbl" + bits[i]];
                    int center = header.Left + header.Width / 2;
                    Assert.True(center >= left && center < left + list.Columns[i].Width, bits[i] + " at " + header.Bounds + ", its column from " + left);
                    left += list.Columns[i].Width;
                }
            }
        }

        [Fact]
        public void AnEmptyLoopCodeNameTheNameDialogRefusesIsNotStored()
        {
            // The name dialog stayed open on the empty name, yet the empty name was already stored in code 1's record.
            var name = new ConnectorsTests.Recorder();
            var pattern = new ConnectorsTests.Recorder();
            pattern.Answers["get_Text"] = "0011";
            var view = new ConnectorsTests.Recorder();
            for (int n = 1; n <= 10; n++)
                foreach (string field in new[] { "CodeName", "LoopUpEntry", "LoopDownEntry" })
                    view.Answers["get_" + field + n] = ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem>(field == "CodeName" && n == 1 ? name : pattern);
            var items = new ConnectorsTests.Recorder();
            items.Answers["CreateDbDataStringBinaryTextViewItemPresenter"] =
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.ModelServices.IDbDataStringTextViewItemPresenter>(new ConnectorsTests.Recorder());
            var settings = new ConnectorsTests.Recorder();
            var models = new ConnectorsTests.Recorder();
            models.Answers["get_DsnPdhPersistentSettingsOperation"] = ConnectorsTests.Recorder.For<IDbDsnPdhPersistentSettingsCtrl>(settings);
            Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new Ds1LoopCodeConfigPresenter(
                ConnectorsTests.Recorder.For<IDs1LoopCodeConfigPageView>(view), ConnectorsTests.Recorder.For<IDs1LoopbackModelProvider>(models),
                new ConnectorsTests.Distribution(), ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.ModelServices.IViewItemPresenterFactory>(items));
            presenter.ConnectView();

            // What the name dialog's OK runs on the cleared field.
            var dialog = name.Calls.Single(c => c.Method.Name == "SetInputManager").Arguments[0];
            var validate = (Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationMethod)typeof(Ralsanex.Selnerix.UI.Framework.TextInput.TextInputManager)
                .GetProperty("TextInputValidationMethod", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
            var args = new Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs("");
            validate(dialog, args);

            Assert.False(args.IsValid);
            Assert.DoesNotContain(settings.Calls, c => c.Method.Name == "SetUserLoopcode");
        }
    }

    /// <summary>040's E0 (fractional) page on the demo instrument (the 8100G3 stand-in, DSn/PDH BERT at E1, coupled).</summary>
    [Collection("DemoOptionStores")]
    public class E0FractionalOnTheInstrumentTests
    {
        [Fact]
        public void MatchingChannelsReadMatched_AndApplyChannelTxToRxMakesRxFollowTx()
        {
            TFSonetSdhOnTheInstrumentTests.WithTemplate<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTDsnPdhBertSetupCtrl>(
                Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID,
                template =>
                {
                    var candidate = template.GetCandidateTestTyped<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTDsnPdhBertSetupCtrl>();
                    candidate.Main.Tx.Interface.Setup.InterfaceSelection = Ralsanex.Protocol.Instrument.TFConnectorTypes.InterfaceType.E1;
                    candidate.Main.Tx.DsnPdh.Setup.Mapping = DsnPdhMapping.E1;
                    template.ApplyCandidateTest(candidate);
                    return template.Main.Rx.DsnPdh.E1.FractionalE1StatisticID;
                }, (template, portal, delivered) =>
            {
                // The page's "Channel Mismatch" and Close's question read the statistic's equality.
                Func<bool> matched = () => ((IDbFractionalT1E1Statistic)delivered()).NumberOfTimeslotsAreEqual.Value;
                var tx = template.Main.Tx.DsnPdh.E1.InjectionOperation;
                var rx = template.Main.Rx.DsnPdh.E1.InjectionOperation;
                tx.SetChannelPayloadContent(E0Channel.Channel2, E0Content.Pattern);
                InstrumentFrameworkTests.WaitFor(() => !matched());
                rx.SetChannelPayloadContent(E0Channel.Channel2, E0Content.Pattern);
                InstrumentFrameworkTests.WaitFor(matched);

                // "Apply Channel Tx to Rx" ticked: the receive channels follow the transmit ones.
                var receiver = new InstrumentFrameworkTests.Receiver();
                var ids = new List<IDbObjectID> { template.Main.Rx.DsnPdh.E1.InjectionID };
                var account = portal.ObjectShipmentManager.OpenAccount(
                    Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery.ObjectShipmentConfiguration.InstantDelivery, receiver);
                portal.ObjectShipmentManager.AddObjectsToShipment(account, ids);
                tx.SyncRxTxE0Timeslot = true;
                tx.SetChannelPayloadContent(E0Channel.Channel3, E0Content.Pattern);
                InstrumentFrameworkTests.WaitFor(() => receiver.Get<IDbE1InjectionRx>(ids[0]) != null
                    && receiver.Get<IDbE1InjectionRx>(ids[0]).ChannelPayloadContent[E0Channel.Channel3].Value == E0Content.Pattern);
                portal.ObjectShipmentManager.RemoveObjectsFromShipment(account, ids);
                portal.ObjectShipmentManager.CloseAccount(account);
            });
        }

        [Fact]
        public void AChannelSavedWithTheTestIsLoadedBackEditable()
        {
            // A restart loads the test saved (without states): its channels came back unsupported, greyed on the E0 page.
            TFSonetSdhOnTheInstrumentTests.WithTemplate<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTDsnPdhBertSetupCtrl>(
                Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID,
                template =>
                {
                    var candidate = template.GetCandidateTestTyped<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTDsnPdhBertSetupCtrl>();
                    candidate.Main.Tx.Interface.Setup.InterfaceSelection = Ralsanex.Protocol.Instrument.TFConnectorTypes.InterfaceType.E1;
                    candidate.Main.Tx.DsnPdh.Setup.Mapping = DsnPdhMapping.E1;
                    template.ApplyCandidateTest(candidate);
                    return template.Main.Tx.DsnPdh.E1.InjectionID;
                }, (template, portal, delivered) =>
            {
                Func<IDbDataValidList<E0Content>> channel = () => ((IDbE1Injection)delivered()).ChannelPayloadContent[E0Channel.Channel2];
                var tx = template.Main.Tx.DsnPdh.E1.InjectionOperation;
                var operation = portal.TestCaseHandler.TestOperationCtrl;
                tx.SetChannelPayloadContent(E0Channel.Channel2, E0Content.Pattern);
                InstrumentFrameworkTests.WaitFor(() => channel().Value == E0Content.Pattern);
                byte[] saved = operation.SaveTest();
                tx.SetChannelPayloadContent(E0Channel.Channel2, E0Content.Idle);
                InstrumentFrameworkTests.WaitFor(() => channel().Value == E0Content.Idle);

                operation.LoadTest(saved);

                InstrumentFrameworkTests.WaitFor(() => channel().Value == E0Content.Pattern);
                Assert.Equal(DataState.Editable, channel().State);
            });
        }
    }
}
