namespace Ralsanex.Catalog.Olm
{
    using Ralsanex.Catalog.Olm.Models.TestConfiguration;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Ralsanex.TestFlow.NG.Optical;
    using Ralsanex.Olm;
    using Ralsanex.Report.Module.Common;

    /// <summary>
    /// Describes a OlmTestConfigurationServiceTestFlow.
    /// </summary>
    public class OlmTestConfigurationTestFlowService : OlmTestConfigurationService
    {
        /// <summary>
        /// The can use test flow test configurations
        /// </summary>
        private bool canUseTestFlowTestConfigurations;

        /// <summary>
        /// The selected test flow test configuration
        /// </summary>
        private string selectedTestFlowTestConfiguration;

        /// <summary>
        /// The cached configuration list
        /// </summary>
        private Dictionary<string, OlmTestConfiguration> cachedTestConfigurationList;

        /// <summary>
        /// The filtered configuration list
        /// </summary>
        private Dictionary<string, OlmTestConfiguration> filtredTestConfigurationList;

        /// <summary>
        /// Occurs when incompatible configurations are found.
        /// </summary>
        public event EventHandler<IncompatibleConfigurationsTestFlowEventArgs> IncompatibleConfigurations;

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmTestConfigurationTestFlowService"/> class.
        /// </summary>
        public OlmTestConfigurationTestFlowService()
        {
            this.cachedTestConfigurationList = new Dictionary<string, OlmTestConfiguration>();
            this.filtredTestConfigurationList = new Dictionary<string, OlmTestConfiguration>();
        }

        /// <summary>
        /// Gets the available TestConfigurations (acc. to a filter method, for example OTDR compatibility).
        /// </summary>
        public override IEnumerable<OlmTestConfiguration> AvailableConfigurations
        {
            get
            {
                if (this.CanSelectTestFlowTestConfig)
                {
                    return this.filtredTestConfigurationList.Values;
                }

                return base.AvailableConfigurations;
            }
        }

        /// <summary>
        /// Gets the available configuration.
        /// </summary>
        /// <param name="id">The id of the hardwareconfigration</param>
        /// <returns>the available configuration test</returns>
        public override OlmTestConfiguration GetAvailableConfiguration(string id)
        {
            if (this.CanSelectTestFlowTestConfig)
            {
                return this.GetTestConfig(id);
            }

            return base.GetAvailableConfiguration(id);
        }

        /// <summary>
        /// Gets the test configuration.
        /// </summary>
        /// <value>
        /// The test configuration.
        /// </value>
        private OlmTestConfiguration GetTestConfig(string testConfigName)
        {
            // Lookup here is by metadata ID, not by dictionary key, so an ID missing from the
            // workflow list gives null.
            return this.filtredTestConfigurationList.Values.FirstOrDefault(x => x.MetaData.MetadataID == testConfigName);
        }

        /// <summary>
        /// Gets the current OlmTestConfigurationService.
        /// </summary>
        /// <value>
        /// The current configuration.
        /// </value>
        public override OlmTestConfiguration CurrentConfiguration
        {
            get
            {
                if (this.CanSelectTestFlowTestConfig)
                {
                    // In workflow mode the selection lives only in this field and never reaches
                    // the base service's stored selection.
                    return this.GetAvailableConfiguration(this.selectedTestFlowTestConfiguration);
                }

                return base.CurrentConfiguration;
            }
        }

        /// <summary>
        /// Overwrites the test configuration and valide if identifier changed.
        /// </summary>
        /// <param name="originalConfiguration">The original configuration.</param>
        /// <param name="newConfiguration">The new configuration.</param>
        public override void OverwriteTestConfigAndValideIfIdChanged(OlmTestConfiguration originalConfiguration, OlmTestConfiguration newConfiguration)
        {
            // In workflow mode configurations cannot be changed, so the overwrite is silently
            // skipped.
            if (!this.CanSelectTestFlowTestConfig)
            {
                base.OverwriteTestConfigAndValideIfIdChanged(originalConfiguration, newConfiguration);
            }            
        }

        /// <summary>
        /// Saves the test configuration meta data.
        /// </summary>
        public override void SaveConfigurationMetaData()
        {
            // Metadata is not saved in workflow mode, matching the blocked editing.
            if (!this.CanSelectTestFlowTestConfig)
            {
                base.SaveConfigurationMetaData();
            }
        }

