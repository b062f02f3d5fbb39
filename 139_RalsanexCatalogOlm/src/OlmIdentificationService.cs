/*
 * Builds, saves and increments the auto-naming identification lists for iOLM measurements, and
 * derives file names from them. At construction, collaborators are resolved from Context, and an
 * IdentificationRepository is created over a configuration file in the application data folder;
 * that repository holds the next-test and current-measurement lists. GetRepository gathers one
 * list per apply mode, using either the next-test list or a measurement's current list.
 * SaveRepository sends each list back by its Id to SaveNext or SaveCurrent and then raises
 * IdentificationChanged. Measurement events switch EnableAutoIncrement on and off, and
 * IncrementNext uses that flag once before clearing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ralsanex.Catalog.Olm.Models;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Globalization.Properties;
using System.Linq;
using Ralsanex.Catalog.Olm.Models.Identification;

namespace Ralsanex.Catalog.Olm
{
    public class OlmIdentificationService : IOlmIdentificationService
    {
        /// <summary>
        /// Ids that SaveConfigurationList uses to route a list to the next or current store;
        /// LoopMeasurementId has the same value 2 as CurrentConfigurationId, so GetNextFileName
        /// treats any list with Id 2 the same way.
        /// </summary>
        private const int NextConfigurationId = 1;
        private const int CurrentConfigurationId = 2;
        private const int LoopMeasurementId = 2;

        private readonly AutoNamingService autoNamingService;
        private readonly IdentificationRepository identificationRepository;
        private readonly IOlmMeasurementService olmMeasurementService;
        private readonly IOlmTestParametersService testParametersService;
        private readonly IOlmInstrumentService olmInstrumentService;
        private readonly IOlmPreferencesService olmPreferencesService;
        /// <summary>
        /// Path handed to the repository and removed by DeleteConfigurationFile.
        /// </summary>
        private readonly string identificationFilePath = Path.Combine(EnvironmentHelper.GetLegacyAwareApplicationDataFolderPath(), @"Ralsanex\iOLM\iOLMIdentification.cfgiolm");

        /// <summary>
        /// autoNamingService must be resolved before the repository is built, because the
        /// repository takes it as an argument.
        /// </summary>
        public OlmIdentificationService()
        {
            autoNamingService = Context.Get<AutoNamingService>();
            olmMeasurementService = Context.Get<IOlmMeasurementService>();
            olmInstrumentService = Context.Get<IOlmInstrumentService>();
            testParametersService = Context.Get<IOlmTestParametersService>();
            olmPreferencesService = Context.Get<IOlmPreferencesService>();
            // These handlers drive EnableAutoIncrement: cleared data switches it off, and an
            // updated measurement switches it on unless BypassAutoIncrement is true.
            olmMeasurementService.OlmDataCleared += olmMeasurementService_OlmDataCleared;
            olmMeasurementService.MeasurementUpdated += olmMeasurementService_MeasurementUpdated;

            identificationRepository = new IdentificationRepository(autoNamingService, new ReadOnlyIdentificationUpdater(), identificationFilePath);
        }

        public event EventHandler<IdentificitionChangedEventArgs> IdentificationChanged;
        public event EventHandler<OlmMessageEventArgs> Message;

        /// <summary>
        /// IncrementNext does nothing while this is false and sets it back to false after it runs.
        /// </summary>
        public bool EnableAutoIncrement
        {
            get;
            set;
        }

        /// <summary>
        /// When true, a measurement update leaves EnableAutoIncrement false, so IncrementNext is
        /// skipped.
        /// </summary>
        public bool BypassAutoIncrement
        {
            get;
            set;
        }

        /// <summary>
        /// No measurement is passed, so the Current, Downloaded and FinalConfiguration modes fall
        /// back to the measurement service's current test inside CreateConfigurationList.
        /// </summary>
        public AutoNamingRepository GetRepository(ApplyMode[] applyModes)
        {
            return this.GetRepository(applyModes, null, null, false);
        }

        /// <summary>
        /// applyModes must not be empty, because the first list built becomes DefaultConfiguration;
        /// lists are added in the order the modes are given.
        /// </summary>
        public AutoNamingRepository GetRepository(ApplyMode[] applyModes, OlmMeasurementTest olmMeasurementTestForCurrent, IIdentificationFacade identifiableOlmDataMeasurement, bool applyReadOnlyValues)
        {
            var autoNamingRepository = new AutoNamingRepository();
            // The saving path is filled in only when a preferences service was resolved.
            if (olmPreferencesService!=null)
            {
                autoNamingRepository.CurrentSavingPath = olmPreferencesService.Preferences.FileSavePath;
            }
            
            // Cleared so the collection holds exactly one list per requested mode.
            autoNamingRepository.CustomIdConfigurationList.Clear();

            foreach (var applyMode in applyModes)
            {
                // A measurement given (a downloaded one, the one a file is named from, the final configuration) is
                // identified by its own current configuration.
                if (applyMode != ApplyMode.Next && olmMeasurementTestForCurrent != null)
                {
                    var currentConfig = CreateCurrentConfigurationList(olmMeasurementTestForCurrent, identifiableOlmDataMeasurement, applyReadOnlyValues);
                    // For example, modes {Next, Current} with a test passed give the next-test
                    // list first and then the test's current list; Next always goes through
                    // CreateConfigurationList, even when a test is passed.
                    autoNamingRepository.CustomIdConfigurationList.Add(currentConfig);
                }
                else
                    autoNamingRepository.CustomIdConfigurationList.Add(CreateConfigurationList(applyMode));
            }
            autoNamingRepository.DefaultConfiguration = autoNamingRepository.CustomIdConfigurationList[0];

            // Runs after DefaultConfiguration is assigned, because it writes through that
            // reference as well as through each list.
            ForceSupportedFormatting(autoNamingRepository);

            return autoNamingRepository;
        }

        /// <summary>
        /// Switches increment formatting on for the default list and for every list, whatever value
        /// they held before.
        /// </summary>
        private void ForceSupportedFormatting(AutoNamingRepository autoNamingRepository)
        {
            autoNamingRepository.DefaultConfiguration.SupportIncrementFormatting = true;
            foreach (var list in autoNamingRepository.CustomIdConfigurationList)
            {
                list.SupportIncrementFormatting = true;
            }
        }

        /// <summary>
        /// Each list is saved according to its own Id, so a list with an unknown Id throws only
        /// after the lists before it have already been saved.
        /// </summary>
        public void SaveRepository(AutoNamingRepository autoNamingRepository)
        {
            foreach (var list in autoNamingRepository.CustomIdConfigurationList)
            {
                SaveConfigurationList(list);
            }
        }

        public void DeleteConfigurationFile()
        {
            // Any exception from the delete is swallowed, so callers get no signal that the file
            // is still there.
            try
            {
                ConfigurationUtil.Delete(identificationFilePath);
            }

            catch
            {
                return;
            }
        }

        /// <summary>
        /// Saves the stored next-test list as the current identification of the given measurement.
        /// </summary>
        public void ApplyNextIdentification(Measure measure)
        {
            var autoNamingCustomIDConfigurationList = GetNextConfig();
            ApplyIdentification(autoNamingCustomIDConfigurationList, measure);
        }

        /// <summary>
        /// The loop, bidirectional loop and MPO flags are read when the call is made; unlike
        /// CreateConfigurationList, the result is not passed through Clone.
        /// </summary>
        private AutoNamingCustomIDConfigurationList GetNextConfig()
        {
            var isLoopMode = testParametersService.IsLoopFiberChecked;
            var isBiDirLoopMode = testParametersService.IsBidirLoopFiberChecked;
            var isMpoMode = olmInstrumentService.IsMpoCableSupported;
            return identificationRepository.GetNext(isLoopMode, isBiDirLoopMode, isMpoMode);
        }

        /// <summary>
        /// Wraps the single measurement in an OlmDataMeasurement facade and saves the list as its
        /// current identification.
        /// </summary>
        public virtual void ApplyIdentification(AutoNamingCustomIDConfigurationList configList, Measure measure)
        {
            identificationRepository.SaveCurrent(configList, new IIdentificationFacade[] { new OlmDataMeasurement(measure)}, false);
        }

        /// <summary>
        /// Uses a new list built for the mode, with null passed in place of an explicit set of
        /// configurations.
        /// </summary>
        public string GetNextFileName(ApplyMode applyMode)
        {
            return GetNextFileName(CreateConfigurationList(applyMode), null);
        }

        /// <summary>
        /// Names from every configuration the list holds.
        /// </summary>
        public string GetNextFileName(AutoNamingCustomIDConfigurationList configList)
        {
            return GetNextFileName(configList, configList.AutoNamingCustomIDConfigurations);
        }

        public string GetNextFileName(AutoNamingCustomIDConfigurationList configList, List<AutoNamingCustomIDConfiguration> autoNamingCustomIDConfigurations)
        {
            // A null list gives an empty name instead of an exception.
            if (configList == null)
            {
                return string.Empty;
            }

            // Increment support flags are ignored when naming; the increment is added to the value
            // unless the list Id is LoopMeasurementId (2).
            var fileNameContext = new FileNameContext
            {
                IgnoreSupportIncrement = true,
                AppendIncrementToValue = !(configList.Id == LoopMeasurementId)
            };
            return autoNamingService.GetNextFileName(configList,autoNamingCustomIDConfigurations,fileNameContext);
        }

        /// <summary>
        /// Names from the next-test list using only app-specific custom fields: the extension is
        /// blanked, and any field below the app-specific id for slot 10000 is excluded, while
        /// fields at or above it keep their own inclusion flag.
        /// </summary>
        public string GetNextFileNameOnlyCustomIDs()
        {
            var autoNamingCustomIDConfigurationList = CreateConfigurationList(ApplyMode.Next);

            // CreateConfigurationList returns a clone, so these edits are made on that clone
            // rather than on the repository's own list object.
            autoNamingCustomIDConfigurationList.FileExtension = string.Empty;
            foreach (var customIDConfiguration in autoNamingCustomIDConfigurationList.AutoNamingCustomIDConfigurations)
            {
                const int firstCustomSlotId = 10000;
                var firstCustomSlot = AutoNamingFieldsDictionary.GetAppSpecificFieldId(firstCustomSlotId);
                customIDConfiguration.IncludeInFileNameGeneration = (customIDConfiguration.ID >= firstCustomSlot && customIDConfiguration.IncludeInFileNameGeneration);
            }
            string result = GetNextFileName(autoNamingCustomIDConfigurationList);
            return result;
        }

        /// <summary>
        /// An empty array gives an empty string, and a single name is returned unchanged, even if
        /// it contains repeated parts.
        /// </summary>
        public string MergeFilenames(params string[] filenames)
        {
            if (filenames.Length == 0)
                return string.Empty;

            if (filenames.Length == 1)
                return filenames[0];

            // Each underscore-separated part is stored once, with its position in the first name
            // where it appears; for example, "A_B_C" and "A_D_C" give (0,A), (1,B), (2,C), (1,D).
            List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();
            foreach (string filename in filenames)
            {
                string[] parts = filename.Split('_');
                var reversedIndex = 0;
                for (int i = 0; i < parts.Length; i++)
                {
                    string part = parts[i];

                    bool exists = false;

                    // Duplicates are matched by text across every name and every position, so a
                    // part repeated within one name is also kept only once.
                    foreach (KeyValuePair<int, string> existingPart in items)
                    {
                        if (existingPart.Value == part)
                        {
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        items.Add(new KeyValuePair<int, string>(reversedIndex, part));
                    }

                    reversedIndex++;
                }
            }

            StringBuilder sb = new StringBuilder();

            int index = 0;
            // Parts are emitted position by position, in insertion order within each position, so
            // the example above gives "A_B_D_C"; positions with no remaining parts are simply
            // skipped while items are left.
            while (items.Count > 0)
            {
                var itemsInDepth = items.Where(x => x.Key == index).ToList();
                foreach (var item in itemsInDepth)
                {
                    items.Remove(item);
                }

                for (int i = 0; i < itemsInDepth.Count; i++)
                {
                    // An underscore follows every part except the very last one emitted, so the
                    // result has no trailing separator.
                    if (items.Count > 0 || i < itemsInDepth.Count - 1)
                        sb.AppendFormat("{0}_", itemsInDepth[i].Value);
                    else
                        sb.Append(itemsInDepth[i].Value);
                }
                index++;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Each CustomIDConfiguration must be a CustomID, otherwise the cast in the sort throws.
        /// </summary>
        public void Increment(AutoNamingCustomIDConfigurationList configList)
        {
            for (int i = 0; i < configList.AutoNamingCustomIDConfigurationsLists.Count; i++)
            {
                var ordered = configList.AutoNamingCustomIDConfigurationsLists[i].OrderBy(c => ((CustomID)c.CustomIDConfiguration).Level);
                // The sorted order is written back so the increment processes fields in Level
                // order.
                configList.AutoNamingCustomIDConfigurationsLists[i] = ordered.ToList();
            }
            autoNamingService.IncrementValuesUsingIndentLogic(configList);
        }

        /// <summary>
        /// Runs once for each time EnableAutoIncrement is switched on; saving the clone goes
        /// through SaveConfigurationList, which raises IdentificationChanged.
        /// </summary>
        public void IncrementNext()
        {
            if (!EnableAutoIncrement)
                return;
            var nextConfigList = CreateConfigurationList(ApplyMode.Next);
            // When the increment returns true, the back-to-start information message is raised
            // before the list is saved.
            if (autoNamingService.IncrementValuesUsingIndentLogic(nextConfigList))
            {
                var incrementBackToStartMessage = new OlmMessage(Resources.MSG_INCREMENT_BACK_TO_START, Resources.MSG_INCREMENT_BACK_TO_START_SUBTITLE, OlmMessage.MessageType.Information);
                OnMessage(new OlmMessageEventArgs(incrementBackToStartMessage));
            }
            SaveConfigurationList(nextConfigList);
            EnableAutoIncrement = false;
        }

        /// <summary>
        /// Takes the first test's file name without its extension, drops its last three characters,
        /// and puts the multifiber label and a space in front, followed by the PDF extension; a
        /// null or empty array gives an empty string.
        /// </summary>
        public string GetMpoReportFileName(OlmMeasurementTest[] olmMeasurementTests)
        {
            if (olmMeasurementTests != null && olmMeasurementTests.Length > 0)
            {
                var filenameBasedOnFirstMeasurement = Path.GetFileNameWithoutExtension(olmMeasurementTests[0].CurrentOlmDataMeasurement.Filename);
                return string.Format("{0} {1}{2}", Resources.MULTIFIBER, filenameBasedOnFirstMeasurement.Substring(0, filenameBasedOnFirstMeasurement.Length-3), Resources.INVARIANT_PDF_EXTENSION_WITH_POINT);
            }
            return string.Empty;

        }

        /// <summary>
        /// Raises Message only when a handler is attached.
        /// </summary>
        protected virtual void OnMessage(OlmMessageEventArgs e)
        {
            if (Message != null)
            {
                Message(this, e);
            }
        }


        /// <summary>
        /// Next-type modes return a clone of the repository's next-test list, built from the
        /// current loop, bidirectional and MPO flags; current-type modes use the measurement
        /// service's current test; any other value throws.
        /// </summary>
        private AutoNamingCustomIDConfigurationList CreateConfigurationList(ApplyMode applyMode)
        {
            switch (applyMode)
            {
                // The repositories of a measurement taken online, of a session, of a file name and of the configuration
                // set up before a test hold the identification of the next test.
                case ApplyMode.Next:
                case ApplyMode.Online:
                case ApplyMode.Session:
                case ApplyMode.FileName:
                case ApplyMode.ConfigurationSetup:
                     var isLoopMode = testParametersService.IsLoopFiberChecked;
                    var isBiDirLoopMode = testParametersService.IsBidirLoopFiberChecked;
                    var isMpoMode = olmInstrumentService.IsMpoCableSupported;
                    return (AutoNamingCustomIDConfigurationList)identificationRepository.GetNext(isLoopMode, isBiDirLoopMode, isMpoMode).Clone();

                case ApplyMode.Current:
                case ApplyMode.Downloaded:
                case ApplyMode.FinalConfiguration:
                    return CreateCurrentConfigurationList(olmMeasurementService.CurrentOlmMeasurementTest, null, false);

                default:
                    throw new ArgumentOutOfRangeException("applyMode");
            }
        }

        /// <summary>
        /// A single facade, when given, replaces the test's saveable measurements. Loopback
        /// detection compares exact runtime types, and the bidirectional loopback type counts as
        /// loopback too.
        /// </summary>
        private AutoNamingCustomIDConfigurationList CreateCurrentConfigurationList(OlmMeasurementTest olmMeasurementTest, IIdentificationFacade identifiableOlmDataMeasurement, bool applyReadOnlyValues)
        {
            IIdentificationFacade[] identifiables = identifiableOlmDataMeasurement != null
                ? new[] { identifiableOlmDataMeasurement }
                : olmMeasurementTest.SaveableOlmDataMeasurements.ToArray();

            var isBidiMeasurement = olmMeasurementTest.GetType() == typeof(OlmBidirLoopbackMeasurementTest);
            bool isLoopbackMeasurement = isBidiMeasurement || olmMeasurementTest.GetType() == typeof(OlmLoopbackMeasurementTest);

            // The fifth argument is true only when there is at least one identifiable and
            // IsNextFilename returns false for the first one.
            return identificationRepository.GetCurrent(identifiables, isLoopbackMeasurement, isBidiMeasurement, false, 
                                                       identifiables.Length > 0 && !olmMeasurementTest.IsNextFilename(identifiables[0] as OlmDataMeasurement), applyReadOnlyValues);
        }

        /// <summary>
        /// Id 1 is saved as the next-test list and Id 2 against the current test's saveable
        /// measurements, with the matching mode raised afterward; any other Id throws.
        /// </summary>
        private void SaveConfigurationList(AutoNamingCustomIDConfigurationList configList)
        {
            switch (configList.Id)
            {
                case NextConfigurationId:
                    identificationRepository.SaveNext(configList);
                    OnIdentificationChanged(ApplyMode.Next);
                    break;

                case CurrentConfigurationId:
                    OlmDataMeasurement[] olmDataMeasurements = olmMeasurementService.CurrentOlmMeasurementTest.SaveableOlmDataMeasurements.ToArray();
                    identificationRepository.SaveCurrent(configList, olmDataMeasurements, olmDataMeasurements.Length > 0 && !olmMeasurementService.CurrentOlmMeasurementTest.IsNextFilename(olmDataMeasurements[0]));
                    OnIdentificationChanged(ApplyMode.Current);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("configurationList");
            }
        }

        /// <summary>
        /// Raises IdentificationChanged with the mode that was saved, only when a handler is
        /// attached.
        /// </summary>
        protected virtual void OnIdentificationChanged(ApplyMode next)
        {
            if (IdentificationChanged != null)
            {
                IdentificationChanged(this, new IdentificitionChangedEventArgs(next));
            }
        }

        void olmMeasurementService_OlmDataCleared(object sender, EventArgs e)
        {
            EnableAutoIncrement = false;
        }

        void olmMeasurementService_MeasurementUpdated(object sender, EventArgs e)
        {
            EnableAutoIncrement = !BypassAutoIncrement;
        }
    }
}
