/*
 * Describes one measurement: its job, cable and fiber details, two unit and operator contexts,
 * threshold groups, result data and conversion metadata. It also offers threshold validation and
 * predicate searches over groups and elements.
 */
using System;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;

namespace Ralsanex.Umm
{
    /// <summary>
    /// Measure.
    /// </summary>
    internal interface IMeasure : IOpticalElement
    {
        IJobInformation JobInformation { get; }
        ICableInformation CableInformation { get; }
        IFiberInformation FiberInformation { get; }

        /// <summary>
        /// ThresholdGroups is a mutable Collection, unlike the read-only MeasureData, so callers
        /// can add or remove groups directly.
        /// </summary>
        Collection<IThresholdGroup> ThresholdGroups { get; }

        IUnitInformation UnitInformation { get; }
        IUnitOperator UnitOperator { get; }

        IUnitInformation UnitInformationB { get; }
        IUnitOperator UnitOperatorB { get; }

        ReadOnlyCollection<IMeasureData> MeasureData { get; }

        MeasureState State { get; }

        DateTime Date { get; }
        Int32 Timezone { get; }
        TimeSpan Duration { get; }

        String Comment { get; set; }

        /// <summary>
        /// Original format if converted.
        /// </summary>
        FileFormat OriginalFormat { get; }

        /// <summary>
        /// Converter.
        /// </summary>
        String Converter { get; }

        /// <summary>
        /// Converter version.
        /// </summary>
        String ConverterVersion { get; }

        /// <summary>
        /// Conversion date.
        /// </summary>
        DateTime ConversionDate { get; }

        /// <summary>
        /// Type of test.
        /// </summary>
        MeasureType MeasureType { get; }

        /// <summary>
        /// Returns a MeasureState, the same type as State. The two find methods return read-only
        /// collections of the items that match the predicate.
        /// </summary>
        MeasureState ValidateThresholds();

        ReadOnlyCollection<IThresholdGroup> FindThresholdGroups(Predicate<IThresholdGroup> pPredicate);

        ReadOnlyCollection<IThresholdElement> FindThresholdElements(Predicate<IThresholdElement> pPredicate);
    }
}
