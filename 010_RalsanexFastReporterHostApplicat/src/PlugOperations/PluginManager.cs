/*
 * Loads the built-in measurement plug-ins, keeps those whose measurement types the
 * FeatureController allows, and records which measurement types, fields of application (FoA) and
 * file-dialog filters they bring. LoadPlugs resets the shared state, including the static
 * dictionaries in PlugOperationServices. It picks a plug list by platform and passes each plug
 * through InitializePlug. It then builds the filter string and writes supportedFoa and
 * supportedMeasurements back to the application settings. InitPlug only walks Plugs, so it has an
 * effect only after LoadPlugs has filled that list. Later lookups go through
 * measurementTypeDictionary or the static extension map.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;

using FR = global::FastReporter.BL.PlugOperations;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.HostApplication.PlugOperations
{
    internal sealed class PluginManager
    {
        private readonly FastReporterHaServices fastReporterHaServices;

        /// <summary>
        /// Starts with every FoA known to the settings set to false; CheckPlugSupportsSelectedFoa
        /// copies the setting's flag for each FoA a plug covers, so FoAs no plug covers are saved
        /// back as false.
        /// </summary>
        private readonly Dictionary<FieldOfApplication, bool> supportedFoa;

        /// <summary>
        /// Lowercased file extension mapped to the distinct plugs whose measurement type is
        /// disabled in the settings.
        /// </summary>
        private readonly Dictionary<string, List<IUiPlugService>> nonSupportedPlug = new();

        /// <summary>
        /// Lowercased measurement type mapped to the first plug that registered it.
        /// </summary>
        private readonly Dictionary<string, IUiPlugService> measurementTypeDictionary = new();

        /// <summary>
        /// Measurement type info mapped to its enabled flag; rebuilt on every LoadPlugs and saved
        /// to the settings.
        /// </summary>
        private Dictionary<SupportedMeasurementTypeInfo, bool> supportedMeasurements;

        readonly IApplicationSetting applicationSetting;

        /// <summary>
        /// Filter entries joined with '|', built up by AddSupportedMeasurementInfo in plug order.
        /// </summary>
        private string filterString = string.Empty;

        /// <summary>
        /// Union of the file patterns of all filters, joined with ';'.
        /// </summary>
        private string allTestFiles = string.Empty;

        public PluginManager()
        {
            this.Plugs = new List<IPlugService>();
            this.fastReporterHaServices = FastReporterHaServices.CreateInstance();
            this.applicationSetting = this.fastReporterHaServices.GetService<IApplicationSetting>();
            this.supportedFoa = new Dictionary<FieldOfApplication, bool>();
            foreach (FieldOfApplication foa in this.applicationSetting.SupportedFoa.Keys)
            {
                this.supportedFoa.Add(foa, false);
            }
            this.supportedMeasurements = new Dictionary<SupportedMeasurementTypeInfo, bool>();
        }

        public List<IPlugService> Plugs { private set; get; }

        /// <summary>
        /// Returns true on success; any exception shows a generic error box and returns false, with
        /// the state possibly only partly rebuilt.
        /// </summary>
        public bool LoadPlugs()
        {
            bool status = false;
            try
            {
                // The saved culture is applied only when one is set and the system language is not
                // used, so the plugs created below run on this thread under that UI culture.
                if (this.fastReporterHaServices.GetService<IApplicationSetting>().CurrentCultureInfo != null &&
                    !this.fastReporterHaServices.GetService<IApplicationSetting>().UseSystemLanguage)
                {
                    Thread.CurrentThread.CurrentUICulture = this.fastReporterHaServices.GetService<IApplicationSetting>().CurrentCultureInfo;
                }
                // Everything filled by plug registration is cleared first, so a repeated LoadPlugs
                // does not add duplicates.
                this.Plugs.Clear();
                this.measurementTypeDictionary.Clear();
                FR.PlugOperationServices.MeasurementCombinationDictionary.Clear();
                FR.PlugOperationServices.FileExtensionDictionary.Clear();
                this.supportedMeasurements = new Dictionary<SupportedMeasurementTypeInfo, bool>();

                // MeasurementDirection.Unknown (the "all files" filter) is added both before and after the plug-ins load, so it
                // exists even when no plug-in adds a direction.
                ViewController.AddMeasurementDirection(MeasurementDirection.Unknown);
                // The job file filter, which BuildFilterString puts before the plug-ins' filters.
                ViewController.AddMeasurementDirection(MeasurementDirection.Unknown);
                // An empty filterString makes the first registered filter become the head and seed
                // allTestFiles.
                this.filterString = string.Empty;

                // The FTB1 V2 list leaves out the CD and PMD plugs.
                if (!PlatformDetectionService.GetInstance().OnPhysicalFtb1V2)
                {
                    InitializePlugs();
                }
                else
                {
                    InitializePlugsForFtb1V2();
                }

                ViewController.AddMeasurementDirection(MeasurementDirection.Unknown);
                ViewController.BuildFilterString(this.allTestFiles, this.filterString);
                this.applicationSetting.SupportedFoa = this.supportedFoa;
                this.applicationSetting.SupportedMeasurements = this.supportedMeasurements;
                // Save persists the new maps and Reload reads the settings back in.
                this.applicationSetting.Save();
                this.applicationSetting.Reload();
                status = true;
            }
            catch (Exception)
            {
                _ = MessageBox.Show(Resources.Message_UnknownError);
            }

            return status;
        }


        /// <summary>
        /// Order matters: the first plug registering a measurement type owns it in
        /// measurementTypeDictionary, and the first filter starts filterString.
        /// </summary>
        private void InitializePlugs()
        {
            InitializePlug(new OtdrPlug.PlugServices());
            InitializePlug(new OltsPlug.PlugServices());
            InitializePlug(new PPMPlug.PlugServices());
            InitializePlug(new CDPlug.PlugServices());
            InitializePlug(new PMDPlug.PlugServices());
            InitializePlug(new OLMPlug.Classes.PlugServices());
            InitializePlug(new OfmPlug.PlugService());
            InitializePlug(new ProbePlug.Classes.PlugServices());
        }
        private void InitializePlugsForFtb1V2()
        {
            InitializePlug(new OtdrPlug.PlugServices());
            InitializePlug(new OltsPlug.PlugServices());
            InitializePlug(new PPMPlug.PlugServices());
            InitializePlug(new OLMPlug.Classes.PlugServices());
            InitializePlug(new OfmPlug.PlugService());
            InitializePlug(new ProbePlug.Classes.PlugServices());
        }

        /// <summary>
        /// The service provider is set before any checks so the plug can resolve services. The FoA
        /// check runs before the feature check, so a plug that is rejected still updates
        /// supportedFoa. AddSupportedMeasurementInfo there still only records types the
        /// FeatureController allows.
        /// </summary>
        private void InitializePlug(IUiPlugService iPlug)
        {
            iPlug.FastReporterHaServiceProvider = this.fastReporterHaServices;
            this.CheckPlugSupportsSelectedFoa(iPlug);
            if (!this.CheckIfApplicationSupportsPlug(iPlug))
            {
                return;
            }
            this.AddSupportedMeasurements(iPlug);
            this.Plugs.Add(iPlug);
            FR.PlugOperationServices.MapMeasurementCombinationWithPlug(iPlug);
        }

        /// <summary>
        /// True when at least one feature-enabled measurement type exactly equals one of the plug's
        /// types; one match is enough to accept the whole plug.
        /// </summary>
        private bool CheckIfApplicationSupportsPlug(IUiPlugService iPlug)
        {
            return this
                .fastReporterHaServices
                .GetService<FeatureController>()
                .SupportedMeasurements
                .Any(
                    str => iPlug.SupportedMeasurementInfo
                                .Any(typeInfo => typeInfo.SupportedMeasurementType.Equals(str)));
        }

        /// <summary>
        /// Each call subscribes ProjectHandler again, so calling it twice adds the handler twice.
        /// </summary>
        public void InitPlug()
        {
            foreach (IUiPlugService iPlug in this.Plugs)
            {
                iPlug.InitPlug();
                iPlug.ProjectPropertiesServices.ProjectPropertiesUpdated += new EventHandler(ProjectHandler.PlugProjectPropertiesModified);
                this.fastReporterHaServices.GetService<ViewController>().UpdateFilesWindowContextMenu(iPlug);
            }
        }

        /// <summary>
        /// For example, with settings {A: true, B: false} and a plug type info covering B,
        /// supportedFoa[B] becomes false and that info is recorded with flag false.
        /// </summary>
        private void CheckPlugSupportsSelectedFoa(IUiPlugService iPlug)
        {
            foreach (KeyValuePair<FieldOfApplication, bool> applicationSupportedFoa in this.applicationSetting.SupportedFoa)
            {
                foreach (SupportedMeasurementTypeInfo info in
                    iPlug.SupportedMeasurementInfo.Where(
                        plugFoa => plugFoa.SupportedFoa.Contains(applicationSupportedFoa.Key)))
                {
                    this.supportedFoa[applicationSupportedFoa.Key] = applicationSupportedFoa.Value;
                    this.AddSupportedMeasurementInfo(info);
                }
            }
        }

        private void AddSupportedMeasurementInfo(SupportedMeasurementTypeInfo supportedMeasurementTypeInfo)
        {
            // The first info seen for a measurement type string wins; later infos with the same
            // type are ignored, as are types the FeatureController does not list.
            if (!this.supportedMeasurements.Keys.Any(
                tempSupportedTypeInfo =>
                    tempSupportedTypeInfo.SupportedMeasurementType == supportedMeasurementTypeInfo.SupportedMeasurementType) &&
                this.fastReporterHaServices
                    .GetService<FeatureController>().SupportedMeasurements
                    .Contains(supportedMeasurementTypeInfo.SupportedMeasurementType))
            {
                this.supportedMeasurements.Add(supportedMeasurementTypeInfo, false);
            }
        }

        /// <summary>
        /// Types already recorded from a covered FoA take their flag from the settings. Types no
        /// covered FoA recorded are registered and marked enabled, if the feature set allows them.
        /// The loop compares against a copy of the keys taken on entry, so types this plug adds
        /// below do not count as present for its later infos.
        /// </summary>
        private void AddSupportedMeasurements(IUiPlugService iPlug)
        {
            SupportedMeasurementTypeInfo[] supportedInfo = new SupportedMeasurementTypeInfo[this.supportedMeasurements.Count];
            this.supportedMeasurements.Keys.CopyTo(supportedInfo, 0);

            foreach (SupportedMeasurementTypeInfo typeInfo in iPlug.SupportedMeasurementInfo)
            {
                bool isPresent = false;
                foreach (SupportedMeasurementTypeInfo existingInfo in supportedInfo)
                {
                    if (typeInfo.SupportedMeasurementType == existingInfo.SupportedMeasurementType)
                    {
                        bool exists = this.GetExistingValueForSupportedMeasurementType(typeInfo.SupportedMeasurementType);
                        isPresent = true;

                        if (exists)
                        {
                            this.AddSupportedMeasurementInfo(typeInfo, iPlug);
                        }
                        else
                        {
                            // Disabled types get no filter or measurement-type entry; only their
                            // extensions are remembered in nonSupportedPlug.
                            this.AddNonSupportedMeasurementInfo(typeInfo, iPlug);
                        }
                        this.supportedMeasurements[existingInfo] = exists;
                    }
                }
                if (!isPresent && this.fastReporterHaServices.GetService<FeatureController>()
                      .SupportedMeasurements.Contains(typeInfo.SupportedMeasurementType))
                {
                    this.AddSupportedMeasurementInfo(typeInfo, iPlug);

                    if (!this.supportedMeasurements.ContainsKey(typeInfo))
                    {
                        this.supportedMeasurements.Add(typeInfo, true);
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to true when the settings hold no entry for the type; otherwise the result for
        /// the last matching entry wins, since each pass overwrites value.
        /// </summary>
        private bool GetExistingValueForSupportedMeasurementType(string supportedMeasurementType)
        {
            bool value = true;
            foreach (KeyValuePair<SupportedMeasurementTypeInfo, bool> applicatioSupportedMeasurements in
                this.applicationSetting.SupportedMeasurements.Where(
                    applicationSupportedMeasurements =>
                        applicationSupportedMeasurements.Key.SupportedMeasurementType == supportedMeasurementType))
            {
                value = this.CheckIfMeasurementSupported(applicatioSupportedMeasurements);
            }
            return value;
        }

        /// <summary>
        /// The stored flag counts only if at least one of the entry's FoAs is enabled in the
        /// settings; otherwise the type is treated as disabled.
        /// </summary>
        private bool CheckIfMeasurementSupported(KeyValuePair<SupportedMeasurementTypeInfo, bool> applicationSupportedMeasurements)
        {
            bool value = false;
            if (applicationSupportedMeasurements.Key.SupportedFoa.Any(
                foa => this.applicationSetting.SupportedFoa[foa]))
            {
                value = applicationSupportedMeasurements.Value;
            }
            return value;
        }

        /// <summary>
        /// Registers an enabled type: its lowercased name in measurementTypeDictionary (first plug
        /// wins), each extension in the shared extension map, and each new filter with its
        /// measurement direction.
        /// </summary>
        private void AddSupportedMeasurementInfo(SupportedMeasurementTypeInfo info, IUiPlugService iPlug)
        {
            if (!this.measurementTypeDictionary.ContainsKey(info.SupportedMeasurementType.ToLower()))
            {
                this.measurementTypeDictionary.Add(info.SupportedMeasurementType.ToLower(), iPlug);
            }

            foreach (string supportedExtension in info.SupportedExtensions)
            {
                FR.PlugOperationServices.AddPlugToSupportedFileExtension(supportedExtension, iPlug);
            }

            foreach (KeyValuePair<string, MeasurementDirection> supportedFilterIndex in info.SupportedFilterIndex)
            {
                // For a first filter "Name (*.a)|*.a", filterString becomes that whole entry and
                // allTestFiles becomes "*.a", the part after the first '|'.
                if (this.filterString == "")
                {
                    this.filterString = supportedFilterIndex.Key;
                    string[] splitFilterString = supportedFilterIndex.Key.Split("|".ToCharArray());
                    if (splitFilterString.GetLength(0) > 1)
                    {
                        this.allTestFiles = splitFilterString[1];
                    }
                    ViewController.AddMeasurementDirection(supportedFilterIndex.Value);
                }
                else
                {
                    // This is a substring test, so a filter whose text already appears inside
                    // filterString is skipped and adds no direction.
                    if (!this.filterString.Contains(supportedFilterIndex.Key))
                    {
                        this.filterString = this.filterString + "|" + supportedFilterIndex.Key;
                        this.AddAllFilesString(supportedFilterIndex.Key);
                        // A direction is added only when a filter is appended, which keeps the
                        // directions in step with the filter entries.
                        ViewController.AddMeasurementDirection(supportedFilterIndex.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Builds, per lowercased extension, a list holding each plug at most once.
        /// </summary>
        private void AddNonSupportedMeasurementInfo(SupportedMeasurementTypeInfo info, IUiPlugService iPlug)
        {
            foreach (string supportedExtension in info.SupportedExtensions)
            {
                if (!this.nonSupportedPlug.ContainsKey(supportedExtension.ToLower()))
                {
                    List<IUiPlugService> plugList = new List<IUiPlugService>();
                    if (!plugList.Contains(iPlug))
                    {
                        plugList.Add(iPlug);
                    }
                    this.nonSupportedPlug.Add(supportedExtension.ToLower(), plugList);
                }
                else
                {
                    List<IUiPlugService> plugList = this.nonSupportedPlug[supportedExtension.ToLower()];
                    if (!plugList.Contains(iPlug))
                    {
                        plugList.Add(iPlug);
                    }
                    this.nonSupportedPlug[supportedExtension.ToLower()] = plugList;
                }
            }
        }

        /// <summary>
        /// Takes the pattern part after the first '|' and appends each ';'-separated pattern not
        /// yet in allTestFiles. For example, "*.a" plus "B|*.b;*.a" gives "*.a;*.b". Entries
        /// without '|' change nothing.
        /// </summary>
        private void AddAllFilesString(string filterIndex)
        {
            string[] splitFilterString = filterIndex.Split("|".ToCharArray());
            if (splitFilterString.GetLength(0) > 1)
            {
                string[] splitAllTestFiles = this.allTestFiles.Split(";".ToCharArray());
                string[] supportedFilterIndex = splitFilterString[1].Split(";".ToCharArray());

                for (int listCount = 0; listCount < supportedFilterIndex.GetLength(0); listCount++)
                {
                    bool isPresent = false;
                    for (int allFilesString = 0; allFilesString < splitAllTestFiles.GetLength(0); allFilesString++)
                    {
                        if (splitAllTestFiles[allFilesString] == supportedFilterIndex[listCount])
                        {
                            isPresent = true;
                            break;
                        }
                    }
                    if (!isPresent)
                    {
                        this.allTestFiles = this.allTestFiles + ";" + supportedFilterIndex[listCount];
                    }
                }
            }
        }

        /// <summary>
        /// Reads the static map filled through AddPlugToSupportedFileExtension during registration.
        /// </summary>
        public static List<IPlugService> GetPlugBySupportedFileExtension(string fileExtension)
        {
            return FR.PlugOperationServices.GetPlugBySupportedFileExtension(fileExtension);
        }

        /// <summary>
        /// Lookup is case-insensitive because keys and argument are both lowercased; returns null
        /// when no plug registered the type.
        /// </summary>
        public IUiPlugService GetPlugBySupportedMeasurementType(string measurementType)
        {
            IUiPlugService value;
            this.measurementTypeDictionary.TryGetValue(measurementType.ToLower(), out value);
            return value;
        }
    }
}
