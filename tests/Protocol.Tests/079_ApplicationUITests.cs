using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.UI;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The application's shared UI (079) on the Kernos host: the side bar's start/stop button that
    /// starts and stops a test, the error injection deck that sizes itself to the injection strip it
    /// shows, and the combo button whose selection follows its items.
    /// </summary>
    public class ApplicationUITests
    {
        public sealed class StripPage : Page
        {
            public override void OnCreateView(ViewID ID, object tag)
            {
                base.OnCreateView(ID, tag);
                Size = ID == new ViewID(typeof(Wide), 1) ? new Size(300, 40) : new Size(200, 50);
            }
        }

        public sealed class Narrow { }

        public sealed class Wide { }

        [Fact]
        public void StartStopButtonReportsStartThenStopAsTheTestRuns()
        {
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ZoneWorkspaceBuilder primary = new ZoneWorkspaceBuilder(new ViewID(typeof(ZoneWorkspace), 1), false, new FixedSizeFreeFormZoneLayout());
            using (MainForm form = new MainForm(workContext, primary))
            {
                SideBarItemStartStop item = new SideBarItemStartStop(new SharedUILayoutServicesProvider(workContext, form, null));
                ((ISharedUIItem<StartStopButtonSideBarItemConfiguration>)item).ApplyConfiguration(new StartStopButtonSideBarItemConfiguration
                {
                    ButtonSize = StartButtonSize.Large, ButtonStyle = StartButtonStyle.TwoState,
                    ButtonTransitionMode = StartButtonTransitionMode.ManualTansition, TopPosition = 10, Height = 60
                });
                ((ISharedUIItem)item).Initialize();
                List<string> presses = new List<string>();
                // As the start/stop presenter does, the state follows the test once it has started or stopped.
                item.StartPressed += delegate { presses.Add("start"); item.State = StartButtonState.Stop; };
                item.StopPressed += delegate { presses.Add("stop"); item.State = StartButtonState.Start; };
                form.Show();

                Button button = (Button)workContext.Services.GetService<IStartButtonService>();
                Assert.Equal("Start", button.Text);
                button.PerformClick();
                Assert.Equal("Stop", button.Text);
                button.PerformClick();
                Assert.Equal(new[] { "start", "stop" }, presses.ToArray());

                ((ISharedUIItem)item).UnInitialize();
                Assert.False(workContext.Services.IsRegistered<IStartButtonService>());
            }
        }

        [Fact]
        public void StartStopButtonKeepsItsHandlersWhenAnotherDirectorsLayoutReshapesIt()
        {
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ZoneWorkspaceBuilder primary = new ZoneWorkspaceBuilder(new ViewID(typeof(ZoneWorkspace), 1), false, new FixedSizeFreeFormZoneLayout());
            using (MainForm form = new MainForm(workContext, primary))
            {
                SideBarItemStartStop item = new SideBarItemStartStop(new SharedUILayoutServicesProvider(workContext, form, null));
                ISharedUIItem<StartStopButtonSideBarItemConfiguration> configured = item;
                // The telecom director's side bar (095), then the datacom director's (112) on the same item, as a switch does.
                configured.ApplyConfiguration(new StartStopButtonSideBarItemConfiguration
                {
                    ButtonSize = StartButtonSize.Small, ButtonStyle = StartButtonStyle.Thin,
                    ButtonTransitionMode = StartButtonTransitionMode.ManualTansition, TopPosition = 81, Height = 75
                });
                ((ISharedUIItem)item).Initialize();
                int starts = 0;
                item.StartPressed += delegate { starts++; };
                configured.ApplyConfiguration(new StartStopButtonSideBarItemConfiguration
                {
                    ButtonSize = StartButtonSize.Small, ButtonStyle = StartButtonStyle.TwoState,
                    ButtonTransitionMode = StartButtonTransitionMode.AutoTransition, TopPosition = 81, Height = 75,
                    StopButtonBackColor = Color.FromArgb(1, 1, 1)
                });
                form.Show();

                Button button = (Button)workContext.Services.GetService<IStartButtonService>();
                button.PerformClick();
                Assert.Equal(1, starts);
                Assert.Equal(Color.FromArgb(1, 1, 1).ToArgb(), button.BackColor.ToArgb());
            }
        }

        [Fact]
        public void TheStartButtonLeavesTheToolBarsFirstRowUncovered()
        {
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ZoneWorkspaceBuilder primary = new ZoneWorkspaceBuilder(new ViewID(typeof(ZoneWorkspace), 1), false, new FixedSizeFreeFormZoneLayout());
            using (MainForm form = new MainForm(workContext, primary))
            {
                // The default layout's (095) start button; its tool bar starts at 124.
                SideBarItemStartStop item = new SideBarItemStartStop(new SharedUILayoutServicesProvider(workContext, form, null));
                ((ISharedUIItem<StartStopButtonSideBarItemConfiguration>)item).ApplyConfiguration(new StartStopButtonSideBarItemConfiguration
                {
                    ButtonSize = StartButtonSize.Small, ButtonStyle = StartButtonStyle.Thin,
                    ButtonTransitionMode = StartButtonTransitionMode.ManualTansition, TopPosition = 81, Height = 75
                });
                ((ISharedUIItem)item).Initialize();
                Assert.True(((Button)workContext.Services.GetService<IStartButtonService>()).Bottom <= 124);
            }
        }

        [Fact]
        public void ToolBarPlacesItsItemsInTheCellsOfItsConfiguration()
        {
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ZoneWorkspaceBuilder primary = new ZoneWorkspaceBuilder(new ViewID(typeof(ZoneWorkspace), 1), false, new FixedSizeFreeFormZoneLayout());
            using (MainForm form = new MainForm(workContext, primary))
            {
                ToolBarSharedUIItem item = new ToolBarSharedUIItem(new SharedUILayoutServicesProvider(workContext, form, null));
                ((ISharedUIItem<ToolBarSharedUIItemConfiguration>)item).ApplyConfiguration(new ToolBarSharedUIItemConfiguration
                {
                    RowCount = 3, ColumnCount = 3, TopPosition = 124, Height = 155, GridCellSize = new Size(40, 64)
                });
                ((ISharedUIItem)item).Initialize();
                // The default layout's Inject button: row 1, column 2.
                form.Add("Inject", "Inject", new GridPosition(1, 2), null, null);

                Control toolBar = form.Controls.Find("m_toolBar", true)[0];
                Rectangle bounds = toolBar.Controls[0].Bounds;
                Assert.Equal(new Size(40, 64), bounds.Size);
                Assert.Equal(64, bounds.Top);
                Assert.True(bounds.Right <= toolBar.Width);
            }
        }

        [Fact]
        public void AToolBarItemWithAnImageShowsItsBorderColour()
        {
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ZoneWorkspaceBuilder primary = new ZoneWorkspaceBuilder(new ViewID(typeof(ZoneWorkspace), 1), false, new FixedSizeFreeFormZoneLayout());
            using (MainForm form = new MainForm(workContext, primary))
            using (Bitmap icon = new Bitmap(24, 24))
            {
                // As the Lasers presenter marks the laser on: a red border on its iconed button.
                ToolBarItemID id = form.Add("Lasers", "Lasers", new GridPosition(1, 0), icon, null);
                IActionExecutingToolBarItem item = form.GetItem(id);
                item.ButtonBorderColor = Color.Red;
                Control button = (Control)item;
                button.Size = new Size(40, 64);
                using (Bitmap shot = new Bitmap(40, 64))
                {
                    button.DrawToBitmap(shot, new Rectangle(0, 0, 40, 64));
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(0, 32).ToArgb());
                }
            }
        }

        [Fact]
        public void ErrorInjectionDeckShowsOneStripAtATimeAndTakesItsSize()
        {
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ErrorInjectionDeckWorkspaceBuilder builder = new ErrorInjectionDeckWorkspaceBuilder(new ViewID(typeof(ErrorInjectionDeckWorkspace), 1));
            WorkspaceController controller = new WorkspaceController(workContext, builder, null, null);
            ViewID narrow = new ViewID(typeof(Narrow), 1);
            ViewID wide = new ViewID(typeof(Wide), 1);
            controller.AddView(new PageBuilder<StripPage>(workContext, narrow), new ViewInfo("Narrow", string.Empty));
            controller.AddView(new PageBuilder<StripPage>(workContext, wide), new ViewInfo("Wide", string.Empty));
            ErrorInjectionDeckWorkspace deck = builder.CreateView<ErrorInjectionDeckWorkspace>();

            deck.ShowView(null);
            Assert.Equal(new Size(200, 50), deck.Size);
            Assert.True(controller.LoadView(wide));
            Assert.Equal(new Size(300, 40), deck.Size);
            Assert.Equal(1, deck.Views.Count);
            deck.DestroyView();
        }

        [Fact]
        public void ComboButtonSelectionStaysOnItsItemWhenItemsComeAndGo()
        {
            using (ComboButton combo = new ComboButton())
            {
                combo.Items.Add(new ComboButtonItem("SONET"));
                combo.Items.Add(new ComboButtonItem("SDH"));
                combo.SelectedIndex = 1;

                combo.Items.Insert(0, new ComboButtonItem("DSn"));
                Assert.Equal("SDH", combo.SelectedItem.Text);
                combo.Items.Remove(combo.Items[0]);
                Assert.Equal("SDH", combo.SelectedItem.Text);
                combo.Items.Remove(combo.SelectedItem);
                Assert.Equal(-1, combo.SelectedIndex);
                combo.Items.Clear();
                Assert.Equal(-1, combo.SelectedIndex);
            }
        }

        [Fact]
        public void ARadioGroupKeepsTheButtonCheckedAgainAndTheCheckedButtonOfANewList()
        {
            CheckableRadioGroup group = new CheckableRadioGroup();
            using (PushdownButton a = new PushdownButton(), b = new PushdownButton(), c = new PushdownButton(), d = new PushdownButton())
            {
                a.Checked = true;
                group.SetControls(new List<ICheckableControl> { a, b });
                a.Checked = false;
                a.Checked = true;
                Assert.True(a.Checked);
                Assert.Same(a, group.SelectedItem());

                d.Checked = true;
                group.SetControls(new List<ICheckableControl> { c, d });
                Assert.True(d.Checked);
                Assert.Same(d, group.SelectedItem());
            }
        }

        [Fact]
        public void AMeterBarWithoutThresholdTakesARangeAboveOrBelowZero()
        {
            using (MeterBar meter = new MeterBar { ThresholdEnabled = false })
            {
                meter.MinimumValue = 10;
                Assert.Equal(10, meter.MinimumValue);
                meter.MinimumValue = -20;
                meter.MaximumValue = -10;
                Assert.Equal(-10, meter.MaximumValue);
            }
        }

        [Fact]
        public void AReadOnlyTouchComboShowsTheEntrySelectedInCode()
        {
            // As a single-entry list (the SONET/SDH-DSn Modify structure form's DSn mapping) is made read-only, then filled and selected.
            using (var combo = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
            {
                combo.ReadOnly = true;
                combo.Items.Add("DS1/Pattern");
                combo.SelectedIndex = 0;

                Assert.Equal("DS1/Pattern", System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<TextBox>(combo.Controls)).Text);
            }
        }

        private sealed class PressableButton : Ralsanex.Kernos.Windows.Controls.XButton
        {
            public void Press() { OnClick(EventArgs.Empty); }
        }

        [Fact]
        public void AButtonMadeEditableBehindADialogRaisesOneClickAPress()
        {
            // The save dialog's Save button is made editable again for each name typed on the keypad, which stands over it.
            using (Panel dialog = new Panel())
            {
                PressableButton button = new PressableButton();
                dialog.Controls.Add(button);
                Ralsanex.Protocol.Application.FrameworkTypes.IButtonViewItem item = new ApplicationUIFactory().CreateXButtonButtonViewItem(button);
                int clicks = 0;
                item.Click += delegate { clicks++; };

                dialog.Enabled = false;
                item.Enabled = true;
                item.Enabled = true;
                dialog.Enabled = true;
                button.Press();
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void ADialogsButtonRunsItsClickHandlersBeforeTheDialogCloses()
        {
            // As the start question's Yes (019's RestoreDefaultForm): the dialog's close disconnects its presenter's handlers.
            using (Form dialog = new Form())
            {
                PressableButton yes = new PressableButton { DialogResult = DialogResult.Yes };
                dialog.Controls.Add(yes);
                bool answered = false;
                EventHandler handler = delegate { answered = true; };
                yes.Click += handler;
                dialog.Closed += delegate { yes.Click -= handler; };
                dialog.Shown += delegate { yes.Press(); };
                Assert.Equal(DialogResult.Yes, dialog.ShowDialog());
                Assert.True(answered);
            }
        }

        [Fact]
        public void AHeaderButtonsMessageFilterIgnoresTheMessagesOfAnotherThread()
        {
            // Mono runs every filter in the power management thread's message loop too: the layer buttons of the
            // Performance tab must not get their windows there (painted on that thread once their page is gone).
            using (var button = new HeaderPushdownButton())
            {
                var message = Message.Create(IntPtr.Zero, 0x200, IntPtr.Zero, IntPtr.Zero);
                var other = new System.Threading.Thread(() => button.PreFilterMessage(ref message));
                other.Start();
                other.Join();

                Assert.False(button.IsHandleCreated);
            }
        }

        private sealed class CountingAction : Ralsanex.Kernos.Framework.Core.Action
        {
            public int Count;

            public override void Execute() { Count++; }
        }

        /// <summary>
        /// A layer button of the Performance tab (059) and an alarm zoom-in box (040, 107) take a click made on
        /// themselves, not one made on a control lying over them.
        /// </summary>
        [Fact]
        public void AHeaderButtonOrAZoomInBoxTakesNoClickMadeOnAControlLyingOverIt()
        {
            var button = new HeaderPushdownButton();
            int toggles = 0;
            button.CheckedChanged += delegate { toggles++; };
            Assert.Equal(new[] { 0, 1 }, ReactionsToAClickOverAndOn(button, () => toggles));

            var zoom = new CountingAction();
            Assert.Equal(new[] { 0, 1 }, ReactionsToAClickOverAndOn(new ZoomInBox { Action = zoom }, () => zoom.Count));
        }

        private static int[] ReactionsToAClickOverAndOn(Control control, Func<int> reactions)
        {
            using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 50), Size = new Size(300, 200) })
            {
                control.Location = new Point(10, 10);
                control.Size = new Size(100, 60);
                var over = new Button { Location = new Point(60, 10), Size = new Size(100, 60) };
                form.Controls.Add(control);
                form.Controls.Add(over);
                over.BringToFront();
                form.Show();
                form.Activate();
                System.Windows.Forms.Application.DoEvents();

                var seen = new List<int>();
                foreach (Control clicked in new Control[] { over, control })
                {
                    // Both points lie within the control; the messages of a click go to the control clicked.
                    Cursor.Position = clicked.PointToScreen(new Point(20, 30));
                    var down = Message.Create(clicked.Handle, 0x201, IntPtr.Zero, IntPtr.Zero);
                    var up = Message.Create(clicked.Handle, 0x202, IntPtr.Zero, IntPtr.Zero);
                    ((IMessageFilter)control).PreFilterMessage(ref down);
                    ((IMessageFilter)control).PreFilterMessage(ref up);
                    seen.Add(reactions());
                }
                return seen.ToArray();
            }
        }

        [Fact]
        public void AToolBarItemInitializedAgainGetsItsButtonBack()
        {
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ZoneWorkspaceBuilder primary = new ZoneWorkspaceBuilder(new ViewID(typeof(ZoneWorkspace), 1), false, new FixedSizeFreeFormZoneLayout());
            using (MainForm form = new MainForm(workContext, primary))
            {
                // As a director switch destroys and creates the shared items again.
                ToolBarItemSharedUIItem item = new ToolBarItemSharedUIItem(new SharedUILayoutServicesProvider(workContext, form, null));
                ((ISharedUIItem<ToolBarItemSharedUIItemConfiguration>)item).ApplyConfiguration(new ToolBarItemSharedUIItemConfiguration
                {
                    InternalName = "Inject", Position = new GridPosition(1, 2)
                });
                ((ISharedUIItem)item).Initialize();
                ((ISharedUIItem)item).UnInitialize();
                ((ISharedUIItem)item).Initialize();
                item.Enabled = false;
            }
        }

        [Fact]
        public void ARightAlignedStatusItemStandsRightOfTheSpring()
        {
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ZoneWorkspaceBuilder primary = new ZoneWorkspaceBuilder(new ViewID(typeof(ZoneWorkspace), 1), false, new FixedSizeFreeFormZoneLayout());
            using (MainForm form = new MainForm(workContext, primary))
            {
                TestApplicationIndicatorSharedUIItem item = new TestApplicationIndicatorSharedUIItem(new SharedUILayoutServicesProvider(workContext, form, null));
                ((ISharedUIItem<ToolStripSharedUIItemConfiguration>)item).ApplyConfiguration(new ToolStripSharedUIItemConfiguration
                {
                    Alignment = ToolStripItemAlignment.Right, Index = 1
                });
                ((ISharedUIItem)item).Initialize();

                ToolStripItemCollection items = form.MainFormStatusStrip.Items;
                ToolStripStatusLabel spring = items[items.Count - 2] as ToolStripStatusLabel;
                Assert.True(spring != null && spring.Spring);
            }
        }

        [Fact]
        public void AComboButtonListKeepsNoSelectionPastItsNewEntries()
        {
            using (var combo = new Ralsanex.Selnerix.Windows.Controls.XComboButton())
            {
                Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem item = new ApplicationUIFactory().CreateXComboButtonDropDownListViewItem(combo);
                item.SetEntryList(new List<string> { "SONET", "SDH", "DSn" });
                item.SelectedEntryIndex = 2;
                item.SetEntryList(new List<string> { "SONET" });
                Assert.Equal(string.Empty, item.SelectedEntryText);
            }
        }

        private sealed class ClickableListView : Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView
        {
            public void ClickRow() { OnRowClick(0, null); }
        }

        [Fact]
        public void ATableRaisesOneRowClickAClickForEachHandler()
        {
            using (ClickableListView list = new ClickableListView())
            {
                Ralsanex.Protocol.Application.FrameworkTypes.ITableViewItem table = new ApplicationUIFactory().CreateTableViewItem(list);
                int first = 0, second = 0;
                table.RowClick += delegate { first++; };
                table.RowClick += delegate { second++; };
                list.ClickRow();
                Assert.Equal(new[] { 1, 1 }, new[] { first, second });
            }
        }
    }
}