        /// <summary>
        /// Sets all available configurations.
        /// </summary>
        /// <param name="newCachedTestConfigurationList">The new cached test configuration list.</param>
        public void SetAvailableConfigurations(Dictionary<string, OlmTestConfiguration> newCachedTestConfigurationList)
        {
            // Unavailable entries are removed from the supplied dictionary itself, not from a
            // copy, before it is kept as the cache.
            this.cachedTestConfigurationList = newCachedTestConfigurationList;
            this.CheckInvalidTestConfigurations();
        }

        /// <summary>
        /// Updates the filtered configuration list.
        /// </summary>
        /// <param name="testConfigNameList">The test configuration name list.</param>
        public void UpdateFiltredTestConfigurationList(List<string> testConfigNameList)
        {
            // The filtered list is rebuilt from scratch, so names missing from the cached list are
            // dropped and repeated names are added once.
            this.filtredTestConfigurationList.Clear();
            foreach (var testConfigName in testConfigNameList)
            {
                if (this.cachedTestConfigurationList.ContainsKey(testConfigName))
                {
                    OlmTestConfiguration testConfig = null;
                    if (this.cachedTestConfigurationList.TryGetValue(testConfigName, out testConfig))
                    {
                        if (!this.filtredTestConfigurationList.ContainsKey(testConfigName))
                        {
                            this.filtredTestConfigurationList.Add(testConfigName, testConfig);
                        }
                    }
                }
            }

            // An empty result switches workflow mode off, so the base configurations and edit
            // actions become usable again.
            if (this.filtredTestConfigurationList.Count == 0)
            {
                this.SetCannotUseTestFlowTestConfigurations();
            }
        }

