using Ralsanex.Kernos.UI.Framework;
using static Ralsanex.FastReporter.OtdrPlug.OtdrFileProcessing;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    /// <summary>
    /// Class for columns visible.
    /// </summary>
    public class ColumnsVisible : ColumnsVisibility
    {
        /// <summary>
        /// Gets or sets a value indicating whether [Section] checkbox is shown.
        /// </summary>
        public bool ShowSection
        {
            // Each property reads and writes OtdrPlugSettings directly, so a change applies to
            // every ColumnsVisible instance, not only this one.
            get
            {
                return OtdrPlugSettings.Section;
            }

            set
            {
                OtdrPlugSettings.Section = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [Event] checkbox is shown.
        /// </summary>
        public bool ShowEvent
        {
            get
            {
                return OtdrPlugSettings.Event;
            }

            set
            {
                OtdrPlugSettings.Event = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [Quick Event Change] checkbox is shown.
        /// </summary>
        public bool ShowQuickEventChange
        {
            get
            {
                return OtdrPlugSettings.QuickEventChange;
            }

            set
            {
                OtdrPlugSettings.QuickEventChange = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [EventLoss] checkbox is shown.
        /// </summary>
        public bool EventLoss
        {
            get
            {
                return OtdrPlugSettings.EventLossColumn;
            }

            set
            {
                OtdrPlugSettings.EventLossColumn = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [Reflectance] checkbox is shown.
        /// </summary>
        public bool Reflectance
        {
            get
            {
                return OtdrPlugSettings.ReflectanceColumn;
            }

            set
            {
                OtdrPlugSettings.ReflectanceColumn = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [Merge spans from another source] checkbox is shown.
        /// </summary>
        public bool MergeDetails
        {
            get
            {
                return OtdrPlugSettings.MergeDetails;
            }

            set
            {
                OtdrPlugSettings.MergeDetails = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [Macrobend] checkbox is shown.
        /// </summary>
        public bool Macrobend
        {
            get
            {
                return OtdrPlugSettings.Macrobends;
            }

            set
            {
                OtdrPlugSettings.Macrobends = value;
            }
        }
        /// <summary>
        /// Passes straight through to OtdrPlugSettings.ShowSpanImages in both directions.
        /// </summary>
        public bool ShowSpanImages
        {
            get
            {
                return OtdrPlugSettings.ShowSpanImages;
            }

            set
            {
                OtdrPlugSettings.ShowSpanImages = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [Location] checkbox is shown.
        /// </summary>
        public bool EventPosition
        {
            get
            {
                return OtdrPlugSettings.EventPositionColumn;
            }

            set
            {
                OtdrPlugSettings.EventPositionColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [B to A position] checkbox is shown.
        /// </summary>
        public bool BToAPosition
        {
            // Maps to the setting BToAPositionFromB, whose name differs from the property name.
            // Keep the two aligned when renaming either.
            get
            {
                return OtdrPlugSettings.BToAPositionFromB;
            }

            set
            {
                OtdrPlugSettings.BToAPositionFromB = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [SectionLoss] checkbox is shown.
        /// </summary>
        public bool SectionLoss
        {
            get
            {
                return OtdrPlugSettings.SectionLossColumn;
            }

            set
            {
                OtdrPlugSettings.SectionLossColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [Attenuation] checkbox is shown.
        /// </summary>
        public bool Attenuation
        {
            get
            {
                return OtdrPlugSettings.AttenuationColumn;
            }

            set
            {
                OtdrPlugSettings.AttenuationColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [SectionLength] checkbox is shown.
        /// </summary>
        public bool SectionLength
        {
            // The backing setting is spelled SectionLenghColumn. Use that exact name when
            // referring to it.
            get
            {
                return OtdrPlugSettings.SectionLenghColumn;
            }

            set
            {
                OtdrPlugSettings.SectionLenghColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [Event section statistics] checkbox is shown.
        /// </summary>
        public bool EventSectionStatistics
        {
            // EventSectionStatistics is stored under the setting named Statistics.
            get
            {
                return OtdrPlugSettings.Statistics;
            }

            set
            {
                OtdrPlugSettings.Statistics = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [Fiber statistics] checkbox is shown.
        /// </summary>
        public bool FiberStatistics
        {
            get
            {
                return OtdrPlugSettings.FiberStatistics;
            }

            set
            {
                OtdrPlugSettings.FiberStatistics = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether [BiDirectionalDetails] checkbox is shown.
        /// </summary>
        public bool BiDirectionalDetails
        {
            get
            {
                return OtdrPlugSettings.BiDirectionalDetails;
            }

            set
            {
                OtdrPlugSettings.BiDirectionalDetails = value;
            }
        }



        /// <summary>
        /// Gets or sets a value indicating whether [Values Relative to References] checkbox is shown.
        /// </summary>
        public bool ValueRelativeToReference
        {
            // The property name is singular, while the setting it maps to is plural:
            // ValuesRelativeToReferences.
            get
            {
                return OtdrPlugSettings.ValuesRelativeToReferences;
            }
            set
            {
                OtdrPlugSettings.ValuesRelativeToReferences = value;
            }
        }

        /// <summary>
        /// Read-only here. The value can only be changed through OtdrPlugSettings.
        /// </summary>
        public bool DisplayEventTypeAsText
        {
            get
            {
                return OtdrPlugSettings.DisplayEventTypeAsText;
            }
        }
    }
}
