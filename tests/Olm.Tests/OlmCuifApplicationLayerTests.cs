using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Trial;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm;
using Ralsanex.Olm.Cuif.ApplicationLayer;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// 064's trial gate: the licensing service (the refusing stand-in, or none listening) refuses the OLM trial, which
    /// then reads as not licensed to the unit, so the application neither offers nor starts it; its texts; the
    /// measurement page and its identification on power-meter readings alone; and the test configuration list's
    /// selection after a delete. The instrument manager, the main form, the plug manager and the status strip are mocks.
    /// </summary>
    public class OlmCuifApplicationLayerTests
    {
        [Fact]
        public void RefusedTrialReadsAsNotLicensed()
        {
            TrialInformation information = TrialMode.GetTrialInformation("IOLM1.0:2", false);

            Assert.Equal(TrialState.OptionNotLicensed, information.TrialState);
            Assert.NotEqual(TrialState.DaysCounting, information.TrialState);
        }

        // Key words that name the kind of text or how it is written (a subtitle, an abbreviation, "three dots", a
        // lower-case form), not what it shows.
        private static readonly HashSet<string> KindWords = new HashSet<string>(
            "msg message str header subtitle title abb label text tooltip caption dots button content description noun lc uc format".Split(' '));

        // Short words the key writes in capitals, and names with their own spelling.
        private static readonly HashSet<string> CapitalWords = new HashSet<string>(
            "BY AND TO IN OF NOT OR IF AT ON NO OUT ALL ONE TWO PER SUB BAD FOR THE WITH FROM LOW NET ANY AS HAS ARE USE DO SET END NEW NON TRY JOB YES MAX MIN".Split(' '));

        private static readonly string[] Names = { "iOLM", "OTDR", "ORL", "OLM", "CSV", "TestFlow", "Dorlerex" };

        /// <summary>
        /// No text of 064's resources, written for the build, reads its own key's name (the key split into words,
        /// compared on letters and digits, placeholders aside), as "Sc lbljobid:" read SC_LBLJOBID; nor does a text of
        /// the OTDR/iOLM texts (218), the link view (209) and its data (169), where a plain label is its key's words
        /// ("Link loss", "Cancel"), yet not "Global status header" or "Pass str", a message after its MSG prefix
        /// ("Csv import number of port.", "File cannot be saved abb short."), a key's capitals ("Number OF
        /// splitters", "YES") or a name lower-cased ("Olm", "Link orl", "Nm").
        /// </summary>
        [Fact]
        public void NoTextReadsItsKeyName()
        {
            var found = Texts(Resources.ResourceManager).Where(entry => Letters(Regex.Replace(entry.Value, @"\{\d+[^}]*\}", string.Empty)) == Letters(entry.Key)).ToList();
            foreach (string baseName in new[] { "Ralsanex.Otdr.Globalization", "Ralsanex.Olm.UI.LinkView", "Ralsanex.FastReporter.LinkViewData" })
            {
                found.AddRange(Texts(new ResourceManager(baseName + ".Properties.Resources", Assembly.Load(baseName))).Where(entry => ReadsItsKey(entry.Key, entry.Value)));
            }

            Assert.Empty(found.Select(entry => entry.Key + " = " + entry.Value));
        }

        private static IEnumerable<KeyValuePair<string, string>> Texts(ResourceManager resources)
        {
            return resources.GetResourceSet(CultureInfo.InvariantCulture, true, true).Cast<DictionaryEntry>()
                .Where(entry => entry.Value is string).Select(entry => new KeyValuePair<string, string>((string)entry.Key, (string)entry.Value));
        }

        private static bool ReadsItsKey(string key, string value)
        {
            string text = Regex.Replace(value, @"\{\d+[^}]*\}", string.Empty), letters = Letters(text);
            string[] words = Regex.Replace(Regex.Replace(key, "([a-z])([A-Z0-9])", "$1 $2"), "[^A-Za-z0-9]+", " ").Trim().ToLowerInvariant().Split(' ');
            var core = words.Reverse().SkipWhile(w => w == "abb" || w.All(char.IsDigit)).Reverse().ToArray();
            bool Kind(string[] ws) => ws.Any(KindWords.Contains) || string.Join(" ", ws).Contains("with unit");
            var rest = words.Skip(1).ToArray();
            var shortRest = rest.Reverse().SkipWhile(w => w == "abb" || w == "short" || w.All(char.IsDigit)).Reverse();
            return letters.Length > 0 && (
                (words.Length > 1 && ((letters == Letters(key) && Kind(words)) || (letters == string.Concat(core) && Kind(core))))
                || ((words[0] == "msg" || words[0] == "message") && !words.Last().EndsWith("title") && (letters == string.Concat(rest) || letters == string.Concat(shortRest)))
                || Regex.Matches(text, @"(?<![.\w])[A-Za-z]+").Cast<Match>().Any(word =>
                    (CapitalWords.Contains(word.Value) && (Regex.IsMatch(text, "[a-z]") || text.Trim() == word.Value))
                    || (!key.StartsWith("INVARIANT") && words.Contains(word.Value.ToLowerInvariant()) && Names.Any(name => name != word.Value && name.ToLowerInvariant() == word.Value.ToLowerInvariant())))
                || (words.Length == 1 && key == key.ToLowerInvariant() && value != key && value.ToLowerInvariant() == key));
        }

        private static string Letters(string text)
        {
            return Regex.Replace(text.ToLowerInvariant(), "[^a-z0-9]", string.Empty);
        }

        // The models the application builder registers.
        private static IWorkContext Context()
        {
            IWorkContext workContext = new WorkContext<ServicesFactory>();
            // A module with its dark port at 1310 nm.
            SortedList<double, string> wavelengths = new SortedList<double, string>();
            wavelengths.Add(1310, "1310");
            workContext.Services.RegisterService(Moq.Mock.Of<IInstrumentManager>(manager => manager.SupportedWavelengths == wavelengths && manager.IsDarkPort
                && manager.DarkPortSupportedWavelengths == wavelengths && manager.DarkPortSelectedWavelengths == new List<string>(new[] { "1310 nm" })
                && manager.LivePortSelectedWavelengths == new List<string>()), typeof(IInstrumentManager), "InstrumentManager");
            workContext.Services.RegisterService(Moq.Mock.Of<IStatusStripMessageService>(), typeof(IStatusStripMessageService), "StatusStripMessage");
            workContext.Services.RegisterService(Moq.Mock.Of<IMainFormService>(), typeof(IMainFormService), "MainFormService");
            workContext.Services.RegisterService(Moq.Mock.Of<IPlugManagerService>(), typeof(IPlugManagerService), "PlugManagerService");
            workContext.Services.RegisterService(new ApplicationInfoServices(), typeof(ApplicationInfoServices), "ApplicationInfoService");
            OLMAppModel appModel = new OLMAppModel(workContext);
            appModel.OlmData = appModel.DefaultOlmData;
            workContext.Services.RegisterService(appModel, typeof(IAppModel), "OLMAppModel");
            OlmAppPreferenceModel preferenceModel = new OlmAppPreferenceModel(workContext);
            preferenceModel.SetData();
            workContext.Services.RegisterService(preferenceModel, typeof(IAppPreferenceModel), "OLMAppPrefModel");
            OLMTestParameters testParameters = new OLMTestParameters(workContext);
            testParameters.SetDefaultValues();
            workContext.Services.RegisterService(testParameters, typeof(ITestParameters), "TestParameters");
            new OLMMeasureModel(workContext);
            new FileManager(workContext);
            return workContext;
        }

        // The power meter's quick save before any OLM acquisition, its save dialog cancelled: the measure model holds the
        // readings, marked as quick-saved, and no OLM measurement.
        private static IWorkContext PowerMeterReadingsAlone()
        {
            // The models are single instances: those an earlier test made on its own context are dropped.
            foreach (System.Type model in new[] { typeof(PreferenceModel), typeof(TestParametersModel), typeof(MeasurementInfoIdentificationModel) })
            {
                model.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            IWorkContext workContext = Context();
            MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
            measureModel.PMMeasurement = new List<Ralsanex.Umm.IMeasure> { new Ralsanex.Kernos.Optical.PMMeasure() };
            measureModel.IsPMMeasurementFromQuickSave = true;
            return workContext;
        }

        /// <summary>
        /// The measurement page opened on power-meter readings alone shows its table, each item unavailable.
        /// </summary>
        [Fact]
        public void MeasurementPageOnPowerMeterReadingsAloneShowsEachItemUnavailable()
        {
            IWorkContext workContext = PowerMeterReadingsAlone();
            MeasurementInfoMvpPresenter presenter = new MeasurementInfoMvpPresenter();

            presenter.SetWorkContext(workContext);

            MeasurementInfoIdentificationModel model = MeasurementInfoIdentificationModel.GetInstance(workContext);
            DataTable table = model.MeasurementInfo.Value;
            model.UnRegisterMvpPresenter(presenter);
            Assert.Equal(Enumerable.Repeat("---", 6), table.Rows.Cast<DataRow>().Select(row => row["Value"].ToString()));
        }

        /// <summary>
        /// The measurement page's Identification on power-meter readings alone: OK saves, as there is no OLM measurement
        /// to write the identification in, and the dialog can close.
        /// </summary>
        [Fact]
        public void IdentificationOnPowerMeterReadingsAloneSaves()
        {
            IWorkContext workContext = PowerMeterReadingsAlone();
            // As the page's Identification button opens the preferences on the measurement.
            workContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo = true;
            PreferenceIdentificationMvpPresenter presenter = new PreferenceIdentificationMvpPresenter();
            presenter.SetWorkContext(workContext);
            string message;
            DialogResult result;

            bool saved = presenter.Save(out message, out result);

            PreferenceModel.GetInstance(workContext).UnRegisterMvpPresenter(presenter);
            Assert.True(saved);
            Assert.Equal(string.Empty, message);
        }

        /// <summary>
        /// Tc select of the only test configuration besides the default setup, then Tc manage > Delete of it: the
        /// selection moves to a setup still listed.
        /// </summary>
        [Fact]
        public void DeletingTheSelectedOnlyTestConfigurationSelectsOneStillListed()
        {
            IWorkContext workContext = Context();
            OLMAppModel setup = new OLMAppModel(workContext);
            setup.OlmData = setup.DefaultOlmData;
            new TestConfigValidations(workContext, setup);
            Assert.True(setup.SaveSetup("OlmCuifDeleteOnly.iolmcfg"));
            TestConfigurationListModel list = new TestConfigurationListModel(workContext);
            list.SelectedFile = "OlmCuifDeleteOnly";
            Assert.True(list.SaveModel(null));
            string message;

            Assert.True(list.DeleteFile("OlmCuifDeleteOnly", out message));

            Assert.Contains(list.SelectedFile, list.TestConfigurationTable.Value.Rows.Cast<DataRow>().Select(row => row["ColName"].ToString()));
        }
    }
}