        /// <summary>
        /// Selects the test configuration.
        /// </summary>
        public void SelectTestConfiguration()
        {
            var olmService = Context.Get<IOlmOpticalClientService>();
            Result currentResult = olmService.GetCurrentResult();

            var potentialTestConfigurationName = this.selectedTestFlowTestConfiguration;

            // A result counts only when its first result file still exists on disk, so a result
            // with no files or a deleted file keeps the previous selection as the candidate.
            if (IsOlmResultExists(currentResult))
            {
                var olmData = olmService.GetCurrentResultData(Ralsanex.Olm.OlmStorage.PartialMode.Full);

                var olmTestConfigName = string.Empty;
                if (olmData != null)
                {
                    if (olmData.HasOlmResult && !string.IsNullOrEmpty((olmData.FirstMeasure as OlmMeasurement).ConfigurationName))
                    {
                        olmTestConfigName = (olmData.FirstMeasure as OlmMeasurement).ConfigurationName;
                    }
                    else if (olmData.HasBidirResult && !string.IsNullOrEmpty((olmData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementAB.ConfigurationName))
                    {
                        olmTestConfigName = (olmData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementAB.ConfigurationName;
                    }
                    else
                    {
                        olmTestConfigName = olmData.FirstMeasure.TestMetadata.Name;
                    }
                }

                potentialTestConfigurationName = olmTestConfigName;
            }

            // A name outside the workflow list is still accepted when single-fiber bidirectional
            // testing is used without loop fiber and the base list has an available configuration
            // with that metadata ID.
            if (this.IsPotentienTestConfigurationValid(potentialTestConfigurationName) || this.IsPotentialTestConfigurationForBidir(potentialTestConfigurationName))
            {
               this.selectedTestFlowTestConfiguration = potentialTestConfigurationName;
            }
            else
            {
               // When no candidate is usable the first workflow key in ordinal-free default string
               // order is chosen, with its extension removed; this is null if the workflow list is
               // empty.
               this.selectedTestFlowTestConfiguration = this.ExtractFirstTestConfigInAlphabeticalOrder();
            }

            this.NotifyThatTestConfigHasChanged();
        }

        public void NotifyThatTestConfigHasChanged()
        {
            // CurrentConfiguration can be null here, for example when the selected name is not a
            // metadata ID in the workflow list, so wavelengths are only refreshed for a real
            // configuration while listeners are always notified.
            var currentConfig = CurrentConfiguration;
            if (currentConfig != null)
            {
                this.OlmInstrumentService.SupportedWavelengths(currentConfig.MeasurementConfigAB.MeasurementType);
            }
            this.FireCurrentConfigurationChanged();
        }

        /// <summary>
        /// Extracts the first test configuration in alphabetical order.
        /// </summary>
        private string ExtractFirstTestConfigInAlphabeticalOrder()
        {
            return Path.GetFileNameWithoutExtension(this.filtredTestConfigurationList.Keys.OrderBy(element => element).FirstOrDefault());
        }

        /// <summary>
        /// Determines whether [is europtential test configuration valid].
        /// </summary>
        /// <param name="potentialTestConfigurationName">Name of the europtential test configuration.</param>
        /// <returns>True if it is and false otherwise.</returns>
        private bool IsPotentienTestConfigurationValid(string potentialTestConfigurationName)
        {
            return !string.IsNullOrEmpty(potentialTestConfigurationName) && this.ContainsPotentialTestConfigurationName(potentialTestConfigurationName) && this.IsPotentialTestConfigurationCompatible(potentialTestConfigurationName);
        }

        /// <summary>
        /// Determines whether is europtential test configuration for bidir.
        /// </summary>
        /// <param name="potentialTestConfigurationName">Name of the europtential test configuration.</param>
        /// <returns>True if it is and false otherwise.</returns>
        private bool IsPotentialTestConfigurationForBidir(string potentialTestConfigurationName)
        {
            IOlmTestParametersService OlmTestParametersService = Context.Get<IOlmTestParametersService>();
            return !string.IsNullOrEmpty(potentialTestConfigurationName) && olmInstrSvc != null && olmInstrSvc.IsSingleFiberBidirUsed && OlmTestParametersService != null && !OlmTestParametersService.IsLoopFiberChecked && base.AvailableConfigurations.Where(x => x.Available && (x.MetaData.MetadataID == potentialTestConfigurationName)).Count() > 0;
        }

        /// <summary>
        /// Determines whether [is olm result exists] [the specified current task data file document].
        /// </summary>
        /// <param name="currentTask">The current task data file document.</param>
        /// <returns>True if it is otherwise false.</returns>
        private static bool IsOlmResultExists(Result currentTask)
        {
            // Only the first result file is checked; a result with files throws nothing but a null
            // currentTask would.
            return currentTask.ResultFiles.Count > 0 && File.Exists(currentTask.ResultFiles[0].FilePath);
        }

        /// <summary>
        /// Determines whether [contains potential test configuration name] [the specified europtential test configuration name].
        /// </summary>
        /// <param name="potentialTestConfigurationName">Name of the europtential test configuration.</param>
        /// <returns>True if it is and false otherwise.</returns>
        private bool ContainsPotentialTestConfigurationName(string potentialTestConfigurationName)
        {
            foreach (var testConfigName in this.filtredTestConfigurationList.Keys)
            {
                // Keys are compared without their file extension and ordinally, so "A.cfg" matches
                // "A" but not "a".
                if (string.CompareOrdinal(Path.GetFileNameWithoutExtension(testConfigName), potentialTestConfigurationName) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is europtential test configuration compatible] [the specified europtential test configuration name].
        /// </summary>
        /// <param name="potentialTestConfigurationName">Name of the europtential test configuration.</param>
        /// <returns>True if it is otherwise false.</returns>
        private bool IsPotentialTestConfigurationCompatible(string potentialTestConfigurationName)
        {
            foreach (var testConfigName in this.filtredTestConfigurationList.Keys)
            {
                if (string.CompareOrdinal(Path.GetFileNameWithoutExtension(testConfigName), potentialTestConfigurationName) == 0)
                {
                    // The first key whose base name matches decides the answer; a configuration
                    // with any load incompatibility reason is rejected.
                    return this.filtredTestConfigurationList[testConfigName].IncompatibleReasonLoad.Count == 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Saves the selected file.
        /// </summary>
        /// <param name="id">The identifier.</param>
        protected override void SaveSelectedFile(string id)
        {
            // Only IDs in the workflow list are held locally; any other ID still goes to the base
            // service even in workflow mode.
            if (this.CanSelectTestFlowTestConfig && filtredTestConfigurationList.Where(x => (x.Value.MetaData.MetadataID == id)).Count() > 0)
            {
                this.selectedTestFlowTestConfiguration = id;
            }
            else
            {
                base.SaveSelectedFile(id);
            }
        }

        /// <summary>
        /// Sets the can use test flow test configurations.
        /// </summary>
        public void SetCanUseTestFlowTestConfigurations()
        {
            this.canUseTestFlowTestConfigurations = true;
        }

        /// <summary>
        /// Sets the cannot test flow test configurations.
        /// </summary>
        public void SetCannotUseTestFlowTestConfigurations()
        {
            this.canUseTestFlowTestConfigurations = false;
        }

        /// <summary>
        /// Checks if there are invalid test configurations.
        /// </summary>
        private void CheckInvalidTestConfigurations()
        {
            var invalidTestConfigurations = new Dictionary<string, OlmTestConfiguration>();
            foreach (var testConfiguration in this.cachedTestConfigurationList)
            {
                if (!testConfiguration.Value.Available)
                {
                    invalidTestConfigurations.Add(testConfiguration.Key, testConfiguration.Value);
                }
            }

            // Removal happens in a second pass because a dictionary cannot be changed while it is
            // being enumerated.
            foreach (var invalidTestConfiguration in invalidTestConfigurations)
            {
                this.cachedTestConfigurationList.Remove(invalidTestConfiguration.Key);
            }

            if (invalidTestConfigurations.Count > 0)
            {
                // The event is raised only when something was removed, and before any filtered
                // list is rebuilt from this cache.
                this.FireOnIncompatibleConfigurations(invalidTestConfigurations.Values);
            }
        }

        /// <summary>
        /// Fires the OnIncompatibleConfigurations.
        /// </summary>
        /// <param name="incompatibleConfigurations">The incompatible configurations.</param>
        private void FireOnIncompatibleConfigurations(IEnumerable<OlmTestConfiguration> incompatibleConfigurations)
        {
            if (this.IncompatibleConfigurations != null)
            {
                this.IncompatibleConfigurations(this, new IncompatibleConfigurationsTestFlowEventArgs(incompatibleConfigurations));
            }
        }

        /// <summary>
        /// Determines whether [can select test flow test config].
        /// </summary>
        private bool CanSelectTestFlowTestConfig
        {
            get
            {
                // Workflow mode needs the flag set and at least one available configuration in the
                // filtered list; otherwise every override falls back to the base service.
                return this.canUseTestFlowTestConfigurations && this.filtredTestConfigurationList.Count > 0 && this.filtredTestConfigurationList.Any(tc => tc.Value.Available);
            }
        }

        /// <summary>
        /// The following checks all refuse every configuration in workflow mode, whatever the
        /// argument.
        /// </summary>
        public override bool CanDeleteTestConfig(OlmTestConfiguration testConfiguration)
        {
            if(this.CanSelectTestFlowTestConfig)
            {
                return false;
            }
            return base.CanDeleteTestConfig(testConfiguration);
        }

        public override bool CanExportTestConfig(OlmTestConfiguration testConfiguration)
        {
            if (this.CanSelectTestFlowTestConfig)
            {
                return false;
            }
            return base.CanExportTestConfig(testConfiguration);
        }

        public override bool CanImportTestConfig(OlmTestConfiguration testConfiguration)
        {
            if (this.CanSelectTestFlowTestConfig)
            {
                return false;
            }
            return base.CanImportTestConfig(testConfiguration);
        }

        public override bool CanDuplicateTestConfig(OlmTestConfiguration testConfiguration)
        {
            if (this.CanSelectTestFlowTestConfig)
            {
                return false;
            }
            return base.CanDuplicateTestConfig(testConfiguration);
        }

        public override bool CanEditTestConfig(OlmTestConfiguration testConfiguration)
        {
            if (this.CanSelectTestFlowTestConfig)
            {
                return false;
            }
            return base.CanEditTestConfig(testConfiguration);
        }

        public override bool CanImportCsvTestConfig(OlmTestConfiguration testConfiguration)
        {
            if (this.CanSelectTestFlowTestConfig)
            {
                return false;
            }
            return base.CanImportCsvTestConfig(testConfiguration);
        }
    }
}
