using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ProductManagement;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 162: the edit history the grids' undo and redo run on, the registry helper the program keeps its
    /// values with, the basic-mode (trial) gate of multi-file operations and the job validator's identifier grid.
    /// </summary>
    public class CommonUIControlsTests
    {
        private sealed class RecordingGrid : IUndoOperations
        {
            public readonly List<string> Calls = new List<string>();
            public bool IsUndoSupported { get; set; } = true;
            public event EventHandler<UndoRedoOperationEventArgs> UndoRedoOperationEvent;
            public void PerformUndo(UndoableOperation operation) => Calls.Add("undo " + operation.Details.Count);
            public void PerformRedo(UndoableOperation operation) => Calls.Add("redo " + operation.Details.Count);
        }

        private static UndoableOperation Edit(IUndoOperations grid, int fields)
            => new UndoableOperation { UndoControl = grid, Details = Enumerable.Range(0, fields).Select(i => (FieldDetails)null).ToList() };

        [Fact]
        public void UndoHistoryKeepsTheLastTenEditsAndANewEditDropsTheRedos()
        {
            var history = UndoHistory.Instance;
            history.Clear();
            var grid = new RecordingGrid();
            for (int i = 1; i <= 11; i++)
            {
                history.AddOperation(Edit(grid, i));
            }

            int undone = 0;
            while (history.CanUndo)
            {
                history.PerformUndo();
                undone++;
            }

            Assert.Equal(10, undone);
            Assert.Equal("undo 11", grid.Calls.First());
            Assert.Equal("undo 2", grid.Calls.Last());

            history.PerformRedo();
            Assert.Equal("redo 2", grid.Calls.Last());
            Assert.True(history.CanRedo);

            history.AddOperation(Edit(grid, 1));
            Assert.False(history.CanRedo);
            history.Clear();
        }

        [Fact]
        public void RegistryValuesAreWrittenAndReadBackWhateverTheNameCase()
        {
            string keyPath = @"Software\FastReporterTests\" + Guid.NewGuid().ToString("N");
            try
            {
                Assert.Null(RegistryUtilities.ReadRegistryKey(keyPath, "LastFolder"));
                Assert.True(RegistryUtilities.WriteRegistryKey(keyPath, "LastFolder", "/tmp/reports"));
                Assert.Equal("/tmp/reports", RegistryUtilities.ReadRegistryKey(keyPath, "lastfolder"));
            }
            finally
            {
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
            }
        }

        [Fact]
        public void BasicModeAllowsOneFileAndRefusesSeveralWithTheTrialMessage()
        {
            var trial = new FeatureController { Mode = FeatureController.ModeType.Basic, IstrialExpired = false };
            var full = new FeatureController { Mode = (int)FeatureController.FeatureMode.FullState };
            Assert.True(BasicModeSettings.OperationAllowedInBasicMode(full));
            Assert.True(BasicModeSettings.OperationAllowedInBasicMode(trial, false));

            // Several files in basic mode: the trial message box opens (closed here as the user would) and the
            // operation is refused.
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        shown.Add(form.GetType().Name);
                        form.Close();
                    }
                };
                timer.Start();
                Assert.False(BasicModeSettings.OperationAllowedInBasicMode(trial, true));
            }

            Assert.Contains("FrTrialMessageDialog", shown);
        }

        // The trial message's Log in: the message closes, the main form's TestFlow sign-in item is clicked and opens its
        // window, and the message's modal loop ends (the caller's refusal goes on). It runs on a UI thread of its own,
        // which a loop that never ends leaves behind.
        [Fact]
        public void TrialMessageLogInClosesTheMessageAndOpensTheSignIn()
        {
            bool signInOpened = false;
            var ui = new System.Threading.Thread(() =>
            {
                using (var mainForm = new Form { Name = "MainForm" })
                {
                    var ribbon = new DevComponents.DotNetBar.RibbonControl { Name = "ribbonFastReporter" };
                    ribbon.QuickToolbarItems.Add(new DevComponents.DotNetBar.ButtonItem("userName", Ralsanex.FastReporter.Common.Properties.Resources.LoginText) { Tag = "https://localhost/" });
                    var cloud = new DevComponents.DotNetBar.RibbonPanel { Name = "ribbonPanelCloudMenu" };
                    var bar = new DevComponents.DotNetBar.RibbonBar { Name = "ribbonBarTestFlowExchange" };
                    var signIn = new DevComponents.DotNetBar.ButtonItem("RibbonButtonTFSLogin");
                    // The item opens the sign-in window (010's TestFlow login), closed here as the user would.
                    signIn.Click += (s, e) =>
                    {
                        using (var signInWindow = new Form())
                        using (var cancel = new Timer { Interval = 200 })
                        {
                            cancel.Tick += (o, a) => { cancel.Stop(); signInOpened = true; signInWindow.Close(); };
                            cancel.Start();
                            signInWindow.ShowDialog();
                        }
                    };
                    bar.Items.Add(signIn);
                    cloud.Controls.Add(bar);
                    ribbon.Controls.Add(cloud);
                    mainForm.Controls.Add(ribbon);
                    mainForm.Show();
                    using (var logIn = new Timer { Interval = 200 })
                    {
                        logIn.Tick += (s, e) =>
                        {
                            logIn.Stop();
                            ((Button)Application.OpenForms.Cast<Form>().Single(f => f.Modal).Controls.Find("btnLoginTestFlow", true).Single()).PerformClick();
                        };
                        logIn.Start();
                        new Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(false).ShowMessage();
                    }
                }
            }) { IsBackground = true };
            ui.SetApartmentState(System.Threading.ApartmentState.STA);
            ui.Start();

            Assert.True(ui.Join(20000), "the trial message's loop did not end");
            Assert.True(signInOpened);
        }

        // A task that outlasts the bar's delay: the bar's thread has ended by the time its creator closes it, so Close
        // must not wait on that thread (the program froze there under Mono).
        [Fact]
        public void AnActivityBarClosedAfterItsDelayReturns()
        {
            var task = new System.Threading.Thread(() =>
            {
                var bar = new ActivityBar("Opening");
                System.Threading.Thread.Sleep(bar.ShowDelay + 1000);
                bar.Close();
            }) { IsBackground = true };
            task.Start();

            Assert.True(task.Join(20000), "Close waits on the bar's ended thread");
        }

        [Fact]
        public void JobValidatorIdentifierGridNumbersTheDefaultFiberIdAndFindsNoSequenceError()
        {
            // The job validation template's defaults (010's JobValidatorForm): Cable ID, then Fiber ID numbered
            // 1 to 99, then rows captioned None, whose value cells are empty.
            var fields = new FieldCollection();
            fields.Add(new CustomIdentifierField("Identifiers0", "Cable ID", string.Empty, false, "1", "99", 1, true, true, true) { MaximumSupportedCharacters = 40 });
            fields.Add(new CustomIdentifierField("Identifiers1", "Fiber ID", "Fiber", true, "1", "99", 1, true, true, true) { MaximumSupportedCharacters = 40 });
            fields.Add(new CustomIdentifierField("Identifiers2", "None", string.Empty, false, "1", "99", 1, false, false, false) { MaximumSupportedCharacters = 40 });
            var groups = new GroupCollection();
            groups.Add(new Group("Identifiers", fields));
            using (var grid = new CustomAutoIdentifierGrid())
            {
                grid.SetData(new Groups("Identifiers", groups), true, true);

                Assert.True(grid.ValidateForErrors());
            }
        }

        /// <summary>A negative step typed for the auto-incremented Fiber ID is a step error: the sequence is not counted
        /// away from its stop without end.</summary>
        [Fact]
        public void JobValidatorIdentifierGridTakesANegativeStepAsAStepError()
        {
            var fields = new FieldCollection();
            fields.Add(new CustomIdentifierField("Identifiers0", "Fiber ID", "Fiber", true, "1", "99", -1, true, true, true) { MaximumSupportedCharacters = 40 });
            var groups = new GroupCollection();
            groups.Add(new Group("Identifiers", fields));
            bool valid = true;
            var task = new System.Threading.Thread(() =>
            {
                using (var grid = new CustomAutoIdentifierGrid())
                {
                    grid.SetData(new Groups("Identifiers", groups), true, true);
                    valid = grid.ValidateForErrors();
                }
            }) { IsBackground = true };
            task.Start();

            Assert.True(task.Join(20000), "The sequence ends");
            Assert.False(valid);
        }

        /// <summary>The change-element form's Type field (176's ChangeElementBase, an OptionField in a BaseGrid) edits with the list of its types.</summary>
        [Fact]
        public void AnOptionFieldIsEditedWithTheListOfItsOptions()
        {
            var type = new OptionField(new List<string> { "Splitter 1:2", "Splitter 1:4", "Unknown" }, "Type", "Type") { Value = "Unknown" };
            var groups = new GroupCollection();
            groups.Add(new Group("Element Properties", new FieldCollection { type }));
            using (var form = new Form())
            {
                var grid = new BaseGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.SetData(new Groups("Element Properties", groups), 8, true, false);
                var flex = grid.Controls.OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();
                int row = Enumerable.Range(flex.Rows.Fixed, flex.Rows.Count - flex.Rows.Fixed).First(r => flex.GetDataDisplay(r, "FieldValue").Trim() == "Unknown");

                Assert.True(flex.StartEditing(row, flex.Cols["FieldValue"].Index));
                var list = Assert.IsAssignableFrom<ComboBox>(flex.Editor);
                Assert.Equal(new[] { "Splitter 1:2", "Splitter 1:4", "Unknown" }, list.Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal("Unknown", list.Text.Trim());
            }
        }

        /// <summary>Two probe files opened together (158's summary page): a field that holds no value merges as
        /// empty, the others as their values joined.</summary>
        [Fact]
        public void MeasurementsMergedInAGridLeaveAFieldWithNoValueEmpty()
        {
            var groups = new GroupCollection();
            foreach (string connector in new[] { "SC", "LC" })
            {
                groups.Add(new Group("Results", new FieldCollection { new Field("AnalysisVersion", "Analysis Version"), new Field("ConnectorType", "Connector Type", connector) }));
            }
            using (var grid = new BaseGrid())
            {
                grid.SetData(new Groups("Results", groups), 0, false);
                var flex = grid.Controls.OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();

                Assert.Equal(new[] { string.Empty, "SC; LC" }, Enumerable.Range(flex.Rows.Fixed, flex.Rows.Count - flex.Rows.Fixed).Select(r => flex.GetDataDisplay(r, "FieldValue").Trim()));
            }
        }

        /// <summary>The PPM summary page locks its Correction factor row (SetCellDisabled on that row alone): that row
        /// turns read-only and the rows below it stay editable.</summary>
        [Fact]
        public void DisablingOneRowLocksThatRowAlone()
        {
            var fields = new FieldCollection();
            foreach (string name in new[] { "a", "b", "c", "d" })
                fields.Add(new Field(name, name, "1"));
            var groups = new GroupCollection();
            groups.Add(new Group("Test Settings", fields));
            using (var form = new Form())
            {
                var grid = new BaseGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.SetData(new Groups("Test Settings", groups), 5, true, false);
                var flex = grid.Controls.OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();

                grid.SetCellDisabled(new[] { new GridCellRange(flex.Rows.Fixed + 1, 1, flex.Rows.Fixed + 1, 2) });

                Assert.Equal(new[] { false, true, false, false }, Enumerable.Range(flex.Rows.Fixed, 4).Select(r => Convert.ToBoolean(flex.GetData(r, "ReadOnly"))));
            }
        }

        /// <summary>The OTDR Markers tab (an ExtendedBaseGrid): the "Original Value" column added after the cells' styles
        /// leaves a read-only value cell grey.</summary>
        [Fact]
        public void AReadOnlyValueStaysGreyWhenTheExtendedGridAddsItsOriginalValueColumn()
        {
            var groups = new GroupCollection();
            groups.Add(new Group("Markers", new FieldCollection { new Field("a", "a", "0.5") { IsReadOnly = true } }));
            using (var grid = new ExtendedBaseGrid())
            {
                grid.SetData(new Groups("Markers", groups), 0, true, true);
                var flex = grid.Controls.OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();

                Assert.Equal(System.Drawing.Color.LightGray, flex.GetCellStyleDisplay(flex.Rows.Fixed, flex.Cols["FieldValue"].Index).BackColor);
            }
        }

        /// <summary>A threshold cell copied ("0.50 dB" and its unit) pastes as the value alone, as it is typed.</summary>
        [Fact]
        public void ACopiedCellPastesItsValueWithoutItsUnit()
        {
            using (var form = new Form())
            {
                var flex = new C1.Win.C1FlexGrid.C1FlexGrid { Dock = DockStyle.Fill, Rows = { Count = 3, Fixed = 1 }, Cols = { Count = 2, Fixed = 0 } };
                form.Controls.Add(flex);
                form.Show();
                flex[1, 1] = "0.50 dB";
                flex.Select(1, 1);
                EditOperations.Copy(flex, "dB");
                flex.Select(2, 1);

                EditOperations.Paste(flex);

                Assert.Equal("0.50", flex.GetDataDisplay(2, 1));
            }
        }

        /// <summary>Import report's file name box (010): a key typed mid-name while the clipboard holds text that is
        /// also in the name leaves the caret after the typed character.</summary>
        [Fact]
        public void AKeyTypedInAFileNameLeavesTheCaretAfterItWhateverTheClipboardHolds()
        {
            using (var form = new Form())
            {
                var name = new Ralsanex.FastReporter.Common.UI.Controls.BaseControls.FileNameTextBox { FileNameValue = "abcab" };
                form.Controls.Add(name);
                form.Show();
                var box = name.Controls.OfType<TextBox>().Single();
                Clipboard.SetText("ab");
                box.SelectionStart = 1;

                box.SelectedText = "x";

                Assert.Equal("axbcab", name.FileNameValue);
                Assert.Equal(2, box.SelectionStart);
            }
        }
    }
}
