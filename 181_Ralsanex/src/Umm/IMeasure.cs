using System;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;

namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines a measure.
   /// </summary>
   public interface IMeasure : IOpticalElement
   {
      /// <summary>
      /// Gets the job information.
      /// </summary>
      IJobInformation JobInformation { get; }

      /// <summary>
      /// Gets the cable information.
      /// </summary>
      ICableInformation CableInformation { get; }

      /// <summary>
      /// Gets the fiber information.
      /// </summary>
      IFiberInformation FiberInformation { get; }

      /// <summary>
      /// Gets the threshold groups.
      /// </summary>
      Collection<IThresholdGroup> ThresholdGroups { get; }

      /// <summary>
      /// Gets the first unit information.
      /// </summary>
      IUnitInformation UnitInformation { get; }

      /// <summary>
      /// Gets the first unit operator.
      /// </summary>
      IUnitOperator UnitOperator { get; }
      /// <summary>
      /// Gets the second unit information.
      /// </summary>
      IUnitInformation UnitInformationB { get; }

      /// <summary>
      /// Gets the second unit operator.
      /// </summary>
      IUnitOperator UnitOperatorB { get; }

      /// <summary>
      /// Gets a reference to the measured data on different wavelength
      /// </summary>
      ReadOnlyCollection<IMeasureData> MeasureData { get; }

      /// <summary>
      /// Gets the measure state.
      /// </summary>
      MeasureState State { get; }

      /// <summary>
      /// Gets the measurement date.
      /// </summary>
      DateTime Date { get; }

      /// <summary>
      /// Gets the time zone.
      /// </summary>
      int Timezone { get; }

      /// <summary>
      /// Gets the duration.
      /// </summary>
      TimeSpan Duration { get; }

      /// <summary>
      /// Gets or sets the comment.
      /// </summary>
      string Comment { get; set; }

      /// <summary>
      /// Gets the original format.
      /// </summary>
      FileFormat OriginalFormat { get; }

      /// <summary>
      /// Gets the converter.
      /// </summary>
      string Converter { get; }

      /// <summary>
      /// Gets the converter version.
      /// </summary>
      string ConverterVersion { get; }

      /// <summary>
      /// Gets the conversion date.
      /// </summary>
      DateTime ConversionDate { get; }

      /// <summary>
      /// Gets the type of the measure.
      /// </summary>
      MeasureType MeasureType { get; }

      /// <summary>
      /// Validates the thresholds.
      /// </summary>
      /// <returns></returns>
      MeasureState ValidateThresholds();

      /// <summary>
      /// Finds the threshold groups.
      /// </summary>
      /// <param name="pPredicate">The predicate.</param>
      /// <returns></returns>
      ReadOnlyCollection<IThresholdGroup> FindThresholdGroups(Predicate<IThresholdGroup> pPredicate);

      /// <summary>
      /// Finds the threshold elements.
      /// </summary>
      /// <param name="pPredicate">The predicate.</param>
      /// <returns></returns>
      ReadOnlyCollection<IThresholdElement> FindThresholdElements(Predicate<IThresholdElement> pPredicate);
   }

   /// <summary>
   /// None is the default zero value; the other members name the test kinds a measure can hold.
   /// </summary>
   public enum MeasureType
   {
      None,
      FasTest,
      ORL,
      InsertionLoss,
      PM,
      PMCertification,
      PPM,
      OPM,
      CD,
      PMD,
      OSA,
      OTDR,
      // Power monitor and power meter (PMV, PMV with light detector) tests of the Results3930 files (254).
      PowerMonitor,
      PMV,
      PMV_LD,
      // Power meter (absolute power) results of the OLTS and HHDT converters (254).
      PowerMeter,
      // The measure types the OLTS plug-in (153) accepts beside loss and ORL, and the PM reference it builds
      // statistics for.
      Connector = 16, UpstreamLoss, DownstreamLoss, PM_REFERENCE
   }
}
