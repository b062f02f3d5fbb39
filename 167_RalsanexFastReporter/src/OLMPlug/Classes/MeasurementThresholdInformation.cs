/*
 * Turns the threshold settings stored in an OLM measurement, or in the A-to-B half of a
 * bidirectional one, into a flat ThresholdItemCollection of report rows. Each row pairs an
 * apply-flag Field with a bounded fail-value RangeField. BuildThresholdInformation is the only
 * public method besides the constructor. It stores the measure, the fiber types and the identifier
 * in fields that the private builders read, so it must run before any of them. Rows are appended
 * in call order: wavelength-specific link rows, length rows, ORL, element rows, splitter rows,
 * then bidirectional element rows. Several builders write seeded defaults back into the caller's
 * BasicThreshold when a value is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Helper;
using Ralsanex.Otdr.Threshold;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
  /// <summary>
  /// Keeps per-call state in fields rather than passing it down. One instance must not serve two
  /// BuildThresholdInformation calls at once, because the second call would overwrite the measure,
  /// fiber types and identifier that the first call's builders are still reading.
  /// </summary>
  internal sealed class MeasurementThresholdInformation
  {
    /// <summary>
    /// Default maximum loss for each 1:N splitter, keyed by N. It is read with the indexer, so
    /// every ratio that reaches CreateSplitterThresholdBySplitterRatio needs an entry here, or a
    /// KeyNotFoundException is thrown.
    /// </summary>
    private readonly Dictionary<int, double> splitterLossDefaultValue;
    /// <summary>
    /// The two-by-N counterpart of the table above, keyed the same way and read with the indexer in
    /// BuildWaveLengthSpecificTwoByNSplitterLossThresholds. A ratio missing from it throws there.
    /// </summary>
    private readonly Dictionary<int, double> twoByNSplitterLossDefaultValue;
    private readonly DefaultValues defaultValues;
    /// <summary>
    /// Copied into the Identifier of every row: directly by
    /// GetThresholdWithDisplayNameAndDisplayType, and passed as the last argument to the
    /// OtdrOlmThresholdInformation helpers. It is reassigned only inside the two measurement
    /// branches of BuildThresholdInformation.
    /// </summary>
    private string thresholdIdentifier = String.Empty;
    /// <summary>
    /// Chooses between single-mode and multimode defaults through
    /// OtdrOlmConversionHelper.IsSingleMode. It also acts as the fiber filter in the config
    /// overload of FillWavelengthSpecificThresholds.
    /// </summary>
    private FiberTypes fiberTypes;
    /// <summary>
    /// The measure from the latest BuildThresholdInformation call. BuildMaxDynamicLoss reads this
    /// field, not its own parameter, to find the dynamic-budget flag. If the field is not an
    /// OlmMeasurement, that method casts it to OlmBidirectionalMeasurement.
    /// </summary>
    private Ralsanex.Umm.IMeasure olmMeasure;

    public MeasurementThresholdInformation()
    {
      defaultValues = new DefaultValues();
      splitterLossDefaultValue = new Dictionary<int, double>();
      twoByNSplitterLossDefaultValue = new Dictionary<int, double>();
      // The helper instance supplies both default tables, and these assignments replace the empty
      // dictionaries created just above. After construction the tables are only read, never
      // written.
      var helperClass = AppThresholdHelperClass.CreateInstance();
      splitterLossDefaultValue = helperClass.SplitterLossDefaultValue;
      twoByNSplitterLossDefaultValue = helperClass.TwoByNSplitterLossDefaultValue;
    }

    /// <summary>
    /// Builds a fresh collection for one measure and returns it. A measure that is neither an
    /// OlmMeasurement nor an OlmBidirectionalMeasurement gives back an empty collection. The
    /// measure and the fiber types are saved before the type tests because every builder below
    /// reads them from the fields.
    /// </summary>
    public ThresholdItemCollection BuildThresholdInformation(Kernos.Optical.Measure olmMeasure, string thresholdIdentifier, string measurementType, FiberTypes fiberTypes)
    {
      this.olmMeasure = olmMeasure;
      this.fiberTypes = fiberTypes;
      var measurementThresholds = new ThresholdItemCollection();
      // Single-direction path: the isConfig flag switches several builders to config display
      // names, to the topology-based splitter lookup and to the wavelength whitelist in
      // UpdatedAndBuildLinkThresholds.
      if (olmMeasure is OlmMeasurement measurement)
      {
        this.thresholdIdentifier = thresholdIdentifier;
        var isConfig = measurementType == Resources.MeasurementTypeIOLM_Config;
        BuildThresholdsForOlmMeasurements(measurementType, fiberTypes, measurement, measurementThresholds, isConfig);
      }
      // Bidirectional path: every threshold value comes from MeasurementAB. MeasurementBA is
      // consulted only for its wavelengths in GetWavelengthsFromBidirMeasurements.
      if (olmMeasure is OlmBidirectionalMeasurement bdrMeasurement)
      {
        var measurementThresholdsList = bdrMeasurement.MeasurementAB.Thresholds;
        this.thresholdIdentifier = thresholdIdentifier;
        // Only the exact bidirectional type string produces rows. Any other string returns the
        // still-empty collection, and so does a missing OTDR threshold set in the next check.
        if (measurementType != "iOLM BDR")
        {
          return measurementThresholds;
        }
        if (measurementThresholdsList?.Otdr is null)
        {
          return measurementThresholds;
        }
        // Restricts the wavelength-specific rows to wavelengths both directions used. If either
        // direction reports none, the other direction's set is used unchanged.
        var wavelengths = GetWavelengthsFromBidirMeasurements(bdrMeasurement);
        // Wavelength-specific link rows (loss, attenuation, dynamic loss) are added before the
        // length, ORL and element rows appended below.
        FillWavelengthSpecificThresholds(bdrMeasurement.MeasurementAB, measurementThresholds, bdrMeasurement.MeasurementAB.Thresholds.Otdr, wavelengths);
        var otdrThresholds = OlmBaseFileProcessing.GetThresholds(bdrMeasurement.MeasurementAB, bdrMeasurement.MeasurementAB.Thresholds.Otdr, fiberTypes);
        var bidirThresholds = OlmBaseFileProcessing.GetThresholds(bdrMeasurement.MeasurementAB, bdrMeasurement.MeasurementAB.Thresholds.Bidir, fiberTypes);
        // Exactly one of two paths builds the length rows. When the configuration needs an update,
        // they are built once from the whole Thresholds object. Otherwise the loop builds them
        // from each OTDR threshold entry, so one maximum and one minimum length row is added per
        // entry.
        if (TestConfigurationConverter.UpdateRequired(bdrMeasurement.MeasurementAB))
        {
          BuildWaveLengthIndependentLinkThresholds(bdrMeasurement.MeasurementAB.Thresholds, measurementThresholds);//optical and elements
        }
        foreach (var otdrThreshold in otdrThresholds)
        {
          if (!TestConfigurationConverter.UpdateRequired(bdrMeasurement.MeasurementAB))//already filled
          {
            BuildWaveLengthIndependentLinkThresholds(otdrThreshold, measurementThresholds);
          }
          // Adds the link ORL row for this entry. The fiber types decide whether the single-mode
          // or the multimode default applies, bounded by the minimum and maximum ORL defaults.
          OtdrOlmThresholdInformation.BuildLinkOrl(otdrThreshold, measurementThresholds, defaultValues.DefaultSmMaximumLinkOrl, defaultValues.DefaultMmMaximumLinkOrl, 
            fiberTypes, defaultValues.MinimumLinkOrl, defaultValues.MaximumLinkOrl, thresholdIdentifier, true);
          var customElement = OtdrOlmThresholdInformation.GetCustomElements(bdrMeasurement.MeasurementAB.CustomElements);
          // Element rows for this entry. isOnlyOlmMes is true, and the Bidir apply status is
          // passed as flagBidirConfig, which picks the display names in BuildMaximumSpliceLoss and
          // BuildMaximumConnectorLoss.
          BuildElementThresholds(otdrThreshold, measurementThresholds, true, measurementType,
            bdrMeasurement.MeasurementAB.Thresholds.Otdr.DynamicBudgetLossStatus,
            bdrMeasurement.MeasurementAB.Thresholds.Otdr.ApplyThresholdsOnElementsStatus, customElement,
            bdrMeasurement.MeasurementAB.Thresholds.Bidir.ApplyThresholdsOnElementsStatus);
        }
        // Bidirectional splice and connector rows are added only when the Bidir set applies
        // thresholds on elements. Otherwise the collection is returned as it stands.
        if (!bdrMeasurement.MeasurementAB.Thresholds.Bidir.ApplyThresholdsOnElementsStatus)
        {
          return measurementThresholds;
        }
        foreach (var bidirThreshold in bidirThresholds)
        {
          var customElement = OtdrOlmThresholdInformation.GetCustomElements(bdrMeasurement.MeasurementAB.CustomElements);
          // Each bidirectional entry adds an overall splice row, named splices, an overall
          // connector row, first and last connector rows, and named connectors.
          BuildBidirElementThresholds(bidirThreshold, measurementThresholds, true, measurementType,
            bdrMeasurement.MeasurementAB.Thresholds.Otdr.DynamicBudgetLossStatus,
            bdrMeasurement.MeasurementAB.Thresholds.Otdr.ApplyThresholdsOnElementsStatus,
            bdrMeasurement.MeasurementAB.Thresholds.Bidir.ApplyThresholdsOnElementsStatus,customElement);
        }
      }
      return measurementThresholds;
    }

    /// <summary>
    /// The single-direction flow. It computes the wavelength rows first, then the length rows once
    /// if an update is required, then per OTDR entry the link and ORL rows, element rows and
    /// splitter rows. It ends with the bidirectional element rows. Both threshold lists are fetched
    /// before any row is added.
    /// </summary>
    private void BuildThresholdsForOlmMeasurements(string measurementType, FiberTypes fiberType, Ralsanex.Olm.OlmMeasurement olmMeasurement, ThresholdItemCollection measurementThresholds, bool isConfig)
    {
      // Equals demands an exact match with OS1 or with OS2. This result gates the bidirectional
      // element rows here and in GetBidirThresholdsForElements.
      var isSingleMode = fiberType.Equals(FiberTypes.OS1) || fiberType.Equals(FiberTypes.OS2);
      var otdrThresholds = OlmBaseFileProcessing.GetThresholds(olmMeasurement, olmMeasurement.Thresholds.Otdr, fiberType);
      var thresholdListForBidir = OlmBaseFileProcessing.GetThresholdsListForConfigBidirThresholds(olmMeasurement, olmMeasurement.Thresholds.Bidir, fiberType);
      GetThresholdInformation(olmMeasurement, measurementThresholds, measurementType);
      if (TestConfigurationConverter.UpdateRequired(olmMeasurement))
      {
        // Built once here because UpdatedAndBuildLinkThresholds skips its own length rows whenever
        // UpdateRequired is true.
        BuildWaveLengthIndependentLinkThresholds(olmMeasurement.Thresholds, measurementThresholds);
      }
      foreach (var otdrThreshold in otdrThresholds)
      {
        // Adds per-entry length rows (unless an update is required) and the ORL row. In config
        // mode, a wavelength outside the whitelist gets neither.
        UpdatedAndBuildLinkThresholds(olmMeasurement, otdrThreshold, measurementThresholds, isConfig);
        var customElement = OtdrOlmThresholdInformation.GetCustomElements(olmMeasurement.CustomElements);
        BuildElementThresholds(otdrThreshold, measurementThresholds, true, measurementType,
          olmMeasurement.Thresholds.Otdr.DynamicBudgetLossStatus,
          olmMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus, customElement,
          olmMeasurement.Thresholds.Bidir.ApplyThresholdsOnElementsStatus && isSingleMode);
        // A measured multimode link gets no splitter rows for this entry. A config measurement
        // gets them regardless of fiber mode.
        if (!isConfig && (olmMeasurement.IsMultiMode))
        {
          continue;
        }
        BuildSplitterThresholds(olmMeasurement, otdrThreshold, measurementThresholds, customElement, isConfig);
      }
      // Runs after the loop, so bidirectional rows always follow all OTDR-derived rows in the
      // collection.
      GetBidirThresholdsForElements(measurementType, olmMeasurement, measurementThresholds, isSingleMode, thresholdListForBidir);
    }

    /// <summary>
    /// Appends bidirectional element rows for each entry in the precomputed list, under three
    /// guards.
    /// </summary>
    private void GetBidirThresholdsForElements(string measurementType, Ralsanex.Olm.OlmMeasurement olmMeasurement,
      ThresholdItemCollection measurementThresholds, bool isSingleMode, List<BasicThreshold> thresholdListForBidir)
    {
      // All three must hold to continue: the Bidir set has entries, it applies thresholds on
      // elements, and the fiber is exactly OS1 or OS2. Any one failing adds nothing.
      if (!olmMeasurement.Thresholds.Bidir.Any() || !olmMeasurement.Thresholds.Bidir.ApplyThresholdsOnElementsStatus || !isSingleMode)
      {
        return;
      }
      foreach (var bidirThreshold in thresholdListForBidir)
      {
        var customElement = OtdrOlmThresholdInformation.GetCustomElements(olmMeasurement.CustomElements);
        BuildBidirElementThresholds(bidirThreshold, measurementThresholds, true, measurementType,
          olmMeasurement.Thresholds.Otdr.DynamicBudgetLossStatus,
          olmMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus,
          olmMeasurement.Thresholds.Bidir.ApplyThresholdsOnElementsStatus, customElement);
      }
    }

    /// <summary>
    /// Builds the splice group and then the connector group for one bidirectional entry. The
    /// dynamic-budget flag is accepted but not consulted; loss applicability comes only from the
    /// elements flag, passed to the bidirectional variant of CanApplyLossAndReflectance.
    /// </summary>
    private void BuildBidirElementThresholds(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isOnlyOlmMes, string measurementType, bool isDynamicApplied, bool isElementsThresholdsApplied, bool isBidirThresholdsApplied, string customElement)
    {
      var isLossThresholdApplied = false;
      var isReflectanceThresholdApplied = false;
      OlmBaseFileProcessing.CanApplyLossAndReflectanceForBidir(isElementsThresholdsApplied, out isLossThresholdApplied,
        out isReflectanceThresholdApplied);
      // The group tag set here is stored as ThresholdsTypeLoss on the named rows, so rows of the
      // same group can be collected together.
      var groupThresholds = "Splice Loss";
      BuildMaxBidirSpliceLoss(basicThreshold, measurementThresholds, measurementType, groupThresholds, isOnlyOlmMes, isLossThresholdApplied);
      BuildNamedBidirMaximumSpliceLoss(basicThreshold, measurementThresholds, measurementType, groupThresholds, isOnlyOlmMes, isLossThresholdApplied, customElement);
      groupThresholds = "Connector Loss";
      BuildBidirConnectorLoss(basicThreshold, measurementThresholds, measurementType, groupThresholds, isOnlyOlmMes, isLossThresholdApplied);
      BuildNamedBidirMaximumConnectorLoss(basicThreshold, measurementThresholds, measurementType, isOnlyOlmMes, isLossThresholdApplied, customElement);
    }

    /// <summary>
    /// One row per named connector in the bidirectional set. The fail value is kept as stored, NaN
    /// included, and only the RangeField default falls back to the single-mode or multimode
    /// connector loss.
    /// </summary>
    private void BuildNamedBidirMaximumConnectorLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, string measurementType, bool isOnlyOlmMes, bool isApplied, string customElement)
    {
      var defaultApplyCoupleLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorLoss : defaultValues.DefaultMmConnectorLoss;

      // A null or empty named list adds nothing. The null-conditional also covers a null
      // basicThreshold.
      if (basicThreshold?.NamedConnectorLoss is null || !(basicThreshold.NamedConnectorLoss.Count > 0))
      {
        return;
      }
      foreach (var namedConnectorLossThreshold in basicThreshold.NamedConnectorLoss)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        var maxConnectorLossApply = namedConnectorLossThreshold.Value.Applicable;
        // The element whose name equals customElement takes the computed apply state instead of
        // its stored one. For example, a stored Applicable of false on that element with isApplied
        // true gives an applied row.
        if (namedConnectorLossThreshold.Name == customElement)
        {
          maxConnectorLossApply = isApplied;
        }
        var applyMaximumConnectorLoss = new Field(string.Empty, maxConnectorLossApply, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
        var failValueMaximumConnectorLoss = new RangeField(string.Empty, string.Empty, namedConnectorLossThreshold.Value.Fail, "dB", significantDigits,
          defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultApplyCoupleLoss);
        // The display name joins the parent label and the element name with a semicolon. The
        // shorter label passed later is the element name prefixed with three spaces, the form
        // every child row in this file uses.
        var maxBidirConnectorLossDisplayName = Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + namedConnectorLossThreshold.Name;
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(maxBidirConnectorLossDisplayName, string.Empty, applyMaximumConnectorLoss, failValueMaximumConnectorLoss, null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "   " + namedConnectorLossThreshold.Name,
          "Connector Loss"));
      }
    }

    /// <summary>
    /// The splice counterpart of the named bidirectional connector rows, with the same
    /// custom-element override and the splice-loss bounds. The fail value is passed as stored.
    /// </summary>
    private void BuildNamedBidirMaximumSpliceLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, string measurementType, string groupThresholds, bool isOnlyOlmMes, bool isApplied, string customElement)
    {
      var defaultApplySplecieLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmSpliceLoss : defaultValues.DefaultMmSpliceLoss;
      if (basicThreshold?.NamedSpliceLoss is null || !(basicThreshold.NamedSpliceLoss.Count > 0))
      {
        return;
      }
      foreach (var namedSplice in basicThreshold.NamedSpliceLoss)
      {
        var maxSpliceApply = namedSplice.Value.Applicable;
        if (namedSplice.Name == customElement)
        {
          maxSpliceApply = isApplied;
        }
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        var applyMaximumSplicelLoss = new Field(string.Empty, maxSpliceApply, OtdrOlmValueRange.MaximumSpliceLossApplyDefaultValue);
        var failValueMaximumSpliceLoss = new RangeField(string.Empty, string.Empty, namedSplice.Value.Fail, "dB", significantDigits, defaultValues.MinimumSpliceLoss, defaultValues.MaximumSpliceLoss, defaultApplySplecieLoss);
        var maxBidirSpliceLossDisplayName = Resources.MAXIMUM_BIDIR_SPLICE_LOSS + ";" + namedSplice.Name;
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(maxBidirSpliceLossDisplayName, string.Empty, applyMaximumSplicelLoss, failValueMaximumSpliceLoss, null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "   " + namedSplice.Name, groupThresholds));
      }
    }

    /// <summary>
    /// Adds up to three bidirectional connector rows: the overall maximum, then first-connector and
    /// last-connector rows. The overall row uses the thresholdIdentifier-aware helper with the
    /// fixed "Connector Loss" group. The first and last rows take the caller's group.
    /// </summary>
    private void BuildBidirConnectorLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, string measurementType, string groupThresholds, bool isOnlyOlmMes, bool isApplied)
    {
      var defaultApplyCoupleLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorLoss : defaultValues.DefaultMmConnectorLoss;

      if (basicThreshold?.ConnectorLoss is not null)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        var applyCoupleLoss = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
        // A NaN stored fail value is replaced by the single-mode or multimode default. For
        // example, NaN on a single-mode link shows DefaultSmConnectorLoss.
        var failValueCoupleLoss = new RangeField(string.Empty, string.Empty, double.IsNaN(basicThreshold.ConnectorLoss.Fail) ? defaultApplyCoupleLoss : basicThreshold.ConnectorLoss.Fail,
          "dB", significantDigits,
          defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultApplyCoupleLoss);
        measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS, string.Empty, applyCoupleLoss, failValueCoupleLoss,
          null, basicThreshold.NominalWavelength,
          ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "Connector Loss", thresholdIdentifier));
      }

      // Seeds the caller's object when the first-connector value is missing, so later readers of
      // this BasicThreshold see an entry. Because Fail is NaN, the row below shows
      // DefaultFirstConnectorLoss, and AllowEmpty lets the field stay blank.
      if (basicThreshold.FirstConnectorLoss is null)
      {
       basicThreshold.FirstConnectorLoss = new ThresholdValue {Applicable = isApplied, Fail = double.NaN};
      }
      // Having just been seeded, the value is non-null whenever this point is reached, so this
      // block runs every time.
      if (basicThreshold.FirstConnectorLoss is not null)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        var applyCoupleLoss = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
        var failValueCoupleLoss = new RangeField(string.Empty, string.Empty,
          double.IsNaN(basicThreshold.FirstConnectorLoss.Fail) ? defaultValues.DefaultFirstConnectorLoss : basicThreshold.FirstConnectorLoss.Fail, "dB",
          significantDigits, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValues.DefaultFirstConnectorLoss)
          { AllowEmpty = true };
        var maxBidirConnectorLossDisplayName = Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS+";"+Resources.FIRST_CONNECTOR_LOSS;
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(maxBidirConnectorLossDisplayName,
          string.Empty, applyCoupleLoss, failValueCoupleLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss,
          true, "   " + Resources.FIRST_CONNECTOR_LOSS, groupThresholds));
      }
      // The same seeding for the last connector, with DefaultLastConnectorLoss replacing a NaN
      // fail value.
      if (basicThreshold.LastConnectorLoss is null)
      {
        basicThreshold.LastConnectorLoss = new ThresholdValue {Applicable = isApplied, Fail = double.NaN};
      }
      if (basicThreshold.LastConnectorLoss is not null)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        var applyCoupleLoss = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
        var failValueCoupleLoss = new RangeField(string.Empty, string.Empty,
          double.IsNaN(basicThreshold.LastConnectorLoss.Fail) ? defaultValues.DefaultLastConnectorLoss : basicThreshold.LastConnectorLoss.Fail, "dB",
          significantDigits, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValues.DefaultLastConnectorLoss)
          { AllowEmpty = true };
        var maxBidirConnectorLossDisplayName = Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS+";"+Resources.LAST_CONNECTOR_LOSS;
              measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(maxBidirConnectorLossDisplayName, string.Empty, applyCoupleLoss, failValueCoupleLoss,null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true,"   "+Resources.LAST_CONNECTOR_LOSS, groupThresholds));
      }
    }

    /// <summary>
    /// Adds the overall bidirectional splice row only when SpliceLoss is present. A null threshold
    /// or a null SpliceLoss returns before any row is added.
    /// </summary>
    private void BuildMaxBidirSpliceLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds,string measurementType, string groupThresholds, bool isOnlyOlmMes,  bool isApplied)
    {
      var defaultApplySplecieLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmSpliceLoss : defaultValues.DefaultMmSpliceLoss;
      var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
      if (basicThreshold?.SpliceLoss is null)
      {
        return;
      }
      // The Field's third argument is true here, where the other splice builders pass
      // MaximumSpliceLossApplyDefaultValue. A NaN fail value falls back to the single-mode or
      // multimode default.
      var applyMaximumSpliceLoss = new Field(string.Empty, isApplied, true);
      var failValueMaximumSpliceLoss = new RangeField(string.Empty, string.Empty,
        double.IsNaN(basicThreshold.SpliceLoss.Fail) ? defaultApplySplecieLoss : basicThreshold.SpliceLoss.Fail, "dB", significantDigits,
        defaultValues.MinimumSpliceLoss, defaultValues.MaximumSpliceLoss, defaultApplySplecieLoss);
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_BIDIR_SPLICE_LOSS, string.Empty, applyMaximumSpliceLoss,
        failValueMaximumSpliceLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen,
        ThresholdType.Loss, true, "Splice Loss", thresholdIdentifier));
    }

    /// <summary>
    /// Adds the per-entry length rows and the ORL row. Length rows are built here only when no
    /// configuration update is required, because the caller has already built them once when an
    /// update is required.
    /// </summary>
    private void UpdatedAndBuildLinkThresholds(Ralsanex.Olm.OlmMeasurement olmMeasurement, BasicThreshold otdrThreshold, ThresholdItemCollection measurementThresholds, bool isConfig)
    {
      if (!TestConfigurationConverter.UpdateRequired(olmMeasurement))
      {
        if (isConfig)
        {
          var wavelength = otdrThreshold.NominalWavelength;
          // The whitelist is checked only in config mode. For example, an entry at 1550 gets
          // length and ORL rows, while an entry at 1490 returns at once with neither.
          var isValid = wavelength is 850 or 1300 or 1310 or 1550 or 1625 or 1650;
          if (isValid)
          {
            BuildWaveLengthIndependentLinkThresholds(otdrThreshold, measurementThresholds);
          }
          else
          {
            return;
          }
        }
        else
        {
          BuildWaveLengthIndependentLinkThresholds(otdrThreshold, measurementThresholds);
        }
      }
      // Reached in every case except the whitelist rejection above, including when UpdateRequired
      // is true.
      OtdrOlmThresholdInformation.BuildLinkOrl(otdrThreshold, measurementThresholds, defaultValues.DefaultSmMaximumLinkOrl, 
        defaultValues.DefaultMmMaximumLinkOrl, fiberTypes, defaultValues.MinimumLinkOrl, defaultValues.MaximumLinkOrl, thresholdIdentifier, true);
    }

    /// <summary>
    /// Returns the wavelengths common to both directions. For example, A-to-B {1310, 1550} and
    /// B-to-A {1550, 1625} give {1550}. A-to-B {1310, 1550} with B-to-A empty gives {1310, 1550},
    /// and A-to-B empty gives an empty set.
    /// </summary>
    private static HashSet<double> GetWavelengthsFromBidirMeasurements(OlmBidirectionalMeasurement bdrMeasurement)
    {
      var wavelengthsForMeasurementAb = new HashSet<double>();
      if (bdrMeasurement.MeasurementAB.WavelengthsUsed is not null && bdrMeasurement.MeasurementAB.WavelengthsUsed.Any())
      {
        wavelengthsForMeasurementAb = new HashSet<double>(bdrMeasurement.MeasurementAB.WavelengthsUsed);
      }
      var wavelengthsForMeasurementBa = new HashSet<double>();
      if (bdrMeasurement.MeasurementBA.WavelengthsUsed is not null && bdrMeasurement.MeasurementBA.WavelengthsUsed.Any())
      {
        wavelengthsForMeasurementBa = new HashSet<double>(bdrMeasurement.MeasurementBA.WavelengthsUsed);
      }
      // The intersection is applied only when both sets are non-empty, so an empty side never
      // wipes out the other.
      if (wavelengthsForMeasurementAb.Count > 0 && wavelengthsForMeasurementBa.Count > 0)
      {
        wavelengthsForMeasurementAb.IntersectWith(wavelengthsForMeasurementBa);
      }
      return wavelengthsForMeasurementAb;
    }

    /// <summary>
    /// Builds every splitter-related row for one OTDR entry in this order: unbalanced loss (with
    /// its reflectance), standard 1:N loss, two-by-N loss, named splitter loss, standard splitter
    /// reflectance, named splitter reflectance, named unbalanced loss, and named unbalanced
    /// reflectance.
    /// </summary>
    private void BuildSplitterThresholds(OlmMeasurement olmMeasurement, BasicThreshold otdrThreshold, ThresholdItemCollection measurementThresholds, string customElements, bool isConfig)
    {
      var appliedSplitters = new List<int>();
      var appliedTwoByNSplitters = new List<int>();
      // With dynamic budget on and element thresholds off, every splitter ratio in the expected
      // link is forced to the applied state, collected without duplicates. For example, elements
      // 1:8, 1:8 and 2:32 give appliedSplitters {8} and appliedTwoByNSplitters {32}.
      if (olmMeasurement.Thresholds.Otdr.DynamicBudgetLossStatus && !olmMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus)
      {
        foreach (var element in olmMeasurement.ExpectedLinkElements)
        {
          // The switch is on the boolean TwoByNSplitter flag; false goes to the default branch.
          switch (element.TwoByNSplitter)
          {
            case true:
            {
              if (!appliedTwoByNSplitters.Contains(element.SplitterRatio))
              {
                appliedTwoByNSplitters.Add(element.SplitterRatio);
              }
              break;
            }
            default:
            {
              if (!appliedSplitters.Contains(element.SplitterRatio))
              {
                appliedSplitters.Add(element.SplitterRatio);
              }
              break;
            }
          }
        }
      }
      // Derives loss and reflectance applicability from the two OTDR status flags. Note that the
      // standard and two-by-N loss builders below receive the reflectance flag as their isApplied.
      OtdrOlmThresholdInformation.CanApplyLossAndReflectance(olmMeasurement.Thresholds.Otdr.DynamicBudgetLossStatus,
        olmMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus, out var isLossThresholdApplied, out var isReflectanceThresholdApplied);
      BuildUnbalancedSplitterLossThresholds(otdrThreshold, measurementThresholds, isLossThresholdApplied, isReflectanceThresholdApplied, olmMeasurement, isConfig);
      BuildWaveLengthSpecificMaximumSplitterLossThresholds(otdrThreshold, measurementThresholds, appliedSplitters, isReflectanceThresholdApplied, isConfig, olmMeasurement);
      // Two-by-N rows are attempted only when the measurement marks itself as having a two-by-N
      // splitter, even if appliedTwoByNSplitters is non-empty.
      if (olmMeasurement.IsTwoByNSplitter)
      {
        BuildWaveLengthSpecificTwoByNSplitterLossThresholds(otdrThreshold, measurementThresholds, appliedTwoByNSplitters, isReflectanceThresholdApplied, isConfig, olmMeasurement);
      }
      // Treated as applied when the thresholds or their OTDR part are missing; otherwise it is the
      // element-threshold status. It is used only by the standard reflectance row.
      var applySplitterThreshold = olmMeasurement?.Thresholds is null || olmMeasurement.Thresholds.Otdr is null || olmMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus;

      BuildNamedMaximumSplitterLoss(otdrThreshold, measurementThresholds, isLossThresholdApplied, customElements,
        "Splitter Loss");
      var usedSplitter = GetUsedSplitterRatio(isConfig, olmMeasurement, false);
      var usedTwoByNSplitter = GetUsedSplitterRatio(isConfig, olmMeasurement, true);

      // A standard splitter is present when any used ratio is non-zero. For example, used 1:N
      // ratios {0} and no two-by-N ratios give false, so the standard reflectance row is skipped
      // and the named reflectance builder adds its own blank header row instead.
      bool containsStandardSplitter = usedSplitter.Any(l => l != 0) || usedTwoByNSplitter.Any(l => l != 0);
      if (containsStandardSplitter)
      {
        BuildWaveLengthSpecificSplitterReflectanceThresholds(otdrThreshold, measurementThresholds, applySplitterThreshold);
      }
      BuildNamedMaximumSplitterReflectance(otdrThreshold, measurementThresholds, isLossThresholdApplied, customElements, containsStandardSplitter);
      BuildNamedUnbalancedSplitterLoss(otdrThreshold, measurementThresholds,  isLossThresholdApplied, customElements);
      BuildNamedUnbalancedSplitterReflectance(otdrThreshold, measurementThresholds,  isLossThresholdApplied, customElements);
    }

    /// <summary>
    /// Adds a blank header row followed by one row per named unbalanced splitter reflectance. A
    /// missing or empty list adds nothing.
    /// </summary>
    private void BuildNamedUnbalancedSplitterReflectance(BasicThreshold basicThreshold, 
      ThresholdItemCollection measurementThresholds,  bool isApplied, string customElement)
    {
      var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
      if (basicThreshold?.NamedUnbalancedSplitterReflectance is null || !(basicThreshold.NamedUnbalancedSplitterReflectance.Count > 0))
      {
        return;
      }
      // The header row has a NaN value, which BuildDummyUnbalancedSplitterReflectance turns into
      // an empty value and unit, and it is always applied.
      var spliceThresholdComparator = BuildDummyUnbalancedSplitterReflectance(basicThreshold, double.NaN, true);
      measurementThresholds.Add(spliceThresholdComparator);
      foreach (var namedLosses in basicThreshold.NamedUnbalancedSplitterReflectance)
      {
        var maxSplitterReflectanceApplyValue = namedLosses.Value.Applicable;
        if (namedLosses.Name == customElement)
        {
          maxSplitterReflectanceApplyValue = isApplied;
        }
        var applyMaxSplitterReflectanceValue= new Field(string.Empty, maxSplitterReflectanceApplyValue, true);
        // Unlike the other reflectance rows, the bounds here are literal: -80 to 0 dB with a -40
        // dB default. The fail value is kept as stored.
        var failValueMaxSplitterReflectanceValue = new RangeField(string.Empty, string.Empty, namedLosses.Value.Fail, "dB",significantDigits, -80d,
          0d, -40d);
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.UnbalancedThresholdReflectance + ";" + namedLosses.Name, string.Empty, applyMaxSplitterReflectanceValue, failValueMaxSplitterReflectanceValue, null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "   " + namedLosses.Name, "UnbalancedSplitterReflectance"));
      }
    }

    /// <summary>
    /// Builds an unbalanced-reflectance row from a single fail value. The row is created with the
    /// non-absolute comparison flag, as the other reflectance rows are, and uses one fixed digit.
    /// </summary>
    private ThresholdItem BuildDummyUnbalancedSplitterReflectance(BasicThreshold basicThreshold, double failValue, 
      bool apply)
    {
      var applyMaximumSplitterReflectance = new Field(string.Empty, apply, true);
      var value = failValue as object;
      // A NaN value is shown blank: both the value and the unit become empty strings. For example,
      // -45 gives "-45" with "dB", while NaN gives an empty value and no unit.
      if (double.IsNaN(failValue))
      {
        value = string.Empty;
      }
      var failValueMaximumSplitterReflectance = new RangeField(string.Empty, string.Empty, value,
        double.IsNaN(failValue) ? string.Empty : "dB", 1,
        -80d, 0d, -40d);
      return OtdrOlmThresholdInformation.GetThreshold(Resources.UnbalancedThresholdReflectance, string.Empty,
        applyMaximumSplitterReflectance, failValueMaximumSplitterReflectance, null, basicThreshold.NominalWavelength,
        ThresholdComparator.GreaterThen, ThresholdType.Loss, false, "UnbalancedSplitterReflectance", thresholdIdentifier);
    }

    /// <summary>
    /// Adds a blank header row and then one row per named unbalanced splitter loss. A missing or
    /// empty list adds nothing.
    /// </summary>
    private void BuildNamedUnbalancedSplitterLoss(BasicThreshold basicThreshold, 
      ThresholdItemCollection measurementThresholds, bool isApplied, string customElement)
    {
      
      if (basicThreshold?.NamedUnbalancedSplitterLoss is null || !(basicThreshold.NamedUnbalancedSplitterLoss.Count > 0))
      {
        return;
      }
      // The header is always applied, has an empty value and unit, uses 3 digits and has fixed
      // bounds of 0.2 to 26 dB with a default of 2. The named rows below reuse those bounds.
      var applyMaximumUnbalancedSplitterLoss = new Field(string.Empty, true, true);
      var failValueMaximumUnbalancedSplitterLoss = new RangeField(string.Empty, string.Empty, string.Empty, string.Empty, 3,
        0.2, 26d, 2);
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.UnbalancedLossThreshold, string.Empty,
        applyMaximumUnbalancedSplitterLoss, failValueMaximumUnbalancedSplitterLoss, null, basicThreshold.NominalWavelength,
        ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "UnbalancedSplitterLoss", thresholdIdentifier));
      foreach (var namedLoses in basicThreshold.NamedUnbalancedSplitterLoss)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        var maxUnbalancedSplitterLossApplyValue = namedLoses.Value.Applicable;
        // The element matching customElement takes isApplied instead of its stored Applicable.
        if (namedLoses.Name == customElement)
        {
          maxUnbalancedSplitterLossApplyValue = isApplied;
        }
        var applyMaximumUnbalancedSplitterLossValue = new Field(string.Empty, maxUnbalancedSplitterLossApplyValue, true);
        var failValueMaximumUnbalancedSplitterLossValue = new RangeField(string.Empty, string.Empty, namedLoses.Value.Fail, "dB", significantDigits,
          0.2, 26d, 2);
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.UnbalancedLossThreshold + ";" + namedLoses.Name, string.Empty, applyMaximumUnbalancedSplitterLossValue,
          failValueMaximumUnbalancedSplitterLossValue, null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "   " + namedLoses.Name, "UnbalancedSplitterLoss"));
      }
    }

    /// <summary>
    /// Adds wavelength-specific link rows and a dynamic-loss row for each threshold entry found at
    /// the given wavelengths. An empty set adds nothing.
    /// </summary>
    private void FillWavelengthSpecificThresholds(OlmMeasurement olmMeasure,
      ThresholdItemCollection measurementThresholds, BasicThresholdCollection otdrThresholds, HashSet<double> wavelengths)
    {
      // Fetches the threshold list for each wavelength, flattens the lists and drops null entries.
      // If two wavelengths return the same entry, its rows are added twice.
      foreach (var otdrThreshold in wavelengths.Select(item => OlmBaseFileProcessing.FetchThresholds(olmMeasure, otdrThresholds, fiberTypes, item))
                 .SelectMany(thresholdList => thresholdList, (thresholdList, otdrThreshold) => new { thresholdList, otdrThreshold })
                 .Where(a => a.otdrThreshold is not null).Select(a => a.otdrThreshold))
      {
        // The cast truncates the nominal wavelength, so 1550.0 becomes 1550 and 1310.9 would
        // become 1310.
        BuildWaveLengthSpecificLinkThresholds(otdrThreshold, (int)otdrThreshold.NominalWavelength, measurementThresholds, olmMeasure.IsiCERT);
        BuildMaxDynamicLoss(olmMeasure, measurementThresholds, otdrThreshold, (int)otdrThreshold.NominalWavelength);
      }
    }

    /// <summary>
    /// The config variant walks every OTDR entry and keeps those that fit the current fiber types.
    /// An entry with no fiber type is kept when its wavelength's fiber family covers the current
    /// types. An entry with a fiber type must match the current value exactly.
    /// </summary>
    private void FillWavelengthSpecificThresholds(OlmMeasurement olmMeasure,
      ThresholdItemCollection measurementThresholds, Thresholds otdrThresholds)
    {
      foreach (var otdrThreshold in otdrThresholds.Otdr)
      {
        // An untyped entry is assumed to be single-mode (OS1|OS2) when its wavelength is
        // single-mode, and OM1|MultiMode50 otherwise.
        if (otdrThreshold.FiberTypes == FiberTypes.Unknown)
        {
          var customFiberTypes = FiberTypes.OS1 | FiberTypes.OS2;
          if (!Wavelength.IsSingleMode(otdrThreshold.Wavelength))
          {
            customFiberTypes = FiberTypes.OM1 | FiberTypes.MultiMode50;
          }
          // Passes only when every flag of the current fiber types lies inside the assumed family.
          // For example, OS2 against OS1|OS2 passes, while OS2|OM1 against OS1|OS2 fails.
          if ((customFiberTypes & fiberTypes) == fiberTypes)
          {
            BuildWaveLengthSpecificLinkThresholds(otdrThreshold, Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(otdrThreshold.Wavelength,
              false)), measurementThresholds, olmMeasure.IsiCERT);
            BuildMaxDynamicLoss(olmMeasure, measurementThresholds, otdrThreshold, (int)otdrThreshold.NominalWavelength);
          }
        }
        else if (otdrThreshold.FiberTypes == fiberTypes)
        {
          // The property pattern passes only for a non-null, non-empty WavelengthsUsed. A null or
          // empty array falls to the else branch, which keeps the entry.
          if (olmMeasure.WavelengthsUsed is {Length: > 0})
          {
            // Both the used wavelengths and the entry's wavelength go through the same
            // FormatWavelength and Convert.ToInt32 steps, so the match is on the integers the
            // formatter yields rather than on raw doubles.
            if (olmMeasure.WavelengthsUsed
               .Select(wavelength => Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength, false))).ToList().Contains(Convert.ToInt32(OtdrFormatter.CurrentFormatter
                 .FormatWavelength(otdrThreshold.Wavelength, false))))
            {
              BuildWaveLengthSpecificLinkThresholds(otdrThreshold, Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(otdrThreshold.Wavelength,
                false)), measurementThresholds, olmMeasure.IsiCERT);
              BuildMaxDynamicLoss(olmMeasure, measurementThresholds, otdrThreshold, (int)otdrThreshold.NominalWavelength);
            }

          }
          else
          {
            BuildWaveLengthSpecificLinkThresholds(otdrThreshold, Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(otdrThreshold.Wavelength,
              false)), measurementThresholds, olmMeasure.IsiCERT);
            BuildMaxDynamicLoss(olmMeasure, measurementThresholds, otdrThreshold, (int)otdrThreshold.NominalWavelength);
          }
        }
      }
    }

    /// <summary>
    /// Adds a maximum-dynamic-loss row at the given wavelength. The applied state is the OTDR
    /// dynamic-budget status of the stored measure.
    /// </summary>
    private void BuildMaxDynamicLoss(OlmMeasurement olmMeasure, ThresholdItemCollection measurementThresholds, BasicThreshold 
      basicThreshold, int waveLength)
    {
      bool dynamicBudgetLossThreshold;
      // Reads the field set by BuildThresholdInformation, not the olmMeasure parameter. The cast
      // in the else branch throws if the stored measure is neither OLM type.
      if (this.olmMeasure is OlmMeasurement measurement)
      {
        dynamicBudgetLossThreshold = measurement.Thresholds.Otdr.DynamicBudgetLossStatus;
      }
      else
      {
        dynamicBudgetLossThreshold = ((OlmBidirectionalMeasurement) this.olmMeasure).MeasurementAB.Thresholds.Otdr
          .DynamicBudgetLossStatus;
      }
      // The value is computed only when both the parameter's IsiCERT and the dynamic-budget status
      // are true; otherwise it is NaN. The single ampersand evaluates both operands, and the
      // result is the same as the logical and.
      var maxDynamicLoss = olmMeasure.IsiCERT & dynamicBudgetLossThreshold ? OlmBaseFileProcessing.GetMaxDynamicLoss(this.olmMeasure, basicThreshold.Wavelength) : 
        double.NaN;
      
      var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
      var applyMaximumLinkLoss = new Field(string.Empty, dynamicBudgetLossThreshold, OtdrOlmValueRange.MaximumLinkLossApplyDefaultValue);
      // The computed value is both the fail value and the RangeField default, so a NaN result
      // leaves both as NaN.
      var failValueMaximumLinkLoss = new RangeField(string.Empty, string.Empty, maxDynamicLoss, "dB", significantDigits, defaultValues.MinimumLinkLoss,
        defaultValues.MaximumLinkLoss, maxDynamicLoss );
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Common.Properties.Resources.MaxDynamicLoss, string.Empty, applyMaximumLinkLoss,
        failValueMaximumLinkLoss, null, waveLength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true, string.Empty,thresholdIdentifier));
    }

    /// <summary>
    /// Config measurements take every OTDR entry, filtered by fiber type. Other measurements take
    /// only the entries found at the wavelengths the measurement used.
    /// </summary>
    private void GetThresholdInformation(OlmMeasurement olmMeasurement, ThresholdItemCollection measurementThresholds, string measurementType)
    {
      if (measurementType == Resources.MeasurementTypeIOLM_Config)
      {
        FillWavelengthSpecificThresholds(olmMeasurement, measurementThresholds, olmMeasurement.Thresholds);
        return;
      }
      var wavelengths = new HashSet<double>();
      // A null WavelengthsUsed is treated as an empty set.
      wavelengths.UnionWith(olmMeasurement.WavelengthsUsed ?? Enumerable.Empty<double>());
      FillWavelengthSpecificThresholds(olmMeasurement, measurementThresholds, olmMeasurement.Thresholds.Otdr, wavelengths);
    }

    /// <summary>
    /// Adds the maximum and then the minimum link length row from one OTDR entry, in the report's
    /// distance unit.
    /// </summary>
    private void BuildWaveLengthIndependentLinkThresholds(BasicThreshold otdrThresholds, ThresholdItemCollection measurementThresholds)
    {
      BuildMaximumLinkLength(otdrThresholds,BaseServiceRepository.ReportSettings.DistanceUnit, measurementThresholds);
      OtdrOlmThresholdInformation.BuildMinimumLinkLength(otdrThresholds, BaseServiceRepository.ReportSettings.DistanceUnit, measurementThresholds,
        defaultValues.MinimumLinkLength, defaultValues.DefaultMinimumLinkLength, defaultValues.MaximumLinkLength, 
        OtdrOlmValueRange.MinimumLinkLengthApplyDefaultValue, thresholdIdentifier);
    }
    /// <summary>
    /// The same pair of rows built from the whole Thresholds object. The BuildMinimumLinkLength
    /// overload used here takes its default and minimum arguments in a different order from the one
    /// above.
    /// </summary>
    private void BuildWaveLengthIndependentLinkThresholds(Thresholds thresholds, ThresholdItemCollection
      measurementThresholds)
    {
      BuildMaximumLinkLength(thresholds, BaseServiceRepository.ReportSettings.DistanceUnit, measurementThresholds);
      OtdrOlmThresholdInformation.BuildMinimumLinkLength(thresholds, measurementThresholds, 
        BaseServiceRepository.ReportSettings.DistanceUnit, defaultValues.DefaultMinimumLinkLength, 
        defaultValues.MinimumLinkLength, defaultValues.MaximumLinkLength, thresholdIdentifier, true);
    }

    /// <summary>
    /// Builds the maximum length row from the Thresholds object's MaximumLinkLength. When that is
    /// missing, the row is unapplied and shows DefaultMaximumLinkLength.
    /// </summary>
    private void BuildMaximumLinkLength(Thresholds thresholds, Kernos.Unit unit, ThresholdItemCollection measurementThresholds)
    {
      // Writes the report distance unit into the shared formatter, which changes how every later
      // distance formatted through OtdrFormatter.CurrentFormatter is shown.
      OtdrFormatter.CurrentFormatter.DistanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
      var significantDigitForMaximumLinkLength = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
      Field applyMaximumLinkLength;
      RangeField failValueMaximumLinkLength;
      if (thresholds is not null && thresholds.MaximumLinkLength is not null)
      {
        applyMaximumLinkLength = new Field(string.Empty, thresholds.MaximumLinkLength.Applicable, OtdrOlmValueRange.MaximumLinkLengthApplyDefaultValue);
        failValueMaximumLinkLength =GetMaxLengthField(unit, thresholds.MaximumLinkLength.Fail);
      }
      else
      {
        applyMaximumLinkLength = new Field(string.Empty, false, OtdrOlmValueRange.MaximumLinkLengthApplyDefaultValue);
        failValueMaximumLinkLength = GetMaxLengthField(unit,defaultValues.DefaultMaximumLinkLength);
      }
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_LINK_LENGTH, string.Empty, applyMaximumLinkLength,
          failValueMaximumLinkLength, null, default, ThresholdComparator.GreaterThen, ThresholdType.Loss, true,
        string.Empty,thresholdIdentifier));
    }
    /// <summary>
    /// The per-entry variant reads MaximumSpanLength. When the entry or its span length is missing,
    /// it falls back to an unapplied row with DefaultMaximumLinkLength as the fail value.
    /// </summary>
    private void BuildMaximumLinkLength(BasicThreshold thresholds, Kernos.Unit unit, ThresholdItemCollection measurementThresholds)
    {
      OtdrFormatter.CurrentFormatter.DistanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
      var maxLinkLossApply = false;
      var maxLinkLossFail = defaultValues.DefaultMaximumLinkLength;
      if (thresholds is not null && thresholds.MaximumSpanLength is not null)
      {
        maxLinkLossApply = thresholds.MaximumSpanLength.Applicable;
        maxLinkLossFail = thresholds.MaximumSpanLength.Fail;
      }
      var applyMaximumLinkLength = new Field(string.Empty, maxLinkLossApply, OtdrOlmValueRange.MaximumLinkLengthApplyDefaultValue);
      var failValueMaximumLinkLength =GetMaxLengthField(unit, maxLinkLossFail);
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_LINK_LENGTH, string.Empty, applyMaximumLinkLength,
        failValueMaximumLinkLength, null, default, ThresholdComparator.GreaterThen, ThresholdType.Loss, true,
        string.Empty,thresholdIdentifier));
    }

    /// <summary>
    /// Builds the length RangeField. The fail value and the minimum, maximum and default bounds are
    /// stored in metres and converted to the report distance unit through TransformValueByMeters,
    /// and the digit counts are derived from the converted default, minimum and maximum.
    /// </summary>
    private RangeField GetMaxLengthField(Kernos.Unit unit, double value)
    {
      // Single-mode and multimode links have separate default maximum lengths, and the choice also
      // fixes the significant digits.
      var maxLinkLengthDefaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes)
        ? defaultValues.DefaultSmMaximumLinkLength
        : defaultValues.DefaultMmMaximumLinkLength;
      // The digit count comes from the default length expressed in the unit parameter, so its size
      // after conversion decides the shown precision.
      var significantDigitForMaximumLinkLength =
        OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(
          OtdrOlmConversionHelper.TransformValueByMeters(maxLinkLengthDefaultValue, unit));
            Console.WriteLine($"defaultValue:{maxLinkLengthDefaultValue}, significant digit:{significantDigitForMaximumLinkLength}");
      var failValueMaximumLinkLength = new RangeField(string.Empty, string.Empty,
        OtdrOlmConversionHelper.TransformValueByMeters(value, BaseServiceRepository.ReportSettings.DistanceUnit),
        OtdrOlmConversionHelper.GetLinkLengthUnit(unit), significantDigitForMaximumLinkLength,
        OtdrOlmConversionHelper.TransformValueByMeters(defaultValues.MinimumLinkLength, BaseServiceRepository.ReportSettings.DistanceUnit),
        OtdrOlmConversionHelper.TransformValueByMeters(defaultValues.MaximumLinkLength, BaseServiceRepository.ReportSettings.DistanceUnit),
        OtdrOlmConversionHelper.TransformValueByMeters(maxLinkLengthDefaultValue,BaseServiceRepository.ReportSettings.DistanceUnit),
        OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(
          OtdrOlmConversionHelper.TransformValueByMeters(defaultValues.MinimumLinkLength, unit)),
        OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(
          OtdrOlmConversionHelper.TransformValueByMeters(defaultValues.MaximumLinkLength, unit)));
      
      Console.WriteLine($"Maximum link length threshold:{failValueMaximumLinkLength.DisplayValue}");

      return failValueMaximumLinkLength;
    }

    /// <summary>
    /// Adds a 1:N splitter loss row for each configured splitter type whose ratio is in use. No
    /// ratios in use, or no configured types, returns before any row is added.
    /// </summary>
    private void BuildWaveLengthSpecificMaximumSplitterLossThresholds(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, List<int> appliedSplitters, bool isApplied, bool isConfig, Kernos.Optical.Measure olmMeasure)
    {
      var thresholdList = new List<string>();
      var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
      // The ratios come from the topology or the expected elements in config mode, and from the
      // measured splitter elements otherwise.
      var usedSplitter = GetUsedSplitterRatio(isConfig, olmMeasure, false);
      if (usedSplitter.Count <= 0)
      {
        return;
      }
      if (basicThreshold?.SplitterTypes is null || basicThreshold.SplitterTypes.Count <= 0)
      {
        return;
      }
      // Keeps only configured types whose ratio appears among the used ratios. For example,
      // configured {8, 32} with used {32} builds only the 1:32 row.
      foreach (var splitterThreshold in ((BasicThreshold)basicThreshold).SplitterTypes.Where(
        splitterThreshold => usedSplitter.Any(l => l == splitterThreshold.Ratio)))
      {
        CreateSplitterThresholdBySplitterRatio(basicThreshold, measurementThresholds, appliedSplitters, isApplied,
          splitterThreshold, significantDigits);
        thresholdList.Add("1:" + splitterThreshold.Ratio);
      }
    }

    /// <summary>
    /// Builds one 1:N loss row. Its range comes from the helper's per-ratio bounds and its default
    /// from splitterLossDefaultValue.
    /// </summary>
    private void CreateSplitterThresholdBySplitterRatio(BasicThreshold basicThreshold,
      ThresholdItemCollection measurementThresholds,
      List<int> appliedSplitters, bool isApplied,
      SplitterThreshold splitterThreshold, ushort significantDigit)
    {
      // The ratio must be a key in the default table, or the indexer throws KeyNotFoundException.
      var defaultSplitterLoss = splitterLossDefaultValue[splitterThreshold.Ratio];
      var rangeList = AppThresholdHelperClass.CreateInstance().GetMaxMinRange(splitterThreshold.Ratio);
      // The row is applied when the stored loss says so or when the ratio was forced by
      // BuildSplitterThresholds. For example, a stored Applicable of false with appliedSplitters
      // {32} still applies the 1:32 row.
      var maxSplitterLossApplyValue = (splitterThreshold.Loss?.Applicable ?? false) || appliedSplitters.Contains(splitterThreshold.Ratio);
      Field applyMaximumSplitterLoss;
      RangeField failValueMaximumSplitterLoss;
      if (splitterThreshold.Loss is not null)
      {
        applyMaximumSplitterLoss = new Field(string.Empty, maxSplitterLossApplyValue, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
        failValueMaximumSplitterLoss = new RangeField(string.Empty, string.Empty,
          splitterThreshold.Loss.Fail, "dB", significantDigit, rangeList.MinAllowedValue,
          rangeList.MaxAllowedValue, defaultSplitterLoss);
      }
      else 
      {
        // With no stored loss, the default is shown with 3 digits, and the apply state is the
        // computed element flag or the forced ratio.
        applyMaximumSplitterLoss = new Field(string.Empty, isApplied || maxSplitterLossApplyValue, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
        failValueMaximumSplitterLoss = new RangeField(string.Empty, string.Empty,
          defaultSplitterLoss, "dB", 3, rangeList.MinAllowedValue,
          rangeList.MaxAllowedValue, defaultSplitterLoss);
      }
      // The label is "1:" followed by the ratio, for example "1:32". It fills the
      // MAXIMUM_SPLITTER_LOSS_NEW format and is also passed as the predefined threshold name.
      var spliterRatio ="1:" + (splitterThreshold.Ratio).ToString(); 
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(string.Format(Resources.MAXIMUM_SPLITTER_LOSS_NEW, spliterRatio), spliterRatio, applyMaximumSplitterLoss,
        failValueMaximumSplitterLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen,
        ThresholdType.Loss, true, "Splitter Loss", thresholdIdentifier));
    }

    /// <summary>
    /// Collects splitter ratios in element order, so duplicates are kept and may repeat. A config
    /// measurement with topology elements takes the balanced ones (Ratio zero); without them it
    /// takes the expected elements of the requested kind. Measured data takes the splitter-type
    /// elements.
    /// </summary>
    private static List<int> GetUsedSplitterRatio(bool isConfig, Kernos.Optical.Measure olmMeasure, bool isTwoByNSplitter)
    {
      var usedSplitterRatio = new List<int>();
      if (isConfig)
      {
        // The topology branch filters on Ratio alone, so the two-by-N flag does not narrow the
        // result there.
        if (((Ralsanex.Olm.OlmMeasurement) olmMeasure).Topology?.LinkElements?.Count > 0)
        {
          usedSplitterRatio.AddRange(((Ralsanex.Olm.OlmMeasurement) olmMeasure).Topology?.LinkElements
            .Where(expectedLink => expectedLink.Ratio == 0).Select(expectedLink => expectedLink.SplitterRatio));
        }
        else
        {
          // Only expected elements whose TwoByNSplitter flag equals the requested kind contribute
          // a ratio.
          usedSplitterRatio.AddRange(((Ralsanex.Olm.OlmMeasurement) olmMeasure).ExpectedLinkElements
            .Where(expectedLink => isTwoByNSplitter == expectedLink.TwoByNSplitter).Select(expectedLink => expectedLink.SplitterRatio));
        }
      }
      else
      {
        // Measured data looks up elements by the Splitter type through OlmBaseFileProcessing, and
        // the isTwoByNSplitter argument has no effect on this branch.
        var splitterElement =  OlmBaseFileProcessing.GetElementByType(olmMeasure,
          LinkElementType.Splitter);
        usedSplitterRatio.AddRange(splitterElement.Select(expectedLink => expectedLink.SplitterRatio));
      }
      return usedSplitterRatio;
    }

    /// <summary>
    /// Returns the unbalanced splitters. Measured data looks them up by element type. Config data
    /// takes topology elements with a non-zero Ratio, the complement of the balanced set, and
    /// returns an empty list when there is no topology element.
    /// </summary>
    private static List<BaseLinkElement> GetUnbalancedSplitters(bool isConfig, Kernos.Optical.Measure olmMeasurement)
    {
      if (!isConfig)
      {
        return OlmBaseFileProcessing.GetElementByType(olmMeasurement, LinkElementType.UnbalancedSplitter);
      }
      var unbalancedSplitters = new List<BaseLinkElement>();
      if (!(((Ralsanex.Olm.OlmMeasurement) olmMeasurement).Topology?.LinkElements?.Count > 0))
      {
        return unbalancedSplitters;
      }
      unbalancedSplitters.AddRange(((Ralsanex.Olm.OlmMeasurement) olmMeasurement).Topology?.LinkElements
        .Where(expectedLink => expectedLink.Ratio != 0));
      return unbalancedSplitters;
    }

    /// <summary>
    /// Adds unbalanced splitter loss rows: a header, then Thru and Tap rows for each matching
    /// configured type. A reflectance row follows whenever any unbalanced splitter exists, even if
    /// no loss row was added.
    /// </summary>
    private void BuildUnbalancedSplitterLossThresholds(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isApplied, bool isReflectanceApplied, Kernos.Optical.Measure olmMeasurement, bool isConfig)
    {
      var unbalancedSplitters =GetUnbalancedSplitters(isConfig, olmMeasurement);
      // Loss rows need at least one unbalanced splitter and at least one configured unbalanced
      // type.
      if (unbalancedSplitters.Count > 0 && basicThreshold?.UnbalancedSplitterTypes is not null && ((BasicThreshold) basicThreshold).UnbalancedSplitterTypes.Count > 0)
      {
        // The header row comes from the helper at the entry's nominal wavelength and is retagged
        // into the "Unbalanced Splitter" group used by the child rows.
        var dummyValuesForUnbalancedSplitter = AppThresholdHelperClass.CreateInstance()
          .GetDummyUnbalancedSplitter(((BasicThreshold)basicThreshold).NominalWavelength, 
            isApplied);
        dummyValuesForUnbalancedSplitter.ThresholdsTypeLoss = "Unbalanced Splitter";
        measurementThresholds.Add(dummyValuesForUnbalancedSplitter);
        // Sorted by port ratio, highest first, then by splitter ratio. For example, (0.3, 16),
        // (0.1, 8) and (0.3, 8) are visited as (0.3, 8), (0.3, 16), (0.1, 8).
        foreach (var splitterThreshold in ((BasicThreshold) basicThreshold).UnbalancedSplitterTypes.ToList()
                   .OrderByDescending(t => t.Ratio).ThenBy(s => s.SplitterRatio))
        {
          // The loss range allowed for the splitter's ratio (a ratio with none gives an empty range).
          var rangeList = OtdrOlmThresholdHelper.GetMaxMinRange(splitterThreshold.SplitterRatio);
          // Measured data keeps only types matching an actual splitter on both splitter ratio and
          // port ratio. Config mode keeps every type.
          if (!(unbalancedSplitters.Any(s => s.SplitterRatio == splitterThreshold.SplitterRatio &&
                                               s.Ratio == splitterThreshold.Ratio) | isConfig))
          {
            continue;
          }
          // Three templates shape the range: the default fail gives the RangeField default, the
          // maximum gives the upper bound, and the minimum feeds GetUnbalancedSplitterMinThreshold
          // for the lower bound. The tagged variants are used when a Tag is present.
          var defaultUnbalancedSplitterThreshold =
            UnbalancedSplitterThreshold.CreateDefault(splitterThreshold.Ratio, splitterThreshold.SplitterRatio);

          var unbalancedSplitterCurrentThreshold =
            string.IsNullOrEmpty(splitterThreshold.Tag)
              ? UnbalancedSplitterThreshold.CreateMaximum(splitterThreshold.Ratio, splitterThreshold.SplitterRatio)
              : UnbalancedSplitterThreshold.CreateMaximum(splitterThreshold.Ratio, splitterThreshold.SplitterRatio, splitterThreshold.Tag);
          var defaultCurrentUnbalancedSplitterThreshold =
              string.IsNullOrEmpty(splitterThreshold.Tag)
                ? UnbalancedSplitterThreshold.CreateMinimum(splitterThreshold.Ratio, splitterThreshold.SplitterRatio)
                : UnbalancedSplitterThreshold.CreateMinimum(splitterThreshold.Ratio, splitterThreshold.SplitterRatio, splitterThreshold.Tag);

          var displayName = "1:" + splitterThreshold.SplitterRatio;
          // The port ratio is turned into a percentage split. For example, 0.3 gives 30 and the
          // description "30/70". Convert.ToUInt16 rounds, so 0.295 would give 30 rather than 29.
          var portRatio = Convert.ToUInt16(splitterThreshold.Ratio *100);
          var description = string.Format("{0}/{1}", portRatio, 100-portRatio);

          // The Thru row is added only when a Thru fail value exists and is not NaN. The Tap row
          // below has its own check, so a type can produce either row alone.
          if (splitterThreshold.ThruLoss is not null && !double.IsNaN(splitterThreshold.ThruLoss.Fail))
          {
            var applyMaximumUnbalancedSplitterLoss = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
            // The lower bound comes from GetUnbalancedSplitterMinThreshold, given the minimum
            // template's Thru fail, the stored fail and the ratio's minimum allowed loss.
            var minimumThreshold =
              OlmBaseFileProcessing.GetUnbalancedSplitterMinThreshold(
                defaultCurrentUnbalancedSplitterThreshold.ThruLoss.Fail,
                splitterThreshold.ThruLoss.Fail, rangeList.MinAllowedValue);

            var failValueMaximumUnbalancedSplitterLoss = new RangeField(string.Empty, string.Empty,
              splitterThreshold.ThruLoss.Fail, "dB", 3, minimumThreshold,
              unbalancedSplitterCurrentThreshold.ThruLoss.Fail, defaultUnbalancedSplitterThreshold.ThruLoss.Fail);

            // The predefined name packs the kind, splitter ratio, port ratio and tag with pipes.
            // For example, a 1:32 splitter with ratio 0.3 and tag "A" gives "Splitter|32|0.3|A".
            var namedFieldUnbalancedSplitterLoss = $"Splitter|{splitterThreshold.SplitterRatio}|{splitterThreshold.Ratio}|{splitterThreshold.Tag}";
            // An untagged splitter is labelled by its percentage split, for example "30/70 1:32"
            // plus the Thru text. A tagged one shows the tag in place of the split.
            var thru = string.IsNullOrEmpty(splitterThreshold.Tag)
              ? $"{description} {displayName} {Resources.Thru}"
              : $"{splitterThreshold.Tag} {displayName} {Resources.Thru}";
            measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.UnbalancedLossThreshold + ";" + thru,
              namedFieldUnbalancedSplitterLoss, applyMaximumUnbalancedSplitterLoss,
              failValueMaximumUnbalancedSplitterLoss, null,
              basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true,
              "   " + thru, "Unbalanced Splitter"));
          }

          // A missing Tap value or a NaN Tap fail skips the Tap row for this type.
          if (splitterThreshold.TapLoss is null || double.IsNaN(splitterThreshold.TapLoss.Fail))
          {
            continue;
          }
          var applyTapUnbalancedSplitterLoss = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
          var minimumTapThreshold = OlmBaseFileProcessing.GetUnbalancedSplitterMinThreshold(
            defaultCurrentUnbalancedSplitterThreshold.TapLoss.Fail,
            splitterThreshold.TapLoss.Fail, rangeList.MinAllowedValue);
          var failValueTapUnbalancedSplitterLoss = new RangeField(string.Empty, string.Empty,
            splitterThreshold.TapLoss.Fail, "dB", 3, minimumTapThreshold,
            unbalancedSplitterCurrentThreshold.TapLoss.Fail, defaultUnbalancedSplitterThreshold.TapLoss.Fail);
           
            
               // The Tap row uses the "Port" prefix in its packed name and the same labelling rule
               // as the Thru row.
               var namedFieldUnbalancedPortLoss = $"Port|{splitterThreshold.SplitterRatio}|{splitterThreshold.Ratio}|{splitterThreshold.Tag}";
              var tap = string.IsNullOrEmpty(splitterThreshold.Tag)
            ? $"{description} {displayName} {Resources.Tap}"
            : $"{splitterThreshold.Tag} {displayName} {Resources.Tap}";
          measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.UnbalancedLossThreshold + ";" + tap,namedFieldUnbalancedPortLoss , applyTapUnbalancedSplitterLoss,
            failValueTapUnbalancedSplitterLoss, null,
            basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true,
            "   "+tap, "Unbalanced Splitter"));
        }
      }
      // The reflectance row is added whenever any unbalanced splitter exists, whether or not loss
      // rows were built.
      if (unbalancedSplitters.Any())
      {
        BuildUnbalancedSplitterReflectanceThresholds(basicThreshold, measurementThresholds, isReflectanceApplied);
      }
    }

    /// <summary>
    /// Returns the typical loss (Thru or Tap) of the first edited unbalanced splitter whose name
    /// equals the tag and whose splitter ratio matches. With no match, FirstOrDefault returns 0.
    /// </summary>
    private static double GetDefaultThresholdMinValues(Kernos.Optical.Measure olmMeasurement, UnbalancedSplitterThreshold splitterThreshold, bool isThruTypicalLoss)
    {
      return (((OlmMeasurement) olmMeasurement)?.EditedUnbalancedSplitters).Where(
          editedUnbalancedSplitter => editedUnbalancedSplitter.Name.Equals(splitterThreshold.Tag) 
                &&
                editedUnbalancedSplitter.SplitterRatio.Equals(splitterThreshold.SplitterRatio))
        .Select(editedUnbalancedSplitter => isThruTypicalLoss
          ? editedUnbalancedSplitter.ThruTypicalLoss
          : editedUnbalancedSplitter.TapTypicalLoss).FirstOrDefault();
    }

    /// <summary>
    /// Same match rule as above, but returns the maximum Thru or Tap loss. No match gives 0.
    /// </summary>
    private static double GetDefaultThruTapValues(Kernos.Optical.Measure olmMeasurement, UnbalancedSplitterThreshold splitterThreshold, bool isThruTypicalLoss)
    {
      return (((OlmMeasurement) olmMeasurement)?.EditedUnbalancedSplitters).Where(
          editedUnbalancedSplitter => editedUnbalancedSplitter.Name.Equals(splitterThreshold.Tag) 
              &&
                                    editedUnbalancedSplitter.SplitterRatio.Equals(splitterThreshold.SplitterRatio))
        .Select(editedUnbalancedSplitter => isThruTypicalLoss ? editedUnbalancedSplitter.ThruMaximumLoss : editedUnbalancedSplitter.TapMaximumLoss).FirstOrDefault();
    }

    /// <summary>
    /// Adds the unbalanced reflectance row only when the entry carries an
    /// UnbalancedSplitterReflectance value, bounded by the splitter reflectance defaults.
    /// </summary>
    private void BuildUnbalancedSplitterReflectanceThresholds(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isApplied)
    {
      if (basicThreshold?.UnbalancedSplitterReflectance is not null)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
        var applyMaximumSplitterReflectance = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue);
        var failValueMaximumSplitterReflectance = new RangeField(string.Empty, string.Empty,
          basicThreshold.UnbalancedSplitterReflectance.Fail, "dB",significantDigits, defaultValues.MinimumSplitterReflectance,
         defaultValues.MaximumSplitterReflectance, defaultValues.DefaultSplitterReflectance);
        measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.UnbalancedThresholdReflectance, string.Empty, applyMaximumSplitterReflectance,
          failValueMaximumSplitterReflectance, null, basicThreshold.NominalWavelength,
          ThresholdComparator.GreaterThen, ThresholdType.Loss, false, "UnbalancedSplitterReflectance", thresholdIdentifier));
      }
    }

    /// <summary>
    /// Adds four rows at one wavelength, in this order: maximum link loss, minimum link loss, fiber
    /// section attenuation, maximum attenuation.
    /// </summary>
    private void BuildWaveLengthSpecificLinkThresholds(BasicThreshold basicThreshold, int waveLength, ThresholdItemCollection measurementThresholds, bool isIcertMeasurement)
    {
      BuildMaximumLinkLoss(basicThreshold, waveLength, measurementThresholds);
      BuildMinimumLinkLoss(basicThreshold, waveLength, measurementThresholds);
      BuildFiberSectionAttenuation(basicThreshold, waveLength, measurementThresholds, isIcertMeasurement);
      BuildMaximumAttenuation(basicThreshold, waveLength, measurementThresholds, isIcertMeasurement);
    }

    /// <summary>
    /// Adds the element rows for one entry: splice, connector and connector reflectance groups,
    /// then the named coupler loss and reflectance. Loss and reflectance applicability come from
    /// the dynamic-budget and element flags.
    /// </summary>
    private void BuildElementThresholds(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isOnlyOlmMes, string measurementType,
      bool isDynamicApplied, bool isElementsThresholdsApplied,
      string customElement, bool flagBidirConfig )
    {
      bool isLossThresholdApplied, isReflectanceThresholdApplied;
      OtdrOlmThresholdInformation.CanApplyLossAndReflectance(isDynamicApplied, isElementsThresholdsApplied,
        out isLossThresholdApplied, out isReflectanceThresholdApplied);
      var groupThresholds = "Splice Loss";
      BuildMaximumSpliceLoss(basicThreshold, measurementThresholds, measurementType, isOnlyOlmMes, isLossThresholdApplied, flagBidirConfig);
      BuildNamedMaximumSpliceLoss(basicThreshold, measurementThresholds, measurementType, groupThresholds, isOnlyOlmMes, isLossThresholdApplied, customElement);
      groupThresholds = "Connector Loss";
      BuildMaximumConnectorLoss(basicThreshold, measurementThresholds, measurementType, groupThresholds, isOnlyOlmMes, isLossThresholdApplied, flagBidirConfig);
      BuildNamedMaximumConnectorLoss(basicThreshold, measurementThresholds, measurementType, isOnlyOlmMes, isLossThresholdApplied, customElement);
      groupThresholds = "Connector Reflectance";
      BuildMaximumConnectorReflectance(basicThreshold, measurementThresholds, groupThresholds, isReflectanceThresholdApplied);
      BuildNamedMaximumConnectorReflectance(basicThreshold, measurementThresholds);
      BuildNamedMaximumCouplerLoss(basicThreshold, measurementThresholds, isLossThresholdApplied, customElement);
      BuildNamedMaximumCouplerReflectance(basicThreshold, measurementThresholds, isReflectanceThresholdApplied);
    }

    /// <summary>
    /// Adds the overall connector reflectance row, then first-connector and last-connector rows.
    /// Missing first and last values are seeded into the caller's object.
    /// </summary>
    private void BuildMaximumConnectorReflectance(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds,
      string groupThresholds, bool isApplied)
    {
      var failValueMaximumConnectorReflectance = OtdrOlmThresholdInformation.BuildRangeFieldForMaximumConnectorReflectance(basicThreshold,
        isApplied, out var applyMaximumConnectorReflectance, fiberTypes,
        defaultValues.DefaultSmConnectorReflectance,
        defaultValues.DefaultMmConnectorReflectance, defaultValues.MinimumConnectorReflectance,
        defaultValues.MaximumConnectorReflectance);
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_CONNECTOR_REFLECTANCE, string.Empty, applyMaximumConnectorReflectance,
        failValueMaximumConnectorReflectance, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen,
        ThresholdType.Loss, false, "Connector Reflectance", thresholdIdentifier));

      groupThresholds = "Connector Reflectance";
      // Seeding with a NaN fail value leaves the shown value NaN, while the RangeField default
      // stays DefaultFirstConnectorReflectance. AllowEmpty is set below so the field may stay
      // blank.
      if (basicThreshold is not null && basicThreshold.FirstConnectorReflectance is null)
      {
        basicThreshold.FirstConnectorReflectance = new ThresholdValue {Applicable = isApplied, Fail = double.NaN};
      }
      RangeField failValueFirstConnectorReflectance;
      Field applyFirstConnectorReflectance;
      // After the seeding above, this branch runs whenever basicThreshold is non-null. The else
      // branch, with its default value and one digit, applies only to a null threshold.
      if (basicThreshold is not null && basicThreshold.FirstConnectorReflectance is not null)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
        applyFirstConnectorReflectance = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue);
        failValueFirstConnectorReflectance = new RangeField(string.Empty, string.Empty,
          basicThreshold.FirstConnectorReflectance.Fail, "dB", significantDigits,
          defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, 
          defaultValues.DefaultFirstConnectorReflectance);
      }
      else
      {
        applyFirstConnectorReflectance = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue);
        failValueFirstConnectorReflectance = new RangeField(string.Empty, string.Empty, defaultValues.DefaultFirstConnectorReflectance, 
          "dB", 1,
          defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultValues.DefaultFirstConnectorReflectance);
      }
      failValueFirstConnectorReflectance.AllowEmpty = true;
      measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.FIRST_CONNECTOR_REFLECTANCE, string.Empty, 
        applyFirstConnectorReflectance,  failValueFirstConnectorReflectance,
        null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, 
        true, "   " + Resources.FIRST_CONNECTOR_REFLECTANCE, groupThresholds));

      // The same seeding for the last connector reflectance, defaulting to
      // DefaultLastConnectorReflectance.
      if (basicThreshold is not null && basicThreshold.LastConnectorReflectance is null)
      {
        basicThreshold.LastConnectorReflectance = new ThresholdValue {Applicable = isApplied, Fail = double.NaN};
      }
      Field applyLastConnectorReflectance;
      RangeField failValueLastConnectorReflectance;
      if (basicThreshold is not null && basicThreshold.LastConnectorReflectance is not null)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
        applyLastConnectorReflectance = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue);
        failValueLastConnectorReflectance = new RangeField(string.Empty, string.Empty, basicThreshold.LastConnectorReflectance.Fail, "dB",significantDigits,
          defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultValues.DefaultLastConnectorReflectance);
      }
      else
      {
        applyLastConnectorReflectance = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue);
        failValueLastConnectorReflectance = new RangeField(string.Empty, string.Empty, defaultValues.DefaultLastConnectorReflectance, "dB", 1,
          defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultValues.DefaultLastConnectorReflectance);
      }
      failValueLastConnectorReflectance.AllowEmpty = true;
      measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.LAST_CONNECTOR_REFLECTANCE, string.Empty, applyLastConnectorReflectance, failValueLastConnectorReflectance,
        null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, 
        true,"   "+Resources.LAST_CONNECTOR_REFLECTANCE, groupThresholds));
    }

    /// <summary>
    /// Adds the overall connector loss row, then first and last connector rows. The overall row's
    /// display name depends on the measurement type, isOnlyOlmMes and flagBdrConfig.
    /// </summary>
    private void BuildMaximumConnectorLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, string measurementType, string groupThresholds,
      bool isOnlyOlmMes, bool isApplied, bool flagBdrConfig)
    {
      var failValueMaximumConnectorLoss =
        OtdrOlmThresholdInformation.BuildRangeForMaximumConnectorLoss(basicThreshold, isApplied, out var applyCouplerLoss, fiberTypes,
          defaultValues.DefaultSmConnectorLoss, defaultValues.DefaultMmConnectorLoss,
          defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss);

      // In config mode the display name is the plain maximum when flagBdrConfig is set, and the
      // config variant otherwise.
      if (measurementType == Resources.MeasurementTypeIOLM_Config)
      {
        measurementThresholds.Add(OtdrOlmThresholdInformation.GetThresholdWithDisplayName(Resources.MAXIMUM_CONNECTOR_LOSS, string.Empty, applyCouplerLoss,
          failValueMaximumConnectorLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss,
          true, "Connector Loss", flagBdrConfig ? Resources.MAXIMUM_CONNECTOR_LOSS:Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS, thresholdIdentifier));
      }
      else if (isOnlyOlmMes)
      {
        string displayName;
        // In the measured path, the bare type literal tested here, or flagBdrConfig false, selects
        // the config display name. Any other type with flagBdrConfig true uses the plain maximum.
        if (measurementType == "iOLM" || flagBdrConfig == false)
        {
          displayName = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS;
        }
        else
        {
          displayName = Resources.MAXIMUM_CONNECTOR_LOSS;
        }
        measurementThresholds.Add(OtdrOlmThresholdInformation.GetThresholdWithDisplayName(Resources.MAXIMUM_CONNECTOR_LOSS, string.Empty, applyCouplerLoss,
          failValueMaximumConnectorLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss,
          true, "Connector Loss", displayName, thresholdIdentifier));
      }
      else
      {
        measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS, string.Empty, applyCouplerLoss,
          failValueMaximumConnectorLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss,
          true, "Connector Loss", thresholdIdentifier));
      }
      // Seeds the first-connector value into the caller's object with a NaN fail, so the row below
      // shows NaN with DefaultFirstConnectorLoss as its default and may stay empty.
      if (basicThreshold is not null && basicThreshold.FirstConnectorLoss is null)
      {
        basicThreshold.FirstConnectorLoss = new ThresholdValue {Applicable = isApplied, Fail = double.NaN};
      }
      RangeField failValueFirstConnectorLoss;
      Field applyFirstConnectorLoss;
      if (basicThreshold is not null && basicThreshold.FirstConnectorLoss is not null)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        applyFirstConnectorLoss = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
        failValueFirstConnectorLoss = new RangeField(string.Empty, string.Empty, basicThreshold.FirstConnectorLoss.Fail, "dB", significantDigits,
          defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, 
          defaultValues.DefaultFirstConnectorLoss);
      }
      else
      {
        applyFirstConnectorLoss = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
        failValueFirstConnectorLoss = new RangeField(string.Empty, string.Empty, defaultValues.DefaultFirstConnectorLoss, "dB",3,
          defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValues.DefaultFirstConnectorLoss);
      }
      failValueFirstConnectorLoss.AllowEmpty = true;
      // First and last rows share the parent label: the plain maximum for single-direction rows,
      // or the bidirectional maximum when isOnlyOlmMes is false.
      var maxConnectorLossDisplayName = isOnlyOlmMes ? Resources.MAXIMUM_CONNECTOR_LOSS : Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS;
      var firstDisplayName = maxConnectorLossDisplayName+";"+Resources.FIRST_CONNECTOR_LOSS;
      measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(firstDisplayName, string.Empty, applyFirstConnectorLoss,
        failValueFirstConnectorLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, 
        true,  "   " + Resources.FIRST_CONNECTOR_LOSS, groupThresholds));
      // The same seeding for the last connector, defaulting to DefaultLastConnectorLoss.
      if (basicThreshold is not null && basicThreshold.LastConnectorLoss is null)
      {
        basicThreshold.LastConnectorLoss = new ThresholdValue {Applicable = isApplied, Fail = double.NaN};
      }
      Field applyLastConnectorLoss;
      RangeField failValueLastConnectorLoss;
      if (basicThreshold is not null && basicThreshold.LastConnectorLoss is not null)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        applyLastConnectorLoss = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
        failValueLastConnectorLoss = new RangeField(string.Empty, string.Empty, basicThreshold.LastConnectorLoss.Fail, "dB",significantDigits,
          defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValues.DefaultLastConnectorLoss);
      }
      else
      {
        applyLastConnectorLoss = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
        failValueLastConnectorLoss = new RangeField(string.Empty, string.Empty, defaultValues.DefaultLastConnectorLoss, "dB", 3,
          defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValues.DefaultLastConnectorLoss);
      }
      failValueLastConnectorLoss.AllowEmpty = true;
      var lastDisplayName = maxConnectorLossDisplayName+";"+Resources.LAST_CONNECTOR_LOSS;
      measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(lastDisplayName, string.Empty, applyLastConnectorLoss,
        failValueLastConnectorLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true,"   "+Resources.LAST_CONNECTOR_LOSS, groupThresholds));
    }

    /// <summary>
    /// Adds the overall splice loss row. The range and apply flag come from the shared helper; the
    /// display name follows the same rules as the connector loss row.
    /// </summary>
    private void BuildMaximumSpliceLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, string measurementType, bool isOnlyOlmMes, bool isApplied, bool flagBdrConfig)
    {
      var failValueMaximumSpliceLoss = OtdrOlmThresholdInformation.BuildRangeForMaximumSpliceLoss(basicThreshold,
        isApplied, out var applyMaximumSpliceLoss, fiberTypes,
        defaultValues.DefaultSmSpliceLoss,
        defaultValues.DefaultMmSpliceLoss, defaultValues.MinimumSpliceLoss, defaultValues.MaximumSpliceLoss);
      if (measurementType == Resources.MeasurementTypeIOLM_Config)
      {
        measurementThresholds.Add(OtdrOlmThresholdInformation.GetThresholdWithDisplayName(Resources.MAXIMUM_SPLICE_LOSS, string.Empty, applyMaximumSpliceLoss,
          failValueMaximumSpliceLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss,
          true, "Splice Loss", flagBdrConfig ? Resources.MAXIMUM_SPLICE_LOSS:Resources.MAXIMUM_CONFIG_SPLICE_LOSS, thresholdIdentifier));
      }
      else if (isOnlyOlmMes)
      {
        BuildMaxSpliceLossThresholdForOlm(basicThreshold, measurementThresholds, measurementType, flagBdrConfig, applyMaximumSpliceLoss, failValueMaximumSpliceLoss);
      }
      else
      {
        measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_BIDIR_SPLICE_LOSS, string.Empty, applyMaximumSpliceLoss,
          failValueMaximumSpliceLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen,
          ThresholdType.Loss, true, "Splice Loss", thresholdIdentifier));
      }
    }

    /// <summary>
    /// Picks the display name for a measured splice row. The bare type literal or flagBdrConfig
    /// false gives the config name; anything else gives the plain maximum.
    /// </summary>
    private void BuildMaxSpliceLossThresholdForOlm(BasicThreshold basicThreshold,
      ThresholdItemCollection measurementThresholds, string measurementType, bool flagBdrConfig, Field applyForMaximumSpliceLoss,
      RangeField rangeForMaximumSpliceLossFail)
    {
      string displayName;
      if (measurementType == "iOLM" || flagBdrConfig == false)
      {
        displayName = Resources.MAXIMUM_CONFIG_SPLICE_LOSS;
      }
      else
      {
        displayName = Resources.MAXIMUM_SPLICE_LOSS;
      }
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThresholdWithDisplayName(Resources.MAXIMUM_SPLICE_LOSS, string.Empty, applyForMaximumSpliceLoss,
        rangeForMaximumSpliceLossFail, null, basicThreshold.NominalWavelength,
        ThresholdComparator.GreaterThen, ThresholdType.Loss,
        true, "Splice Loss", displayName, thresholdIdentifier));
    }

    /// <summary>
    /// Adds the maximum link loss row at one wavelength, using the single-mode or multimode
    /// default.
    /// </summary>
    private void BuildMaximumLinkLoss(BasicThreshold basicThreshold,  int waveLength, ThresholdItemCollection measurementThresholds)
    {
      var maxLinkLossDefaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes)
        ? defaultValues.DefaultSmMaximumLinkLoss
        : defaultValues.DefaultMmMaximumLinkLoss;
      // A missing or NaN span loss is replaced in the caller's object by an unapplied entry at the
      // default. For example, NaN on a multimode link becomes DefaultMmMaximumLinkLoss, not
      // applied.
      if (basicThreshold.MaximumSpanLoss is null || double.IsNaN(basicThreshold.MaximumSpanLoss.Fail))
      {
        basicThreshold.MaximumSpanLoss = new ThresholdValue {Applicable = false, Fail = maxLinkLossDefaultValue};
      }
      var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
      var applyMaximumLinkLoss = new Field(string.Empty, basicThreshold.MaximumSpanLoss.Applicable, OtdrOlmValueRange.MaximumLinkLossApplyDefaultValue);
      var failValueMaximumLinkLoss = new RangeField(string.Empty, string.Empty, basicThreshold.MaximumSpanLoss.Fail,
        "dB", significantDigits, defaultValues.MinimumLinkLoss,
        defaultValues.MaximumLinkLoss, maxLinkLossDefaultValue);
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_LINK_LOSS, string.Empty, applyMaximumLinkLoss,
        failValueMaximumLinkLoss, null, waveLength, ThresholdComparator.GreaterThen,
        ThresholdType.Loss, true, string.Empty, thresholdIdentifier));
    }

    /// <summary>
    /// Adds the maximum attenuation row. The apply default holds only for an iCERT measurement and
    /// when the range's own default is true.
    /// </summary>
    private void BuildMaximumAttenuation(BasicThreshold basicThreshold, int waveLength, ThresholdItemCollection measurementThresholds, bool isIcertMeasurement)
    {
      var maximumAttenuationApply = isIcertMeasurement && OtdrOlmValueRange.MaximumAttenuationApplyDefaultValue;
      Field applyMaximumAttenuation;
      RangeField failValueMaximumAttenuation;
      // A NaN dynamic-budget attenuation gives an unapplied row with the default attenuation shown
      // at 3 digits.
      if (!double.IsNaN(basicThreshold.FiberAttenuationDynamicLossBudget))
      {
        var fiberAttenuationSignificantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Attenuation);
        applyMaximumAttenuation = new Field(string.Empty, basicThreshold.IncludeFiberAttenuationInDynamicLossBudget, maximumAttenuationApply);
        // The stored attenuation is multiplied by 1000 to give the dB/km shown. For example,
        // 0.00035 becomes 0.35. The bounds and the default are scaled the same way.
        failValueMaximumAttenuation = new RangeField(string.Empty, string.Empty,
          basicThreshold.FiberAttenuationDynamicLossBudget * 1000d,
          "dB/km", fiberAttenuationSignificantDigit,
          defaultValues.MinimumFiberAttenuation*1000d,
          defaultValues.MaximumFiberAttenuation*1000d,
          defaultValues.DefaultFiberAttenuation*1000d);
      }
      else
      {
        applyMaximumAttenuation = new Field(string.Empty, false, maximumAttenuationApply);
        failValueMaximumAttenuation = new RangeField(string.Empty, string.Empty, defaultValues.DefaultFiberAttenuation*1000d, "dB/km",3,
          defaultValues.MinimumFiberAttenuation*1000d, defaultValues.MaximumFiberAttenuation*1000d, defaultValues.DefaultFiberAttenuation*1000d);
      }

      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_ATTENUATION, string.Empty, applyMaximumAttenuation,
        failValueMaximumAttenuation, null, waveLength, ThresholdComparator.GreaterThen,
        ThresholdType.Loss, true, string.Empty, thresholdIdentifier));
    }

    /// <summary>
    /// Adds the fiber section attenuation row with the same ×1000 scaling. Its apply default is
    /// fixed to false whatever the measurement kind.
    /// </summary>
    private void BuildFiberSectionAttenuation(BasicThreshold basicThreshold, int waveLength, ThresholdItemCollection measurementThresholds,
      bool isIcertMeasurement)
    {
      Field applyFiberSectionAttenuation;
      RangeField failValueFiberSectionAttenuation;
      if (basicThreshold.FiberSectionAttenuation is not null)
      {
        var fiberAttenuationSignificantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Attenuation);
        applyFiberSectionAttenuation = new Field(string.Empty, basicThreshold.FiberSectionAttenuation.Applicable,
          false); 
        failValueFiberSectionAttenuation = new RangeField(string.Empty, string.Empty,
          basicThreshold.FiberSectionAttenuation.Fail * 1000d,
          "dB/km", fiberAttenuationSignificantDigit,
          defaultValues.MinimumFiberAttenuation * 1000d,
          defaultValues.MaximumFiberAttenuation * 1000d,
          defaultValues.DefaultFiberAttenuation * 1000d);
      }
      else
      {
        // With no stored value, the row is unapplied and shows the default attenuation at 3
        // digits.
        applyFiberSectionAttenuation = new Field(string.Empty, false, false);
        failValueFiberSectionAttenuation = new RangeField(string.Empty, string.Empty,
          defaultValues.DefaultFiberAttenuation * 1000d, "dB/km",3,
          defaultValues.MinimumFiberAttenuation * 1000d,
          defaultValues.MaximumFiberAttenuation * 1000d,
          defaultValues.DefaultFiberAttenuation * 1000d);
      }

      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.FiberSectionAttenuation, string.Empty,
        applyFiberSectionAttenuation, failValueFiberSectionAttenuation, null, waveLength,
        ThresholdComparator.GreaterThen, ThresholdType.Loss, true, string.Empty, thresholdIdentifier));
    }

    /// <summary>
    /// Adds the minimum link loss row, using the single-mode or multimode default. A missing or NaN
    /// value is replaced in the caller's object by an unapplied entry at that default.
    /// </summary>
    private void BuildMinimumLinkLoss(BasicThreshold basicThreshold, int waveLength, ThresholdItemCollection measurementThresholds)
    {
      var minLinkLossDefaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes)
        ? defaultValues.DefaultSmMinimumLinkLoss
        : defaultValues.DefaultMmMinimumLinkLoss;

      if (basicThreshold.MinimumSpanLoss is null || double.IsNaN(basicThreshold.MinimumSpanLoss.Fail))
      {
        basicThreshold.MinimumSpanLoss = new ThresholdValue {Applicable = false, Fail = minLinkLossDefaultValue};
      }
      var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
      var applyMinimumLinkLoss = new Field(string.Empty, basicThreshold.MinimumSpanLoss.Applicable, OtdrOlmValueRange.MinimumLinkLossApplyDefaultValue);
      var failValueMinimumLinkLoss = new RangeField(string.Empty, string.Empty, basicThreshold.MinimumSpanLoss.Fail, "dB",significantDigits,
        defaultValues.MinimumLinkLoss,
        defaultValues.MaximumLinkLoss, minLinkLossDefaultValue);
      // Uses LessThen, unlike the other rows here, so this row compares for a value below its fail
      // value.
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MINIMUM_LINK_LOSS, string.Empty, applyMinimumLinkLoss,
        failValueMinimumLinkLoss, null, waveLength, ThresholdComparator.LessThen,
        ThresholdType.Loss, true, string.Empty, thresholdIdentifier));
    }

    /// <summary>
    /// One row per named splice. The custom element takes isApplied, and the fail value is kept as
    /// stored.
    /// </summary>
    private void BuildNamedMaximumSpliceLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds,  string measurementType, string groupThresholds, bool isOnlyOlmMes,
      bool isApplied, string customElement)
    {
      var defaultApplySplecieLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmSpliceLoss : defaultValues.DefaultMmSpliceLoss;
      if (basicThreshold?.NamedSpliceLoss is null || !(basicThreshold.NamedSpliceLoss.Count > 0))
      {
        return;
      }
      foreach (var namedSplice in basicThreshold.NamedSpliceLoss)
      {
        var maxSpliceApply = namedSplice.Value.Applicable;
        if (namedSplice.Name == customElement)
        {
          maxSpliceApply = isApplied;
        }
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        var applyMaximumSplicelLoss = new Field(string.Empty, maxSpliceApply, OtdrOlmValueRange.MaximumSpliceLossApplyDefaultValue);
        var failValueMaximumSpliceLoss = new RangeField(string.Empty, string.Empty, namedSplice.Value.Fail, "dB", significantDigits, defaultValues.MinimumSpliceLoss, defaultValues.MaximumSpliceLoss, defaultApplySplecieLoss);
        // The parent label is the config name in config mode, the plain maximum for
        // single-direction rows, and the bidirectional maximum otherwise.
        string displayName;
        if (measurementType == Resources.MeasurementTypeIOLM_Config)
        {
          displayName = Resources.MAXIMUM_CONFIG_SPLICE_LOSS + ";" + namedSplice.Name;
        }
        else if (isOnlyOlmMes)
        {
          displayName = Resources.MAXIMUM_SPLICE_LOSS + ";" + namedSplice.Name;
        }
        else
        {
          displayName = Resources.MAXIMUM_BIDIR_SPLICE_LOSS+";"+namedSplice.Name;
        }
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(displayName, string.Empty, applyMaximumSplicelLoss, failValueMaximumSpliceLoss, null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "   " + namedSplice.Name,
          "Splice Loss"));
      }
    }

    /// <summary>
    /// Adds a blank, always-applied header row and then one row per named splitter loss. A missing
    /// or empty list adds nothing.
    /// </summary>
    private void BuildNamedMaximumSplitterLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isApplied, string customElement,
      string groupThreshold)
    {
      var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
      if (basicThreshold?.NamedSplitterLoss is null || !(basicThreshold.NamedSplitterLoss.Count > 0))
      {
        return;
      }
      var applyMaxSplitterLossThreshold = new Field(string.Empty, true, true);
      // Casting the value to object selects the RangeField overload that takes an untyped value.
      // The empty value, empty unit, zero digits and NaN bounds make the header carry no number.
      var failValueMaxSplitterLossThreshold = new RangeField(string.Empty, (object) string.Empty, string.Empty, 0, double.NaN,double.NaN,double.NaN);
      measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.MAXIMUM_SPLITTER_LOSS, string.Empty, applyMaxSplitterLossThreshold,
        failValueMaxSplitterLossThreshold, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss,
        true,Resources.MAXIMUM_SPLITTER_LOSS,"Splitter Loss"));
      foreach (var namedSplices in basicThreshold.NamedSplitterLoss)
      {
        var maxSplitterLossApplyValue = namedSplices.Value.Applicable;
        if (namedSplices.Name == customElement)
        {
          maxSplitterLossApplyValue = isApplied;
        }
        // The named rows use the generic splitter loss bounds and default, not the per-ratio
        // tables used for 1:N rows.
        var applyMaxSplitterLossValue = new Field(string.Empty, maxSplitterLossApplyValue, 
          OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
        var failValueMaxSplitterLossValue = new RangeField(string.Empty, string.Empty, namedSplices.Value.Fail, "dB", significantDigits,
          defaultValues.MinimumSplitterLoss, defaultValues.MaximumSplitterLoss, defaultValues.DefaultSplitterLoss);
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.MAXIMUM_SPLITTER_LOSS+";"+namedSplices.Name, string.Empty, applyMaxSplitterLossValue,
          failValueMaxSplitterLossValue, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true,
          "   " + namedSplices.Name,"Splitter Loss"));
      }
    }

    /// <summary>
    /// Adds one row per named splitter reflectance. A blank header row is added first only when no
    /// standard splitter produced its own reflectance row.
    /// </summary>
    private void BuildNamedMaximumSplitterReflectance(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isApplied,
      string customElement, bool containsStandardSplitter)
    {
      var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
      if (basicThreshold?.NamedSplitterReflectance is null || !(basicThreshold.NamedSplitterReflectance.Count > 0))
      {
        return;
      }
      // This avoids a second header: when a standard splitter exists,
      // BuildWaveLengthSpecificSplitterReflectanceThresholds has already added a splitter
      // reflectance row.
      if (!containsStandardSplitter)
      {
        var spliceThresholdComparator = BuildDummySplitterReflectance(basicThreshold, double.NaN, true);
        measurementThresholds.Add(spliceThresholdComparator);
      }
      foreach (var namedLosses in basicThreshold.NamedSplitterReflectance)
      {
        var maxSplitterReflectanceApplyValue = namedLosses.Value.Applicable;
        if (namedLosses.Name == customElement)
        {
          maxSplitterReflectanceApplyValue = isApplied;
        }
        var applyMaxSplitterReflectanceValue = new Field(string.Empty, maxSplitterReflectanceApplyValue, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue);
        var failValueMaxSplitterReflectanceValue = new RangeField(string.Empty, string.Empty, namedLosses.Value.Fail, "dB",significantDigits, defaultValues.MinimumSplitterReflectance,
          defaultValues.MaximumSplitterReflectance, defaultValues.DefaultSplitterReflectance);
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.MAXIMUM_SPLITTER_REFLECTANCE+";"+namedLosses.Name, string.Empty, applyMaxSplitterReflectanceValue, failValueMaxSplitterReflectanceValue, null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "   " + namedLosses.Name, "Splitter Reflectance"));
      }
    }
    
    /// <summary>
    /// One row per named connector. The custom element takes isApplied, and the parent label
    /// follows the same config, single-direction or bidirectional rule as the named splices.
    /// </summary>
    private void BuildNamedMaximumConnectorLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, string measurementType, bool isOnlyOlmMes, bool isApplied, string customElement)
    {
      var defaultApplyCoupleLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorLoss : defaultValues.DefaultMmConnectorLoss;
      if (basicThreshold?.NamedConnectorLoss is null || !(basicThreshold.NamedConnectorLoss.Count > 0))
      {
        return;
      }
      foreach (var namedConnectorLossThreshold in basicThreshold.NamedConnectorLoss)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        var maxConnectorLossApply = namedConnectorLossThreshold.Value.Applicable;
        if (namedConnectorLossThreshold.Name == customElement)
        {
          maxConnectorLossApply = isApplied;
        }
        var applyMaximumConnectorLoss = new Field(string.Empty, maxConnectorLossApply, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
        var failValueMaximumConnectorLoss = new RangeField(string.Empty, string.Empty, namedConnectorLossThreshold.Value.Fail, "dB", significantDigits,
          defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultApplyCoupleLoss);

        string displayName;
        if (measurementType == Resources.MeasurementTypeIOLM_Config)
        {
          displayName = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + namedConnectorLossThreshold.Name;
        }
        else if (isOnlyOlmMes)
        {
          displayName = Resources.MAXIMUM_CONNECTOR_LOSS + ";" + namedConnectorLossThreshold.Name;
        }
        else
        {
          displayName = Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS+";"+namedConnectorLossThreshold.Name;
        }
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(displayName, string.Empty, applyMaximumConnectorLoss, failValueMaximumConnectorLoss, null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "   " + namedConnectorLossThreshold.Name,
          "Connector Loss"));
      }
    }

    /// <summary>
    /// One row per named connector reflectance. Unlike the loss builders, there is no
    /// custom-element override; every row keeps its stored Applicable.
    /// </summary>
    private void BuildNamedMaximumConnectorReflectance(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds)
    {
      var defaultApplyReflectance = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorReflectance : defaultValues.DefaultMmConnectorReflectance;
      if (basicThreshold?.NamedReflectance is null || !(basicThreshold.NamedReflectance.Count > 0))
      {
        return;
      }
      foreach (var namedConnectorLossThreshold in basicThreshold.NamedReflectance)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
        var applyMaximumConnectorReflectance = new Field(string.Empty, namedConnectorLossThreshold.Value.Applicable, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue);
        var failValueMaximumConnectorReflectance = new RangeField(string.Empty, string.Empty, namedConnectorLossThreshold.Value.Fail, "dB", significantDigits,
          defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultApplyReflectance);
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.MAXIMUM_CONNECTOR_REFLECTANCE+";"+namedConnectorLossThreshold.Name, string.Empty, applyMaximumConnectorReflectance, 
          failValueMaximumConnectorReflectance, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, 
          false, "   " + namedConnectorLossThreshold.Name,"Connector Reflectance"));
      }
    }

    /// <summary>
    /// Adds a blank, always-applied coupler loss header and then one row per named coupler. A
    /// missing or empty list adds nothing.
    /// </summary>
    private void BuildNamedMaximumCouplerLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isApplied, 
      string customElement)
    {
      var defaultApplyCoupleLoss = defaultValues.DefaultCouplerLoss;
      if (basicThreshold?.NamedCouplerLoss is null || !(basicThreshold.NamedCouplerLoss.Count > 0))
      {
        return;
      }
      var applyMaximumCouplerLoss = new Field(string.Empty, true, OtdrOlmValueRange.MaximumCouplerLossApplyDefaultValue);
      // The coupler rows take their bounds from the connector loss limits and their default from
      // DefaultCouplerLoss.
      var failValueMaximumCouplerLoss = new RangeField(string.Empty, string.Empty, string.Empty, string.Empty, 3, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultApplyCoupleLoss);
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_COUPLER_LOSS, string.Empty, applyMaximumCouplerLoss, failValueMaximumCouplerLoss, null,
        basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, 
        true, "NamedCouplerLoss", thresholdIdentifier));
      foreach (var namedCouplerLossThreshold in basicThreshold.NamedCouplerLoss)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        var maxCouplerLossApply = namedCouplerLossThreshold.Value.Applicable;
        if (namedCouplerLossThreshold.Name == customElement)
        {
          maxCouplerLossApply = isApplied;
        }
        var applyMaximumCouplerLossValue = new Field(string.Empty, maxCouplerLossApply, OtdrOlmValueRange.MaximumCouplerLossApplyDefaultValue);
        var failValueMaximumCouplerLossValue = new RangeField(string.Empty, string.Empty, namedCouplerLossThreshold.Value.Fail, "dB", significantDigits,
          defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultApplyCoupleLoss);
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.MAXIMUM_COUPLER_LOSS+";"+namedCouplerLossThreshold.Name, string.Empty, applyMaximumCouplerLossValue, failValueMaximumCouplerLossValue, null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, 
          true, "   " + namedCouplerLossThreshold.Name, "NamedCouplerLoss"));
      }
    }

    /// <summary>
    /// Adds a blank coupler reflectance header and then one row per named coupler reflectance. The
    /// named rows keep their stored Applicable; isApplied is not used.
    /// </summary>
    private void BuildNamedMaximumCouplerReflectance(BasicThreshold basicThreshold,
      ThresholdItemCollection measurementThresholds, bool isApplied)
    {
      var defaultApplyCoupleReflectance = defaultValues.DefaultCouplerReflectance;
      if (basicThreshold?.NamedCouplerReflectance is null || !(basicThreshold.NamedCouplerReflectance.Count > 0))
      {
        return;
      }
      var applyMaximumCouplerReflectance = new Field(string.Empty, true, OtdrOlmValueRange.MaximumCouplerReflectanceApplyDefaultValue);
      // The range uses the connector-reflectance bounds, while the default is the coupler reflectance.
      var failValueMaximumCouplerReflectance = new RangeField(string.Empty, string.Empty, string.Empty, string.Empty, 3, defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance,
        defaultApplyCoupleReflectance);
      measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_COUPLER_REFLECTANCE, string.Empty, applyMaximumCouplerReflectance,
        failValueMaximumCouplerReflectance, null, basicThreshold.NominalWavelength,
        ThresholdComparator.GreaterThen, ThresholdType.Loss, true, "NamedCouplerReflectance", thresholdIdentifier));
      foreach (var namedCouplerReflcetance in basicThreshold.NamedCouplerReflectance)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
        var applyMaximumCouplerReflectanceValue = new Field(string.Empty, namedCouplerReflcetance.Value.Applicable, OtdrOlmValueRange.MaximumCouplerReflectanceApplyDefaultValue);
        var failValueMaximumCouplerReflectanceValue = new RangeField(string.Empty, string.Empty, namedCouplerReflcetance.Value.Fail, "dB", 
          significantDigits, defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultApplyCoupleReflectance);
        measurementThresholds.Add(GetThresholdWithDisplayNameAndDisplayType(Resources.MAXIMUM_COUPLER_REFLECTANCE +";"+namedCouplerReflcetance.Name, string.Empty, applyMaximumCouplerReflectanceValue,
          failValueMaximumCouplerReflectanceValue, null,
          basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Loss, false, "   " + namedCouplerReflcetance.Name,
          "NamedCouplerReflectance"));
      }
    }
    
    /// <summary>
    /// Adds a two-by-N loss row for each configured type whose ratio is in use. Unlike the 1:N
    /// builder, it does not return early when no ratios are used; every type is then skipped.
    /// </summary>
    private void BuildWaveLengthSpecificTwoByNSplitterLossThresholds(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, List<int> appliedSplitters, bool isApplied, bool isConfig, OlmMeasurement olmMeasurement)
    {
      var usedSplitter = GetUsedSplitterRatio(isConfig, olmMeasurement, true);
      if ( basicThreshold?.TwoByNSplitterTypes is null || basicThreshold.TwoByNSplitterTypes.Count <= 0)
      {
        return;
      }
      foreach (var splitterThreshold in basicThreshold.TwoByNSplitterTypes)
      {
        // Skips a configured ratio that no used two-by-N splitter has. For example, used {32}
        // drops a configured 16.
        if (usedSplitter.All(i => i != splitterThreshold.Ratio))
        {
          continue;
        }
        Field applyMaximumSplitterLoss = null;
        RangeField failValueMaximumSplitterLoss = null;
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
        // The ratio must be a key in the two-by-N default table, or the indexer throws
        // KeyNotFoundException.
        var defaultSplitterLoss = twoByNSplitterLossDefaultValue[splitterThreshold.Ratio];
        var rangeList = AppThresholdHelperClass.CreateInstance().GetTwoByNMaxMinRange(splitterThreshold.Ratio);

        if (splitterThreshold.Loss is not null)
        {
          // Applied when the stored loss says so or when the ratio was forced. Without a stored
          // loss, the computed isApplied takes the place of the stored flag.
          var maxSplitterLossApplyValue = splitterThreshold.Loss.Applicable || appliedSplitters.Contains(splitterThreshold.Ratio);
          applyMaximumSplitterLoss = new Field(string.Empty, maxSplitterLossApplyValue, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
          failValueMaximumSplitterLoss = new RangeField(string.Empty, string.Empty, splitterThreshold.Loss.Fail, "dB",
            significantDigits, rangeList.MinAllowedValue,
            rangeList.MaxAllowedValue, defaultSplitterLoss);
        }
        else
        {
          var maxSplitterLossApplyValue = isApplied || appliedSplitters.Contains(splitterThreshold.Ratio);
          applyMaximumSplitterLoss = new Field(string.Empty, maxSplitterLossApplyValue, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
          failValueMaximumSplitterLoss = new RangeField(string.Empty, string.Empty, defaultSplitterLoss, "dB", 3,
            rangeList.MinAllowedValue,
            rangeList.MaxAllowedValue, defaultSplitterLoss);
        }
        // The label is "2:" followed by the ratio, for example "2:32", used in both the display
        // format and the predefined name.
        var spliterRatio ="2:" + (splitterThreshold.Ratio).ToString(); 
        measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(string.Format(Resources.MAXIMUM_SPLITTER_LOSS_NEW, spliterRatio), spliterRatio, applyMaximumSplitterLoss,
          failValueMaximumSplitterLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen,
          ThresholdType.Loss, true, "Splitter Loss", thresholdIdentifier));
      }
    }
    /// <summary>
    /// Creates a ThresholdItem with an empty string in the slot after the comparison flag, the
    /// short display name, and the group tag and identifier set through the initializer.
    /// </summary>
    private ThresholdItem GetThresholdWithDisplayNameAndDisplayType(string name, string predefinedThresholdName, Field isApply, RangeField failValue, RangeField warningValue, double? waveLength, ThresholdComparator comparisonOperator,
      ThresholdType thresholdType, bool isAbsoluteComparision, string displayName, string thresholdsTypeLoss)
    {
      return new ThresholdItem(name, predefinedThresholdName, isApply, failValue, warningValue, waveLength, comparisonOperator, thresholdType, isAbsoluteComparision,
        string.Empty, displayName){ThresholdsTypeLoss = thresholdsTypeLoss, Identifier = thresholdIdentifier};
    }

    /// <summary>
    /// Adds one standard splitter reflectance row. The stored value keeps its own Applicable; when
    /// it is missing, a dummy row at the default reflectance uses the apply argument.
    /// </summary>
    private void BuildWaveLengthSpecificSplitterReflectanceThresholds(BasicThreshold basicThreshold, 
      ThresholdItemCollection measurementThresholds,  bool apply)
    {
      if (basicThreshold?.SplitterReflectance is not null)
      {
        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
        var applyMaximumSplitterReflectance = new Field(string.Empty, basicThreshold.SplitterReflectance.Applicable, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue);
        var failValueMaximumSplitterReflectance = new RangeField(string.Empty, string.Empty,
          basicThreshold.SplitterReflectance.Fail, "dB", significantDigits,
          defaultValues.MinimumSplitterReflectance, defaultValues.MaximumSplitterReflectance, defaultValues.DefaultSplitterReflectance);
        var thresholdItem = OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_SPLITTER_REFLECTANCE, string.Empty, applyMaximumSplitterReflectance,
          failValueMaximumSplitterReflectance, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen,
          ThresholdType.Loss, false, "Splitter Reflectance", thresholdIdentifier);
        measurementThresholds.Add(thresholdItem);
      }
      else
      {
        var spliceThresholdComparator = BuildDummySplitterReflectance(basicThreshold, defaultValues.DefaultSplitterReflectance, apply);
        measurementThresholds.Add(spliceThresholdComparator);
      }
    }

    /// <summary>
    /// Builds a splitter reflectance row from one value with one fixed digit. A NaN value is shown
    /// with an empty value and unit, as in the unbalanced variant.
    /// </summary>
    private ThresholdItem BuildDummySplitterReflectance(BasicThreshold basicThreshold, double failValue, 
      bool apply)
    {
      var applyMaximumSplitterReflectance = new Field(string.Empty, apply, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue);
      var value = failValue as object;
      if (double.IsNaN(failValue))
      {
        value = string.Empty;
      }
      var failValueMaximumSplitterReflectance = new RangeField(string.Empty, string.Empty, value,
        double.IsNaN(failValue) ? String.Empty : "dB", 1,
        defaultValues.MinimumSplitterReflectance, defaultValues.MaximumSplitterReflectance, defaultValues.DefaultSplitterReflectance);
      var thresholdItem = OtdrOlmThresholdInformation.GetThreshold(Resources.MAXIMUM_SPLITTER_REFLECTANCE, string.Empty, applyMaximumSplitterReflectance,
        failValueMaximumSplitterReflectance, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen,
        ThresholdType.Loss, false, "Splitter Reflectance", thresholdIdentifier);
      return thresholdItem;
    }
  }
}
