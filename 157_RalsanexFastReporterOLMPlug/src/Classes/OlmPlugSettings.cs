using Ralsanex.FastReporter.iOLM.Interface;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Wraps the user-scoped application settings. Every getter reads the in-memory value, and
    /// every setter writes the value and saves immediately. Setting N properties therefore writes
    /// the settings store N times, and a failed save surfaces as an exception from the setter.
    /// </summary>
    internal sealed class OlmPlugSettings : ISettings
    {
        /// <summary>
        ///     Gets or sets a value indicating whether [show elements before A].
        /// </summary>
        /// <value><c>true</c> if [show elements before A]; otherwise, <c>false</c>.</value>
        public bool ShowElementsBeforeA
        {
            get
            {
                return Settings.Default.ShowElementsBeforeA;
            }

            // OlmPlugGraph reads this same setting directly when building the link and combined
            // views, so a change here applies to the next image with no other step.
            set
            {
                Settings.Default.ShowElementsBeforeA = value;
                // Saving on each change, rather than later, keeps the choice even if the
                // application ends without a normal shutdown.
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether [show elements after B]
        /// </summary>
        /// <value><c>true</c> if [show elements after B]; otherwise, <c>false</c>.</value>
        public bool ShowElementsAfterB
        {
            get
            {
                return Settings.Default.ShowElementsAfterB;
            }

            // Like ShowElementsBeforeA, this is read directly by OlmPlugGraph for the link and
            // combined views.
            set
            {
                Settings.Default.ShowElementsAfterB = value;
                Settings.Default.Save();
            }
        }
        
        /// <summary>
        ///     Gets or sets a value indicating whether [is FTTX view].
        /// </summary>
        /// <value><c>true</c> if [is FTTX view]; otherwise, <c>false</c>.</value>
        public bool IsFttxView
        {
            get
            {
                // The property name and the settings key differ. The key is what is stored in the
                // user's saved settings, so renaming the key would stop earlier saved values from
                // loading.
                return Settings.Default.FTTxView;
            }

            // This value does not drive element reverting in OlmPlugGraph, which uses the report
            // configuration's FTTx flag instead.
            set
            {
                Settings.Default.FTTxView = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets the O l m file partial load activation count.
        /// </summary>
        /// <value>O lm file partial load activation count.</value>
        public int OlmFilePartialLoadActivationCount
        {
            // This value lives in the iOLM assembly's own settings, not in this plug's. Its Save
            // call persists that separate store only.
            get { return iOLM.Properties.Settings.Default.iOLMFilePartialLoadActivationCount; }

            // The value is saved with no range check, so zero or negative counts are stored
            // exactly as given.
            set
            {
                iOLM.Properties.Settings.Default.iOLMFilePartialLoadActivationCount = value;
                iOLM.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether [is section of view].
        /// </summary>
        /// <value><c>true</c> if [is section of view]; otherwise, <c>false</c>.</value>
        public bool IsViewSection
        {
            get
            {
                // The key is ViewSection. Keep the key name unchanged so that stored values still
                // load.
                return Settings.Default.ViewSection;
            }

            set
            {
                Settings.Default.ViewSection = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether [is display position].
        /// </summary>
        /// <value><c>true</c> if [is display position]; otherwise, <c>false</c>.</value>
        public bool IsDisplayPosition
        {
            get
            {
                return Settings.Default.DisplayPosition;
            }

            set
            {
                Settings.Default.DisplayPosition = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether [is display length].
        /// </summary>
        /// <value><c>true</c> if [is display length]; otherwise, <c>false</c>.</value>
        public bool IsDisplayLength
        {
            get
            {
                return Settings.Default.DisplayLength;
            }

            set
            {
                Settings.Default.DisplayLength = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display sections.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplaySections
        {
            get
            {
                return Settings.Default.DisplaySections;
            }

            set
            {
                Settings.Default.DisplaySections = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display elements.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayElements
        {
            get
            {
                return Settings.Default.DisplayElements;
            }

            set
            {
                Settings.Default.DisplayElements = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display element loss.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayElementLoss
        {
            get
            {
                return Settings.Default.DisplayElementLoss;
            }

            set
            {
                Settings.Default.DisplayElementLoss = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display section loss.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplaySectionLoss
        {
            get
            {
                return Settings.Default.DisplaySectionLoss;
            }

            set
            {
                Settings.Default.DisplaySectionLoss = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display reflectance.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayReflectance
        {
            get
            {
                // The key is spelled DisplayRelfectance. It must stay exactly as it is, or
                // previously saved choices stop loading.
                return Settings.Default.DisplayRelfectance;
            }

            set
            {
                Settings.Default.DisplayRelfectance = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display attenuation.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayAttenuation
        {
            get
            {
                // The key is spelled DisplayAttnuation. The same rule applies as for
                // DisplayRelfectance.
                return Settings.Default.DisplayAttnuation;
            }

            set
            {
                Settings.Default.DisplayAttnuation = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display icons.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayIcons
        {
            get
            {
                return Settings.Default.DisplayIcons;
            }

            set
            {
                Settings.Default.DisplayIcons = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets the display element type.
        /// </summary>
        /// <value>string.</value>
        public string IsDisplayElementType
        {
            // Unlike the other members, this holds a string rather than a flag. The stored text is
            // returned unchanged, and nothing checks the value on set.
            get
            {
                return Settings.Default.DisplayElementType;
            }

            set
            {
                Settings.Default.DisplayElementType = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display element or section statistics.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayElementOrSectionStatistics
        {
            get
            {
                return Settings.Default.DisplayElementOrSectionStatistics;
            }

            set
            {
                Settings.Default.DisplayElementOrSectionStatistics = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display fiber statistics.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayFiberStatistics
        {
            get
            {
                return Settings.Default.DisplayFiberStatistics;
            }

            set
            {
                Settings.Default.DisplayFiberStatistics = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display fail elements.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayFailElements
        {
            get
            {
                return Settings.Default.DisplayFailElements;
            }

            set
            {
                Settings.Default.DisplayFailElements = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display group.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayGroup
        {
            get
            {
                return Settings.Default.DisplayGroup;
            }

            set
            {
                Settings.Default.DisplayGroup = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is show results column.
        /// </summary>
        /// <value>bool.</value>
        public bool IsShowResultsColumn
        {
            get
            {
                // The column flags below are read and saved independently. Nothing here keeps at
                // least one column switched on.
                return Settings.Default.ShowResultsColumn;
            }

            set
            {
                Settings.Default.ShowResultsColumn = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is show diagnostics column.
        /// </summary>
        /// <value>bool.</value>
        public bool IsShowDiagnosticsColumn
        {
            get
            {
                return Settings.Default.ShowDiagnosticsColumn;
            }

            set
            {
                Settings.Default.ShowDiagnosticsColumn = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is show direction column.
        /// </summary>
        /// <value>bool.</value>
        public bool IsShowDirectionColumn
        {
            get
            {
                return Settings.Default.ShowDirectionColumn;
            }

            set
            {
                Settings.Default.ShowDirectionColumn = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is show Identifiers column.
        /// </summary>
        /// <value>bool.</value>
        public bool IsShowIdentifiersColumn
        {
            get
            {
                return Settings.Default.ShowIdentifiersColumn;
            }

            set
            {
                Settings.Default.ShowIdentifiersColumn = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is show status column.
        /// </summary>
        /// <value>bool.</value>
        public bool IsShowStatusColumn
        {
            get
            {
                return Settings.Default.ShowStatusColumn;
            }

            set
            {
                Settings.Default.ShowStatusColumn = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is show wavelength column.
        /// </summary>
        /// <value>bool.</value>
        public bool IsShowWavelengthColumn
        {
            get
            {
                return Settings.Default.ShowWavelengthColumn;
            }

            set
            {
                Settings.Default.ShowWavelengthColumn = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is display bidir details.
        /// </summary>
        /// <value>bool.</value>
        public bool IsDisplayBidirDetails
        {
            get
            {
                // As with every setter here, assigning the current value again still triggers a
                // save.
                return Settings.Default.DisplayBidirDetails;
            }

            set
            {
                Settings.Default.DisplayBidirDetails = value;
                Settings.Default.Save();
            }
        }
    }
}
