using Ralsanex.Catalog.Olm.Models.TestConfiguration;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Service to manage allowed number of splitters based on instrument capabilities and bi-dir loopback status.
    /// </summary>
    public interface IOlmAllowedSplittersService
    {
        /// <summary>
        /// Initializes the service without measurement results.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Initializes service with new OLM measurement results.
        /// </summary>
        void Initialize(OlmData olmData);

        /// <summary>
        /// Gets maximum splitter ratio - either the current one or the maximum possible for this type and configuration, whichever is higher.
        /// This is used to determine the columns to show in OLM Edit Element dialog.
        /// </summary>
        SplitterRatio EditElementTypeMaxSplitterRatio { get; }

        /// <summary>
        /// Gets the maximum possible splitter ratio for the latest version OLM data.
        /// This is used to determine what options to show in the OLM Edit Test Configuration dialog.
        /// </summary>
        SplitterRatio EditTestConfigurationMaxSplitterRatio { get; }

        /// <summary>
        /// Determines if the splitter is allowed for the selected measurement type and currently connected module,
        /// and if dual acquisition is possible in full bidir loopback scenario,
        /// taking into consideration a possible change of measurement type.
        /// </summary>
        /// <param name="olmTestConfiguration">
        /// The OLM test configuration to edit.
        /// </param>
        bool IsSplitterSupportedInMeasurementType(OlmTestConfiguration olmTestConfiguration);

        /// <summary>
        /// True if the current optical measurement supports splitters, in the current test configuration and instrument,
        /// and there is no live fiber detected.
        /// </summary>
        bool AreSplittersAllowed { get; }
        
        /// <summary>
        /// Gets maximum splitter ratio for current measurement/instrument, from a statically known column set based on max split ratio.
        /// This is used by OLM Home to determine whether the splitter combobox shows only 1:1, 1:2, or more.
        /// </summary>
        SplitterRatio GetMaxSplitterRatio(OlmData olmData);
    }
}
