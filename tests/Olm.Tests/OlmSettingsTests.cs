using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Moq;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Trial;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm;
using Ralsanex.Olm.Cuif.ApplicationLayer;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// 064's settings jobs with the models the application builder registers (the instrument manager and the status strip
    /// are mocks): the analysis setup and the test configurations it manages in the setup folder, the preferences, and
    /// the trial gate on the refusing licensing stand-in.
    /// </summary>
    public class OlmSettingsTests
    {
        private static IWorkContext Context(IWorkContext workContext = null, SortedList<double, string> wavelengths = null)
        {
            workContext = workContext ?? new WorkContext<ServicesFactory>();
            workContext.Services.RegisterService(Mock.Of<IInstrumentManager>(manager => manager.SupportedWavelengths == (wavelengths ?? new SortedList<double, string>())),
                typeof(IInstrumentManager), "InstrumentManager");
            workContext.Services.RegisterService(Mock.Of<IStatusStripMessageService>(), typeof(IStatusStripMessageService), "StatusStripMessage");
            OLMAppModel appModel = new OLMAppModel(workContext);
            appModel.OlmData = appModel.DefaultOlmData;
            workContext.Services.RegisterService(appModel, typeof(IAppModel), "OLMAppModel");
            OlmAppPreferenceModel preferenceModel = new OlmAppPreferenceModel(workContext);
            preferenceModel.SetData();
            workContext.Services.RegisterService(preferenceModel, typeof(IAppPreferenceModel), "OLMAppPrefModel");
            return workContext;
        }

        // As the analysis setup's OK saves the test configuration it modifies.
        private static string SaveSetup(IWorkContext workContext, string name, double ior)
        {
            OLMAppModel setup = new OLMAppModel(workContext);
            setup.OlmData = setup.DefaultOlmData;
            new TestConfigValidations(workContext, setup);
            setup.IOR = ior;
            Assert.True(setup.SaveSetup(name + ".iolmcfg"));
            return setup.GetSetupPath() + "\\" + name + ".iolmcfg";
        }

        [Fact]
        public void AnalysisSetupSavesTheIndexEnteredInTheTestConfiguration()
        {
            string file = SaveSetup(Context(), "OlmSettingsTests", 1.4712);

            OlmData saved = OlmStorage.Load(file);
            File.Delete(file);
            Assert.Equal(1.4712, saved.OlmMeasures[0].OtdrParameters[0].PhysicalFiberCharacteristics[0].Ior);
        }

        /// <summary>
        /// Tc modify > link thresholds at 1310 nm: the set is saved with its exact wavelength and no nominal one, and
        /// read back it is still the 1310 nm set with the values entered.
        /// </summary>
        [Fact]
        public void ThresholdsChangedAtAWavelengthAreReadBackAtIt()
        {
            IWorkContext workContext = Context();
            OLMAppModel setup = new OLMAppModel(workContext);
            setup.OlmData = setup.DefaultOlmData;
            new TestConfigValidations(workContext, setup);
            Ralsanex.Otdr.Threshold.BasicThreshold threshold = new Ralsanex.Otdr.Threshold.BasicThreshold();
            threshold.Wavelength = 1.31e-6;
            threshold.MaximumSpanLoss = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = 0.6, Applicable = true };
            setup.Thresholds["1310"] = threshold;
            Assert.True(setup.SaveSetup("OlmSettingsThresholds.iolmcfg"));

            string file = setup.GetSetupPath() + "\\OlmSettingsThresholds.iolmcfg";
            OlmData saved = OlmStorage.Load(file);
            File.Delete(file);
            Assert.Equal(0.6, saved.OlmMeasures[0].Thresholds.Otdr.FindByWavelength(1310).MaximumSpanLoss.Fail);
        }

        [Fact]
        public void ManagedTestConfigurationIsModifiableUntilReadOnlyAndDeleteRemovesIt()
        {
            IWorkContext workContext = Context();
            string file = SaveSetup(workContext, "OlmSettingsManaged", 1.47);
            TestConfigManageMvpPresenter presenter = new TestConfigManageMvpPresenter();
            presenter.SetWorkContext(workContext);
            string message;
            bool fileNotExists;

            Assert.True(presenter.IsFileWriteAccess("OlmSettingsManaged", out message, out fileNotExists));
            File.SetAttributes(file, FileAttributes.ReadOnly);
            Assert.False(presenter.IsFileWriteAccess("OlmSettingsManaged", out message, out fileNotExists));
            Assert.Equal(Resources.MSG_WRITE_ACCESS_DENIED, message);
            File.SetAttributes(file, FileAttributes.Normal);

            Assert.True(TestConfigurationListModel.GetInstance(workContext).DeleteFile("OlmSettingsManaged", out message));
            Assert.False(File.Exists(file));
        }

        /// <summary>
        /// Tc manage > Delete on a sorted list: Mono's grid moves the selection off the removed row before the list
        /// has been refreshed.
        /// </summary>
        [Fact]
        public void DeleteInTheSortedManageListRefreshesIt()
        {
            IWorkContext workContext = Context();
            SaveSetup(workContext, "0OlmSettingsDeleteA", 1.47);
            SaveSetup(workContext, "0OlmSettingsDeleteB", 1.47);
            TestConfigManageMvpPresenter presenter = new TestConfigManageMvpPresenter();
            presenter.SetWorkContext(workContext);
            using (Form form = new Form())
            using (TestConfigManageView view = new TestConfigManageView())
            {
                view.MvpPresenter = presenter;
                presenter.MvpView = view;
                form.Controls.Add(view);
                form.Show();
                presenter.ViewLoaded();
                // Descending, B is the row before the last (A).
                view.SetSorting(false, "ColName");
                view.SetSelection("0OlmSettingsDeleteB");
                string message;

                Assert.True(presenter.DeleteFile("0OlmSettingsDeleteB", out message));
                presenter.DeleteFile("0OlmSettingsDeleteA", out message);

                DataGridView grid = (DataGridView)view.GetType().GetField("dgridFavoriteList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), row => row.Cells[0].Value.ToString().StartsWith("0OlmSettingsDelete"));
            }
        }

        /// <summary>
        /// Tc select > Cancel: Mono closes the modal dialog when the button's DialogResult is set, before its Click
        /// handler reaches the dialog through the page.
        /// </summary>
        [Fact]
        public void CancelClosesTheTestConfigurationSelection()
        {
            using (MainApplication application = new MainApplication(new ApplicationInfo()))
            {
                Context(application.WorkContext);
                Exception error = null;
                bool shown = false;
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open is TestConfigSelectionDialog)
                        {
                            user.Stop();
                            shown = true;
                            try
                            {
                                ((Button)open.Controls.Find("xbtnCancel", true)[0]).PerformClick();
                            }
                            catch (Exception e)
                            {
                                error = e;
                                open.Close();
                            }
                            return;
                        }
                    }
                };
                user.Start();
                new ShowTestConfigSelectAction(application.WorkContext).Execute();
                user.Dispose();

                Assert.True(shown);
                Assert.Null(error);
            }
        }

        /// <summary>
        /// Test configuration > Select... and Manage...: each list is bound before its dialog is shown, and Mono's grid makes
        /// its columns again then; they are headed with their captions, not with their names, and the selected configuration
        /// shows when the dialog opens (its text is not drawn in its selection colour).
        /// </summary>
        [Fact]
        public void TestConfigurationListsHeadTheirColumnsWithTheirCaptionsAndShowTheSelectedOne()
        {
            using (MainApplication application = new MainApplication(new ApplicationInfo()))
            {
                Context(application.WorkContext);
                List<string[]> headers = new List<string[]>();
                List<bool> shown = new List<bool>();
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open is TestConfigSelectionDialog || open is TestConfigManageDialog)
                        {
                            DataGridView grid = (DataGridView)open.Controls.Find("dgridFavoriteList", true)[0];
                            headers.Add(grid.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).Select(column => column.HeaderText).ToArray());
                            DataGridViewCellStyle selected = grid.SelectedRows[0].Cells[0].InheritedStyle;
                            shown.Add(selected.SelectionForeColor.ToArgb() != selected.SelectionBackColor.ToArgb());
                            open.Close();
                            return;
                        }
                    }
                };
                user.Start();
                new ShowTestConfigSelectAction(application.WorkContext).Execute();
                new ShowTestConfigManageAction(application.WorkContext).Execute();
                user.Dispose();

                string[] captions = { Resources.SC_NAME_COL, Resources.SC_IDENTIFIERS_COL, Resources.SC_SPLITTER_RATIO_COL };
                Assert.Equal(new[] { captions, captions }, headers);
                Assert.Equal(new[] { true, true }, shown);
            }
        }

        [Fact]
        public void PreferencesKeepTheIdentificationAndDistanceUnitChosen()
        {
            IWorkContext workContext = Context();
            OlmAppPreferenceModel preferences = (OlmAppPreferenceModel)workContext.Services.GetService<IAppPreferenceModel>();
            preferences.Company = "ACME";
            preferences.DistanceUnit = Unit.ft;

            Assert.True(preferences.SavePreferenceSetup());
            Settings.Default.Reload();
            OlmAppPreferenceModel reloaded = new OlmAppPreferenceModel(workContext);
            reloaded.SetData();

            Assert.Equal("ACME", reloaded.Company);
            Assert.Equal(Unit.ft, reloaded.DistanceUnit);
        }

        /// <summary>
        /// Preferences > general, Restore default: report saving goes back to what the program starts with.
        /// </summary>
        [Fact]
        public void RestoreDefaultKeepsReportSavingAsTheProgramStartsWithIt()
        {
            Settings.Default.Reset();
            IWorkContext workContext = Context();
            workContext.Services.RegisterService(new ApplicationInfoServices(), typeof(ApplicationInfoServices), "ApplicationInfoService");
            new OLMMeasureModel(workContext);
            bool atStart = workContext.Services.GetService<IAppPreferenceModel>().EnableReportSaving;
            GeneralMvpPresenter presenter = new GeneralMvpPresenter();
            presenter.SetWorkContext(workContext);

            presenter.RestoreDefaults();

            Assert.Equal(atStart, PreferenceModel.GetInstance(workContext).EnableReportSaving.Value);
        }

        /// <summary>
        /// Preferences > Tc report, Restore default: the OTDR graph goes back to what the program starts with.
        /// </summary>
        [Fact]
        public void RestoreDefaultKeepsTheOtdrGraphAsTheProgramStartsWithIt()
        {
            Settings.Default.Reset();
            IWorkContext workContext = Context();
            workContext.Services.RegisterService(new ApplicationInfoServices(), typeof(ApplicationInfoServices), "ApplicationInfoService");
            new OLMMeasureModel(workContext);
            bool atStart = workContext.Services.GetService<IAppPreferenceModel>().EnableOtdrGraphic;
            PreferencesReportMvpPresenter presenter = new PreferencesReportMvpPresenter();
            presenter.SetWorkContext(workContext);

            presenter.RestoreDefaults();

            Assert.Equal(atStart, PreferenceModel.GetInstance(workContext).EnableOtdrGraphic.Value);
        }

        /// <summary>
        /// Preferences > file name: the components are bound before the page is on the dialog, and Mono's grid makes
        /// their columns only then; the grid shows the tick image and the name of each component, nothing else.
        /// </summary>
        [Fact]
        public void FileNamePreferencesShowTheImageAndNameColumns()
        {
            IWorkContext workContext = Context();
            workContext.Services.RegisterService(new ApplicationInfoServices(), typeof(ApplicationInfoServices), "ApplicationInfoService");
            new OLMMeasureModel(workContext);
            using (Form form = new Form())
            using (PreferencesFileNameView view = new PreferencesFileNameView())
            {
                // As the page's presenter loads it.
                view.SetFileNameComponentTable(PreferenceModel.GetInstance(workContext).FileNameComponentTable);
                form.Controls.Add(view);
                form.Show();

                DataGridView grid = (DataGridView)view.GetType().GetField("dgridFileNameComponents", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                Assert.Equal(new[] { "ImageColumn", "Name" }, grid.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).Select(column => column.Name));
            }
        }

        /// <summary>
        /// Preferences > identification, an identifier with an auto-increment range: bound before the page is on the dialog,
        /// as the file name page is, the grid heads the identifier with its name and its range with start and stop, and tags
        /// both columns with the identifier, by which a value typed in the range cell is checked.
        /// </summary>
        [Fact]
        public void IdentificationPreferencesHeadAnIdentifierAndItsRange()
        {
            List<PreferenceIdentifiers> identifiers = new List<PreferenceIdentifiers> { new PreferenceIdentifiers { IdentifierName = "OLT", AutoIncrement = true, Start = 5, Stop = 7 } };
            using (Form form = new Form())
            using (PreferenceIdentificationView view = new PreferenceIdentificationView())
            {
                view.SetPreferenceIdentifiers(new Ralsanex.Olm.Cuif.MvpBase.VariableDataElement<List<PreferenceIdentifiers>>(identifiers, identifiers));
                form.Controls.Add(view);
                form.Show();

                DataGridView grid = (DataGridView)view.GetType().GetField("dgridviewPreferenceIdentifier", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                Assert.Equal(new[] { "OLT", "5 - 7" }, grid.Columns.Cast<DataGridViewColumn>().Select(column => column.HeaderText));
                Assert.Equal(new object[] { "OLT", "OLT" }, grid.Columns.Cast<DataGridViewColumn>().Select(column => column.Tag));
            }
        }

        /// <summary>
        /// The "Measurement" page of an opened file, bound before it is on the window as the program binds it: Mono's grid
        /// makes its columns again then, and the page shows each item's name and value, not the key that finds its row.
        /// </summary>
        [Fact]
        public void MeasurementPageShowsNamesAndValuesOnly()
        {
            IWorkContext workContext = new WorkContext<ServicesFactory>();
            workContext.Services.RegisterService(new ApplicationInfoServices(), typeof(ApplicationInfoServices), "ApplicationInfoService");
            // The table as MeasurementInfoIdentificationModel makes it: a row's name, its value and the key that finds it.
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Value");
            table.Columns.Add("Key");
            table.Rows.Add("File name:", "link.iolm", "FILENAME");
            using (Form form = new Form())
            using (MeasurementInfoView view = new MeasurementInfoView())
            {
                ((IPage)view).SetWorkContext(workContext);
                view.SetMeasurementInfoDetails(new Ralsanex.Olm.Cuif.MvpBase.VariableDataElement<System.Data.DataTable>(table, null));
                form.Controls.Add(view);
                form.Show();

                DataGridView grid = (DataGridView)view.Controls.Find("dgMeasurementInfo", true)[0];
                Assert.Equal(new[] { "Name", "Value" }, grid.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).Select(column => column.Name));
            }
        }

        [Fact]
        public void RefusedTrialIsNotOfferedAndTheStartGoesOnUntrialled()
        {
            IWorkContext workContext = Context();

            Assert.False(new TrialModeService(workContext).IsAvailable);
            Assert.False(new TrialModeService(workContext).IsExpired());
            Assert.False(OlmOptionService.GetInstance(workContext).IsOlmOptionActivated);
            Assert.True(UIManager.ManageTrial(workContext));
        }

        /// <summary>
        /// Preferences > identification stored, next start: the identifiers come back as stored (Mono hands the setting
        /// back with the indentation it was written with).
        /// </summary>
        [Fact]
        public void StoredIdentifiersComeBackAtTheNextStart()
        {
            IWorkContext workContext = Context();
            ((IAppModel)workContext.Services.GetService<IAppModel>()).CustomIdentifiers = new List<Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier>
                { new Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier { IdentifierName = "OLT", AutoIncrement = true, Start = 5, Stop = 7, Step = 1 } };
            OlmAppPreferenceModel preferences = (OlmAppPreferenceModel)workContext.Services.GetService<IAppPreferenceModel>();
            preferences.SetData();
            preferences.PreferenceIdentifiers[0].IdentifierValue = "Site A";
            preferences.PreferenceIdentifiers[0].RangeValue = 6;
            Assert.True(preferences.SavePreferenceIdentifier());

            Settings.Default.Reload();
            OlmAppPreferenceModel reloaded = new OlmAppPreferenceModel(workContext);
            reloaded.SetData();

            Assert.Equal(new[] { "OLT Site A 6" }, reloaded.PreferenceIdentifiers.Select(identifier => identifier.IdentifierName + " " + identifier.IdentifierValue + " " + identifier.RangeValue));
        }

        /// <summary>
        /// Tc manage, a configuration whose identifiers the preferences have not stored (OLT counting 3..4, ONT 1..2),
        /// Select, Preferences never confirmed: the measurement carries each identifier's counter as the main window
        /// shows it ("3-1").
        /// </summary>
        [Fact]
        public void ASelectedConfigurationsNewIdentifiersGiveTheMeasurementTheirCounters()
        {
            Settings.Default.Reset();
            IWorkContext workContext = Context();
            workContext.Services.RegisterService(new ApplicationInfoServices(), typeof(ApplicationInfoServices), "ApplicationInfoService");
            workContext.Services.RegisterService(Mock.Of<IMainFormService>(), typeof(IMainFormService), "MainFormService");
            workContext.Services.RegisterService(Mock.Of<IPlugManagerService>(), typeof(IPlugManagerService), "PlugManagerService");
            new OLMMeasureModel(workContext);
            typeof(PreferenceModel).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null); // no preferences page open
            OLMAppModel setup = new OLMAppModel(workContext);
            setup.OlmData = setup.DefaultOlmData;
            new TestConfigValidations(workContext, setup);
            setup.CustomIdentifiers = new List<Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier> {
                new Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier { IdentifierName = "OLT", AutoIncrement = true, Start = 3, Stop = 4, Step = 1, IdentifierLevel = 0 },
                new Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier { IdentifierName = "ONT", AutoIncrement = true, Start = 1, Stop = 2, Step = 1, IdentifierLevel = 1 } };
            Assert.True(setup.SaveSetup("OlmSettingsIdentifiers.iolmcfg"));
            TestConfigurationListModel list = new TestConfigurationListModel(workContext);
            list.SelectedFile = "OlmSettingsIdentifiers";

            Assert.True(list.SaveModel(null));
            File.Delete(setup.GetSetupPath() + "\\OlmSettingsIdentifiers.iolmcfg");
            Assert.Equal(new[] { "OLT 3", "ONT 1" }, workContext.Services.GetService<IAppModel>().OlmData.OlmMeasures[0].CustomIDList
                .Cast<Ralsanex.Kernos.Optical.CustomID>().Select(identifier => identifier.Name + " " + identifier.Value));
        }

        /// <summary>
        /// Tc manage > Modify > Element, Restore defaults: each splitter ratio gets back the loss the default setup holds.
        /// </summary>
        [Fact]
        public void RestoreDefaultsPutsBackTheDefaultSetupsSplitterLosses()
        {
            IWorkContext workContext = Context(null, new SortedList<double, string> { { 1550, "1550" } });
            workContext.Services.RegisterService(Mock.Of<IPlugManagerService>(), typeof(IPlugManagerService), "PlugManagerService");
            typeof(MeasurementSettingsModel).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            MeasurementSettingsModel model = MeasurementSettingsModel.GetInstance(workContext);
            Func<string[]> splitters = () => model.Thresholds.Values.SelectMany(threshold => threshold.SplitterTypes.Cast<Ralsanex.Otdr.Threshold.SplitterThreshold>())
                .Where(splitter => splitter.Ratio > 0).Select(splitter => splitter.Ratio + ":" + splitter.Loss.Fail).ToArray();
            string[] setup = splitters();
            SettingsElementThresholdMvpPresenter presenter = new SettingsElementThresholdMvpPresenter();
            presenter.SetWorkContext(workContext);

            presenter.RestoreDefaults();

            Assert.Equal(7, setup.Length);
            Assert.Equal(setup, splitters());
        }

        /// <summary>
        /// A test configuration whose stored OLT identifier counts from 20000 (above 9999) is read with the default
        /// setup's start for that level, not the stored one.
        /// </summary>
        [Fact]
        public void AStoredIdentifierStartOutOfRangeIsReadAsTheDefaultStart()
        {
            IWorkContext workContext = Context();
            Ralsanex.Kernos.Optical.CustomIDConfigurationCollection stored = new Ralsanex.Kernos.Optical.CustomIDConfigurationCollection();
            stored.Add(new Ralsanex.Kernos.Optical.CustomIDConfiguration { Name = "OLT", Level = 0, AutoIncrement = true, IncrementStart = 20000, IncrementStop = 10, IncrementStep = 1 });

            List<Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier> identifiers = new TestConfigValidations(workContext).SetCustomIdentifiers(stored);

            Assert.Equal("OLT", identifiers[0].IdentifierName);
            Assert.Equal(workContext.Services.GetService<IAppModel>().DefaultCustomIdentfiers[0].Start, identifiers[0].Start);
        }

        /// <summary>
        /// Preferences > Identification, a numeric identifier counting from 5 to 5: 5 is accepted; a number too long for
        /// the counter is refused with the range message.
        /// </summary>
        [Fact]
        public void ANumericIdentifierOfOneValueAcceptsItAndRefusesTooLongNumbers()
        {
            PreferenceIdentificationMvpPresenter presenter = new PreferenceIdentificationMvpPresenter();
            PreferenceIdentifiers identifier = new PreferenceIdentifiers { IdentifierName = "OLT", AutoIncrement = true, Start = 5, Stop = 5, Step = 1 };
            string message;
            int validValue;

            Assert.True(presenter.ValidateIdentifier("5", identifier, "NUMERICS", out message, out validValue));
            Assert.False(presenter.ValidateIdentifier("99999999999", identifier, "NUMERICS", out message, out validValue));
            Assert.Equal(5, validValue);
        }

        /// <summary>
        /// Tc manage > Modify > Element at 1550 nm: a splice loss changed with no digit typed (the Delete key, a paste from
        /// the box's menu), as the box's Validating hands its text over, is the one OK saves in the test configuration.
        /// </summary>
        [Fact]
        public void AnElementLossChangedWithoutATypedKeyIsSaved()
        {
            IWorkContext workContext = Context(null, new SortedList<double, string> { { 1550, "1550" } });
            workContext.Services.RegisterService(Mock.Of<IPlugManagerService>(), typeof(IPlugManagerService), "PlugManagerService");
            typeof(MeasurementSettingsModel).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            MeasurementSettingsModel model = MeasurementSettingsModel.GetInstance(workContext);
            SettingsElementThresholdMvpPresenter presenter = new SettingsElementThresholdMvpPresenter();
            presenter.SetWorkContext(workContext);
            using (AnalysisSetupElementThresholdView view = new AnalysisSetupElementThresholdView())
            {
                view.MvpPresenter = presenter;
                presenter.MvpView = view;
                presenter.ViewLoaded();
                string message;
                DialogResult result;

                Assert.True(model.SpliceLoss.ValidateAndSaveData(model.SpliceLoss, "0.5", out message));
                Assert.True(presenter.Save(out message, out result));
            }

            string file = new OLMAppModel(workContext).GetSetupPath() + "\\DefaultSetup.iolmcfg";
            OlmData saved = OlmStorage.Load(file);
            File.Delete(file);
            Assert.Equal(0.5, saved.OlmMeasures[0].Thresholds.Otdr.FindByWavelength(1550).SpliceLoss.Fail);
        }

        /// <summary>
        /// Tc manage > Modify > Link at 1550 nm: a maximum link loss and an ORL changed with no digit typed are the ones OK
        /// saves in the test configuration.
        /// </summary>
        [Fact]
        public void ALinkLossAndOrlChangedWithoutATypedKeyAreSaved()
        {
            IWorkContext workContext = Context(null, new SortedList<double, string> { { 1550, "1550" } });
            workContext.Services.RegisterService(Mock.Of<IPlugManagerService>(), typeof(IPlugManagerService), "PlugManagerService");
            typeof(MeasurementSettingsModel).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            MeasurementSettingsModel model = MeasurementSettingsModel.GetInstance(workContext);
            SettingsLinkThresholdsMvpPresenter presenter = new SettingsLinkThresholdsMvpPresenter();
            presenter.SetWorkContext(workContext);
            using (AnalysisSetupLinkThresholdView view = new AnalysisSetupLinkThresholdView())
            {
                view.MvpPresenter = presenter;
                presenter.MvpView = view;
                presenter.ViewLoaded();
                string message;
                DialogResult result;

                Assert.True(model.LinkLossMax.ValidateAndSaveData(model.LinkLossMax, "12.5", out message));
                Assert.True(model.LinkOrl.ValidateAndSaveData(model.LinkOrl, "32", out message));
                Assert.True(presenter.Save(out message, out result));
            }

            string file = new OLMAppModel(workContext).GetSetupPath() + "\\DefaultSetup.iolmcfg";
            OlmData saved = OlmStorage.Load(file);
            File.Delete(file);
            Ralsanex.Otdr.Threshold.BasicThreshold threshold = saved.OlmMeasures[0].Thresholds.Otdr.FindByWavelength(1550);
            Assert.Equal(new[] { 12.5, 32 }, new[] { threshold.MaximumSpanLoss.Fail, threshold.SpanOrl.Fail });
        }
    }
}
