using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Olm.Models.Identification;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// This service handles the autonaming of OLM acquisitions.
    /// These acquisitions can be either manual acquisitions, tasks or a combinaison of both.
    /// It must be able to detect the manual acquisition steps and the tasks acquisitions steps
    /// and both incrementing strategies. The incrementing is state based not strategy based.
    /// </summary>
    public interface IOlmIdentificationService
    {
        /// <summary>
        /// Event raised when the identification changes.
        /// </summary>
        event EventHandler<IdentificitionChangedEventArgs> IdentificationChanged;

        /// <summary>
        /// Event raised to forward messages (using Message class) that can be used to inform the 
        /// user of some activity/actions performed through the service.
        /// </summary>
        event EventHandler<OlmMessageEventArgs> Message;

        /// <summary>
        /// Gets and sets if the autonaming feature is activated or not.
        /// </summary>
        bool EnableAutoIncrement { get; set; }

        /// <summary>
        /// Gets and sets if the auto increment is bypassed or not.
        /// </summary>
        bool BypassAutoIncrement { get; set; }

        /// <summary>
        /// Gets the autonaming repository with the provided test configuration.
        /// </summary>
        /// <param name="applyModes">The list of applied test configuration</param>
        /// <returns>The AutoNamingRepository relative to the provided TestConfiguration.</returns>
        AutoNamingRepository GetRepository(ApplyMode[] applyModes);

        /// <summary>
        /// Gets the autonaming repository with the provided test configuration.
        /// </summary>
        /// <param name="applyModes">The list of applied test configuration.</param>
        /// <param name="olmMeasurementTestForCurrent">The measurement.</param>
        /// <param name="identifiableOlmDataMeasurement">The idenfifiable measurement.</param>
        /// <param name="applyNextReadOnlyValues">apply Next Identification.</param>
        /// <returns>The AutoNamingRepository relative to the provided TestConfiguration.</returns>
        AutoNamingRepository GetRepository(ApplyMode[] applyModes, OlmMeasurementTest olmMeasurementTestForCurrent, IIdentificationFacade identifiableOlmDataMeasurement, bool applyNextReadOnlyValues);

        /// <summary>
        /// Returns the next file name for the providing ConfigurationList without using the possible bypass.
        /// </summary>
        string GetNextFileName(AutoNamingCustomIDConfigurationList configList);

        /// <summary>
        /// Returns the next file name for the providing ConfigurationList without using the possible bypass.
        /// </summary>
        string GetNextFileName(AutoNamingCustomIDConfigurationList configList, List<AutoNamingCustomIDConfiguration> autoNamingCustomIDConfigurations);

        /// <summary>
        /// Gets the next file names.
        /// </summary>
        /// <param name="applyMode">method must use only storage type Save, message if not.</param>
        /// <returns>The new file name.</returns>
        string GetNextFileName(ApplyMode applyMode);

        /// <summary>
        /// Builds the next name from custom IDs only.
        /// </summary>
        string GetNextFileNameOnlyCustomIDs();

        /// <summary>
        /// Gets and save the repository to repository file
        /// </summary>
        void SaveRepository(AutoNamingRepository autoNamingRepository);

        /// <summary>
        /// Deletes the stored autonaming configuration file.
        /// </summary>
        void DeleteConfigurationFile();

        /// <summary>
        /// Applies the new values to the read only configuration enabled custom 
        /// ids included in the Group and Link.
        /// </summary>
        void ApplyNextIdentification(Measure measure);

        /// <summary>
        /// Applies identification to the read only configuration enabled custom
        /// ids included in the Group and Link.
        /// </summary>
        void ApplyIdentification(AutoNamingCustomIDConfigurationList configList, Measure measure);

        /// <summary>
        /// Combines several file names into one.
        /// </summary>
        string MergeFilenames(params string[] filenames);

        /// <summary>
        /// Increment advances the given list; IncrementNext advances the next pending
        /// identification.
        /// </summary>
        void Increment(AutoNamingCustomIDConfigurationList configList);
        void IncrementNext();

        /// <summary>
        /// Builds a report file name for a group of MPO measurements.
        /// </summary>
        string GetMpoReportFileName(OlmMeasurementTest[] olmMeasurementTests);
    }
}
