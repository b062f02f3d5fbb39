/*
 * Validates optical loss test measurements against threshold sets and turns them into display
 * results (ValidateMeasure) or report results (ValidateMeasureForReport). Each public entry calls
 * SetupFormatter first, builds a basic result shell, adds per-wavelength rows for link loss,
 * average or worst loss, ORL, reference and test-cord verification, merges row verdicts into fiber
 * and measure pass/fail, and ends with Cleanup. During a display call, the active thresholds
 * collection and the formatter sit in fields that the margin, length and diagnostic helpers read,
 * so those helpers only work between SetupFormatter and Cleanup. Static helpers compute pass/fail,
 * percent, margins and dynamic loss budgets, and CurrentValidator keeps one instance per thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument.Pritalia930;
using Ralsanex.Kernos.Instrument.StabilitySource;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Oltsx.Properties;
using Ralsanex.Kernos.Instrument.PowerMeter;

namespace Ralsanex.Oltsx.Thresholds
{
	/// <summary>
	/// A validator for the OLTS Measurement
	/// </summary>
	[CLSCompliant(false)]
	public sealed class OltsValidator
	{
        /// <summary>
        /// Name of the thread-local data slot holding each thread's validator. The CurrentValidator
        /// getter and setter both look the slot up by this name, so every thread keeps its own
        /// instance together with its own DistanceUnit, ReferenceUnit and
        /// AverageAndWorstLossEnabled settings.
        /// </summary>
        private const string CurrentValidatorDataSlot = "OltsValidator";

		#region Members

		/// <summary>
		/// Formatter taken from OltsFormatter.CurrentFormatter by SetupFormatter at the start of
		/// each public validation call and set back to null by Cleanup. Every helper that
		/// normalizes or formats lengths, losses or ORL values reads this field, so those helpers
		/// can only run between those two calls.
		/// </summary>
		private OltsFormatter formatter;
		private PMFormatter pmFormatter;
        /// <summary>
        /// Active thresholds sets of the measure under display validation. They are fetched in
        /// ValidateMeasure before CreateLengthInfo and are walked by the length, loss-margin and
        /// ORL-margin helpers and by the missing-custom-thresholds diagnostic. Cleanup clears the
        /// field. The report path never reads it, because it iterates the configuration's
        /// thresholds sets directly.
        /// </summary>
        private OltsThresholdsCollection thresholdsColl;
		/// <summary>
		/// Unit used for length values; it starts at um. SetupFormatter copies it into both
		/// formatters, and every LengthMeterInfo that the validator builds is created with it.
		/// </summary>
		private Unit distanceUnit = Unit.um;
		/// <summary>
		/// Unit used for reference rows; it starts at dBm and the setter accepts only dBm or dB. In
		/// the report path, a reference row with no power value still gets a pass/fail only when
		/// this is dB.
		/// </summary>
		private Unit referenceUnit = Unit.dBm;
        /// <summary>
        /// When true, bidirectional fibers get both the average and the worst loss row groups,
        /// whatever formula is configured. Only the group that matches the configured formula is
        /// allowed to change pass/fail.
        /// </summary>
        private bool averageAndWorstLossEnabled = false;
		
	    #endregion
		
		 #region Constructors

        /// <summary>
        /// Private, so instances are only created by the CurrentValidator getter, once per thread
        /// on first use.
        /// </summary>
        private OltsValidator()
        {
        }

		#endregion

		#region Properties
		
		/// <summary>
		/// Gets or sets the current validator
		/// </summary>
		public static OltsValidator CurrentValidator
		{
            // Lazily creates the calling thread's validator. The named slot is looked up and
            // created if it is absent, and a new instance is stored when the slot holds nothing.
            // Later gets on the same thread therefore return the same object, with any unit
            // settings made earlier.
            get
            {
                LocalDataStoreSlot lds = System.Threading.Thread.GetNamedDataSlot(CurrentValidatorDataSlot);
                OltsValidator result = System.Threading.Thread.GetData(lds) as OltsValidator;
                if (result == null)
                {
                    result = new OltsValidator();
                    System.Threading.Thread.SetData(lds, result);
                }
                return result;
            }
            // Replaces the calling thread's validator. A null value is refused; if a null were
            // stored, the next get would silently create a fresh instance with default units.
            set
            {
                if (value == null) throw new ArgumentNullException();
                System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot(CurrentValidatorDataSlot), value);
            }
		}

		/// <summary>
		/// Gets or sets the unit used to display distance values
		/// </summary>
		/// <exception cref="ArgumentException">new value is invalid</exception>
		[CLSCompliant(false)]
		public Unit DistanceUnit
		{
			get { return distanceUnit; }
			set
			{
				// Only these length units are accepted (with the kilometers, miles and kilofeet the MXP and report
				// modules hand in). Any other unit throws and leaves the previous value in place.
				switch (value)
				{
					case Unit.km:
					case Unit.mi:
					case Unit.kft:
					case Unit.um:
					case Unit.@in:
					case Unit.m:
					case Unit.ft:
						break;
					default:
						throw new ArgumentException();
				}
				distanceUnit = value;
			}
		}

		/// <summary>
		/// Gets or sets the unit used to display reference values
		/// </summary>
		/// <exception cref="ArgumentException">new value is invalid</exception>
		[CLSCompliant(false)]
		public Unit ReferenceUnit
		{
			get { return referenceUnit; }
			set
			{
				// Any unit other than dBm or dB throws and keeps the previous value. The new unit
				// only affects reference rows built afterwards, or results passed to
				// UpdateReferenceUnit.
				if (value != Unit.dBm && value != Unit.dB)
					throw new ArgumentException();
				referenceUnit = value;
			}
		}

        /// <summary>
        /// Gets or sets the flags indicating if we also want to compute the average and worse loss on unidir testing even if it not selected by default
        /// </summary>
        public bool AverageAndWorstLossEnabled
        {
            get { return averageAndWorstLossEnabled; }
            set { averageAndWorstLossEnabled = value; }
        }

		#endregion

		#region Public Methods
		
		/// <summary>
		/// Validates a Measures and returns a MeasureResults item
		/// </summary>
		/// <param name="measure">The Measure to validate</param>
		/// <param name="deep">Indicates if the deep validation is performed</param>
		/// <param name="unitRole">The role of the unit</param>
		/// <exception cref="ArgumentNullException">pmMeasure and thresholds can't be null</exception>
		/// <returns>MeasureResults</returns>
        public MeasureResults ValidateMeasure(Ralsanex.Kernos.Optical.Measure measure, bool deep)
        {
            // A measure validated without a unit role (the PPM/OPM plug-in, 154) is taken from the main (local) unit.
            return ValidateMeasure(measure, deep, UnitRole.Main, null);
        }

		/// <summary>
		/// Validates a Measures and returns a MeasureResults item
		/// </summary>
		/// <param name="measure">The Measure to validate</param>
		/// <param name="deep">Indicates if the deep validation is performed</param>
		/// <param name="unitRole">The role of the unit</param>
		/// <returns>MeasureResults</returns>
        public MeasureResults ValidateMeasure(Ralsanex.Kernos.Optical.Measure measure, bool deep, UnitRole unitRole)
        {
            // Passes no name lookup. UpdateNameLookup does nothing with null, so the PassFailInfo
            // entries keep whatever lookup they already carry.
            return ValidateMeasure(measure, deep, unitRole, null);
        }

		/// <summary>
		/// Validates a Measures and returns a MeasureResults item
		/// </summary>
		/// <param name="measure">The Measure to validate</param>
		/// <param name="deep">Indicates if the deep validation is performed</param>
		/// <param name="unitRole">The role of the unit</param>
        /// <param name="nameLookup">The object controlling the translation of names</param>
		/// <exception cref="ArgumentNullException">pmMeasure and thresholds can't be null</exception>
		/// <returns>MeasureResults</returns>
        public MeasureResults ValidateMeasure(Ralsanex.Kernos.Optical.Measure measure, bool deep, UnitRole unitRole, INameLookup nameLookup)
        {
			// The measure type's name is used as the exception's parameter name.
			if (measure == null) throw new ArgumentNullException(typeof(Ralsanex.Kernos.Optical.Measure).Name);

            // Must run before CreateBasicMeasureResults, which normalizes the link length with the
            // formatter loaded here.
            SetupFormatter();

			OltsMeasurement oltsMeasureAB = null;
            OltsMeasurement oltsMeasureBA = null;
			double length = double.NaN;
			// Returns null for a measure that is neither a single OLTS measurement, a duplex
			// measurement nor a manual measurement. The out values carry the fiber 1 and fiber 2
			// measurements, each null when absent, and the normalized link length, NaN when there
			// is none.
			MeasureResults measureResults = CreateBasicMeasureResults(measure, out oltsMeasureAB, out oltsMeasureBA, out length);

			if (measureResults != null)
			{
				// FasTest measures get the full row set for one or two fibers plus diagnostics.
				// Manual measures only get manual power, loss or ORL rows on fiber 1.
				if (measure.IsFasTestMeasure())
				{
					// The unit role is used only here, to build the reference info. The
					// negative-loss diagnostics later read the reference grade from that info.
					CreateReferenceInfo(measure, measureResults, deep, unitRole);

					bool missingStdFound = false;
					// Stored in the field before any helper that walks this.thresholdsColl. The
					// sets always come from fiber 1's configuration, and missingStdFound is passed
					// on to the diagnostics of both fibers.
					this.thresholdsColl = oltsMeasureAB.TestConfiguration.GetActiveThresholdsCollection(out missingStdFound);
					// Besides setting the length verdict, this adds one PassFailInfo per
					// thresholds set that has a length limit to each fiber present.
					CreateLengthInfo(length, oltsMeasureAB.TestConfiguration, measureResults, deep);

					ValueFormula lossFormula = measureResults.Fiber1Results.LossFormula;
					// The per-direction link loss rows must exist before the worst-loss rows are
					// built, because the worst-loss choice reads the pass/fail of these LinkLoss
					// rows. Fiber 1 never has its AB and BA collections exchanged.
					CreateLinkLossRows(oltsMeasureAB, measureResults.Fiber1Results, deep, length, false);
					if(measureResults.Fiber1Results.IsBidir)
					{
						// Each bidirectional group is built when it matches the configured formula
						// or when AverageAndWorstLossEnabled is set. The boolean after the group
						// says whether the group feeds pass/fail. Example: with formula Worst and
						// the flag set, both groups are built, but only the worst rows change the
						// verdict.
						if(lossFormula == ValueFormula.Average || this.averageAndWorstLossEnabled == true)
						{
							CreateUnidirAverageOrWorstLinkLossRows(oltsMeasureAB, measureResults.Fiber1Results, deep, length, RowGroup.AvgLinkLoss, (lossFormula == ValueFormula.Average), false);
						}
						if(lossFormula == ValueFormula.Worst || this.averageAndWorstLossEnabled == true)
						{
							CreateUnidirAverageOrWorstLinkLossRows(oltsMeasureAB, measureResults.Fiber1Results, deep, length, RowGroup.WorstLinkLoss, (lossFormula == ValueFormula.Worst), false);
						}
					}
					else
					{
						bool applyPassFail = (!measureResults.IsPartialDuplexBidir || lossFormula == ValueFormula.Worst);	// Don't apply the passfail for average on partial bidir SD
						// Unidirectional results get a single UnidirLinkLoss group read from the
						// combined results. On partial duplex bidir results, its verdict is merged
						// with ResolveNoPass instead of Resolve.
						CreateUnidirAverageOrWorstLinkLossRows(oltsMeasureAB, measureResults.Fiber1Results, deep, length, RowGroup.UnidirLinkLoss, applyPassFail, measureResults.IsPartialDuplexBidir);
					}

					// The ORL request is read from the measure itself. It decides the ORL rows
					// here and the ORL diagnostic of fiber 1 only; fiber 2's diagnostics always
					// get false.
					bool orlResult = measure.HasOrlTestingRequestedByUser();
					if (orlResult)
					{
						CreateLinkORLRows(oltsMeasureAB, measureResults.Fiber1Results, deep);
					}

					// Fiber 1's reference and TC verification rows take their AB values from fiber
					// 1's reference and their BA values from fiber 2's reference, when fiber 2
					// exists.
					CreateReferenceRows(oltsMeasureAB, oltsMeasureBA, measureResults.Fiber1Results, deep);
					CreateTcVerificationRows(oltsMeasureAB, oltsMeasureBA, measureResults.Fiber1Results, deep);

					// Defaults to true when there is no first OLTS measurement or it has no
					// reference. In that case a failing negative link loss is diagnosed as the
					// without-TC-verification case rather than by reference grade.
					bool isAtLeastOneStepSkipped = true;
					OltsMeasurement measure1 = measure.GetFirstOltsMeasure();
					if(measure1 != null && measure1.Reference != null)
					{
						isAtLeastOneStepSkipped = measure1.Reference.IsAtLeastOneStepSkipped;
					}

					// The last argument selects which fiber's rows are inspected and which fiber
					// receives the diagnostic lines.
					ComputeDiagnostics(oltsMeasureAB, measureResults, deep, missingStdFound, orlResult, isAtLeastOneStepSkipped, 1);

					if (oltsMeasureBA != null)
					{
						lossFormula = measureResults.Fiber2Results.LossFormula;
						// In duplex bidirectional results, fiber 2's link loss is shown with AB
						// and BA exchanged. For the same case, fiber 2's reference and TC
						// verification rows are built with fiber 1's reference leading, as for
						// fiber 1; otherwise fiber 2's own reference leads.
						bool invertAndBALoss = measureResults.IsDuplex && measureResults.IsBidir;
						CreateLinkLossRows(oltsMeasureBA, measureResults.Fiber2Results, deep, length, invertAndBALoss);
						if(measureResults.Fiber2Results.IsBidir)
						{
							if(lossFormula == ValueFormula.Average || this.averageAndWorstLossEnabled == true)
							{
								CreateUnidirAverageOrWorstLinkLossRows(oltsMeasureBA, measureResults.Fiber2Results, deep, length, RowGroup.AvgLinkLoss, (lossFormula == ValueFormula.Average), false);
							}
							if(lossFormula == ValueFormula.Worst || this.averageAndWorstLossEnabled == true)
							{
								CreateUnidirAverageOrWorstLinkLossRows(oltsMeasureBA, measureResults.Fiber2Results, deep, length, RowGroup.WorstLinkLoss, (lossFormula == ValueFormula.Worst), false);
							}
						}
						else
						{
							bool applyPassFail = (!measureResults.IsPartialDuplexBidir || lossFormula == ValueFormula.Worst);	// Don't apply the passfail for average on partial bidir SD
							CreateUnidirAverageOrWorstLinkLossRows(oltsMeasureBA, measureResults.Fiber2Results, deep, length, RowGroup.UnidirLinkLoss, applyPassFail, measureResults.IsPartialDuplexBidir);
						}

                        if (invertAndBALoss)
                        {
						    CreateReferenceRows(oltsMeasureAB, oltsMeasureBA, measureResults.Fiber2Results, deep);
                            CreateTcVerificationRows(oltsMeasureAB, oltsMeasureBA, measureResults.Fiber2Results, deep);
                        }
                        else
                        {
						    CreateReferenceRows(oltsMeasureBA, oltsMeasureAB, measureResults.Fiber2Results, deep);
                            CreateTcVerificationRows(oltsMeasureBA, oltsMeasureAB, measureResults.Fiber2Results, deep);
                        }

						// The ORL flag is false here, so the ORL-versus-sensitivity diagnostic is
						// only ever computed for fiber 1.
						ComputeDiagnostics(oltsMeasureBA, measureResults, deep, missingStdFound, false, isAtLeastOneStepSkipped, 2);
					}

					// In deep mode, for a simplex measure whose main unit is on the premises side,
					// AB and BA meter infos are exchanged on every row that has both. Rows with
					// only an AB info stay as they are. This runs after ComputeDiagnostics, so the
					// diagnostics saw the rows in their original orientation.
					if(deep && measureResults.IsDuplex == false && measureResults.Fiber1Results.MainUnitCloserTo == PonUnitCloserTo.Premises)
					{
						foreach(FiberResultRow frr in measureResults.Fiber1Results.Rows)
						{
							if(frr.ABMeterInfo != null && frr.BAMeterInfo !=null)
							{
								MeterInfo temp = frr.ABMeterInfo;
								frr.ABMeterInfo = frr.BAMeterInfo;
								frr.BAMeterInfo = temp;
							}
						}
					}
				}
				else if (measure is ManualMeasurement)
				{
					ManualMeasurement pmMeasure = measure as ManualMeasurement;
					if (pmMeasure is OrlManualMeasurement)
					{
						OrlManualMeasurement mOrlMeasure = pmMeasure as OrlManualMeasurement;
						// ORL manual measurements with no results get no rows, so the basic result
						// keeps its initial pass/fail.
						if (mOrlMeasure.Results != null && mOrlMeasure.Results.Count > 0)
						{
							CreateManualOrlAndSensitivityRows(mOrlMeasure,measureResults, deep);
						}
					}
					else if (pmMeasure.Measures != null && pmMeasure.Measures.Count > 0)
					{
						// Sorting reorders the measurement's own list. After the sort, the first
						// entry's unit decides for every entry: dB builds loss rows with reference
						// power rows, and any other unit builds absolute power rows.
						pmMeasure.Measures.Sort();
						if (pmMeasure.Measures[0].MeasurementUnit == Unit.dB)
						{
							CreateManualLossAndReferenceRows(pmMeasure, measureResults, deep);
						}
						else
						{
							CreateManualPowerRows(pmMeasure, measureResults, deep);
						}
					}
				}

                // Called for both fibers. Fiber2Results is null except for duplex measures, and
                // UpdateNameLookup ignores a null fiber.
                UpdateNameLookup(nameLookup, measureResults.Fiber1Results);
                UpdateNameLookup(nameLookup, measureResults.Fiber2Results);

				// Shallow callers keep the pass/fail state, but the deep-only details are dropped
				// from the returned result.
				if (!deep) measureResults.ClearDeepResults();
			}

			// Clears the formatter and thresholds fields whether or not results were built, so
			// they do not carry over to the next call on this thread.
			Cleanup();

			return measureResults;
		}

		/// <summary>
		/// Updates the length validation info
		/// </summary>
		/// <param name="lengthInfo">the length info to update.</param>
		/// <param name="length">the new length value, in meter.</param>
		public void UpdateLengthInfo(LengthMeterInfo lengthInfo, double length)
		{
			// A null info is ignored. The validator's distance unit is applied to the info and to
			// every length margin info, and the name is rebuilt from the new value text. Limits,
			// margins and percents are not recomputed against the new length.
			if (lengthInfo != null)
			{
				lengthInfo.LengthUnit = this.distanceUnit;
				lengthInfo.Value = length;

				// Update name
				lengthInfo.Name = String.Format(Resources.MeterHdrNoWvl, Resources.Length, lengthInfo.ValueText);

				foreach (LengthMeterInfo margin in lengthInfo.MarginMeterInfos.OfType<LengthMeterInfo>())
				{
					if (margin != null) margin.LengthUnit = this.distanceUnit;
				}
			}
		}

		/// <summary>
		/// Updates reference unit in 
		/// </summary>
		/// <param name="measureResults">the MeasureResults to update</param>
		public void UpdateReferenceUnit(MeasureResults measureResults)
		{
			// Only rows of the Reference group are touched, and only meter infos that are
			// ReferenceMeterInfo. Their unit is replaced by the current ReferenceUnit, and no
			// value or verdict is recomputed.
			if (measureResults == null) throw new ArgumentNullException(typeof(MeasureResults).Name);

			foreach (FiberResults fr in measureResults.AllFiberResults)
			{
				foreach (FiberResultRow frr in fr.Rows)
				{
					if (frr.Group == RowGroup.Reference)
					{
						ReferenceMeterInfo refereceInfo = frr.ABMeterInfo as ReferenceMeterInfo;
						if (refereceInfo != null) refereceInfo.Unit = referenceUnit;
						refereceInfo = frr.BAMeterInfo as ReferenceMeterInfo;
						if (refereceInfo != null) refereceInfo.Unit = referenceUnit;
					}
				}
			}
		}

		/// <summary>
		/// Validate a Measure and return a ReportMeasureResults
		/// </summary>
		/// <param name="measure">the Measure to validate</param>
		/// <param name="reportResults">the ReportResults containing the MeasureResults and the thresholds collection used for a Measure</param>
		/// <exception cref="ArgumentNullException">measure can't be null</exception>
        public void ValidateMeasureForReport(Ralsanex.Kernos.Optical.Measure measure, ReportResults reportResults )
        {
			// Both arguments are required; each exception uses the type's name as its parameter
			// name.
			if (measure == null) throw new ArgumentNullException(typeof(Ralsanex.Kernos.Optical.Measure).Name);
			if (reportResults == null) throw new ArgumentNullException(typeof(ReportResults).Name);

            // Must run before CreateBasicReportMeasureResults, which normalizes and formats the
            // length and the losses with this formatter.
            SetupFormatter();

			OltsMeasurement oltsMeasureAB = null;
            OltsMeasurement oltsMeasureBA = null;

			bool fasTesTOrlResultPresent = false;
			bool manualPowerResultPresent = false;
			bool manualLossResultPresent = false;
			bool manualOrlResultPresent = false;
			// Builds per-wavelength result entries for each fiber and reports through the out
			// flags which result kinds exist. These flags are OR-ed into reportResults at the end,
			// so results from several measures accumulate there.
			ReportMeasureResults measureResults = CreateBasicReportMeasureResults(measure, out oltsMeasureAB, out oltsMeasureBA, out fasTesTOrlResultPresent, out manualPowerResultPresent, out manualLossResultPresent, out manualOrlResultPresent);

			if (measureResults != null)
			{
				if (measure.IsFasTestMeasure())
				{
					// Same exchange rule as the display path: fiber 2 of a duplex bidirectional
					// measure builds its reference results with fiber 1's reference leading.
					bool invertAndBALoss = measureResults.IsDuplex && measureResults.IsBidir;

                    OltsTestConfiguration config = oltsMeasureAB.TestConfiguration;
					ReportThresholdsCollection thresholdsCollToReport = new ReportThresholdsCollection();

					//Length
					double currentLinkLength = measureResults.Length.Value;
					double maxNegativeLength = config.MaxNegativeLength;
					// Becomes true only when the length is NaN and a thresholds set has a length
					// limit; later sets then skip the length check. A real length is graded
					// against every set that has a length limit, and each verdict is merged into
					// the length result.
					bool isFirstToSetLength = false;

					//Cords lengths for Ref and Tc verif
					double negativeLossFail = GetNegativeLossFailValue(oltsMeasureAB);

					//Loss
					double[] linkLossFailByWavelengthFibre1 = CreateDoubleArray(oltsMeasureAB.WavelengthsUsed.Length);
					// NaN-filled per-wavelength arrays that collect, across all thresholds sets,
					// the lowest max-loss fail and the highest min-loss fail for each fiber. The
					// margin loop after the thresholds loop reads them. Fiber 2's arrays stay null
					// for simplex measures, and they are then never indexed because Fiber2Results
					// is null as well.
					double[] minLinkLossFailByWavelengthFibre1 = CreateDoubleArray(oltsMeasureAB.WavelengthsUsed.Length);

					double[] linkLossFailByWavelengthFibre2 = null;
					if(oltsMeasureBA != null)
						linkLossFailByWavelengthFibre2 = CreateDoubleArray(oltsMeasureBA.WavelengthsUsed.Length);

					double[] minLinkLossFailByWavelengthFibre2 = null;
					if(oltsMeasureBA != null)
						minLinkLossFailByWavelengthFibre2 = CreateDoubleArray(oltsMeasureBA.WavelengthsUsed.Length);

					//For each thresholds collection used for the test
					foreach (OltsThresholds thresholds in config.GetActiveThresholdsCollection())
					{
						// One ReportThresholds is built per active thresholds set and is kept only
						// if it ends with wavelengths, a max length limit or a min ORL limit. A
						// set is marked certified when it is a Standard.
						ReportThresholds reportThresholds = new ReportThresholds(thresholds.Name);
						reportThresholds.IsCertified = (thresholds is Standard);

						// Link Length
						if (!isFirstToSetLength)
						{
							// Length limits are selected by fiber type only, with no wavelength.
							ThresholdValue tvLinkLength = thresholds.Values.SelectFirst(ValueKind.LinkLength, config.FiberTypes);
							if (tvLinkLength != null)
							{
								if (double.IsNaN(currentLinkLength))
								{
									measureResults.Length.PassFail = measureResults.Length.PassFail.Resolve(PassFail.Unknown);
									isFirstToSetLength = true;
								}
								else
								{
									// Example: a length of 1200 against a fail of 1000 fails,
									// while a length of -3 against a max negative length of -5
									// passes. The verdict goes both to the length result and to
									// this set's report verdict.
									PassFail newPassFail = GetPassFail(currentLinkLength, tvLinkLength.Fail, maxNegativeLength);
									measureResults.Length.PassFail = measureResults.Length.PassFail.Resolve(newPassFail);
									reportThresholds.MaxLinkLengthValue = tvLinkLength.Fail;
									reportThresholds.PassFail = reportThresholds.PassFail.Resolve(newPassFail);
								}
								// Set whenever the thresholds set has a length limit, even when
								// the length is NaN and nothing was graded.
								reportResults.MaxLinkLengthThresholdPresent = true;
							}
						}

						//DB Loss

						//Wavelengths
						for (int i = 0; i < oltsMeasureAB.WavelengthsUsed.Length; i++)
						{
							// The index i is shared with Fiber1Results.Wavelengths and
							// Fiber2Results.Wavelengths. CreateBasicReportMeasureResults builds
							// both lists in the same order from fiber 1's wavelengths, which keeps
							// the indexes aligned.
							ReportThresholdsWavelength reportThrWvl = new ReportThresholdsWavelength(new Wavelength(oltsMeasureAB.WavelengthsUsed[i]));
							bool isDynamicMaxLinkLoss = false;

							// The budget is computed from the fiber 1 measurement and the report's
							// normalized length, and the same limits are used for both fibers. It
							// is NaN when the set yields no max loss for this wavelength.
							double maxLossValue = ComputeLossBudget(oltsMeasureAB, thresholds, reportThrWvl.Wavelength, currentLinkLength, measureResults.IsDuplex, false, out isDynamicMaxLinkLoss);

							double minValue = double.NaN;

							ThresholdValue tvMinLinkLoss = thresholds.Values.SelectFirst(ValueKind.MinLinkLoss, config.FiberTypes,  reportThrWvl.Wavelength);
							if (tvMinLinkLoss != null)
							{
								minValue = tvMinLinkLoss.Fail;
								reportResults.MinLinkLossThresholdPresent = true;
							}

							if (!double.IsNaN(maxLossValue))
							{
								reportResults.MaxLinkLossThresholdPresent = true;
							}

							if (!double.IsNaN(maxLossValue) || !double.IsNaN(minValue))
							{
								// Grades the link loss of each fiber at this wavelength and
								// updates that fiber's fail arrays through ref. A hidden or absent
								// fiber is skipped by the helper, so the null fiber 2 arrays are
								// never touched for simplex measures.
								this.SetReportLossThresholdsWavelength(reportResults, reportThresholds, measureResults.Fiber1Results, i, maxLossValue, minValue, negativeLossFail, measureResults.IsBidir, config.ActiveCertification, config.UnidirectionalPassFail, ref linkLossFailByWavelengthFibre1, ref minLinkLossFailByWavelengthFibre1);
								this.SetReportLossThresholdsWavelength(reportResults, reportThresholds, measureResults.Fiber2Results, i, maxLossValue, minValue, negativeLossFail, measureResults.IsBidir, config.ActiveCertification, config.UnidirectionalPassFail, ref linkLossFailByWavelengthFibre2, ref minLinkLossFailByWavelengthFibre2);

								reportThrWvl.IsDynamicMaxLinkLoss = isDynamicMaxLinkLoss;
                                // The dynamic-and-fixed flag comes from the configuration alone.
                                // The dynamic flag comes from the budget computation, which clears
                                // it when a fixed link loss was lower than the dynamic budget.
                                reportThrWvl.IsDynamicAndFixedLinkLoss = (config.CustomDynamicLinkLoss && config.CustomFixedLinkLoss);
								reportThrWvl.MaxLinkLossValue = maxLossValue;
								reportThrWvl.MinLinkLossValue = minValue;
							
								//Attenuation as well
								if (thresholds.IsCustomThresholds() && config.ApplyCustomThresholds && config.CustomDynamicLinkLoss)
								{
									ThresholdValue tvAtt = thresholds.Values.SelectFirst(ValueKind.Attenuation, config.FiberTypes, reportThrWvl.Wavelength);
									if (tvAtt != null)
									{
										double attFail = tvAtt.Fail;
										if (!double.IsNaN(attFail)) attFail = double.Parse(formatter.FormatAttenuation(attFail));
										reportThrWvl.MaxAttenuationValue = attFail;
									}
								}

								reportThresholds.Wavelengths.Add(reportThrWvl);
							}
						}
						//End Wavelengths

						//Splice, Connector and Attenuation
                        if (thresholds.IsCustomThresholds() && config.ApplyCustomThresholds && config.CustomDynamicLinkLoss)
						{
							// These splice and connector values are copied into the report for
							// display only; the budget itself was already computed by
							// ComputeLossBudget.
							ThresholdValue tvThreshold = thresholds.Values.SelectFirst(ValueKind.DynamicSpliceLoss, config.FiberTypes);
							if (tvThreshold != null) reportThresholds.SpliceLossValue = tvThreshold.Fail;

							tvThreshold = thresholds.Values.SelectFirst(ValueKind.DynamicConnectorLoss, config.FiberTypes);
							if (tvThreshold != null) reportThresholds.ConnectorLossValue = tvThreshold.Fail;

							tvThreshold = thresholds.Values.SelectFirst(ValueKind.DynamicFirstConnectorLoss, config.FiberTypes);
							if (tvThreshold != null) reportThresholds.FirstConnectorLossValue = tvThreshold.Fail;

							tvThreshold = thresholds.Values.SelectFirst(ValueKind.DynamicLastConnectorLoss, config.FiberTypes);
							if (tvThreshold != null) reportThresholds.LastConnectorLossValue = tvThreshold.Fail;
						}

						//Link Orl
						if(measureResults.HasLinkOrl)
						{
							// The ORL limit is selected by fiber type only, and the same limit
							// value is used for every wavelength of both fibers.
							ThresholdValue tvMinOrl = thresholds.Values.SelectFirst(ValueKind.LinkOrl,config.FiberTypes);
							if (tvMinOrl != null)
							{
								reportResults.MinOrlThresholdPresent = true;
								reportThresholds.MinLinkOrlValue = tvMinOrl.Fail;

								//Wavelengths
								for (int i = 0; i < oltsMeasureAB.WavelengthsUsed.Length; i++)
								{
									double sensitivityAB = double.NaN;
									double sensitivityBA = double.NaN;
									double wvlUsed = oltsMeasureAB.WavelengthsUsed[i];
									
									// The AB sensitivity is always looked up. The BA sensitivity
									// is only read for bidirectional results and stays NaN
									// otherwise; a missing result also leaves it NaN.
									Results resAB = oltsMeasureAB.ABResults.FindByWavelength(wvlUsed);
									if(resAB != null)
									{
										sensitivityAB = resAB.OrlSensitivity;
									}
									
									if(measureResults.IsBidir)
									{
										Results resBA = oltsMeasureAB.BAResults.FindByWavelength(wvlUsed);
										if(resBA != null)
										{
											sensitivityBA = resBA.OrlSensitivity;
										}
									}
						
									SetReportOrlThresholdsWavelength(reportResults, reportThresholds, measureResults.Fiber1Results, i, tvMinOrl.Fail, negativeLossFail, sensitivityAB, sensitivityBA, config.ActiveCertification);

									if (oltsMeasureBA != null)
									{
										sensitivityAB = double.NaN;
										sensitivityBA = double.NaN;

										// Fiber 2's sensitivities come from its own measurement,
										// at the same wavelength as fiber 1's entry with index i.
										Results res = oltsMeasureBA.ABResults.FindByWavelength(wvlUsed);
										if(res != null)
										{
											sensitivityAB = res.OrlSensitivity;
										}
									
										if(measureResults.IsBidir)
										{
											Results resBA = oltsMeasureBA.BAResults.FindByWavelength(wvlUsed);
											if(resBA != null)
											{
												sensitivityBA = resBA.OrlSensitivity;
											}
										}

										SetReportOrlThresholdsWavelength(reportResults, reportThresholds, measureResults.Fiber2Results, i, tvMinOrl.Fail, negativeLossFail, sensitivityAB, sensitivityBA, config.ActiveCertification);
									}
								}
							}
						}
						//End Link Orl

						if (reportThresholds.Wavelengths.Count > 0 || reportThresholds.IsMaxLinkLengthApplicable() ||
							reportThresholds.IsMinLinkOrlApplicable())
						{
							// Sets without any applicable wavelength, length or ORL limit are left
							// out of the report.
							thresholdsCollToReport.Add(reportThresholds);
						}
					}
					//End Thresholds collection

					//Once all the thresholds colection proceeded, we have the validation for each wavelength and fiber
					for (int i = 0; i < oltsMeasureAB.WavelengthsUsed.Length; i++)
					{
						// Hidden fibers get no margin. Fiber 1's arrays are always allocated, so
						// they can be indexed here.
						if (!measureResults.Fiber1Results.Hidden)
						{
							ReportResultsWavelength reportResWvlFibre1 = measureResults.Fiber1Results.Wavelengths[i];
							// The final margin is the smaller of the max-limit margin and the
							// min-limit margin, and the min margin is used whenever the max margin
							// is NaN. Example: a fail of 3.0 and a loss of 2.2 give 0.8; a min of
							// 1.0 gives 1.2; 0.8 is kept. With no min limit, GetMinMargin returns
							// NaN, the comparison is false, and the max margin stays.
							double marginVal = GetMargin(linkLossFailByWavelengthFibre1[i], reportResWvlFibre1.LinkLoss.Value,2);
							double marginMinVal = GetMinMargin(minLinkLossFailByWavelengthFibre1[i], reportResWvlFibre1.LinkLoss.Value, 2);
							double finalMarginVal = marginVal;

							if (Double.IsNaN(marginVal) || marginVal > marginMinVal)
							{
								finalMarginVal = marginMinVal;
							}
							
							reportResWvlFibre1.LinkLossMargin = new ValueResults(finalMarginVal, finalMarginVal, Unit.dB);
							reportResWvlFibre1.LinkLossMargin.ValueText = this.formatter.FormatLoss(finalMarginVal, false);
							// The margin entry carries no verdict of its own.
							reportResWvlFibre1.LinkLossMargin.PassFail = PassFail.Unknown;
						}
						if (measureResults.Fiber2Results != null && !measureResults.Fiber2Results.Hidden)
						{
							ReportResultsWavelength reportResWvlFibre2 = measureResults.Fiber2Results.Wavelengths[i];

							double marginVal = GetMargin(linkLossFailByWavelengthFibre2[i], reportResWvlFibre2.LinkLoss.Value,2);
							double marginMinVal = GetMinMargin(minLinkLossFailByWavelengthFibre2[i], reportResWvlFibre2.LinkLoss.Value, 2);
							double finalMarginVal = marginVal;
							
							if (Double.IsNaN(marginVal) || marginVal > marginMinVal)
							{
								finalMarginVal = marginMinVal;
							}

							reportResWvlFibre2.LinkLossMargin = new ValueResults(finalMarginVal, finalMarginVal, Unit.dB);
							reportResWvlFibre2.LinkLossMargin.ValueText = this.formatter.FormatLoss(finalMarginVal, false);
							reportResWvlFibre2.LinkLossMargin.PassFail = PassFail.Unknown;
						}
					}

					//Add report thresholds
					if (thresholdsCollToReport.Count > 0) reportResults.Thresholds.AddRange(thresholdsCollToReport);

					//Now we compute the Reference information
					ReportReferenceResults refResults = null;
					// Returns null when the measurement has no reference or the fiber is hidden,
					// and nothing is then added.
					refResults = CreateReportReferenceResults(oltsMeasureAB, oltsMeasureBA, measureResults.Fiber1Results);
					if (refResults != null) reportResults.References.Add(refResults);

					if (oltsMeasureBA != null)
					{
						if(invertAndBALoss)
                        {
						    refResults = CreateReportReferenceResults(oltsMeasureAB, oltsMeasureBA, measureResults.Fiber2Results);
                        }
                        else
                        {
						    refResults = CreateReportReferenceResults(oltsMeasureBA, oltsMeasureAB, measureResults.Fiber2Results);
                        }

						if (refResults != null) reportResults.References.Add(refResults);
					}

					// The measure results are stored in reportResults under the measure key.
					reportResults.AddOrUpdate(measureResults.Key, measureResults);
					// OR-ed so that a flag set by an earlier measure stays set.
					reportResults.FasTesTOrlResultPresent |= fasTesTOrlResultPresent;
				}
				else if (measure is ManualMeasurement)
				{
					ManualMeasurement pmMeasure = measure as ManualMeasurement;
					if (pmMeasure is OrlManualMeasurement)
					{
						OrlManualMeasurement orlMeasure = pmMeasure as OrlManualMeasurement;

                        OltsTestConfiguration config = orlMeasure.OrlTestConfiguration;
						ReportThresholdsCollection thresholdsCollToReport = new ReportThresholdsCollection();

						// Manual results have one thresholds entry named after the manual
						// thresholds, and it is never marked certified.
						ReportThresholds reportThresholds = new ReportThresholds(config.ManualThresholds.Name);
						reportThresholds.IsCertified = false;

						// Set for every ORL manual measurement, whether or not any limit exists.
						manualOrlResultPresent = true;

						double minOrl = double.NaN;

						//Wavelengths
						foreach (ReportResultsWavelength reportResultsWvlFibre1 in measureResults.Fiber1Results.Wavelengths)
						{
							// Gets the first LinkOrl threshold of the manual thresholds for this
							// wavelength, or NaN when there is none.
							GetOrlLossFailValues(orlMeasure, reportResultsWvlFibre1.Wavelength, out minOrl);

							ReportThresholdsWavelength reportThrWvl = new ReportThresholdsWavelength(new Wavelength(reportResultsWvlFibre1.Wavelength));
							reportThrWvl.IsDynamicMaxLinkLoss = false;

							//Min Orl
							if (!double.IsNaN(minOrl))
							{
								reportResults.MinOrlThresholdPresent = true;
								reportThrWvl.MinOrlLossValue = minOrl;
							}

							//PassFail
							PassFailResult pfr = GetOrlPassFailResult(reportResultsWvlFibre1.ManualOrl.Value, minOrl, reportResultsWvlFibre1.ManualOrlSensitivity.Value, reportResultsWvlFibre1.ManualOrl.Accuracy, false);

							// A NaN min ORL makes GetOrlPassFailResult return Unknown, so
							// wavelengths without a limit still get a verdict, merged as Unknown.
							reportResultsWvlFibre1.ManualOrl.PassFail = reportResultsWvlFibre1.ManualOrl.PassFail.Resolve(pfr.PassFail);
							reportThresholds.PassFail = reportThresholds.PassFail.Resolve(pfr.PassFail);

							// The wavelength is listed only when IsMinOrlApplicable reports a
							// usable min ORL.
							if (reportThrWvl.IsMinOrlApplicable())
							{
								reportThresholds.Wavelengths.Add(reportThrWvl);
							}
						}
						//End Wavelengths

						//Once all the thresholds colection proceeded, we have the validation for each wavelength and fiber
						if(reportThresholds.Wavelengths.Count > 0)
						{
							// The thresholds entry is added to the report only when at least one
							// wavelength was listed.
							thresholdsCollToReport.Add(reportThresholds);
							reportResults.Thresholds.AddRange(thresholdsCollToReport);
						}

						reportResults.AddOrUpdate(measureResults.Key, measureResults);

                        reportResults.ManualOrlResultPresent |= manualOrlResultPresent;
					}
					else
					{
                        // Non-ORL manual measures are graded per wavelength against the manual
                        // power and loss limits, all converted by GetManualPowerAndLossFailValues.
                        OltsTestConfiguration config = pmMeasure.TestConfiguration;
						ReportThresholdsCollection thresholdsCollToReport = new ReportThresholdsCollection();

						ReportThresholds reportThresholds = new ReportThresholds(config.ManualThresholds.Name);
						reportThresholds.IsCertified = false;

						//Loss, Reference
						double minPower = double.NaN;
						double maxPower = double.NaN;
						double maxLoss = double.NaN;

						//Wavelengths
						foreach (ReportResultsWavelength reportResultsWvlFibre1 in measureResults.Fiber1Results.Wavelengths)
						{
							// Each out value is NaN when the matching threshold is missing or not
							// applicable, and the NaN then skips the presence flags below.
							GetManualPowerAndLossFailValues(pmMeasure, reportResultsWvlFibre1.Wavelength, out minPower, out maxPower, out maxLoss);

							ReportThresholdsWavelength reportThrWvl = new ReportThresholdsWavelength(new Wavelength(reportResultsWvlFibre1.Wavelength));
							reportThrWvl.IsDynamicMaxLinkLoss = false;

							//Min Dbm Power
							if (!double.IsNaN(minPower))
							{
								reportResults.MinPowerThresholdPresent = true;
								reportThrWvl.MinManualPowerValue = minPower;
							}

							//Max Dbm Power
							if (!double.IsNaN(maxPower))
							{
								reportResults.MaxPowerThresholdPresent = true;
								reportThrWvl.MaxManualPowerValue = maxPower;
							}

							//Max Loss
							if (!double.IsNaN(maxLoss))
							{
								reportResults.LossThresholdPresent = true;
								reportThrWvl.MaxManualLossValue = maxLoss;
							}

							//PassFail
							if (reportResultsWvlFibre1.ManualPower != null)
							{
								// CreateReportManualResultsWavelength fills either ManualPower or
								// ManualLoss for every wavelength of a measure, never both, so
								// each thresholds wavelength is added at most once.
								PassFailResult pfr = GetManualPowerPassFailResult(reportResultsWvlFibre1.ManualPower.Value, minPower, maxPower, false);
								reportResultsWvlFibre1.ManualPower.PassFail = reportResultsWvlFibre1.ManualPower.PassFail.Resolve(pfr.PassFail);
								reportThresholds.PassFail = reportThresholds.PassFail.Resolve(pfr.PassFail);
								if (reportThrWvl.IsMinManualPowerApplicable() || reportThrWvl.IsMaxManualPowerApplicable()) reportThresholds.Wavelengths.Add(reportThrWvl);
							}
							if (reportResultsWvlFibre1.ManualLoss != null)
							{
								PassFailResult pfr = GetManualLossPassFailResult(reportResultsWvlFibre1.ManualLoss.Value, maxLoss, false);
								reportResultsWvlFibre1.ManualLoss.PassFail = reportResultsWvlFibre1.ManualLoss.PassFail.Resolve(pfr.PassFail);
								reportThresholds.PassFail = reportThresholds.PassFail.Resolve(pfr.PassFail);
								if (reportThrWvl.IsMaxManualLossApplicable()) reportThresholds.Wavelengths.Add(reportThrWvl);
							}
						}
						//End Wavelengths

						//Once all the thresholds colection proceeded, we have the validation for each wavelength and fiber
						if(reportThresholds.Wavelengths.Count > 0)
						{
							thresholdsCollToReport.Add(reportThresholds);
							reportResults.Thresholds.AddRange(thresholdsCollToReport);
						}

						reportResults.AddOrUpdate(measureResults.Key, measureResults);

						// OR-ed so that flags set by earlier measures in the same report stay set.
						reportResults.ManualPowerResultPresent |= manualPowerResultPresent;
						reportResults.ManualLossResultPresent |= manualLossResultPresent;
					}
				}
			}

			Cleanup();
        }


		#endregion Public Methods

		#region Private methods

        /// <summary>
        /// Builds the MeasureResults shell and picks the fiber measurements. A single OLTS
        /// measurement gives fiber 1 with the configuration's MainUnitCloserTo. A duplex
        /// measurement gives both fibers with Unspecified. A manual measurement gives fiber 1 only.
        /// Anything else returns null, with null fibers and a NaN length.
        /// </summary>
        private MeasureResults CreateBasicMeasureResults(Ralsanex.Kernos.Optical.Measure measure, out OltsMeasurement fiber1, out OltsMeasurement fiber2, out double length)
		{
			MeasureResults measureResults = null;
			OltsMeasurement oltsMeasureAB = measure as OltsMeasurement;
			OltsMeasurement oltsMeasureBA = null;
			length = double.NaN;

			if (oltsMeasureAB != null)
			{
                OltsTestConfiguration config = oltsMeasureAB.TestConfiguration;
				// A single measurement passes true where the duplex case passes HasBidirResults().
				// The fiber results take the configuration's resolved bidirectional loss formula.
				measureResults = new MeasureResults(oltsMeasureAB.Key, true, config.ActiveCertification, false);
				measureResults.Fiber1Results = new FiberResults(measureResults, measureResults.IsBidir, config.ResolvedBidirLossFormula, config.MainUnitCloserTo);
				measureResults.Fiber1Results.Identifier = oltsMeasureAB.TestName; 

				// Fiber types are recorded on the results only when certification is active.
				if (config.ActiveCertification) measureResults.Fiber1Results.FiberType = config.FiberTypes;
				// Normalized with this.formatter, which is why SetupFormatter must run first.
				length = formatter.NormalizeDistance(oltsMeasureAB.Length);
			}
			else
			{
				OltsDuplexMeasurement oltsDuplexMeasure = measure as OltsDuplexMeasurement;
				if (oltsDuplexMeasure != null)
				{
					oltsMeasureAB = oltsDuplexMeasure.Fiber1;
					oltsMeasureBA = oltsDuplexMeasure.Fiber2;

                    OltsTestConfiguration config = oltsMeasureAB.TestConfiguration;
					ValueFormula lossFormula = config.ResolvedBidirLossFormula;
					// Both fibers share the loss formula of fiber 1's configuration. Partial bidir
					// status comes from the duplex measurement and later gates length and average
					// pass/fail.
					measureResults = new MeasureResults(oltsDuplexMeasure.Key, oltsDuplexMeasure.HasBidirResults(), config.ActiveCertification, oltsDuplexMeasure.IsPartialBidir());
					measureResults.Fiber1Results = new FiberResults(measureResults, measureResults.IsBidir, lossFormula, PonUnitCloserTo.Unspecified);
					measureResults.Fiber1Results.Identifier = oltsMeasureAB.TestName;
					measureResults.Fiber2Results = new FiberResults(measureResults, measureResults.IsBidir, lossFormula, PonUnitCloserTo.Unspecified);
					measureResults.Fiber2Results.Identifier = oltsMeasureBA.TestName;

					if (config.ActiveCertification)
					{
						measureResults.Fiber1Results.FiberType = config.FiberTypes;
						measureResults.Fiber2Results.FiberType = config.FiberTypes;
					}

					length = formatter.NormalizeDistance(oltsDuplexMeasure.Length);
				}
				else if (measure is ManualMeasurement)
				{
					ManualMeasurement pmMeasure = measure as ManualMeasurement;

					if (pmMeasure is OrlManualMeasurement)
					{
						OrlManualMeasurement orlMeasure = pmMeasure as OrlManualMeasurement;
						
						// Manual ORL measurements read the ORL test configuration. Other manual
						// measurements read the regular test configuration.
						measureResults = new MeasureResults(orlMeasure.GetKey(), false, orlMeasure.OrlTestConfiguration.ActiveCertification, false);
						measureResults.Fiber1Results = new FiberResults(false, PonUnitCloserTo.Unspecified);
						measureResults.Fiber1Results.Identifier = ((Ralsanex.Kernos.Optical.Measure)orlMeasure).TestName;
					}
					else 
					{
						measureResults = new MeasureResults(pmMeasure.GetKey(), false, pmMeasure.TestConfiguration.ActiveCertification, false);
						measureResults.Fiber1Results = new FiberResults(false, PonUnitCloserTo.Unspecified);
						measureResults.Fiber1Results.Identifier = ((Ralsanex.Kernos.Optical.Measure)pmMeasure).TestName;
					}
				}
			}

			fiber1 = oltsMeasureAB;
			fiber2 = oltsMeasureBA;

			return measureResults;
		}     

		private void CreateReferenceInfo(Ralsanex.Kernos.Optical.Measure measure, MeasureResults measureResults, bool deep, UnitRole unitRole)
		{
			// The reference info is built in both deep and shallow runs.
			measureResults.ReferenceInfo = new ReferenceInfo(measure, unitRole);
		}

		/// <summary>
		/// Grades the length against every active thresholds set that has a length limit. In deep
		/// mode, one margin info is added per set, and the headline values come from the set with
		/// the lowest limit in CompareTo order, where NaN sorts first. In shallow mode the verdicts
		/// are merged with Resolve. A NaN length gives Unknown at the first set with a limit and
		/// adds no PassFailInfo.
		/// </summary>
		private void CreateLengthInfo(double length, OltsTestConfiguration testConfig, MeasureResults measureResults, bool deep)
		{
			// Partial duplex bidir results keep the length verdict out of the fiber and measure
			// verdicts. The length info itself is still graded.
			bool updatePassFail = !measureResults.IsPartialDuplexBidir;

			LengthMeterInfo info = new LengthMeterInfo(distanceUnit);
			if (deep)
			{
				// The value and name are set only in deep mode. Shallow runs still grade with the
				// length argument itself.
				info.Value = length;
				// Update name
				info.Name = String.Format(Resources.MeterHdrNoWvl, Resources.Length, info.ValueText);
			}

			FiberTypes fiberType = testConfig.FiberTypes;
            bool activeCert = testConfig.ActiveCertification;

            double maxNegativeLength = testConfig.MaxNegativeLength;
			double posFail = double.NaN;
			foreach (OltsThresholds thresholds in this.thresholdsColl)
			{
				ThresholdValue tvLinkLength = thresholds.Values.SelectFirst(ValueKind.LinkLength, fiberType);
				if (tvLinkLength != null)
				{
					if (!double.IsNaN(length))
					{
						// Under active certification the margin is named after the thresholds set;
						// otherwise it is named after the configuration. The loss and ORL margins
						// follow the same rule.
						string thresholdsName = activeCert ? thresholds.Name : testConfig.Name;

						PassFail passFail = PassFail.Unknown;
						if (deep)
						{
							// Example: a length of 800 against a fail of 1000 passes, with Percent
							// = 100 × GetMargin(0, 800) / GetMargin(0, 1000) = 100 × -800 / -1000
							// = 80, and MarginValue = GetMargin(1000, 800, 3) = 200.
							PassFailResult pfr = GetPassFailResult(length, tvLinkLength.Fail, maxNegativeLength, true);
							LengthMeterInfo marginInfo = new LengthMeterInfo(distanceUnit);
							marginInfo.Name = thresholdsName;
							marginInfo.PassFail = pfr.PassFail;
							marginInfo.Percent = pfr.Percent;
							marginInfo.LimitValue = pfr.LimitValue;
							marginInfo.MarginValue = GetMargin(marginInfo.LimitValue, length, 3);

							info.MarginMeterInfos.Add(marginInfo);
							// Keeps the set with the lowest limit as the headline. Example: limits
							// 1000 and 750 give 750, so a length of 800 shows Fail even though the
							// first set passed.
							if (double.IsNaN(posFail) || marginInfo.LimitValue.CompareTo(posFail) < 0)
							{
								posFail = marginInfo.LimitValue;

								info.PassFail = marginInfo.PassFail;
								info.Percent = marginInfo.Percent;
								info.MarginValue = marginInfo.MarginValue;
								info.LimitValue = marginInfo.LimitValue;
							}

							// In deep mode, each set's own verdict is what goes into
							// PassFailInfos, not the running headline verdict.
							passFail = marginInfo.PassFail;
						}
						else
						{
							info.PassFail = GetPassFail(length, tvLinkLength.Fail, maxNegativeLength).Resolve(info.PassFail);
							passFail = info.PassFail;
						}

						if (measureResults.Fiber1Results != null)
						{
							measureResults.Fiber1Results.PassFailInfos.Add(new PassFailInfo(thresholdsName, passFail));
						}
						if (measureResults.Fiber2Results != null)
						{
							measureResults.Fiber2Results.PassFailInfos.Add(new PassFailInfo(thresholdsName, passFail));
						}
					}
					else
					{
						info.PassFail = info.PassFail.Resolve(PassFail.Unknown);
						// Stops at the first set with a length limit, because a NaN length cannot
						// be graded by any set.
						break;
					}
				}
			}

			measureResults.LengthInfo = info;

			// The length verdict feeds each present fiber and the measure. Fiber2Results is null
			// for simplex measures.
			if (updatePassFail)
			{
				if (measureResults.Fiber1Results != null)
					measureResults.Fiber1Results.PassFail = measureResults.Fiber1Results.PassFail.Resolve(info.PassFail);

				if (measureResults.Fiber2Results != null)
					measureResults.Fiber2Results.PassFail = measureResults.Fiber2Results.PassFail.Resolve(info.PassFail);

				measureResults.PassFail = measureResults.PassFail.Resolve(info.PassFail);
			}
		}

        /// <summary>
        /// Builds one row per wavelength for the average, worst or unidirectional loss group, with
        /// the value in ABMeterInfo only. It runs the value through the loss margins with the
        /// fiber's PassFailInfos when grading is on. With grading off, no thresholds name is
        /// recorded and neither the fiber nor the measure verdict changes.
        /// </summary>
        private void CreateUnidirAverageOrWorstLinkLossRows(OltsMeasurement oltsMeasure, FiberResults fiberResults, bool deep, 
                        double length, RowGroup group, bool applyPassFail, bool resolveNoPass)
        {
            MeasureResults measureResults = fiberResults.MeasureResults;

            // Only WorstLinkLoss selects the worst value. AvgLinkLoss and UnidirLinkLoss both read
            // the combined Results collection.
            ValueFormula lossFormula = group == RowGroup.WorstLinkLoss ? ValueFormula.Worst : ValueFormula.Average;
           
            foreach (double wvlUsed in oltsMeasure.WavelengthsUsed)
            {
                Wavelength wavelength = new Wavelength(wvlUsed);
                string wvlText = wavelength.ToString();
                Results r = null;

                if(lossFormula == ValueFormula.Average)   //Average
                    r = oltsMeasure.Results.FindByWavelength(wvlUsed);
                else //Worst
                {
                    // Takes whichever direction has a value when the other is missing or NaN. When
                    // both are present, it prefers the direction whose LinkLoss row failed while
                    // the other passed, and otherwise takes the larger loss.
                    Results ab = oltsMeasure.ABResults.FindByWavelength(wvlUsed);
                    Results ba = oltsMeasure.BAResults.FindByWavelength(wvlUsed);

                    double abVal = ab != null ? ab.Loss : Double.NaN;
                    if(Double.IsNaN(abVal))
                        r = ba;
                    else
                    {
                        double baVal = ba != null ? ba.Loss : Double.NaN;
                        if(Double.IsNaN(baVal))
                            r = ab;
                        else
                        {
                            if(fiberResults.Rows != null)
                            {
                                //if passed on link loss but no uok => worse to link
                                //if failed on link loss  => worse to unidir
                                //if no link loss, take the worst
                                FiberResultRow frr = fiberResults.Rows.FirstOrDefault(x => (RowGroup.LinkLoss == x.Group) && (wavelength == x.Wavelength));
                                // Example: AB 2.1 passing and BA 2.4 passing give BA, the larger.
                                // AB 2.6 failing and BA 2.4 passing give AB. AB 2.1 passing and BA
                                // 1.9 failing give BA, even though BA is smaller.
                                if(frr != null && frr.ABMeterInfo != null && frr.BAMeterInfo != null)
                                {
                                    if(frr.ABMeterInfo.PassFail == PassFail.Pass && frr.BAMeterInfo.PassFail == PassFail.Fail)
                                        r = ba;
                                    else if(frr.ABMeterInfo.PassFail == PassFail.Fail && frr.BAMeterInfo.PassFail == PassFail.Pass)
                                        r = ab;
                                    else
                                        r = (abVal > baVal) ? ab : ba;
                                }
                                else
                                    r = (abVal > baVal) ? ab : ba;
                            }
                            else
                                r = (abVal > baVal) ? ab : ba;
                        }
                    }
                }

                LossMeterInfo info = new LossMeterInfo(group);
                // NaN when neither direction nor the combined results have an entry for this
                // wavelength.
                double value = r != null ? formatter.NormalizeLoss(r.Loss) : double.NaN;

                if (deep)
                {
                    info.Value = value;
                    info.Name = String.Format(Resources.MeterHdr, group.GetText(), wvlText, info.ValueText);
                }
                // applyThreshold is always true here, so every thresholds set is checked whatever
                // the configuration's unidirectional setting.
                CreateLossMarginMeterInfos(oltsMeasure, info,
                    applyPassFail ? fiberResults.PassFailInfos : null,
                    value, wavelength, length, fiberResults.MeasureResults.IsDuplex,
                    deep, true);

                FiberResultRow row = new FiberResultRow();
                row.ABMeterInfo = info;
                row.Group = group;
                row.Wavelength = wavelength;

                // A PON direction is only attached when the fiber results specify which side the
                // main unit is closer to.
                if (fiberResults.MainUnitCloserTo.IsSpecified())
                {
                    row.WavelengthDirection = wavelength.GetPonDirection();
                }

                fiberResults.Rows.Add(row);

                if (applyPassFail)
                {
                    // On partial duplex bidir results, ResolveNoPass is used to merge the verdict
                    // into the fiber and measure verdicts.
                    if (resolveNoPass)
                    {
                        fiberResults.PassFail = fiberResults.PassFail.ResolveNoPass(info.PassFail);
                        measureResults.PassFail = measureResults.PassFail.ResolveNoPass(fiberResults.PassFail);
                    }
                    else
                    {
                        fiberResults.PassFail = fiberResults.PassFail.Resolve(info.PassFail);
                        measureResults.PassFail = measureResults.PassFail.Resolve(fiberResults.PassFail);
                    }
                }
            }
        }

		/// <summary>
		/// Builds one LinkLoss row per wavelength, with the AB loss and, for bidirectional fibers,
		/// the BA loss. Each value goes through the loss margins, but the rows add no PassFailInfo
		/// entries and do not merge into the fiber verdict here. Their verdicts are read later by
		/// the worst-loss choice and the diagnostics.
		/// </summary>
		private void CreateLinkLossRows(OltsMeasurement oltsMeasure, FiberResults fiberResults, bool deep, double length, bool invertABAndBA)
		{
			for (int i = 0; i < oltsMeasure.WavelengthsUsed.Length; i++)
			{
				double wvlUsed = oltsMeasure.WavelengthsUsed[i];
				Wavelength wavelength = new Wavelength(wvlUsed);
				string wvlText = wavelength.ToString();
				
                double tmpValue;
				LossMeterInfo infoAB = null;
				LossMeterInfo infoBA = null;

                // When invertABAndBA is set (fiber 2 of duplex bidirectional results), the AB
                // column shows the measurement's BA results and the reverse.
                ResultsCollection resultColAB = invertABAndBA ? oltsMeasure.BAResults : oltsMeasure.ABResults;
                ResultsCollection resultColBA = invertABAndBA ? oltsMeasure.ABResults : oltsMeasure.BAResults;

				if (resultColAB != null)
				{
					Results r = resultColAB.FindByWavelength(wvlUsed);
                    tmpValue = r != null ? formatter.NormalizeLoss(r.Loss) : double.NaN;					
					infoAB = new LossMeterInfo(RowGroup.LinkLoss);
					infoAB.Value = tmpValue;
					// A NaN or missing value skips naming and grading, so the info keeps the
					// verdict a new LossMeterInfo starts with.
					if (!double.IsNaN(tmpValue))
					{
						if (deep)
						{
							infoAB.Name = String.Format(Resources.MeterHdr, Resources.Loss, wvlText, infoAB.ValueText);
						}
						// Per-direction grading depends on the configuration's
						// UnidirectionalPassFail. When it is off, CreateLossMarginMeterInfos
						// reaches its last branch and sets Unknown with a percent of 0.
						CreateLossMarginMeterInfos(oltsMeasure, infoAB, null, tmpValue, wavelength, length, fiberResults.MeasureResults.IsDuplex, deep, oltsMeasure.TestConfiguration.UnidirectionalPassFail);
					}
				}

				// The BA info is created only for bidirectional fibers. Otherwise it stays null,
				// which the worst-loss selection and the diagnostics check for.
				if (fiberResults.IsBidir && resultColBA != null)
				{
					Results r = resultColBA.FindByWavelength(wvlUsed);
					tmpValue = r != null ? formatter.NormalizeLoss(r.Loss) : double.NaN;
					infoBA = new LossMeterInfo(RowGroup.LinkLoss);
					infoBA.Value = tmpValue;
					if (!double.IsNaN(tmpValue))
					{
						if (deep)
						{
							infoBA.Name = String.Format(Resources.MeterHdr, Resources.Loss, wvlText, infoBA.ValueText);
						}
						CreateLossMarginMeterInfos(oltsMeasure, infoBA, null, tmpValue, wavelength, length, fiberResults.MeasureResults.IsDuplex, deep, oltsMeasure.TestConfiguration.UnidirectionalPassFail);
					}
				}

				FiberResultRow row = new FiberResultRow();
				row.Group = RowGroup.LinkLoss;
				row.Wavelength = wavelength;

				if (fiberResults.MainUnitCloserTo.IsSpecified())
				{
					row.WavelengthDirection = wavelength.GetPonDirection();
				}

				row.ABMeterInfo = infoAB;
				row.BAMeterInfo = infoBA;
				fiberResults.Rows.Add(row);
			}
		}

		/// <summary>
		/// Grades a loss against the max budget and the min link loss of each active thresholds
		/// set. It keeps the set with the tightest max and the set with the strictest min, then
		/// sets the meter's verdict, limits and margins from those. Per-set margin infos are kept
		/// only in deep mode, and per-set verdicts go into fiberPassFailInfos when a collection is
		/// given.
		/// </summary>
		private void CreateLossMarginMeterInfos(OltsMeasurement oltsMeasure, LossMeterInfo meterInfo, PassFailInfoCollection fiberPassFailInfos, double loss, Wavelength wavelength, double length, bool duplex, bool deep, bool applyThreshold)
		{
			LossMeterInfo minMarginInfo = null;
			LossMeterInfo maxMarginInfo = null;
			double maxFail = double.NaN;
			double minFail = double.NaN;

			double negativeLossFail = GetNegativeLossFailValue(oltsMeasure);
			// The negative limit depends on the reference grade. A loss below it is graded against
			// that limit instead of the max budget.
			bool isNegativeFail = IsNegativeFail(loss, negativeLossFail);

            OltsTestConfiguration config = oltsMeasure.TestConfiguration;
			FiberTypes fiberType = config.FiberTypes;
            bool activeCert = config.ActiveCertification;

            if (applyThreshold)
            {
                foreach (OltsThresholds thresholds in this.thresholdsColl)
                {
                    bool isDynamicBudget = false;
                    // The budget is NaN when the set yields no max loss for this wavelength and
                    // length.
                    double maxValue = ComputeLossBudget(oltsMeasure, thresholds, wavelength, length, duplex, false, out isDynamicBudget);
                    bool hasMaxValue = !double.IsNaN(maxValue);

                    double minValue = double.NaN;
                    bool hasMinValue = false;

                    ThresholdValue tvMinLinkLoss = thresholds.Values.SelectFirst(ValueKind.MinLinkLoss, fiberType, wavelength);
                    if (tvMinLinkLoss != null)
                    {
                        minValue = tvMinLinkLoss.Fail;
                        hasMinValue = true;
                    }

                    if (hasMaxValue || hasMinValue)
                    {
                        // A NaN loss with any applicable limit sets Unknown and returns at once,
                        // without looking at the remaining sets and without setting the combined
                        // limits below.
                        if (double.IsNaN(loss))
                        {
                            meterInfo.PassFail = meterInfo.PassFail.Resolve(PassFail.Unknown);
                            return;
                        }

                        LossMeterInfo marginInfo = new LossMeterInfo(meterInfo.Group);
                        marginInfo.Name = activeCert ? thresholds.Name : config.Name;

                        marginInfo.HasMinLimit = hasMinValue;
                        marginInfo.HasMaxLimit = hasMaxValue;

                        // With no min limit and a loss below the negative limit, the negative
                        // limit replaces the max budget as the limit shown. Example: loss -0.4
                        // with negative limit -0.3 shows -0.3.
                        double failVal = ((!hasMinValue && isNegativeFail) ? negativeLossFail : maxValue);

                        PassFailResult pfr = GetPassFailLossResult(loss, maxValue, minValue, negativeLossFail, deep);

                        if (deep)
                        {
                            if (marginInfo.HasMinLimit)
                            {
                                marginInfo.MinLimitValue = minValue;
                                marginInfo.MinMarginValue = GetMinMargin(minValue, loss,2);
                            }
                            if (marginInfo.HasMaxLimit)
                            {
                                marginInfo.LimitValue = failVal;
                                marginInfo.MarginValue = GetMargin(marginInfo.LimitValue, loss, decimalDigits: 2);
                            }
                            marginInfo.Percent = pfr.Percent;
                        }

                        marginInfo.PassFail = pfr.PassFail;
                        
                        if (fiberPassFailInfos != null)
                        {
                            fiberPassFailInfos.Add(new PassFailInfo(marginInfo.Name, marginInfo.PassFail));
                        }

                        // Keeps the set with the lowest fail value in double.CompareTo order. In
                        // that order NaN sorts below every number, so a set with no max budget
                        // compares as lowest.
                        if (double.IsNaN(maxFail) || failVal.CompareTo(maxFail) < 0)
                        {
                            maxMarginInfo = marginInfo;
                            maxFail = failVal;
                        }
                        // Keeps the set with the highest min limit. A NaN min never wins against a
                        // real one, but it does replace an initial NaN.
                        if (double.IsNaN(minFail) || minValue.CompareTo(minFail) > 0)
                        {
                            minMarginInfo = marginInfo;
                            minFail = minValue;
                        }

                        if (deep)
                        {
                            meterInfo.MarginMeterInfos.Add(marginInfo);
                        }
                    }
                }
            }

			// Example: set A with max 3.0 and set B with max 2.5 and min 0.5, and a loss of 2.0. B
			// gives both the tightest max and the strictest min, so the regrade passes with
			// Percent = 100 × GetPowerMargin(0.5, 2.0) / GetPowerMargin(0.5, 2.5) = 100 × -1.5 /
			// -2.0 = 75.
			if ( minMarginInfo != null && maxMarginInfo != null && minMarginInfo.HasMinLimit && maxMarginInfo.HasMaxLimit)
            {
                PassFailResult pfr = GetPassFailLossResult(loss, maxMarginInfo.LimitValue, minMarginInfo.MinLimitValue, negativeLossFail, true);
				meterInfo.HasMinLimit = true;
				meterInfo.HasMaxLimit = true;
                // Deep mode takes the verdict of the regrade against the combined limits. Shallow
                // mode merges the two kept sets' verdicts.
                meterInfo.PassFail = deep ? pfr.PassFail : maxMarginInfo.PassFail.Resolve(minMarginInfo.PassFail);

				if (deep)
				{
                    meterInfo.MinLimitValue = minMarginInfo.MinLimitValue;
                    meterInfo.MinMarginValue = GetMinMargin(minMarginInfo.MinLimitValue, loss, 2);
                    meterInfo.Percent = pfr.Percent;
                    meterInfo.LimitValue = maxMarginInfo.LimitValue;
					meterInfo.MarginValue = GetMargin(meterInfo.LimitValue, loss, 2);
				}
			}
			else if (maxMarginInfo != null && maxMarginInfo.HasMaxLimit)
			{
				// Only a max limit applies here, so the headline percent, margin and limit are
				// copied from the tightest max set.
				meterInfo.PassFail = meterInfo.PassFail.Resolve(maxMarginInfo.PassFail);
				meterInfo.HasMaxLimit = true;

				if (deep)
				{
					meterInfo.Percent = maxMarginInfo.Percent;
					meterInfo.MarginValue = maxMarginInfo.MarginValue;
					meterInfo.LimitValue = maxMarginInfo.LimitValue;
				}
			}
			else if (minMarginInfo != null && minMarginInfo.HasMinLimit)
			{
				// Only a min limit applies here. The min margin and min limit are shown in the
				// regular margin and limit fields.
				meterInfo.PassFail = meterInfo.PassFail.Resolve(minMarginInfo.PassFail);
				meterInfo.HasMinLimit = true;

				if (deep)
				{
					meterInfo.Percent = minMarginInfo.Percent;
					meterInfo.MarginValue = minMarginInfo.MinMarginValue;
					meterInfo.LimitValue = minMarginInfo.MinLimitValue;
				}
			}
			else
			{
				// No set had a usable limit, including the case where grading was switched off.
				meterInfo.PassFail = PassFail.Unknown;
				meterInfo.Percent = 0;
			}
		}

		/// <summary>
		/// Builds one LinkORL row per wavelength, always with both an AB and a BA info, even for
		/// simplex measures. Each verdict starts from the instrument's own ORL verdict and is then
		/// merged with every set's ORL limit. Both directions merge into the fiber verdict, which
		/// merges into the measure verdict once after the loop.
		/// </summary>
		private void CreateLinkORLRows(OltsMeasurement oltsMeasure, FiberResults fiberResults, bool deep)
		{
			for (int i = 0; i < oltsMeasure.WavelengthsUsed.Length; i++)
			{
				double wvlUsed = oltsMeasure.WavelengthsUsed[i];

				Wavelength wavelength = new Wavelength(wvlUsed);
				string wvlText = wavelength.ToString();

				// A missing result leaves the info at its defaults; the margin helper then sees
				// the ORL value of a new info.
				OrlMeterInfo infoAB = new OrlMeterInfo();
				Results r = oltsMeasure.ABResults.FindByWavelength(wvlUsed);
				if (r != null)
				{
					infoAB.OrlValue = new Orl(formatter.NormalizeOrl(r.Orl), r.OrlAccuracy);
					infoAB.OrlSensitivity = (Orl)r.OrlSensitivity;
					infoAB.PassFail = r.OrlPassFail;
				}

				if (deep)
				{
					infoAB.Name = String.Format(Resources.MeterHdr, Resources.ORL, wvlText, infoAB.ValueText);
				}

				// Every set with an ORL limit adds a PassFailInfo for AB and another for BA to the
				// fiber.
				CreateLinkORLMarginMeterInfos(oltsMeasure, infoAB, fiberResults.PassFailInfos, infoAB.OrlValue, wavelength, deep);

				OrlMeterInfo infoBA = new OrlMeterInfo();
				Results rBA = oltsMeasure.BAResults.FindByWavelength(wvlUsed);
				if (rBA != null)
				{
					infoBA.OrlValue = new Orl(formatter.NormalizeOrl(rBA.Orl), rBA.OrlAccuracy);
					infoBA.OrlSensitivity = (Orl)rBA.OrlSensitivity;
					infoBA.PassFail = rBA.OrlPassFail;
				}

				if (deep)
				{
					infoBA.Name = String.Format(Resources.MeterHdr, Resources.ORL, wvlText, infoBA.ValueText);
				}

				CreateLinkORLMarginMeterInfos(oltsMeasure, infoBA, fiberResults.PassFailInfos, infoBA.OrlValue, wavelength, deep);

				FiberResultRow row = new FiberResultRow();
				row.Group = RowGroup.LinkORL;
				row.Wavelength = wavelength;

				if (fiberResults.MainUnitCloserTo.IsSpecified())
				{
					row.WavelengthDirection = wavelength.GetPonDirection();
				}
				
				row.ABMeterInfo = infoAB;
				row.BAMeterInfo = infoBA;
				fiberResults.Rows.Add(row);

				fiberResults.PassFail = fiberResults.PassFail.Resolve(infoAB.PassFail);
				fiberResults.PassFail = fiberResults.PassFail.Resolve(infoBA.PassFail);
			}

			fiberResults.MeasureResults.PassFail = fiberResults.MeasureResults.PassFail.Resolve(fiberResults.PassFail);
		}

		/// <summary>
		/// Grades an ORL value against each set's min ORL. A NaN value returns Unknown as soon as
		/// the first set with a limit is found. In deep mode the headline percent is taken from the
		/// set with the highest min ORL, and only when the merged verdict is Pass or Fail.
		/// </summary>
		private void CreateLinkORLMarginMeterInfos(OltsMeasurement oltsMeasure, OrlMeterInfo meterInfo, PassFailInfoCollection fiberPassFailInfos, Orl orl, Wavelength wvl, bool deep)
		{
            OltsTestConfiguration config = oltsMeasure.TestConfiguration;
			FiberTypes fiberType = config.FiberTypes;
            bool activeCert = config.ActiveCertification;

			OrlMeterInfo marginInfoRef = null;
			double posFail = double.NaN;

			foreach (OltsThresholds thresholds in this.thresholdsColl)
			{
				ThresholdValue tvMinOrl = thresholds.Values.SelectFirst(ValueKind.LinkOrl, fiberType, wvl);
				if (tvMinOrl != null)
				{
					if (double.IsNaN(orl.Value))
					{
						meterInfo.PassFail = meterInfo.PassFail.Resolve(PassFail.Unknown);
						return;
					}

					OrlMeterInfo marginInfo = new OrlMeterInfo();
					marginInfo.Name = activeCert ? thresholds.Name : config.Name;
					//Min Loss
					PassFailResult pfr = GetOrlPassFailResult(orl.Value, tvMinOrl.Fail, (double)meterInfo.OrlSensitivity, orl.Accuracy, deep);

					marginInfo.PassFail = pfr.PassFail;

					if (deep)
					{
						marginInfo.Percent = pfr.Percent;
						marginInfo.LimitValue = pfr.LimitValue;
						// The margin is negated because a higher ORL is better. Example: a limit
						// of 35 and an ORL of 40 give GetMargin(35, 40) = -5, shown as 5.
						marginInfo.OrlMarginValue = new Orl(GetMargin(marginInfo.LimitValue, (double)orl, decimalDigits: 2) *-1, orl.Accuracy);
						meterInfo.MarginMeterInfos.Add(marginInfo);

						// The strictest set is the one with the highest min ORL.
						if (marginInfoRef == null || double.IsNaN(posFail) || tvMinOrl.Fail > posFail)
						{
							marginInfoRef = marginInfo;
							posFail = tvMinOrl.Fail;
						}
					}

					if (fiberPassFailInfos != null)
					{
						fiberPassFailInfos.Add(new PassFailInfo(marginInfo.Name, marginInfo.PassFail));
					}

					// Each set's verdict is merged into the seed verdict taken from the
					// instrument's result.
					meterInfo.PassFail = meterInfo.PassFail.Resolve(marginInfo.PassFail);
				}
			}

			if(deep)
			{
				if(marginInfoRef != null)
				{
                    meterInfo.Percent = meterInfo.PassFail.IsPassOrFail() ? marginInfoRef.Percent : 0;
				}
			}
		}

		/// <summary>
		/// Builds one Reference row per wavelength from the reference's loss and power. Each loss
		/// is graded against the reference-method limit and the reference max negative loss.
		/// Nothing is built when there is no reference or the reference is of a simplex
		/// no-reference type.
		/// </summary>
		private void CreateReferenceRows(OltsMeasurement measureAB, OltsMeasurement measureBA, FiberResults fiberResults, bool deep)
		{
			if(measureAB.Reference == null || measureAB.Reference is SimplexNoReference || measureAB.Reference is Pritalia930SimplexNoReference)
				return;

			bool isDuplex = fiberResults.MeasureResults.IsDuplex;
			bool isDuplexBidir = (isDuplex && fiberResults.IsBidir);

            OltsTestConfiguration config = measureAB.TestConfiguration;
			// The reference fail depends on the reference method and on whether the fiber type is
			// OM1.
			double maxLossValue = GetReferenceLossFailValue(config, measureAB.GetReferenceMethod());
            double refMaxNegativeLoss = measureAB.TestConfiguration.RefMaxNegativeLoss;

			int wvlIndex = 0;
            Reference refBA = measureBA != null ? measureBA.Reference : null;

			foreach (double wvlUsed in measureAB.WavelengthsUsed)
			{
				Wavelength wvl = new Wavelength(wvlUsed);
				string wvlText = wvl.ToString();

				// Get values
				double abLoss = double.NaN;
				double baLoss = double.NaN;
				double abPower = double.NaN;
				double baPower = double.NaN;
				// In duplex measures, AB values come from measureAB's reference and BA values from
				// measureBA's reference. In simplex measures, both come from measureAB's
				// reference.
				GetReferenceValues(measureAB.Reference, refBA, wvlUsed, wvlIndex, isDuplex, isDuplexBidir, out abLoss, out baLoss, out abPower, out baPower);

				// Normalized before display and grading; the powers are kept raw.
				abLoss = formatter.NormalizeLoss(abLoss);
				baLoss = formatter.NormalizeLoss(baLoss);

				// The power travels with the loss, and the displayed unit is the validator's
				// current ReferenceUnit.
				ReferenceMeterInfo infoAB = new ReferenceMeterInfo(RowGroup.Reference, abPower, abLoss, referenceUnit);
				if (!double.IsNaN(abLoss))
				{
					if (deep)
					{
						infoAB.Name = String.Format(Resources.MeterHdr, Resources.ReferenceLoss, wvlText, formatter.FormatLoss(abLoss, true));
						// Example: a loss of 0.8 against a fail of 0.5 gives Fail with Percent
						// 100. A loss of -0.2 with a negative limit of -0.1 gives Fail with a
						// percent of -100 and the limit shown as -0.1.
						PassFailResult pfr = GetPassFailResult(abLoss, maxLossValue, refMaxNegativeLoss, true);
						infoAB.PassFail = pfr.PassFail;
						infoAB.Percent = pfr.Percent;

						MeterInfo marginInfo = new MeterInfo(RowGroup.Reference);
						marginInfo.HasMaxLimit = true;
						marginInfo.PassFail = pfr.PassFail;
						marginInfo.Percent = pfr.Percent;
						marginInfo.Name = config.Name;
						marginInfo.LimitValue = pfr.LimitValue;
						marginInfo.MarginValue = GetMargin(marginInfo.LimitValue, abLoss, decimalDigits: 2);
						infoAB.MarginMeterInfos.Add(marginInfo);
					}
					else
					{
						infoAB.PassFail = GetPassFail(abLoss, maxLossValue, refMaxNegativeLoss);
					}
				}

				ReferenceMeterInfo infoBA = null;

				// The BA reference is graded only for bidirectional fibers; otherwise the row's BA
				// info stays null.
				if (fiberResults.IsBidir)
				{
					infoBA = new ReferenceMeterInfo(RowGroup.Reference, baPower, baLoss, referenceUnit);
					if (!double.IsNaN(baLoss))
					{
						if (deep)
						{
							infoBA.Name = String.Format(Resources.MeterHdr, Resources.ReferenceLoss, wvlText, formatter.FormatLoss(baLoss, true));
							PassFailResult pfr = GetPassFailResult(baLoss, maxLossValue, refMaxNegativeLoss, true);
							infoBA.PassFail = pfr.PassFail;
							infoBA.Percent = pfr.Percent;

							MeterInfo marginInfo = new MeterInfo(RowGroup.Reference);
							marginInfo.HasMaxLimit = true;
							marginInfo.PassFail = pfr.PassFail;
							marginInfo.Percent = pfr.Percent;
							marginInfo.Name = config.Name;
							marginInfo.LimitValue = pfr.LimitValue;
							marginInfo.MarginValue = GetMargin(marginInfo.LimitValue, baLoss, decimalDigits: 2);
							infoBA.MarginMeterInfos.Add(marginInfo);
						}
						else
						{
							infoBA.PassFail = GetPassFail(baLoss, maxLossValue, refMaxNegativeLoss);
						}
					}
				}

				FiberResultRow row = new FiberResultRow();
				row.Group = RowGroup.Reference;
				row.Wavelength = wvl;

				if (fiberResults.MainUnitCloserTo.IsSpecified())
				{
					row.WavelengthDirection = wvl.GetPonDirection();
				}

				row.ABMeterInfo = infoAB;
				row.BAMeterInfo = infoBA;
				fiberResults.Rows.Add(row);

				wvlIndex++;
			}
		}

		/// <summary>
		/// Builds one TcVerif row per wavelength from the reference's cord-verification loss. Each
		/// value is graded against the verification max, which depends on the reference grade and
		/// the fiber mode, with the grade's max negative loss as the negative limit. Nothing is
		/// built without a real reference.
		/// </summary>
		private void CreateTcVerificationRows(OltsMeasurement measureAB, OltsMeasurement measureBA, FiberResults fiberResults, bool deep)
		{
			if(measureAB.Reference == null || measureAB.Reference is SimplexNoReference || measureAB.Reference is Pritalia930SimplexNoReference)
				return;

			bool isDuplex = fiberResults.MeasureResults.IsDuplex;
			bool isDuplexBidir = (isDuplex && fiberResults.IsBidir);

            OltsTestConfiguration config = measureAB.TestConfiguration;
			// The negative limit is the standard-grade value unless the measurement's reference is
			// reference grade, in which case the reference-grade value is used.
			double maxLossValue = GetNegativeLossFailValue(measureAB);
			double refMaxLossValue = config.StdGradeVerifMaxLoss;
			
			// Reference-grade references use the multimode or single-mode verification max; all
			// other references use the standard-grade max.
			if (measureAB.Reference.RefGrade)
			{
				if(config.FiberTypes.IsMultiMode())
				{
					refMaxLossValue = config.RefGradeMmVerifMaxLoss;
				}
				else
				{
					refMaxLossValue = config.RefGradeSmVerifMaxLoss;
				}
			}
			
			int wvlIndex = 0;
            Reference refBA = measureBA != null ? measureBA.Reference : null;

			foreach (double wvlUsed in measureAB.WavelengthsUsed)
			{
				Wavelength wvl = new Wavelength(wvlUsed);
				string wvlText = wvl.ToString();

				// Get values
				double tcVerifAB, tcVerifBA;
				GetTcVerificationValues(measureAB.Reference, refBA, wvlUsed, wvlIndex, isDuplex, isDuplexBidir, out tcVerifAB, out tcVerifBA);

				tcVerifAB = formatter.NormalizeLoss(tcVerifAB);
				tcVerifBA = formatter.NormalizeLoss(tcVerifBA);

				MeterInfo infoAB = new MeterInfo(RowGroup.TcVerif);
				infoAB.Value = tcVerifAB;
				// HasMaxLimit is set even when the value is NaN and stays ungraded.
				infoAB.HasMaxLimit = true;
				if (!double.IsNaN(tcVerifAB))
				{
					if (deep)
					{
						// Note the argument order: the verification max is the positive fail and
						// the negative-loss value is the negative fail. Example: 0.4 against a max
						// of 0.3 fails; -0.2 against a negative limit of -0.1 fails.
						PassFailResult pfr = GetPassFailResult(tcVerifAB, refMaxLossValue, maxLossValue, true);
						infoAB.Name = String.Format(Resources.MeterHdr, Resources.TcVerif, wvlText, infoAB.ValueText);
						infoAB.PassFail = pfr.PassFail;
						infoAB.Percent = pfr.Percent;

						MeterInfo marginInfo = new MeterInfo(RowGroup.TcVerif);
						marginInfo.HasMaxLimit = true;
						marginInfo.PassFail = pfr.PassFail;
						marginInfo.Percent = pfr.Percent;
						marginInfo.Name = config.Name;
						marginInfo.LimitValue = pfr.LimitValue;
						marginInfo.MarginValue = GetMargin(marginInfo.LimitValue, tcVerifAB, decimalDigits: 2);
						infoAB.MarginMeterInfos.Add(marginInfo);
					}
					else
					{
						infoAB.PassFail = GetPassFail(tcVerifAB, refMaxLossValue, maxLossValue);
					}
				}

				MeterInfo infoBA = null;

				// The BA verification exists only for duplex bidirectional results. Simplex
				// references copy their AB value into BA, but that copy is not shown.
				if (isDuplexBidir)
				{
					infoBA = new MeterInfo(RowGroup.TcVerif);
					infoBA.Value = tcVerifBA;
					infoBA.HasMaxLimit = true;
					if (!double.IsNaN(tcVerifBA))
					{
						if (deep)
						{
							PassFailResult pfr = GetPassFailResult(tcVerifBA, refMaxLossValue, maxLossValue, true);
							infoBA.Name = String.Format(Resources.MeterHdr, Resources.TcVerif, wvlText, infoBA.ValueText);
							infoBA.PassFail = pfr.PassFail;
							infoBA.Percent = pfr.Percent;

							MeterInfo marginInfo = new MeterInfo(infoBA.Group);
							marginInfo.HasMaxLimit = true;
							marginInfo.PassFail = pfr.PassFail;
							marginInfo.Percent = pfr.Percent;
							marginInfo.Name = config.Name;
							marginInfo.LimitValue = pfr.LimitValue;
							marginInfo.MarginValue = GetMargin(marginInfo.LimitValue, tcVerifBA, decimalDigits: 2);
							infoBA.MarginMeterInfos.Add(marginInfo);
						}
						else
						{
							infoBA.PassFail = GetPassFail(tcVerifBA, refMaxLossValue, maxLossValue);
						}
					}
				}

				FiberResultRow row = new FiberResultRow();
				row.Group = RowGroup.TcVerif;
				row.Wavelength = wvl;

				if (fiberResults.MainUnitCloserTo.IsSpecified())
				{
					row.WavelengthDirection = wvl.GetPonDirection();
				}

				row.ABMeterInfo = infoAB;
				row.BAMeterInfo = infoBA;
				fiberResults.Rows.Add(row);

				wvlIndex++;
			}
		}

		/// <summary>
		/// Builds one manual power meter per entry, with the power and the limits all converted to
		/// dBm through the PM formatter. Every entry's verdict is merged into fiber 1 and the
		/// measure. Rows are added only in deep mode, and a PassFailInfo is added only when a limit
		/// exists.
		/// </summary>
		private void CreateManualPowerRows(ManualMeasurement pmMeasure, MeasureResults measureResults, bool deep)
		{
			PMFormatter pmFormatter = PMFormatter.CurrentFormatter;

			ManualTestConfiguration config = pmMeasure.ManualConfiguration;

			foreach (PMMeasureData data in pmMeasure.Measures)
			{
				double dBmPower = double.NaN;
				double minFail = double.NaN;
				double maxFail = double.NaN;

				// The display text keeps the measurement's own unit and detector formatting; the
				// graded value is the dBm conversion below.
				ManualPowerMeterInfo info = new ManualPowerMeterInfo(OltsFormatter.FormatPowerValue(data.Power, pmMeasure.DetectorType, (data.MeasurementUnit == Unit.dB)));

				// PowerUnit is set on the formatter returned by PMFormatter.CurrentFormatter
				// before formatting the power and the limits, so all three are compared in dBm.
				pmFormatter.PowerUnit = Unit.dBm;
				// NaN or infinite powers stay NaN. Text that does not parse, or parses to
				// infinity, also gives NaN through ParsePowerValue.
				if (!double.IsNaN(data.Power.Value) && !double.IsInfinity(data.Power.Value))
					dBmPower = ParsePowerValue(pmFormatter.FormatPower(data.Power, pmMeasure.DetectorType));

				// Limits are looked up by the entry's wavelength. A missing or non-applicable
				// limit stays NaN.
				BasicPMThreshold threshold = pmMeasure.Thresholds.Elements.FindByWavelength(data.Wavelength);
				if (threshold != null && threshold.MinimumPower != null && threshold.MinimumPower.Applicable)
					minFail = ParsePowerValue(pmFormatter.FormatThresholdPower(threshold.MinimumPower.Fail));

				if (threshold != null && threshold.MaximumPower != null && threshold.MaximumPower.Applicable)
					maxFail = ParsePowerValue(pmFormatter.FormatThresholdPower(threshold.MaximumPower.Fail));

				
				// A NaN power with any limit gives Unknown. A NaN power with no limit leaves the
				// defaults of a new PassFailResult.
				PassFailResult pfr = GetManualPowerPassFailResult(dBmPower, minFail, maxFail, deep);

				if (deep)
				{
					info.Name = String.Format(Resources.MeterHdr, Resources.Power, new Wavelength(data.Wavelength).ToString(), info.ValueText);
					info.Percent = pfr.Percent;
					info.HasMaxLimit = !double.IsNaN(maxFail);
					info.HasMinLimit = !double.IsNaN(minFail);
				}

				info.PassFail = pfr.PassFail;
				info.MinLimitValue = minFail;
				info.LimitValue = maxFail;
				info.Value = dBmPower;

				// A margin entry and a PassFailInfo are made only when at least one limit exists.
				if (!double.IsNaN(info.MinLimitValue) || !double.IsNaN(info.LimitValue))
				{
					ManualPowerMeterInfo marginInfo = new ManualPowerMeterInfo(info.ValueText);
					marginInfo.Name = config.ActiveCertification ? Resources.ManualThresholdsName : config.Name;
					marginInfo.PassFail = info.PassFail;

					if (deep)
					{
						marginInfo.Percent = info.Percent;
						marginInfo.Value = info.Value;
						marginInfo.Group = info.Group;
						
						marginInfo.LimitValue = info.LimitValue;
						marginInfo.MinLimitValue = info.MinLimitValue;
						marginInfo.MinMarginValue = GetMinMargin(marginInfo.MinLimitValue, marginInfo.Value, 2);
						// The max margin uses GetPowerMargin, which returns limit minus value even
						// when both are negative. Example: a max of -10 and a power of -25 give
						// 15.
						marginInfo.MarginValue = GetPowerMargin(marginInfo.LimitValue, marginInfo.Value, 2);
						marginInfo.HasMaxLimit = !double.IsNaN(maxFail);
						marginInfo.HasMinLimit = !double.IsNaN(minFail);

						info.MarginMeterInfos.Add( marginInfo );
					}
					measureResults.Fiber1Results.PassFailInfos.Add(new PassFailInfo( (marginInfo.Name),marginInfo.PassFail));
				}

				// Rows are created only in deep mode, but the verdict below is merged in both
				// modes.
				if (deep)
				{
					FiberResultRow row = new FiberResultRow();
					row.Group = RowGroup.ManualPower;
					row.Wavelength = new Wavelength(data.Wavelength);
					row.ABMeterInfo = info;
					measureResults.Fiber1Results.Rows.Add(row);
				}

				measureResults.Fiber1Results.PassFail = measureResults.Fiber1Results.PassFail.Resolve(info.PassFail);
				measureResults.PassFail = measureResults.PassFail.Resolve(info.PassFail);
			}
		}

		/// <summary>
		/// Builds one manual loss meter per entry, with the loss computed by the PM formatter from
		/// power and reference power. It grades the loss against the max loss limit and merges the
		/// verdict into fiber 1 and the measure. In deep mode it also adds a reference power row
		/// per entry, which has no verdict.
		/// </summary>
		private void CreateManualLossAndReferenceRows(ManualMeasurement pmMeasure, MeasureResults measureResults, bool deep)
		{
			PMFormatter pmFormatter = PMFormatter.CurrentFormatter;

			ManualTestConfiguration config = pmMeasure.ManualConfiguration;
			
			foreach (PMMeasureData data in pmMeasure.Measures)
			{
				double dBLoss = double.NaN;
				double failLoss = double.NaN;
				double dBmPower = double.NaN;

				// The loss text is parsed back with double.Parse, so the graded value has the
				// formatter's rounding. NaN or infinite power leaves the loss NaN.
				if (!double.IsNaN(data.Power.Value) && !double.IsInfinity(data.Power.Value))
					dBLoss = double.Parse(pmFormatter.FormatLoss(data.Power, data.ReferencePower, pmMeasure.DetectorType, false));
				
				BasicPMThreshold threshold = pmMeasure.Thresholds.Elements.FindByWavelength(data.Wavelength);
				// The max loss fail is used as stored, without going through the formatter.
				if (threshold != null && threshold.MaximumLoss != null && threshold.MaximumLoss.Applicable)
					failLoss = threshold.MaximumLoss.Fail;

				PassFailResult pfr = GetManualLossPassFailResult(dBLoss, failLoss, deep);

				ManualLossMeterInfo info = new ManualLossMeterInfo(pmFormatter.FormatLoss(data.Power, data.ReferencePower, pmMeasure.DetectorType, true));
				
				if (deep)
				{
					info.Name = String.Format(Resources.MeterHdr, Resources.Loss, new Wavelength(data.Wavelength).ToString(), info.ValueText);
					info.Percent = pfr.Percent;
					info.HasMaxLimit = true;
				}
				info.PassFail = pfr.PassFail;
				info.LimitValue = failLoss;
				info.Group = RowGroup.ManualLoss;
				info.Value = dBLoss;

				// With no applicable max loss, there is no margin entry and no PassFailInfo, and
				// the verdict comes from GetManualLossPassFailResult's no-limit path.
				if (!double.IsNaN(failLoss))
				{

					ManualLossMeterInfo marginInfo = new ManualLossMeterInfo(info.ValueText);
					marginInfo.Name = config.ActiveCertification ? Resources.ManualThresholdsName : config.Name;
					marginInfo.PassFail = info.PassFail;

					if (deep)
					{
						marginInfo.HasMaxLimit = true;
						marginInfo.Percent = info.Percent;
						marginInfo.Value = info.Value;
						marginInfo.Group = info.Group;
						marginInfo.LimitValue = info.LimitValue;
						marginInfo.MinLimitValue = double.NaN;
						marginInfo.MarginValue = GetMargin(marginInfo.LimitValue, marginInfo.Value, 2);
						info.MarginMeterInfos.Add( marginInfo );
					}

					measureResults.Fiber1Results.PassFailInfos.Add(new PassFailInfo(marginInfo.Name, marginInfo.PassFail));
				}

				if (deep)
				{
					FiberResultRow row = new FiberResultRow();
					row.Group = RowGroup.ManualLoss;
					row.Wavelength = new Wavelength(data.Wavelength);
					row.ABMeterInfo = info;
					measureResults.Fiber1Results.Rows.Add(row);
				}

				measureResults.Fiber1Results.PassFail = measureResults.Fiber1Results.PassFail.Resolve(info.PassFail);
				measureResults.PassFail = measureResults.PassFail.Resolve(info.PassFail);
				// Reference power rows are created only in deep mode and carry an Unknown verdict
				// with a percent of 0.
				if(deep)
				{
					if (!double.IsNaN(data.ReferencePower.Value) && !double.IsInfinity(data.ReferencePower.Value))
						dBmPower = double.Parse(pmFormatter.FormatPower(data.ReferencePower, pmMeasure.DetectorType, false));

					ManualPowerMeterInfo refInfo = new ManualPowerMeterInfo(OltsFormatter.FormatPowerValue(data.ReferencePower, pmMeasure.DetectorType, (data.MeasurementUnit == Unit.dB)));
					refInfo.LimitValue = double.NaN;
					refInfo.PassFail = PassFail.Unknown;
					refInfo.Percent = 0;
					refInfo.Group = RowGroup.ManualReferencePower;
					refInfo.Value = dBmPower;
					
					FiberResultRow refRow = new FiberResultRow();
					refRow.Group = RowGroup.ManualReferencePower;
					refRow.Wavelength = new Wavelength(data.Wavelength);
					refRow.ABMeterInfo = refInfo;
					measureResults.Fiber1Results.Rows.Add(refRow);
				}
			}
		}

		/// <summary>
		/// Builds one manual ORL meter per result. The value is normalized by the ORL formatter and
		/// graded through the manual thresholds, and the verdict is merged into fiber 1 and the
		/// measure. In deep mode, each ORL row is followed by a sensitivity row with no verdict.
		/// </summary>
		private void CreateManualOrlAndSensitivityRows(OrlManualMeasurement orlMeasure, MeasureResults measureResults, bool deep)
		{
			// This local formatter from OltsFormatter.CurrentFormatter hides the field for the
			// rest of the method.
			OltsFormatter formatter = OltsFormatter.CurrentFormatter;

			foreach (Results data in orlMeasure.Results)
			{
				string wvlLvalue = formatter.FormatWavelength(data.Wavelength,true);

				OrlMeterInfo info = new OrlMeterInfo();
				info.OrlValue = new Orl(formatter.NormalizeOrl(data.Orl), data.OrlAccuracy);
				info.OrlSensitivity = (Orl)data.OrlSensitivity;
				// The instrument's ORL verdict is only a seed. CreateManualLinkORLMarginMeterInfos
				// overwrites it with the thresholds verdict, or with Unknown.
				info.PassFail = data.OrlPassFail;
				info.Group = RowGroup.ManualORL;

				if (deep)
				{
					info.Name = String.Format(Resources.MeterHdr, Resources.ORL, wvlLvalue, info.ValueText);
				}

				CreateManualLinkORLMarginMeterInfos(orlMeasure, info, measureResults.Fiber1Results.PassFailInfos, info.OrlValue, new Wavelength(data.Wavelength), deep);

				if (deep)
				{
					FiberResultRow rowOrl = new FiberResultRow();
					rowOrl.Group = RowGroup.ManualORL;
					rowOrl.Wavelength = new Wavelength(data.Wavelength);
					rowOrl.ABMeterInfo = info;
					measureResults.Fiber1Results.Rows.Add(rowOrl);
				}

				measureResults.Fiber1Results.PassFail = measureResults.Fiber1Results.PassFail.Resolve(info.PassFail);
				measureResults.PassFail = measureResults.PassFail.Resolve(info.PassFail);
				
				if(deep)
				{
					ManualLossMeterInfo orlSensi = new ManualLossMeterInfo(formatter.FormatLoss(data.OrlSensitivity,true));
					orlSensi.LimitValue = double.NaN;
					orlSensi.PassFail = PassFail.Unknown;
					orlSensi.Percent = 0;

					FiberResultRow rowOrl = new FiberResultRow();
					rowOrl.Group = RowGroup.ManualORLSensitivity;
					rowOrl.Wavelength = new Wavelength(data.Wavelength);
					rowOrl.ABMeterInfo = orlSensi;
					measureResults.Fiber1Results.Rows.Add(rowOrl);
				}
			}
		}

		/// <summary>
		/// Grades a manual ORL against the first single-mode LinkOrl limit of the manual thresholds
		/// for this wavelength. Unlike the FasTest path, it always adds a PassFailInfo and replaces
		/// the meter's verdict. When no limit exists, the ORL is graded against NaN, which yields
		/// Unknown.
		/// </summary>
		private void CreateManualLinkORLMarginMeterInfos(OrlManualMeasurement measurement, OrlMeterInfo meterInfo, PassFailInfoCollection fiberPassFailInfos, Orl orl, Wavelength wvl, bool deep)
		{
            OltsTestConfiguration config = measurement.OrlTestConfiguration;

			// The fiber type is fixed at SingleMode for the lookup, whatever the configuration
			// says.
			FiberTypes fiberType = FiberTypes.SingleMode;
            bool activeCert = config.ActiveCertification;

			OrlMeterInfo marginInfoRef = null;

			OrlMeterInfo marginInfo = new OrlMeterInfo();
			marginInfo.Name = activeCert ? config.ManualThresholds.Name : config.Name;
			//Min Loss
			PassFailResult pfr = new PassFailResult(Double.NaN);

			ThresholdValue tvMinOrl = config.ManualThresholds.Values.SelectFirst(ValueKind.LinkOrl, fiberType, wvl);
			if (tvMinOrl != null)
			{
				// A NaN ORL with a limit sets Unknown and returns before any PassFailInfo is
				// added.
				if (double.IsNaN(orl.Value))
				{
					meterInfo.PassFail = PassFail.Unknown;
					return;
				}

				pfr = GetOrlPassFailResult(orl.Value, tvMinOrl.Fail, (double)meterInfo.OrlSensitivity, orl.Accuracy, deep);
				marginInfo.PassFail = pfr.PassFail;

				if (deep)
				{
					marginInfo.Percent = pfr.Percent;
					marginInfo.LimitValue = pfr.LimitValue;
					marginInfo.OrlMarginValue = new Orl(GetMargin(marginInfo.LimitValue, (double)orl, decimalDigits: 2) * -1, orl.Accuracy);
					meterInfo.MarginMeterInfos.Add(marginInfo);

					if (marginInfoRef == null)
					{
						marginInfoRef = marginInfo;
					}
				}
			}
			else
			{
				// With a NaN limit, GetOrlPassFailResult always returns Unknown, so a manual ORL
				// without a limit ends Unknown even when the instrument reported a verdict.
				pfr = GetOrlPassFailResult(orl.Value, Double.NaN, (double)meterInfo.OrlSensitivity, orl.Accuracy, deep);
				marginInfo.PassFail = pfr.PassFail;

			}

			if (fiberPassFailInfos != null)
			{
				fiberPassFailInfos.Add(new PassFailInfo(marginInfo.Name, marginInfo.PassFail));
			}

			meterInfo.PassFail = marginInfo.PassFail;

			if(deep)
			{
				if(marginInfoRef != null)
				{
                    meterInfo.Percent = meterInfo.PassFail.IsPassOrFail() ? marginInfoRef.Percent : 0;
				}
			}
		}

      
		/// <summary>
		/// Turns the collected diagnostics into lines on the fiber. Deep mode adds every line of
		/// every diagnostic. Shallow mode adds only the first line produced, and adds nothing if
		/// the fiber already has lines.
		/// </summary>
		private void CreateDiagnosticLines(DiagnosticCollection diagColl, FiberResults fiberResults, bool deep)
		{
			if (!deep && fiberResults.DiagnosticLines.Count > 0) return;

			foreach (Diagnostic diagnostic in diagColl)
			{
				DiagnosticLine[] diagLines = diagnostic.ToDiagnosticLines(deep);
				if(diagLines != null)
				{
					foreach(DiagnosticLine line in diagLines)
					{
						fiberResults.DiagnosticLines.Add(line);
						// In shallow mode the first line ends the whole method, so later
						// diagnostics in the collection are not converted.
						if(!deep)
							return;
					}
				}
			}
		}

        /// <summary>
        /// Gives every PassFailInfo of the fiber the same lookup object. A null lookup or a null
        /// fiber leaves the existing entries untouched.
        /// </summary>
        private static void UpdateNameLookup(INameLookup nameLookup, FiberResults fiberResults)
        {
            if (nameLookup != null && fiberResults != null)
            {
                foreach (PassFailInfo pfi in fiberResults.PassFailInfos)
                {
                    pfi.NameLookup = nameLookup;
                }
            }
        }

		#endregion Private methods


        #region Report Private Methods

        /// <summary>
        /// Builds the report shell and its per-wavelength entries, and reports through out flags
        /// which result kinds exist. FasTest measures get one or two fibers with loss and optional
        /// ORL per wavelength. Manual ORL and manual power or loss measures get fiber 1 only. Other
        /// measures return null.
        /// </summary>
        private ReportMeasureResults CreateBasicReportMeasureResults(Ralsanex.Kernos.Optical.Measure measure, 
            out OltsMeasurement fiber1, out OltsMeasurement fiber2,
			out bool fasTesTOrlResultPresent, out bool manualPowerResultPresent, out bool manualLossResultPresent, out bool manualOrlResultPresent)
        {
			ReportMeasureResults measureResults = null;
			fiber1 = null;
			fiber2 = null;

			fasTesTOrlResultPresent = false;
			manualPowerResultPresent = false;
			manualLossResultPresent = false;
			manualOrlResultPresent = false;

			if (measure.IsFasTestMeasure())
			{
				fiber1 = measure as OltsMeasurement;
				double length = double.NaN;

				if (fiber1 != null)
				{
					// A single measurement is marked non-duplex; its ORL flag comes from the
					// user's ORL request.
					measureResults = new ReportMeasureResults(fiber1.Key, false, true, measure.HasOrlTestingRequestedByUser());
					length = fiber1.Length;
				}
				else
				{
                    OltsDuplexMeasurement duplexMeasure = measure as OltsDuplexMeasurement;
                    if (duplexMeasure != null)
                    {
						fiber1 = duplexMeasure.Fiber1;
						fiber2 = duplexMeasure.Fiber2;
						// A duplex measurement is marked duplex with bidir results when
						// HasBidirResults() is true, and is created with the ORL flag off.
						measureResults = new ReportMeasureResults(duplexMeasure.Key, true, duplexMeasure.HasBidirResults(), false);
						length = duplexMeasure.Length;
					}
				}

				if (measureResults != null)
				{
                    // fiber1 is non-null here, because a report shell is only built after a first
                    // fiber measurement was found.
                    OltsTestConfiguration config = fiber1.TestConfiguration;
					ValueFormula lossFormula = config.ResolvedBidirLossFormula;
					measureResults.DateTime = fiber1.DateTime;

					//Length
					measureResults.Length = new ValueResults(formatter.NormalizeDistance(length), length, Unit.um);
					// The length value is normalized first and then formatted for display.
					measureResults.Length.ValueText = formatter.FormatDistance(measureResults.Length.Value, false);
					// Duplex reports do not record which side the main unit is closer to.
					measureResults.MainUnitCloserTo = measureResults.IsDuplex ? PonUnitCloserTo.Unspecified : config.MainUnitCloserTo;

					//Fiber1Results
					measureResults.Fiber1Results = new ReportFiberResults(measureResults, fiber1.Hidden, lossFormula);
					measureResults.Fiber1Results.Identifier = fiber1.TestName;
					measureResults.Fiber1Results.Comment = fiber1.Comment;
					measureResults.Fiber1Results.FromUnit = UnitRole.Main;

					//Fiber2Results
					if (fiber2 != null)
					{
						measureResults.Fiber2Results = new ReportFiberResults(measureResults, fiber2.Hidden, lossFormula);
						measureResults.Fiber2Results.Identifier = fiber2.TestName;
						measureResults.Fiber2Results.Comment = fiber2.Comment;
						measureResults.Fiber2Results.FromUnit = UnitRole.Remote;
					}

					// Both fibers' entries are built from fiber 1's wavelength list, which keeps
					// the same index pointing to the same wavelength in both fibers.
					foreach (double wvlUsed in fiber1.WavelengthsUsed)
					{
						ReportResultsWavelength reportResultsWvlFiber1 = CreateReportResultsWavelength(measureResults.Fiber1Results, fiber1, 
							wvlUsed, measureResults.IsBidir, measureResults.HasLinkOrl, false);
						// ORL is reported present when any entry of either fiber received an ORL
						// block.
						fasTesTOrlResultPresent = fasTesTOrlResultPresent || reportResultsWvlFiber1.Orl != null;
						measureResults.Fiber1Results.Wavelengths.Add(reportResultsWvlFiber1);

						if (measureResults.Fiber2Results != null)
						{
							ReportResultsWavelength reportResultsWvlFiber2 = CreateReportResultsWavelength(measureResults.Fiber2Results, fiber2, 
								wvlUsed, measureResults.IsBidir, measureResults.HasLinkOrl, measureResults.IsDuplex && measureResults.IsBidir);
							fasTesTOrlResultPresent = fasTesTOrlResultPresent || reportResultsWvlFiber2.Orl != null;
							measureResults.Fiber2Results.Wavelengths.Add(reportResultsWvlFiber2);
						}
					}
				}
			}
			else if (measure is ManualMeasurement)
			{
				ManualMeasurement pmMeasure = measure as ManualMeasurement;

				if (pmMeasure is OrlManualMeasurement)
				{
					OrlManualMeasurement orlMeasure = pmMeasure as OrlManualMeasurement;
					
					measureResults = new ReportMeasureResults(orlMeasure.GetKey(), false, false, true);
					measureResults.DateTime = orlMeasure.DateTime;

					measureResults.Fiber1Results = new ReportFiberResults(measureResults, false, ValueFormula.Average);
					measureResults.Fiber1Results.Identifier = orlMeasure.TestName;
					measureResults.Fiber1Results.Comment = orlMeasure.Comment;
					measureResults.Fiber1Results.FromUnit = UnitRole.Main;
					// ORL manual measures always report the ORL result kind.
					CreateReportOrlManualResultsWavelength(measureResults.Fiber1Results, orlMeasure);
				}
				else
				{
					measureResults = new ReportMeasureResults(pmMeasure.GetKey(), false, false, false);
					measureResults.DateTime = pmMeasure.DateTime;

					measureResults.Fiber1Results = new ReportFiberResults(measureResults, false, ValueFormula.Average);
					measureResults.Fiber1Results.Identifier = pmMeasure.TestName;
					measureResults.Fiber1Results.Comment = pmMeasure.Comment;
					measureResults.Fiber1Results.FromUnit = UnitRole.Main;
					// Reports power present for an absolute-power measure and loss present
					// otherwise, and only when the measure has entries.
					CreateReportManualResultsWavelength(measureResults.Fiber1Results, pmMeasure, out manualPowerResultPresent, out manualLossResultPresent);
					manualOrlResultPresent = true;
				}
			}

			return measureResults;
        }

		/// <summary>
		/// Builds one report entry for a wavelength with the link loss, the per-direction losses
		/// for bidirectional fibers, and the per-direction ORL when link ORL is on. Each value is
		/// normalized for Value, keeps the raw number, and gets its display text from the
		/// formatter.
		/// </summary>
		private ReportResultsWavelength CreateReportResultsWavelength(
			ReportFiberResults fiberResults, OltsMeasurement measure, double wvlUsed, bool isBidir, bool isLinkOrl, bool invertABAndBALoss)
		{
			Wavelength wvl = new Wavelength(wvlUsed);
			ReportResultsWavelength reportResultsWvl = new ReportResultsWavelength(fiberResults, wvl);

			Results lossResult = (measure.Results != null ) ? measure.Results.FindByWavelength(wvlUsed) : null;
			Results resAB = measure.ABResults.FindByWavelength(wvlUsed);
			// BA results are only looked up for bidirectional fibers. The combined Results
			// collection may be null and then gives a NaN link loss.
			Results resBA = (isBidir) ? measure.BAResults.FindByWavelength(wvlUsed) : null;

			if(isBidir)
			{
				double abVal =  resAB != null ? resAB.Loss : double.NaN;
				double baVal =  resBA != null ? resBA.Loss : double.NaN;

                // With the Worst formula, the link loss is the larger direction, ignoring a NaN
                // side. Example: AB 2.1 and BA 2.4 give 2.4, and AB NaN with BA 1.9 gives 1.9.
                if (fiberResults.BidirLossFormula == ValueFormula.Worst)
				{
                    double worstLoss = Double.NaN;
					if(Double.IsNaN(abVal))
					{
						worstLoss = baVal;
					}
					else
					{
						if(Double.IsNaN(baVal))
							worstLoss = abVal;
						else
							worstLoss = (abVal > baVal) ? abVal : baVal;
					}

					reportResultsWvl.LinkLoss = new ValueResults(formatter.NormalizeLoss(worstLoss), worstLoss, Unit.dB);
					reportResultsWvl.LinkLoss.ValueText = formatter.FormatLoss(reportResultsWvl.LinkLoss.Value, false, false);
				}
				else
				{
                	// With any other formula, the link loss is the combined result's loss.
                	double linkLoss = (lossResult != null) ? lossResult.Loss : double.NaN;
                	reportResultsWvl.LinkLoss = new ValueResults(formatter.NormalizeLoss(linkLoss), linkLoss, Unit.dB);
                	reportResultsWvl.LinkLoss.ValueText = formatter.FormatLoss(reportResultsWvl.LinkLoss.Value, false, false);
				}

				reportResultsWvl.Loss = new ValueBidirResults();

                // Fiber 2 of duplex bidirectional results shows BA in the AB column and AB in the
                // BA column.
                if (invertABAndBALoss)
                {
				    reportResultsWvl.Loss.ABResults = new ValueResults(formatter.NormalizeLoss(baVal), baVal, Unit.dB);
				    reportResultsWvl.Loss.BAResults = new ValueResults(formatter.NormalizeLoss(abVal), abVal, Unit.dB);
                }
                else
                {
				    reportResultsWvl.Loss.ABResults = new ValueResults(formatter.NormalizeLoss(abVal), abVal, Unit.dB);
				    reportResultsWvl.Loss.BAResults = new ValueResults(formatter.NormalizeLoss(baVal), baVal, Unit.dB);
                }

				reportResultsWvl.Loss.ABResults.ValueText = formatter.FormatLoss(reportResultsWvl.Loss.ABResults.Value, false, false);
				reportResultsWvl.Loss.BAResults.ValueText = formatter.FormatLoss(reportResultsWvl.Loss.BAResults.Value, false, false);

			}
			else
			{
				double linkLoss =  (lossResult != null) ? lossResult.Loss : double.NaN;
				reportResultsWvl.LinkLoss = new ValueResults(formatter.NormalizeLoss(linkLoss), linkLoss, Unit.dB);
				reportResultsWvl.LinkLoss.ValueText = formatter.FormatLoss(reportResultsWvl.LinkLoss.Value, false, false);
			}

			// Both ORL directions are always created, with NaN values and Normal accuracy when a
			// direction has no result.
			if(isLinkOrl)
			{
				reportResultsWvl.Orl = new ValueBidirResults();

				double orl = (resAB != null) ? resAB.Orl : Double.NaN;
				ValueAccuracy accuracy = (resAB != null) ? resAB.OrlAccuracy : ValueAccuracy.Normal;
				Orl newOrl = new Orl(formatter.NormalizeOrl(orl), accuracy);
				reportResultsWvl.Orl.ABResults = new ValueResults(newOrl.Value, accuracy, orl, Unit.dB);
				reportResultsWvl.Orl.ABResults.ValueText = newOrl.ToString("G", OltsFormatter.CurrentFormatter.Orl);

				orl = (resBA != null) ? resBA.Orl : Double.NaN;
				accuracy = (resBA != null) ? resBA.OrlAccuracy : ValueAccuracy.Normal;
				newOrl = new Orl(formatter.NormalizeOrl(orl), accuracy);
				reportResultsWvl.Orl.BAResults = new ValueResults(newOrl.Value, accuracy, orl, Unit.dB);
				reportResultsWvl.Orl.BAResults.ValueText = newOrl.ToString("G", OltsFormatter.CurrentFormatter.Orl);
			}
			return reportResultsWvl;
		}

		/// <summary>
		/// Builds one report entry per result of a manual ORL measure, with the ORL and its
		/// sensitivity.
		/// </summary>
		private void CreateReportOrlManualResultsWavelength(ReportFiberResults fiberResults, OrlManualMeasurement orlMesure)
		{
			OltsFormatter testing = OltsFormatter.CurrentFormatter;

			double orlVal = Double.NaN;
			double sensitivity = Double.NaN;
			string valTxt;

			foreach (Results res in orlMesure.Results)
			{
				Wavelength wvl = new Wavelength(res.Wavelength);
				ReportResultsWavelength reportResultsWvl = new ReportResultsWavelength(fiberResults, wvl);

				valTxt = testing.FormatOrl(res.Orl, false);
				orlVal = res.Orl;
				// Finite values are parsed back from their display text, so Value has the
				// displayed rounding. NaN and infinite values skip this round trip and keep the
				// raw number.
				if (!(Double.IsNaN(orlVal) || Double.IsInfinity(orlVal))) orlVal = Double.Parse(valTxt);

				reportResultsWvl.ManualOrl = new ValueResults(orlVal, res.OrlAccuracy, res.Orl, Unit.dB);
				reportResultsWvl.ManualOrl.ValueText = valTxt;

				valTxt = testing.FormatPower(res.OrlSensitivity, false);
				sensitivity = res.OrlSensitivity;
				// The sensitivity is formatted as a power and parsed back the same way, and it
				// carries an Unknown verdict.
				if (!(Double.IsNaN(sensitivity) || Double.IsInfinity(sensitivity))) sensitivity = Double.Parse(valTxt);

				reportResultsWvl.ManualOrlSensitivity = new ValueResults(sensitivity, res.OrlSensitivity, Unit.dBm);
				reportResultsWvl.ManualOrlSensitivity.ValueText = valTxt;
				reportResultsWvl.ManualOrlSensitivity.PassFail = PassFail.Unknown;

				fiberResults.Wavelengths.Add(reportResultsWvl);
			}
		}

		/// <summary>
		/// Builds report entries for a manual power meter measure. The first entry after sorting
		/// decides whether the whole measure is reported as absolute power or as loss with
		/// reference power. A measure without entries leaves both out flags false.
		/// </summary>
		private void CreateReportManualResultsWavelength(ReportFiberResults fiberResults, ManualMeasurement pmMeasure, out bool powerResultPresent, out bool lossResultPresent)
		{
			powerResultPresent = false;
			lossResultPresent = false;
			
			if (pmMeasure.Measures != null && pmMeasure.Measures.Count > 0)
			{
				// Sorting reorders the measurement's own list, the same way the display path does.
				pmMeasure.Measures.Sort();

				// Besides taking the current PM formatter, the following statements set the
				// infinity symbols of the cultures behind this.formatter's Loss and Power to Low
				// and High. Those cultures are modified directly, so the symbols remain for any
				// later formatting through them.
				PMFormatter pmFormatter = PMFormatter.CurrentFormatter;
				((CultureInfo)formatter.Loss).NumberFormat.NegativeInfinitySymbol	= "Low";
				((CultureInfo)formatter.Loss).NumberFormat.PositiveInfinitySymbol	= "High";
				((CultureInfo)formatter.Power).NumberFormat.NegativeInfinitySymbol	= "Low";
				((CultureInfo)formatter.Power).NumberFormat.PositiveInfinitySymbol = "High";

				string tempValue;
				// Only the first entry's mode is checked; every entry is then treated the same
				// way.
				if (pmMeasure.Measures[0].MeasurementMode == PMMeasurementMode.AbsolutePower)
				{
					// PowerUnit is set to dBm on the current PM formatter before formatting, so
					// the reported powers are in dBm.
					pmFormatter.PowerUnit = Unit.dBm;

					double dBmPower = double.NaN;
					foreach (PMMeasureData data in pmMeasure.Measures)
					{
						Wavelength wvl = new Wavelength(data.Wavelength);
						ReportResultsWavelength reportResultsWvl = new ReportResultsWavelength(fiberResults, wvl);

						dBmPower = data.Power.Value;
						tempValue = pmFormatter.FormatPower(data.Power, pmMeasure.DetectorType, false);
						// Finite powers are parsed back from their text; ParsePowerValue gives NaN
						// for text it cannot read.
						if (!(double.IsNaN(dBmPower) || double.IsInfinity(dBmPower))) dBmPower = ParsePowerValue(tempValue);

						reportResultsWvl.ManualPower = new ValueResults(dBmPower, data.Power.Value, Unit.dB);
						reportResultsWvl.ManualPower.ValueText = tempValue;
						
						fiberResults.Wavelengths.Add(reportResultsWvl);
						powerResultPresent = true;
					}
				}
				else
				{
					double dBLoss = double.NaN;
					double dBmPower = double.NaN;

					foreach (PMMeasureData data in pmMeasure.Measures)
					{
						Wavelength wvl = new Wavelength(data.Wavelength);
						ReportResultsWavelength reportResultsWvl = new ReportResultsWavelength(fiberResults, wvl);

						tempValue = pmFormatter.FormatLoss(data.Power, data.ReferencePower, pmMeasure.DetectorType, false);
						dBLoss = data.Power.Value;
						// Finite losses are parsed back from the text computed from power and
						// reference power. NaN and infinite raw powers keep the raw value.
						if (!(double.IsNaN(dBLoss) || double.IsInfinity(dBLoss))) dBLoss = double.Parse(tempValue);

						reportResultsWvl.ManualLoss = new ValueResults(dBLoss, data.Power.Value, Unit.dB);
						reportResultsWvl.ManualLoss.ValueText = tempValue;

						tempValue = pmFormatter.FormatPower(data.ReferencePower, pmMeasure.DetectorType, false);
						dBmPower = data.ReferencePower.Value;
						// The reference power goes through the same round trip and carries an
						// Unknown verdict.
						if (!(double.IsNaN(dBmPower) || double.IsInfinity(dBmPower))) dBmPower = double.Parse(tempValue);

						reportResultsWvl.ManualReference = new ValueResults(dBmPower, data.ReferencePower.Value, Unit.dB);
						reportResultsWvl.ManualReference.ValueText = tempValue;
						reportResultsWvl.ManualReference.PassFail = PassFail.Unknown;
						
						fiberResults.Wavelengths.Add(reportResultsWvl);
						lossResultPresent = true;
					}
				}
			}
		}

		/// <summary>
		/// Grades one fiber's link loss at one wavelength for one thresholds set and merges the
		/// verdict into the entry and the set. It also updates the cross-set fail arrays used for
		/// margins. For bidirectional fibers it grades each direction, or marks them Unknown when
		/// unidirectional pass/fail is off.
		/// </summary>
		private void SetReportLossThresholdsWavelength(ReportResults reportResults, ReportThresholds reportThresholds, ReportFiberResults fiberResults, int indexWvl, double maxLoss, double minLinkLoss, double maxNegLoss, bool bidir,
			bool activeCert, bool unidirectionalPassFail, ref double[] linkLossFailByWvl, ref double[] minLinkLossFailByWvl)
		{
			// A missing or hidden fiber is skipped entirely, which also keeps fiber 2's null
			// arrays from being indexed on simplex measures.
			if (fiberResults == null || (fiberResults != null && fiberResults.Hidden)) return;

			ReportResultsWavelength reportResWvl = fiberResults.Wavelengths[indexWvl];

			PassFail linkLossPassFail = GetPassFailLoss(reportResWvl.LinkLoss.Value, maxLoss, minLinkLoss, maxNegLoss);
			reportResWvl.LinkLoss.PassFail = reportResWvl.LinkLoss.PassFail.Resolve(linkLossPassFail);
			reportThresholds.PassFail = reportThresholds.PassFail.Resolve( linkLossPassFail );


			// ---------- START OF Negative Loss fail limit algorithm -----------
			double linkLossRef = reportResWvl.LinkLoss.Value;
			double maxLinkLossFail = maxLoss;
			// When the measured loss is at or below the negative limit, that limit becomes the
			// fail value remembered for the margin. Example: a loss of -0.4 with a negative limit
			// of -0.3 and a max of 3.0 records -0.3.
			if (!Double.IsNaN(linkLossRef) && !Double.IsNaN(maxNegLoss) && linkLossRef.CompareTo(maxNegLoss) <= 0)
			{
				maxLinkLossFail = maxNegLoss;
			}

			// Keeps the lowest fail value seen across all thresholds sets for this wavelength, in
			// CompareTo order, where NaN sorts below every number.
			if( Double.IsNaN(linkLossFailByWvl[indexWvl]) || maxLinkLossFail.CompareTo(linkLossFailByWvl[indexWvl])<0)
			{
				linkLossFailByWvl[indexWvl] = maxLinkLossFail;
			}

			// Keeps the highest min fail across sets. A NaN min from a set without a min limit
			// never replaces a recorded number.
			if( Double.IsNaN(minLinkLossFailByWvl[indexWvl]) || minLinkLoss.CompareTo(minLinkLossFailByWvl[indexWvl])>0)
			{
				minLinkLossFailByWvl[indexWvl] = minLinkLoss;
			}
			// ---------- END OF Negative Loss fail limit algorithm -----------

			if (bidir)
			{
                // Per-direction grading uses the same limits as the link loss.
                if (unidirectionalPassFail)
                {
                    //AB
                    linkLossPassFail = GetPassFailLoss(reportResWvl.Loss.ABResults.Value, maxLoss, minLinkLoss, maxNegLoss);
                    reportResWvl.Loss.ABResults.PassFail = reportResWvl.Loss.ABResults.PassFail.Resolve(linkLossPassFail);

                    //BA
                    linkLossPassFail = GetPassFailLoss(reportResWvl.Loss.BAResults.Value, maxLoss, minLinkLoss, maxNegLoss);
                    reportResWvl.Loss.BAResults.PassFail = reportResWvl.Loss.BAResults.PassFail.Resolve(linkLossPassFail);
                }
                else
                {
                    reportResWvl.Loss.ABResults.PassFail = PassFail.Unknown;
                    reportResWvl.Loss.BAResults.PassFail = PassFail.Unknown;
                }
			}
		}	

		/// <summary>
		/// Grades one fiber's AB and BA ORL at one wavelength against a set's min ORL, using each
		/// direction's sensitivity for the percent. NaN values get Unknown, and only real verdicts
		/// reach the set's verdict.
		/// </summary>
		private void SetReportOrlThresholdsWavelength(ReportResults reportResults, ReportThresholds reportThresholds, 
			ReportFiberResults fiberResults, int indexWvl, double maxOrl, double maxNegOrl, double abSensitivity, double baSensitivity,
			bool activeCert)
		{
			// A missing or hidden fiber is skipped.
			if (fiberResults == null || (fiberResults != null && fiberResults.Hidden)) return;

			ReportResultsWavelength reportResWvl = fiberResults.Wavelengths[indexWvl];
			// Entries get an ORL block only when link ORL was requested for the measure.
			if (reportResWvl.Orl != null)
			{
				double orl = reportResWvl.Orl.ABResults.Value;
				ValueAccuracy accuracy = reportResWvl.Orl.ABResults.Accuracy;
				if (!Double.IsNaN(orl))
				{
					// Shallow grading is used here, so only the verdict of the result is kept.
					PassFailResult pfr = GetOrlPassFailResult(orl, maxOrl, abSensitivity, accuracy, false);
					reportResWvl.Orl.ABResults.PassFail = reportResWvl.Orl.ABResults.PassFail.Resolve(pfr.PassFail);
					reportThresholds.PassFail = reportThresholds.PassFail.Resolve(pfr.PassFail);
				}
				else reportResWvl.Orl.ABResults.PassFail = reportResWvl.Orl.ABResults.PassFail.Resolve(PassFail.Unknown);

				orl = reportResWvl.Orl.BAResults.Value;
				accuracy = reportResWvl.Orl.BAResults.Accuracy;
				if (!Double.IsNaN(orl))
				{
					PassFailResult pfr = GetOrlPassFailResult(orl, maxOrl, baSensitivity, accuracy, false);
					reportResWvl.Orl.BAResults.PassFail = reportResWvl.Orl.BAResults.PassFail.Resolve(pfr.PassFail);
					reportThresholds.PassFail = reportThresholds.PassFail.Resolve(pfr.PassFail);
				}
				else reportResWvl.Orl.BAResults.PassFail = reportResWvl.Orl.BAResults.PassFail.Resolve(PassFail.Unknown);
			}
		}

        /// <summary>
        /// Builds report reference results for one fiber, one entry per wavelength. Each entry
        /// holds the reference power and loss per direction and the TC verification per direction,
        /// graded like the display rows. It returns null without a reference or for a hidden fiber,
        /// and returns a header with no entries when the method is NoReference.
        /// </summary>
        private ReportReferenceResults CreateReportReferenceResults(OltsMeasurement measureAB, OltsMeasurement measureBA, ReportFiberResults fiberResults)
        {
			if (measureAB.Reference == null || fiberResults.Hidden) return null;

			bool isDuplex = fiberResults.MeasureResults.IsDuplex;
			bool isBidir = fiberResults.MeasureResults.IsBidir;
			bool isDuplexBidir = (isDuplex && isBidir);

            OltsTestConfiguration config = measureAB.TestConfiguration;
			ReferenceMethod method = measureAB.GetReferenceMethod();
			ReportReferenceResults reportRef = new ReportReferenceResults();
			reportRef.Key = measureAB.Reference.Key;
			reportRef.RefGrade = measureAB.Reference.RefGrade;
			reportRef.DateTime = measureAB.Reference.DateTime;
			// The method text is asked for in its simplex form when the measure is not duplex.
			reportRef.MethodText = method.GetText(!isDuplex);

			if (method != ReferenceMethod.NoReference)
			{
				// The same reference fail and negative limit as the display reference rows.
				double failMaxLoss = GetReferenceLossFailValue(config, method);
                double refMaxNegativeLoss = measureAB.TestConfiguration.RefMaxNegativeLoss;
																	   
                double negineLossFail = GetNegativeLossFailValue(measureAB);
				// Verification limits follow the same grade and fiber-mode rule as
				// CreateTcVerificationRows.
				double maxLossValue = config.StdGradeVerifMaxLoss;
				if (measureAB.Reference.RefGrade)
				{
					if (config.FiberTypes.IsMultiMode())
					{
						maxLossValue = config.RefGradeMmVerifMaxLoss;
					}
					else
					{
						maxLossValue = config.RefGradeSmVerifMaxLoss;
					}
				}
				
				int wvlIndex = 0;
                Reference refBA = measureBA != null ? measureBA.Reference : null;

				foreach (double wvlUsed in measureAB.WavelengthsUsed)
				{
					// Get values
					double abLoss = double.NaN;
					double baLoss = double.NaN;
					double abPower = double.NaN;
					double baPower = double.NaN;
					GetReferenceValues(measureAB.Reference, refBA, wvlUsed, wvlIndex, isDuplex, isDuplexBidir, out abLoss, out baLoss, out abPower, out baPower);						   

					Wavelength wvl = new Wavelength(wvlUsed);
					ReportResultsWavelength reportResultsWvl = new ReportResultsWavelength(fiberResults, wvl);

					reportResultsWvl.Reference = new ValueBidirResults();
					// The reference power is reported in dBm and not normalized.
					reportResultsWvl.Reference.ABResults = new ValueResults(abPower, abPower, Unit.dBm);
					reportResultsWvl.Reference.ABResults.ValueText = formatter.FormatPower(reportResultsWvl.Reference.ABResults.Value, false);

					//The actual loss value computed for AB
					reportResultsWvl.Loss = new ValueBidirResults();
					reportResultsWvl.Loss.ABResults = new ValueResults(formatter.NormalizeLoss(abLoss), abLoss, Unit.dB);
					reportResultsWvl.Loss.ABResults.ValueText = formatter.FormatLoss(reportResultsWvl.Loss.ABResults.Value, false);

					if(!Double.IsNaN(abLoss))
					{
						// Graded only when the reference unit is dB or a power exists, so a dBm
						// report with no power leaves the verdict at its default.
						if(referenceUnit == Unit.dB || !Double.IsNaN(abPower))
							reportResultsWvl.Reference.ABResults.PassFail = GetPassFail(reportResultsWvl.Loss.ABResults.Value, failMaxLoss, refMaxNegativeLoss);

						// The loss entry mirrors the reference entry's verdict instead of being
						// graded on its own.
						reportResultsWvl.Loss.ABResults.PassFail = reportResultsWvl.Reference.ABResults.PassFail;
					}

					// BA reference data is reported for any bidirectional measure, duplex or
					// simplex.
					if (isBidir)
					{
						reportResultsWvl.Reference.BAResults = new ValueResults(baPower, baPower, Unit.dBm);
						reportResultsWvl.Reference.BAResults.ValueText = formatter.FormatPower(reportResultsWvl.Reference.BAResults.Value, false);

						//The actual loss value computed for BA
						reportResultsWvl.Loss.BAResults = new ValueResults(formatter.NormalizeLoss(baLoss), baLoss, Unit.dB);
						reportResultsWvl.Loss.BAResults.ValueText = formatter.FormatLoss(reportResultsWvl.Loss.BAResults.Value, false);

						if (!Double.IsNaN(baLoss))
						{
							if(referenceUnit == Unit.dB || !Double.IsNaN(baPower))
								reportResultsWvl.Reference.BAResults.PassFail = GetPassFail(reportResultsWvl.Loss.BAResults.Value, failMaxLoss, refMaxNegativeLoss);

							reportResultsWvl.Loss.BAResults.PassFail = reportResultsWvl.Reference.BAResults.PassFail;
						}
					}

					//For now, there is not power returned, normally, for TC verif (which are in db)
					double tcVerifAB = double.NaN;
					double tcVerifBA = double.NaN;
					GetTcVerificationValues(measureAB.Reference, refBA, wvlUsed, wvlIndex, isDuplex, isDuplexBidir, out tcVerifAB, out tcVerifBA);						   

					reportResultsWvl.TcVerif = new ValueBidirResults();
					// TC verification is normalized and graded against the verification max, with
					// the grade's max negative loss as the negative limit.
					reportResultsWvl.TcVerif.ABResults = new ValueResults(formatter.NormalizeLoss(tcVerifAB), tcVerifAB, Unit.dB);
					reportResultsWvl.TcVerif.ABResults.ValueText = formatter.FormatLoss(reportResultsWvl.TcVerif.ABResults.Value, false);

					if(!Double.IsNaN(reportResultsWvl.TcVerif.ABResults.Value))
					{
						reportResultsWvl.TcVerif.ABResults.PassFail = GetPassFail(reportResultsWvl.TcVerif.ABResults.Value, maxLossValue, negineLossFail);
					}

					// The BA verification is reported only for duplex bidirectional measures.
					if (isDuplexBidir)
					{
						reportResultsWvl.TcVerif.BAResults = new ValueResults(formatter.NormalizeLoss(tcVerifBA), tcVerifBA, Unit.dB);
						reportResultsWvl.TcVerif.BAResults.ValueText = formatter.FormatLoss(reportResultsWvl.TcVerif.BAResults.Value, false);

						if(!Double.IsNaN(reportResultsWvl.TcVerif.BAResults.Value))
						{
							reportResultsWvl.TcVerif.BAResults.PassFail = GetPassFail(reportResultsWvl.TcVerif.BAResults.Value, maxLossValue, negineLossFail);
						}
					}

					reportRef.Wavelengths.Add(reportResultsWvl);

					wvlIndex++;
				}
			}

			return reportRef;
        }

		/// <summary>
		/// Returns the manual min power, max power and max loss limits for a wavelength. Each is
		/// NaN when missing or not applicable. The power limits are converted to dBm through the
		/// formatter and parsed back; the loss limit is taken as stored.
		/// </summary>
		private void GetManualPowerAndLossFailValues(ManualMeasurement pmMeasure, double wavelength, out double powerMinFail, out double powerMaxFail, out double lossMaxFail)
		{
			PMFormatter pmFormatter = PMFormatter.CurrentFormatter;

			// PowerUnit is set before the power limits are formatted, so they come out in dBm.
			pmFormatter.PowerUnit = Unit.dBm;

			BasicPMThreshold threshold = pmMeasure.Thresholds.Elements.FindByWavelength(wavelength);
			powerMinFail = double.NaN;
			powerMaxFail = double.NaN;
			lossMaxFail = double.NaN;

			if (threshold != null)
			{
				if (threshold.MinimumPower != null && threshold.MinimumPower.Applicable)
					powerMinFail = ParsePowerValue(pmFormatter.FormatThresholdPower(threshold.MinimumPower.Fail));

				if (threshold.MaximumPower != null && threshold.MaximumPower.Applicable)
					powerMaxFail = ParsePowerValue(pmFormatter.FormatThresholdPower(threshold.MaximumPower.Fail));

				if (threshold.MaximumLoss != null && threshold.MaximumLoss.Applicable)
					lossMaxFail = threshold.MaximumLoss.Fail;
			}
		}

		/// <summary>
		/// Returns the Fail value of the first LinkOrl threshold for the wavelength, or NaN when
		/// none exists. Fiber type is not part of this lookup, unlike the display path, which
		/// filters on SingleMode.
		/// </summary>
		private void GetOrlLossFailValues(OrlManualMeasurement orlMeasure, double wavelength, out double lossMinFail)
		{
			lossMinFail = double.NaN;

			ThresholdValue[] thresholdValues = orlMeasure.OrlTestConfiguration.ManualThresholds.Values.SelectByKindAndWavelength(ValueKind.LinkOrl, (Wavelength)wavelength);
			
			if(thresholdValues != null && thresholdValues.Count() > 0)
			{
				lossMinFail = thresholdValues.FirstOrDefault().Fail;
			}			
		}

        #endregion Report Private Methods


        #region Core Private Methods

		/// <summary>
		/// Prepares the formatters for one validation call. The current OLTS formatter is
		/// configured with the validator's distance unit and automatic distance formatting, and a
		/// new PM formatter gets the same settings.
		/// </summary>
		private void SetupFormatter()
		{
			formatter = OltsFormatter.CurrentFormatter;
			formatter.DistanceUnit = distanceUnit;
			formatter.AutoFormatDistance = true;
			
			pmFormatter = new PMFormatter();
			pmFormatter.DistanceUnit = distanceUnit;
			pmFormatter.AutoFormatDistance = true;
		}

		/// <summary>
		/// Releases the per-call state, so a later call cannot see the previous measure's
		/// thresholds sets.
		/// </summary>
		private void Cleanup()
		{
			this.formatter = null;
			this.thresholdsColl = null;
		}

        /// <summary>
        /// Reads the reference loss and power for one wavelength from the reference types that the
        /// code handles. Outputs stay NaN for any other type, a missing reference, or a missing
        /// result at that wavelength. Duplex references give AB from referenceAB and, when
        /// bidirectional, BA from referenceBA; simplex references carry both directions themselves.
        /// </summary>
        private void GetReferenceValues(Reference referenceAB, Reference referenceBA, double wvlUsed, int wvlIndex,
            bool isDuplex, bool isDuplexBidir, out double abLoss, out double baLoss, out double abPower, out double baPower)
        {
			abLoss = double.NaN;
			baLoss = double.NaN;
			abPower = double.NaN;
			baPower = double.NaN;

            if (referenceAB == null) return;

			// In duplex mode, the single-cord, two-cord and three-cord unidirectional references
			// each read their own loss field.
			if (isDuplex)
			{
				UnidirSideBySideOneCord unidirOne = referenceAB as UnidirSideBySideOneCord;
				if (unidirOne != null)
				{
                    UnidirSideBySideOneCordResults res = unidirOne.Results.FindByWavelength(wvlUsed);
                    if (res != null)
                    {
                        abLoss = res.Tc1LossTc1OnEui;
                        abPower = res.ReferencePower;
                    }

					if (isDuplexBidir)
					{
						// For duplex bidirectional measures, referenceBA must be the same
						// reference type as referenceAB. The cast throws if it is not, and the
						// Results access throws if it is null.
						unidirOne = (UnidirSideBySideOneCord)referenceBA;
                        res = unidirOne.Results.FindByWavelength(wvlUsed);
                        if (res != null)
                        {
                            baLoss = res.Tc1LossTc1OnEui;
                            baPower = res.ReferencePower;
                        }
					}

				}
				else
				{
					UnidirSideBySideTwoCords unidirTwo = referenceAB as UnidirSideBySideTwoCords;
					if (unidirTwo != null)
					{
                        UnidirSideBySideTwoCordsResults res = unidirTwo.Results.FindByWavelength(wvlUsed);
                        if (res != null)
                        {
						    abLoss = res.Tc1Tc2Loss;
						    abPower = res.ReferencePower;
                        }

						if (isDuplexBidir)
						{
							unidirTwo = (UnidirSideBySideTwoCords)referenceBA;
                            res = unidirTwo.Results.FindByWavelength(wvlUsed);
                            if (res != null)
                            {
                                baLoss = res.Tc1Tc2Loss;
                                baPower = res.ReferencePower;
                            }
						}
					}
					else
					{
						UnidirSideBySideThreeCords unidirThree = referenceAB as UnidirSideBySideThreeCords;
                        if (unidirThree != null)
                        {
                            UnidirSideBySideThreeCordsResults res = unidirThree.Results.FindByWavelength(wvlUsed);
                            if (res != null)
                            {
						        abLoss = res.Tc1Tc3Tc2Loss;
						        abPower = res.ReferencePower;
                            }

							if (isDuplexBidir)
							{
								unidirThree = (UnidirSideBySideThreeCords)referenceBA;
                                res = unidirThree.Results.FindByWavelength(wvlUsed);
                                if (res != null)
                                {
                                    baLoss = res.Tc1Tc3Tc2Loss;
                                    baPower = res.ReferencePower;
                                }
							}
						}
					}
				}
			}
            else
            {
                // In simplex mode, the side-by-side shapes give the global AB and BA losses and
                // powers from one result. Each shape is checked as two parallel types that share
                // the same results class.
                SimplexSideBySideOneCord ssOne = referenceAB as SimplexSideBySideOneCord;
                if (ssOne != null)
                {
                    SimplexSideBySideOneCordResults res = ssOne.Results.FindByWavelength(wvlUsed);
                    if (res != null)
                    {
                        abLoss = res.ReferenceGlobalLossAB;
                        baLoss = res.ReferenceGlobalLossBA;
                        abPower = res.ReferencePowerAB;
                        baPower = res.ReferencePowerBA;
                    }
                }
                else
                {
                    SimplexSideBySideTwoCords ssTwo = referenceAB as SimplexSideBySideTwoCords;
                    if (ssTwo != null)
                    {
                        SimplexSideBySideTwoCordsResults res = ssTwo.Results.FindByWavelength(wvlUsed);
                        if (res != null)
                        {
                            abLoss = res.ReferenceGlobalLossAB;
                            baLoss = res.ReferenceGlobalLossBA;
                            abPower = res.ReferencePowerAB;
                            baPower = res.ReferencePowerBA;
                        }
                    }
                    else
                    {
                        Pritalia930SimplexSideBySideTwoCords pritalia930SsTwo = referenceAB as Pritalia930SimplexSideBySideTwoCords;
                        if (pritalia930SsTwo != null)
                        {
                            SimplexSideBySideTwoCordsResults res = pritalia930SsTwo.Results.FindByWavelength(wvlUsed);
                            if (res != null)
                            {
                                abLoss = res.ReferenceGlobalLossAB;
                                baLoss = res.ReferenceGlobalLossBA;
                                abPower = res.ReferencePowerAB;
                                baPower = res.ReferencePowerBA;
                            }
                        }
                        else
                        {
                            SimplexSideBySideThreeCords ssThree = referenceAB as SimplexSideBySideThreeCords;
                            if (ssThree != null)
                            {
                                SimplexSideBySideThreeCordsResults res = ssThree.Results.FindByWavelength(wvlUsed);
                                if (res != null)
                                {
                                    abLoss = res.ReferenceGlobalLossAB;
                                    baLoss = res.ReferenceGlobalLossBA;
                                    abPower = res.ReferencePowerAB;
                                    baPower = res.ReferencePowerBA;
                                }
                            }
                            else
                            {
                                Pritalia930SimplexSideBySideThreeCords pritalia930SsThree = referenceAB as Pritalia930SimplexSideBySideThreeCords;
                                if (pritalia930SsThree != null)
                                {
                                    SimplexSideBySideThreeCordsResults res = pritalia930SsThree.Results.FindByWavelength(wvlUsed);
                                    if (res != null)
                                    {
                                        abLoss = res.ReferenceGlobalLossAB;
                                        baLoss = res.ReferenceGlobalLossBA;
                                        abPower = res.ReferencePowerAB;
                                        baPower = res.ReferencePowerBA;
                                    }
                                }
                                else
                                {
                                    // Loopback references keep separate A and B results, and each
                                    // side is read only when present.
                                    SimplexLoopback ssLoopback = referenceAB as SimplexLoopback;
                                    if (ssLoopback != null)
                                    {
                                        SimplexLoopbackResults res = ssLoopback.Results.FindByWavelength(wvlUsed);
										if (res != null)
										{
											if (res.LoopbackResultsA != null)
											{
												abLoss = res.LoopbackResultsA.LoopbackTc1LossTc1OnEui;
                                                abPower = res.LoopbackResultsA.InitialPowerReference;
											}
											
											if (res.LoopbackResultsB != null)
											{
												baLoss = res.LoopbackResultsB.LoopbackTc1LossTc1OnEui;
                                                baPower = res.LoopbackResultsB.InitialPowerReference;
											}
										}
                                    }
                                    else
                                    {
                                        Pritalia930SimplexLoopback pritalia930SsLoopback = referenceAB as Pritalia930SimplexLoopback;
                                        if (pritalia930SsLoopback != null)
                                        {
                                            SimplexLoopbackResults res = pritalia930SsLoopback.Results.FindByWavelength(wvlUsed);
											if (res != null)
											{
												if (res.LoopbackResultsA != null)
												{
													abLoss = res.LoopbackResultsA.LoopbackTc1LossTc1OnEui;
                                                    abPower = res.LoopbackResultsA.InitialPowerReference;
												}

												if (res.LoopbackResultsB != null)
												{
													baLoss = res.LoopbackResultsB.LoopbackTc1LossTc1OnEui;
                                                    baPower = res.LoopbackResultsB.InitialPowerReference;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Reads the test-cord verification loss for one wavelength from the same reference types
		/// as GetReferenceValues. Duplex references that are not bidirectional copy the AB value
		/// into BA. Simplex side-by-side shapes copy AB into BA, and loopback references read A and
		/// B separately.
		/// </summary>
		private void GetTcVerificationValues(Reference referenceAB, Reference referenceBA,  double wvlUsed, int wvlIndex,		
			bool isDuplex, bool isDuplexBidir, out double abVerif, out double baVerif)
		{
			abVerif = double.NaN;
			baVerif = double.NaN;

			if (referenceAB == null) return;

			if (isDuplex)
			{
				UnidirSideBySideOneCord unidirOne = referenceAB as UnidirSideBySideOneCord;
				if (unidirOne != null)
				{
                    UnidirSideBySideOneCordResults res = unidirOne.Results.FindByWavelength(wvlUsed);
					if (res != null)
					{
						abVerif = res.Tc1Tc2ConnectionLossTc1Tc2;
					}
					if (isDuplexBidir)
					{
						unidirOne = (UnidirSideBySideOneCord)referenceBA;
                        res = unidirOne.Results.FindByWavelength(wvlUsed);
                        if (res != null)
                        {
							baVerif = res.Tc1Tc2ConnectionLossTc1Tc2;
						}
					}
					else
					{
						baVerif = abVerif;
					}
				}
				else
				{
					UnidirSideBySideTwoCords unidirTwo = referenceAB as UnidirSideBySideTwoCords;
					if (unidirTwo != null)
					{
                        UnidirSideBySideTwoCordsResults res = unidirTwo.Results.FindByWavelength(wvlUsed);
						// For two-cord unidirectional references, a skipped Tc1 loss step leaves
						// that direction's verification NaN.
						if (res != null && !unidirTwo.Tc1Loss.IsSkipped)
						{
							abVerif = res.Tc1Tc2ConnectionLossTc1Tc2;

						}
						if (isDuplexBidir)
						{
							unidirTwo = (UnidirSideBySideTwoCords)referenceBA;
                            res = unidirTwo.Results.FindByWavelength(wvlUsed);
                           	if (res != null && !unidirTwo.Tc1Loss.IsSkipped)
                            {
								baVerif = res.Tc1Tc2ConnectionLossTc1Tc2;
							}
						}
						else
						{
							baVerif = abVerif;
						}
					}
					else
					{
						UnidirSideBySideThreeCords unidirThree = referenceAB as UnidirSideBySideThreeCords;
                        if (unidirThree != null)
                        {
                            UnidirSideBySideThreeCordsResults res = unidirThree.Results.FindByWavelength(wvlUsed);
                            if (res != null)
                            {
								abVerif = res.Tc1Tc2ConnectionLossTc1Tc2;
                            }

							if (isDuplexBidir)
							{
								unidirThree = (UnidirSideBySideThreeCords)referenceBA;
                                res = unidirThree.Results.FindByWavelength(wvlUsed);
                                if (res != null)
                                {
									baVerif = res.Tc1Tc2ConnectionLossTc1Tc2;
                                }
							}
							else
							{
								baVerif = abVerif;
							}
						}
					}
				}
			}
			else
			{
				// The simplex checks are ordered so that loopback types come before the three-cord
				// types, which are handled in the last branch.
				SimplexSideBySideOneCord ssOne = referenceAB as SimplexSideBySideOneCord;
                if (ssOne != null)
                {
					SimplexSideBySideOneCordResults res = ssOne.Results.FindByWavelength(wvlUsed);
                    if (res != null)
					{
						abVerif = res.LoopbackTc1Tc2ConnectionLossTc1Tc2;
						baVerif = abVerif;
					}
				}
				else
				{
					SimplexSideBySideTwoCords ssTwo = referenceAB as SimplexSideBySideTwoCords;
					if (ssTwo != null)
					{
                        SimplexSideBySideTwoCordsResults res = ssTwo.Results.FindByWavelength(wvlUsed);
                        if (res != null)
                        {
							abVerif = res.LoopbackTc1Tc2ConnectionLossTc1Tc2;
							baVerif = abVerif;
                        }
					}
                    else
                    {
                        Pritalia930SimplexSideBySideTwoCords pritalia930SsTwo = referenceAB as Pritalia930SimplexSideBySideTwoCords;
                        if (pritalia930SsTwo != null)
                        {
                            SimplexSideBySideTwoCordsResults res = pritalia930SsTwo.Results.FindByWavelength(wvlUsed);
							if (res != null)
							{
								abVerif = res.LoopbackTc1Tc2ConnectionLossTc1Tc2;
								baVerif = abVerif;
                            }
                        }
                    else
					{
							SimplexLoopback ssLoopback = referenceAB as SimplexLoopback;
							if (ssLoopback != null)
							{
								SimplexLoopbackResults res = ssLoopback.Results.FindByWavelength(wvlUsed);
								if (res != null)
								{
									if (res.LoopbackResultsA != null)
									{
										abVerif = res.LoopbackResultsA.LoopbackTc1Tc2ConnectionLossTc1Tc2;
									}
									
									if (res.LoopbackResultsB != null)
									{
										baVerif = res.LoopbackResultsB.LoopbackTc1Tc2ConnectionLossTc1Tc2;
									}
								}
							}
							else
							{
								Pritalia930SimplexLoopback pritalia930sLoopback = referenceAB as Pritalia930SimplexLoopback;
								if (pritalia930sLoopback != null)
								{
									SimplexLoopbackResults res = pritalia930sLoopback.Results.FindByWavelength(wvlUsed);
									if (res != null)
									{
										if (res.LoopbackResultsA != null)
										{
											abVerif = res.LoopbackResultsA.LoopbackTc1Tc2ConnectionLossTc1Tc2;
										}

										if (res.LoopbackResultsB != null)
										{
											baVerif = res.LoopbackResultsB.LoopbackTc1Tc2ConnectionLossTc1Tc2;
										}
									}
								}
								else
								{
									// Three-cord simplex references have two verification values:
									// two cords and three cords.
									double abThreeCords = double.NaN;
									double baThreeCords = double.NaN;
									double abThreeCordsThreeCord = double.NaN;
									double baThreeCordsThreeCord = double.NaN;

									SimplexSideBySideThreeCords ssThreeCords = referenceAB as SimplexSideBySideThreeCords;
									if (ssThreeCords != null)
									{
										SimplexSideBySideThreeCordsResults res = ssThreeCords.Results.FindByWavelength(wvlUsed);
										if (res != null)
										{
											abThreeCords = res.LoopbackTc1Tc2ConnectionLossTc1Tc2;
											baThreeCords = abThreeCords;
											abThreeCordsThreeCord = res.LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2;
											baThreeCordsThreeCord = abThreeCordsThreeCord;
										}
									}
									else
									{
										Pritalia930SimplexSideBySideThreeCords pritalia930SsThreeCords = referenceAB as Pritalia930SimplexSideBySideThreeCords;
										if (pritalia930SsThreeCords != null)
										{
											SimplexSideBySideThreeCordsResults res = pritalia930SsThreeCords.Results.FindByWavelength(wvlUsed);
											if (res != null)
											{
												abThreeCords = res.LoopbackTc1Tc2ConnectionLossTc1Tc2;
												baThreeCords = abThreeCords;
												abThreeCordsThreeCord = res.LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2;
												baThreeCordsThreeCord = abThreeCordsThreeCord;
											}
										}
									}

									// The verification is the higher of the two values, ignoring
									// NaN. Example: 0.2 and 0.35 give 0.35, and NaN with 0.2 gives
									// 0.2.
									abVerif = Ralsanex.Oltsx.Thresholds.OltsValidator.GetHighestValueOrNaN(abThreeCords, abThreeCordsThreeCord);
									baVerif = Ralsanex.Oltsx.Thresholds.OltsValidator.GetHighestValueOrNaN(baThreeCords, baThreeCordsThreeCord);
								}
							}

                        }
					}
				}
			}
		}

		#endregion  Core Private Methods

		#region Static Methods


		#region PassFail Methods

		/// <summary>
		/// Computes the passfail of a value against two fails values
		/// </summary>
		/// <param name="value">the value</param>
		/// <param name="positiveFail">the positive fail value</param>
		/// <param name="negativeFail">the negative fail value</param>
		/// <returns>the passfail</returns>
		public static PassFail GetPassFail(double value, double positiveFail, double negativeFail)
		{
			// Shallow form: only the verdict is computed, with no percent.
			return GetPassFailResult(value, positiveFail, negativeFail, false).PassFail;
		}

		/// <summary>
		/// Computes the passfail of a value against a positive fail values
		/// </summary>
		/// <param name="value">the value</param>
		/// <param name="positiveFail">the positive fail value</param>
		/// <param name="negativeFail">the negative fail value</param>
		/// <param name="deep">indicates if a deep validation is performed</param>
		/// <returns>the passfail</returns>
		public static PassFailResult GetPassFailResult(double value, double positiveFail, double negativeFail, bool deep)
		{
			// The result is seeded with the positive fail. When the value or the positive fail is
			// NaN, it is returned unchanged, with the defaults of a new PassFailResult.
			PassFailResult result = new PassFailResult( positiveFail);

			if (!Double.IsNaN(value) && !Double.IsNaN(positiveFail))
			{
				//If positive value, we compare to the positive fail
				if (value >= 0)
				{
					// Non-negative values are compared only to the positive fail, and a value
					// equal to the fail passes.
					if (value > positiveFail)
					{
						result.PassFail = PassFail.Fail;
						result.Percent = 100;
					}
					else
					{
						result.PassFail = PassFail.Pass;
						if (deep)
						{
							// Example: a value of 1.5 against a fail of 3.0 gives 100 ×
							// GetMargin(0, 1.5) / GetMargin(0, 3.0) = 100 × -1.5 / -3.0 = 50. A
							// value of 0 gives 0, and the integer cast truncates.
							result.Percent = (int)(100 * GetMargin(0, value, 2) / GetMargin(0, positiveFail, 2));
						}
					}
				}
				else
				{
					//If negative value, we compare to the negative fail (if defined)
					if (!Double.IsNaN(negativeFail))
					{
						// Negative values are compared only to the negative fail. A failing result
						// shows the negative fail as its limit.
						if (value < negativeFail)
						{
							result.PassFail = PassFail.Fail;
							result.Percent = -100;
							result.LimitValue = negativeFail;
						}
						else
						{
							result.PassFail = PassFail.Pass;
							if (deep)
							{
								// Example: a value of -0.2 with a negative fail of -0.5 gives 100
								// × -0.2 / -0.5 = 40, negated to -40, so passing negative values
								// get negative percents.
								result.Percent = (int)(100 * GetMargin(value, 0, 2) / GetMargin(negativeFail, 0, 2)) *-1;
							}
						}
					}
					//Otherwise, we don't care and we bypass
					else
					{
						// Without a negative fail, any negative value passes, with no percent
						// computed.
						result.PassFail = PassFail.Pass;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Computes the passfail of a value against a positive  maxLoss value and a minLoss values
		/// </summary>
		/// <param name="value">the value</param>
		/// <param name="positiveFail">the positive fail value</param>
		/// <param name="minFail">the min fail value</param>
		/// <param name="negativeFail">the negative fail value</param>
		/// <returns></returns>
		public static PassFail GetPassFailLoss(double value, double positiveFail, double minFail, double negativeFail)
		{
			// Shallow form: only the verdict is computed, with no percent.
			return GetPassFailLossResult(value, positiveFail, minFail, negativeFail, false).PassFail;
		}
		

		/// <summary>
		/// Computes the passfail of a value against a positive  maxLoss value and a minLoss values
		/// </summary>
		/// <param name="value">the value</param>
		/// <param name="maxLoss">the max loss value</param>
		/// <param name="minLoss">the min loss value</param>
		/// <param name="negativeFail">the negative fail value</param>
		/// <param name="deep">indicates if a deep validation is performed</param>
		/// <returns></returns>
		public static PassFailResult GetPassFailLossResult(double value, double maxLoss, double minLoss, double negativeFail, bool deep)
		{
			// Handles three cases: min only, max only with the negative-fail rule, or both. When
			// the value is NaN or no limit exists, the result keeps its defaults.
			PassFailResult result = new PassFailResult(maxLoss);
			bool hasMinValue = !Double.IsNaN(minLoss);
			bool hasMaxValue = !Double.IsNaN(maxLoss);

			if (!Double.IsNaN(value) && (hasMinValue || hasMaxValue))
			{
				// Example for min only: a min of 1 and a loss of 3 pass, with Percent = 100 ×
				// GetPowerMargin(1, 3) / GetPowerMargin(1, 50) = 100 × -2 / -49 = 4.
				if( hasMinValue && !hasMaxValue)
				{
					if(value >= minLoss)
					{
						result.PassFail = PassFail.Pass;
						if (deep)
						{
							result.Percent = (int)(100 * GetPowerMargin(minLoss, value, decimalDigits: 2) / GetPowerMargin(minLoss, 50, decimalDigits: 2));
						}
					}
					else if(value < minLoss)
					{
						result.PassFail = PassFail.Fail;
						if (deep)
						{
							result.Percent = -100;
						}
					}
				}
				else if(!hasMinValue && hasMaxValue)
				{
					//If positive value, we compare to the positive fail
					if (value >= 0)
					{
						// Max only behaves exactly like GetPassFailResult, including the
						// negative-fail limit replacement.
						if (value > maxLoss)
						{
							result.PassFail = PassFail.Fail;
							result.Percent = 100;
						}
						else
						{
							result.PassFail = PassFail.Pass;
							if (deep)
							{
								result.Percent = (int)(100 * GetMargin(0, value, decimalDigits: 2) / GetMargin(0, maxLoss, decimalDigits: 2));
							}
						}
					}
					else
					{
						//If negative value, we compare to the negative fail (if defined)
						if (!Double.IsNaN(negativeFail))
						{
							if (value < negativeFail)
							{
								result.PassFail = PassFail.Fail;
								result.Percent = -100;
								result.LimitValue = negativeFail;
							}
							else
							{
								result.PassFail = PassFail.Pass;
								if (deep)
								{
									result.Percent = (int)(100 * GetMargin(value, 0, decimalDigits: 2) / GetMargin(negativeFail, 0, decimalDigits: 2)) *-1;
								}
							}
						}
						//Otherwise, we don't care and we bypass
						else
						{
							result.PassFail = PassFail.Pass;
						}
					}
				}
				else if(hasMinValue && hasMaxValue )
				{
					// With both limits, the min is checked first, and the negative-fail rule does
					// not apply.
					if(value < minLoss)
					{
						result.PassFail = PassFail.Fail;
						if (deep)
						{
							result.Percent = (int)(100 * GetPowerMargin(minLoss, value, decimalDigits: 2) / GetPowerMargin(minLoss, 50, decimalDigits: 2));
						
							// A value just under the min whose percent truncates to 0 is reported
							// as -1, so the percent of a min failure is never 0.
							if(result.Percent==0)
								result.Percent=-1;
						}
					}
					else if(value > maxLoss)
					{
						result.PassFail = PassFail.Fail;
						result.Percent = 100;
					}
					else
					{
						result.PassFail = PassFail.Pass;
						if (deep)
						{
							// Example: min 1, max 5 and a loss of 3 give 100 × GetPowerMargin(1,
							// 3) / GetPowerMargin(1, 5) = 100 × -2 / -4 = 50.
							result.Percent = (int)(100 * GetPowerMargin(minLoss, value, decimalDigits: 2) / GetPowerMargin(minLoss, maxLoss, decimalDigits: 2));
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Computes the passfail of a ORL value against a minFail value.
		/// </summary>
		/// <param name="orl">The ORL value.</param>
		/// <param name="positivePass">The positive Pass value.</param>
		/// <param name="sensivity">The ORL sensivity value.</param>
        /// <param name="accuracy">The ORL accuracy.</param>
		/// <param name="deep">Indicates if a deep validation is performed.</param>
		/// <returns>The passfail.</returns>
		public static PassFailResult GetOrlPassFailResult([UnitAttribute(Unit.dB)] double orl, [UnitAttribute(Unit.dB)] double positivePass,
			 [UnitAttribute(Unit.dB)] double sensivity, ValueAccuracy accuracy, bool deep)
		{
			// ORL is graded as a minimum, where a higher ORL is better. A NaN ORL or limit gives
			// Unknown.
			PassFailResult result = new PassFailResult(positivePass);

			if (!Double.IsNaN(orl) && !Double.IsNaN(positivePass))
			{
                // An underestimated ORL below the limit is reported as UnderEstimated rather than
                // Fail.
                if (((accuracy == ValueAccuracy.UnderEstimated) && (orl < positivePass))) 
                {
                    result.PassFail = PassFail.UnderEstimated;
                }
				else if (orl >= positivePass && accuracy!= ValueAccuracy.OverEstimated)
				{
					result.PassFail = PassFail.Pass;
					if (deep)
					{
						// Example: an ORL of 40, a limit of 35 and a sensitivity of 60 pass with
						// 100 × GetMargin(35, 40) / GetMargin(35, 60) = 100 × -5 / -25 = 20.
						// Negative results are clamped to 0.
						result.Percent = Math.Max(0, (int)(100 * GetMargin(positivePass, orl, decimalDigits: 2) / GetMargin(positivePass, sensivity, decimalDigits: 2)));
					}
				}
				else if (orl < positivePass)
				{
					// An ORL at or below 0, or an overestimated ORL below the limit, fails with
					// -100.
					if (orl <= 0 || accuracy == ValueAccuracy.OverEstimated)
					{
						result.PassFail = PassFail.Fail;
						result.Percent = -100; 
					}
					else
					{
						result.PassFail = PassFail.Fail;
						if (deep)
						{
							// Example: an ORL of 30 against a limit of 35 gives 100 ×
							// GetMargin(30, 35) / GetMargin(0, 35) = 100 × -5 / -35, truncated to
							// 14 and negated to -14.
							result.Percent = (int)(100 * GetMargin(orl, positivePass, decimalDigits: 2) / GetMargin(0, positivePass, decimalDigits: 2)) * -1;
						}
					}
				}
                else if (accuracy == ValueAccuracy.OverEstimated)
                {
                    // Reached only for an overestimated ORL at or above the limit, which still
                    // fails.
                    result.PassFail = PassFail.Fail;
                    result.Percent = -100;
                }
			}
            else
            {
                result.PassFail = PassFail.Unknown;
            }

			return result;
		}

		/// <summary>
		/// Computes the passfail of a value against a minFail and maxFail value
		/// </summary>
		/// <param name="value">the power value</param>
		/// <param name="minFail">the min fail value</param>
		/// <param name="maxFail">the max fail value</param>
		/// <param name="deep">indicates if a deep validation is performed</param>
		/// <returns>the passfail</returns>
		public static PassFailResult GetManualPowerPassFailResult([UnitAttribute(Unit.dBm)] double value, [UnitAttribute(Unit.dBm)] double minFail, [UnitAttribute(Unit.dBm)] double maxFail, bool deep)
		{
			// A NaN power gives Unknown only when some limit exists; otherwise the defaults are
			// kept.
			PassFailResult result = new PassFailResult(maxFail);

			if (double.IsNaN(value))
			{
				if (!double.IsNaN(minFail) || !double.IsNaN(maxFail))
				{
					result.PassFail = result.PassFail.Resolve(PassFail.Unknown);
				}
			}
			else
			{
				bool minFailIsPresent = !double.IsNaN(minFail);
				bool maxFailIsPresent = !double.IsNaN(maxFail);
				// Fixed end points used only in the percent formulas, for cases where one side has
				// no limit.
				double minPower = -89;
				double maxPower = 40;

				if (minFailIsPresent && !maxFailIsPresent)
				{
					if (value >= minFail)
					{						
						result.PassFail = PassFail.Pass;
						if (deep)
						{
							// Example: a min of -20 and a power of -10 pass with 100 ×
							// GetPowerMargin(-20, -10) / GetPowerMargin(-20, 40) = 100 × -10 / -60
							// = 16.
							result.Percent = (int)(100 * GetPowerMargin(minFail, value, decimalDigits: 2) / GetPowerMargin(minFail, maxPower, decimalDigits: 2));
						}
					}
					else if (value < minFail)
					{
						result.PassFail = PassFail.Fail;
						if (deep)
						{
							// Example: a min of -20 and a power of -25 fail with 100 ×
							// GetPowerMargin(-25, -20) / GetPowerMargin(-89, -20) = 100 × -5 / -69
							// = 7, negated to -7.
							result.Percent = (int)(100 * GetPowerMargin(value, minFail, decimalDigits: 2) / GetPowerMargin(minPower, minFail, decimalDigits: 2))*-1;
						}

					}
				}
				else if (!minFailIsPresent && maxFailIsPresent)
				{
					// A power equal to the max passes.
					if (value > maxFail)
					{
						result.PassFail = PassFail.Fail;
					}
					else
					{
						result.PassFail = PassFail.Pass;
					}
					if (deep)
					{
						// The percent is computed for pass and fail alike. Example: a max of -10
						// and a power of -30 give 100 × GetPowerMargin(-89, -30) /
						// GetPowerMargin(-89, -10) = 100 × -59 / -79 = 74.
						result.Percent = (int)(100 * GetPowerMargin(minPower, value, decimalDigits: 2) / GetPowerMargin(minPower, maxFail, decimalDigits: 2));
					}
				}
				else if (minFailIsPresent && maxFailIsPresent)
				{
					if (value < minFail)
					{
						result.PassFail = PassFail.Fail;
						if (deep)
						{
							// Example: a min of -20 and a power of -25 give 100 ×
							// GetPowerMargin(-20, -25) / GetPowerMargin(-20, 40) = 100 × 5 / -60 =
							// -8.
							result.Percent = (int)(100 * GetPowerMargin(minFail, value, decimalDigits: 2) / GetPowerMargin(minFail, maxPower, decimalDigits: 2));
						}
					}
					else if (value > maxFail)
					{
						result.PassFail = PassFail.Fail;
						result.Percent = 100;
					}
					else
					{
						result.PassFail = PassFail.Pass;
						if (deep)
						{
							result.Percent = (int)(100 * GetPowerMargin(minFail, value, decimalDigits: 2) / GetPowerMargin(minFail, maxFail, decimalDigits: 2));
						}
					}
				}


			}

			return result;
		}

		/// <summary>
		/// Computes the passfail of a value against a positive fail value
		/// </summary>
		/// <param name="value">the loss value</param>
		/// <param name="maxFail">the max fail value</param>
		/// <param name="deep">indicates if a deep validation is performed</param>
		/// <returns>the passfail</returns>
        public static PassFailResult GetManualLossPassFailResult([UnitAttribute(Unit.dB)] double value, [UnitAttribute(Unit.dB)] double maxFail, bool deep)
		{
			// A NaN loss gives Unknown only when a max exists, and a NaN max leaves the defaults
			// for any loss.
			PassFailResult result = new PassFailResult(maxFail);

			if (double.IsNaN(value))
			{
				if (!double.IsNaN(maxFail))
				{
					result.PassFail = result.PassFail.Resolve(PassFail.Unknown);
				}
			}
			else if (!double.IsNaN(maxFail))
			{
				if (value > maxFail)
				{
					result.PassFail = PassFail.Fail;
					result.Percent = 100;
				}
				else
				{
					result.PassFail = PassFail.Pass;
					if (deep)
					{
						// Example: a loss of 2 against a max of 4 gives 100 × GetPowerMargin(0, 2)
						// / GetPowerMargin(0, 4) = 100 × -2 / -4 = 50. Negative losses are clamped
						// to 0.
						result.Percent = Math.Max(0, (int)(100 * GetPowerMargin(0, value, decimalDigits: 2) / GetPowerMargin(0, maxFail, decimalDigits: 2)));
					}
				}
			}

			return result;
		}
		#endregion PassFailMethods

		/// <summary>
		/// Performs a MAX operation, ignoring NaN and without throwing an exception.
		/// </summary>
		/// <returns>The max value, or NaN if both are NaN.</returns>
		public static double GetHighestValueOrNaN(double value1, double value2)
		{
			// Example: (NaN, 2) gives 2, and (1.5, 2) gives 2.
			if (double.IsNaN(value1)) return value2;
			if (double.IsNaN(value2)) return value1;
			return Math.Max(value1, value2);
		}

        /// <summary>
        /// Performs the mean, ignoring NaN and without throwing an exception.
        /// </summary>
        /// <returns>The average value, or NaN if both are NaN.</returns>
        public static double GetMeanValueOrNaN(double value1, double value2)
        {
            // Averages only the values that are not NaN. Example: (2, NaN) gives 2, (2, 3) gives
            // 2.5, and (NaN, NaN) gives NaN.
            double result = 0;
            int count = 0;
            if (!double.IsNaN(value1))
            {
                result += value1;
                count++;
            }
            if (!double.IsNaN(value2))
            {
                result += value2;
                count++;
            }
            if (count > 1)
            {
                result = result / count;
            }
            else if (count == 0)
            {
                result = double.NaN;
            }
            return result;
        }

		/// <summary>
		/// Gets the exact absolute margin of an attenuation or powerbudget value related to another attenuation value
		/// </summary>
		/// <param name="value1">the first value</param>
		/// <param name="value2">the second value</param>
		/// <param name="decimalDigits">the number of decimal digits</param>
		/// <returns>the attenuation margin</returns>
		public static double GetMargin(double value1, double value2, int decimalDigits)
		{
			// Equal values give exactly 0 before any arithmetic.
			if (value2.CompareTo(value1) == 0)
			{
				return 0;
			}

			double margin = 0.0;
			// If either value is non-negative, the result is value1 minus value2; if both are
			// negative, it is value2 minus value1. Example: (3.0, 2.25) gives 0.75, but (-0.5,
			// -0.2) gives 0.3, and (-0.2, -0.5) gives -0.3.
			if ((value2 >= 0 || value1 >= 0))
			{
				margin = value1 - value2;
			}
			else
			{
				margin = value2 - value1;
			}

			// Rounded to the requested number of decimals.
			return Math.Round(margin, decimalDigits);
		}


		/// <summary>
		/// Gets the exact margin of a power bud
		/// </summary>
		/// <param name="value1">the first value</param>
		/// <param name="value2">the second value</param>
		/// <param name="decimalDigits">the number of decimal digits</param>
		/// <returns>the power bud margin</returns>
		public static double GetPowerMargin(double value1, double value2, int decimalDigits)
		{

			// Equal values give exactly 0.
			if (value2.CompareTo(value1) == 0)
			{
				return 0;
			}

			double margin = 0.0;
			// For real numbers every branch yields value1 minus value2, so unlike GetMargin the
			// sign does not flip when both values are negative. Example: (-20, -25) gives 5, where
			// GetMargin gives -5.
			if ((value2 >= 0 || value1 >= 0))
			{
				margin = value1 - value2;
			}
			else if (value2 < 0 && value1 < 0)
			{
				margin = (value2 - value1)*-1;
			}
			else
			{
				margin = value2 - value1;
			}

			return Math.Round(margin, decimalDigits);
		}

		/// <summary>
		/// Gets the exact absolute margin of an attenuation or powerbudget value related to another attenuation value
		/// </summary>
		/// <param name="minLimit">the min limit value</param>
		/// <param name="power">the value</param>
		/// <param name="decimalDigits">the number of decimal digits</param>
		/// <returns>the attenuation margin</returns>
		public static double GetMinMargin(double minLimit, double power, int decimalDigits)
		{
			// Equal values give exactly 0.
			if (minLimit.CompareTo(power) == 0)
			{
				return 0;
			}
			// The distance to the min limit, negative when the value is below it. Example: a min
			// of 2 and a value of 1.4 give -0.6, and a value of 2.5 gives 0.5. A NaN on either
			// side gives NaN.
			double margin = Math.Abs(minLimit - power);

			if(power < minLimit)
			{
				margin *= -1;
			}

			return Math.Round(margin, decimalDigits);
		}

		/// <summary>
		/// False when either value is NaN. Example: -0.4 against -0.3 is true.
		/// </summary>
		private static bool IsNegativeFail(double value, double negativeFail)
		{
			return (!Double.IsNaN(value) && !Double.IsNaN(negativeFail) && (value < negativeFail));
		}

		/// <summary>
		/// A null measurement gives NaN. A reference that is not reference grade uses the
		/// standard-grade max negative loss. A reference-grade reference, or no reference at all,
		/// uses the reference-grade value.
		/// </summary>
		private static double GetNegativeLossFailValue(OltsMeasurement oltsMeasure)
		{
			double negativeLossFail = double.NaN;
			if (oltsMeasure != null)
			{
				if (oltsMeasure.Reference != null && !oltsMeasure.Reference.RefGrade)
					negativeLossFail = oltsMeasure.TestConfiguration.StdGradeMaxNegativeLoss;
				else
					negativeLossFail = oltsMeasure.TestConfiguration.RefGradeMaxNegativeLoss;
			}
			return negativeLossFail;
		}

		private static double GetReferenceLossFailValue(OltsTestConfiguration config, ReferenceMethod method)
		{
			// OM1 fibers have their own limits. One cord uses the reference max loss, and two or
			// three cords use the three-connection values. NoReference and every other method fall
			// back to the reference max loss.
			switch (method)
			{
				case ReferenceMethod.OneCord:
					if (config.FiberTypes == FiberTypes.OM1)
						return config.RefMaxOM1Loss;
					else
						return config.RefMaxLoss;

				case ReferenceMethod.TwoCords:
				case ReferenceMethod.ThreeCords:
					if (config.FiberTypes == FiberTypes.OM1)
						return config.ThreeConnRefMaxOM1Loss;
					else
						return config.ThreeConnRefMaxLoss;

				case ReferenceMethod.NoReference:
				default:
					return config.RefMaxLoss;
			}
		}

        /// <summary>
        /// Returns the max link loss for one thresholds set and wavelength, normalized by the
        /// current formatter. Standards use their component formula, and custom thresholds apply
        /// only when the configuration applies them. Any other set gives NaN. isDynamicBudget
        /// reports whether the value came from components rather than a fixed link loss.
        /// </summary>
        public static double ComputeLossBudget(OltsMeasurement measure, OltsThresholds thresholds, Wavelength wvl, 
            double length, bool duplex, bool dynamicOnly, out bool isDynamicBudget)
        {
            double result = double.NaN;
            isDynamicBudget = false;

            OltsTestConfiguration config = measure.TestConfiguration;
            //If it is a standard thresholds, we have the exact formule for each component
            if (thresholds is Standard)
            {
                result = ComputeLossBudgetForStandard(measure, thresholds, wvl, length, duplex, out isDynamicBudget);
            }
            else if (thresholds.IsCustomThresholds() && config.ApplyCustomThresholds)
            {
                result = ComputeLossBudgetForCustom(measure, thresholds, wvl, length, duplex, dynamicOnly, out isDynamicBudget);
            }

            // Normalized through OltsFormatter.CurrentFormatter rather than the field, so the
            // method also works outside a validation call.
            return OltsFormatter.CurrentFormatter.NormalizeLoss(result);
        }

        /// <summary>
        /// Builds a dynamic budget from attenuation, splices, connectors and the first and last
        /// connector losses. Any missing component abandons the dynamic value. A fixed link loss
        /// then applies if it is lower or if no dynamic value exists; dynamicOnly skips the fixed
        /// step.
        /// </summary>
        private static double ComputeLossBudgetForCustom(OltsMeasurement measure, OltsThresholds thresholds, Wavelength wvl,
                double length, bool duplex, bool dynamicOnly, out bool isDynamicBudget)
        {
            isDynamicBudget = false;

            ThresholdValue tv = null;
            OltsTestConfiguration config = measure.TestConfiguration;
			FiberTypes fiberType = config.FiberTypes;
            double result = double.NaN;
            if (config.CustomDynamicLinkLoss && !double.IsNaN(length))
            {
                tv = thresholds.Values.SelectFirst(ValueKind.Attenuation, fiberType, wvl);

                if (tv != null)
                {
                    isDynamicBudget = true;
                    // Example: a length of 3 and an attenuation of 0.4 give 1.2; two splices at
                    // 0.1 add 0.2; four connectors add (4 − 2) × 0.5 = 1.0. Negative lengths count
                    // as 0.
                    result = Math.Max(0, length) * tv.Fail;
                    if (config.NbSplices > 0)
                    {
                        tv = thresholds.Values.SelectFirst(ValueKind.DynamicSpliceLoss, fiberType, wvl);
                        if (tv != null)
                        {
                            result += config.NbSplices * tv.Fail;
                        }
                        else
                        {
                            isDynamicBudget = false;
                        }
                    }

                    if (isDynamicBudget)
                    {
                        ThresholdValue tvConnLoss = thresholds.Values.SelectFirst(ValueKind.DynamicConnectorLoss, fiberType, wvl);
                        // Only connectors beyond two are counted here. A missing connector loss
                        // matters only when there are more than two connectors.
                        if (config.NbConnectors > 2)
                        {
                            if (tvConnLoss != null)
                            {
                                result += (config.NbConnectors - 2) * tvConnLoss.Fail;
                            }
                            else
                            {
                                isDynamicBudget = false;
                            }
                        }

                        if (isDynamicBudget)
                        {
                            // The first and last connector losses fall back to the generic
                            // connector loss, and they are used only for the reference methods
                            // listed in IsFirstConnectorLossUsed and IsLastConnectorLossUsed.
                            ReferenceMethod refMethod = measure.GetReferenceMethod();
                            if (IsFirstConnectorLossUsed(refMethod))
                            {
                                result += GetDynamicConnectorLoss(
                                    thresholds.Values.SelectFirst(ValueKind.DynamicFirstConnectorLoss, fiberType, wvl),
                                    tvConnLoss, ref isDynamicBudget);
                            }
                            if (isDynamicBudget && IsLastConnectorLossUsed(refMethod))
                            {
                                result += GetDynamicConnectorLoss(
                                    thresholds.Values.SelectFirst(ValueKind.DynamicLastConnectorLoss, fiberType, wvl),
                                    tvConnLoss, ref isDynamicBudget);
                            }
                        }
                    }

                    // Continuing the example with a one-cord reference, 0.3 first plus 0.3 last
                    // give 3.0, and a simplex offset of -0.5 gives 2.5. A dynamic budget with a
                    // missing component becomes NaN.
                    result = (isDynamicBudget) ? ApplyDynamicLossBudgetOffset(result, thresholds, duplex, fiberType) : double.NaN;
                }
            }

            if (config.CustomFixedLinkLoss && !dynamicOnly)
            {
                tv = thresholds.Values.SelectFirst(ValueKind.LinkLoss, fiberType, wvl);
                if (tv != null)
                {
                    // Continuing the example, a fixed link loss of 2.0 is lower than 2.5, so 2.0
                    // is returned and the budget is no longer reported as dynamic.
                    if (isDynamicBudget)
                    {
                        if (tv.Fail < result)
                        {
                            isDynamicBudget = false;
                            result = tv.Fail;
                        }
                    }
                    else
                    {
                        result = tv.Fail;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a standard's dynamic budget from attenuation, splices, connectors and test-cord
        /// connections. If the attenuation, connector loss, length or a needed splice loss is
        /// missing, the standard's fixed link loss is used, or NaN when that is missing too.
        /// </summary>
        private static double ComputeLossBudgetForStandard(OltsMeasurement measure, OltsThresholds thresholds, Wavelength wvl,
                double length, bool duplex, out bool isDynamicBudget)
        {
            isDynamicBudget = false;

            OltsTestConfiguration config = measure.TestConfiguration;
            FiberTypes fiberType = config.FiberTypes;
            double result = double.NaN;

            ThresholdValue tvAtt = thresholds.Values.SelectFirst(ValueKind.Attenuation, fiberType, wvl);
            ThresholdValue tvConnLoss = thresholds.Values.SelectFirst(ValueKind.ConnectorLoss, fiberType, wvl);

            if (tvAtt != null && tvConnLoss != null && !double.IsNaN(length))
            {
                isDynamicBudget = true;
                result = Math.Max(0, length) * tvAtt.Fail;
                if (config.NbSplices > 0)
                {
                    tvAtt = thresholds.Values.SelectFirst(ValueKind.SpliceLoss, fiberType, wvl);
                    if (tvAtt != null)
                    {
                        result += config.NbSplices * tvAtt.Fail;
                    }
                    else
                    {
                        isDynamicBudget = false;
                    }
                }

                if (isDynamicBudget)
                {
                    // This reads measure.Reference.RefGrade, so a dynamic standard budget requires
                    // the measurement to have a reference.
                    result += (config.NbConnectors - 2) * tvConnLoss.Fail;
                    double refToStd = tvConnLoss.Fail;
                    double refToRef = tvConnLoss.Fail;

                    // Reference-grade references use the standard's reference-to-standard and
                    // reference-to-reference connection losses when present. Otherwise both equal
                    // the connector loss, and the second cord term is 0.
                    if (measure.Reference.RefGrade)
                    {
                        tvAtt = thresholds.Values.SelectFirst(ValueKind.ConnectorLossRefToStd, fiberType);
                        if (tvAtt != null)
                        {
                            refToStd = tvAtt.Fail;
                        }

                        tvAtt = thresholds.Values.SelectFirst(ValueKind.ConnectorLossRefToRef, fiberType);
                        if (tvAtt != null)
                        {
                            refToRef = tvAtt.Fail;
                        }
                    }

                    int nbTestCords = GetNbTestCords(measure.GetReferenceMethod());
                    // Example: a length of 2 at 0.5 gives 1.0; two splices at 0.3 give 0.6; four
                    // connectors give 2 × 0.75 = 1.5. A one-cord standard-grade reference adds 2 ×
                    // 0.75 = 1.5, for a total of 4.6 before the offset. Two cords add one refToStd
                    // plus (refToStd − refToRef).
                    result += (3 - nbTestCords) * refToStd;
                    result += (nbTestCords - 1) * (refToStd - refToRef);

                    result = ApplyDynamicLossBudgetOffset(result, thresholds, duplex, config.FiberTypes);
                }
            }

            if (!isDynamicBudget)
            {
                tvAtt = thresholds.Values.SelectFirst(ValueKind.LinkLoss, fiberType, wvl);
                result = (tvAtt != null) ? tvAtt.Fail : double.NaN;
            }

            return result;
        }

        private static double ApplyDynamicLossBudgetOffset(double maxLinkLoss, OltsThresholds thresholds, bool duplex, FiberTypes fiberTypes)
        {
            // Only simplex budgets get the offset. The sum is clamped at 0, so a large negative
            // offset cannot give a negative budget.
            if (!duplex)
            {
                ThresholdValue tvOffset = thresholds.Values.SelectFirst(ValueKind.DynamicLinkLossOffset, fiberTypes);
                if (tvOffset != null)
                {
                    maxLinkLoss = Math.Max(0, maxLinkLoss + tvOffset.Fail);
                }
            }
            return maxLinkLoss;
        }

        /// <summary>
        /// Returns the specific connector loss, or else the generic one. If both are missing, it
        /// clears isDynamicBudget and contributes 0.
        /// </summary>
        private static double GetDynamicConnectorLoss(ThresholdValue tv, ThresholdValue tvConnLoss, ref bool isDynamicBudget)
        {
            if (tv != null)
            {
                return tv.Fail;
            }
            else if (tvConnLoss != null)
            {
                return tvConnLoss.Fail;
            }

            isDynamicBudget = false;
            return 0;
        }


        private static bool IsFirstConnectorLossUsed(ReferenceMethod refMethod)
        {
            // Both one-cord and two-cord methods use a first connector loss, in both the
            // bidirectional and the unidirectional forms.
            return (refMethod == ReferenceMethod.OneCord
                || refMethod == ReferenceMethod.TwoCords
                || refMethod == ReferenceMethod.UnidirOneCord
                || refMethod == ReferenceMethod.UnidirTwoCords);
        }


        private static bool IsLastConnectorLossUsed(ReferenceMethod refMethod)
        {
            // Two-cord bidirectional references use no last connector loss, while the
            // unidirectional two-cord method does.
            return (refMethod == ReferenceMethod.OneCord
                || refMethod == ReferenceMethod.UnidirOneCord
                || refMethod == ReferenceMethod.UnidirTwoCords);
        }

        private static int GetNbTestCords(ReferenceMethod refMethod)
        {
            // Every method other than two or three cords counts as one cord, including the
            // unidirectional and no-reference methods.
            switch (refMethod)
            {
                case ReferenceMethod.TwoCords:
                    return 2;
                case ReferenceMethod.ThreeCords:
                    return 3;
                default:
                    return 1;
            }
        }

		/// <summary>
		/// Filled with NaN so that an entry no thresholds set has written yet can be told apart
		/// from a real 0.
		/// </summary>
		private static double[] CreateDoubleArray(int length)
		{
			double[] array = new double[length];
			for (int i = 0; i < length; i++)
				array[i] = double.NaN;
			
			return array;
		}

		private static double ParsePowerValue(string text)
		{
			double result;
			// Unparsable text and infinite results both become NaN, so callers only need to test
			// for NaN.
			if(!TryParseDouble(text, out result) || double.IsInfinity(result))
				result = double.NaN;

			return result;
		}

		private static bool TryParseDouble(string text, out double result)
		{
			// Parses with the current culture's number format, which must match the culture the
			// formatter wrote the text with.
			return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture.NumberFormat, out result);
		}
		#endregion Static Methods

        /// <summary>
        /// Runs the diagnostics for one fiber in a fixed priority order, then converts the
        /// collected diagnostics into lines on that fiber. In shallow mode each later check runs
        /// only while the collection is still empty, so at most the highest-priority findings are
        /// collected. Deep mode runs every check.
        /// </summary>
        private void ComputeDiagnostics(OltsMeasurement measure, MeasureResults measureResults, bool deep, bool missingStdFound,
				bool hasOrlResult, bool isAtLeastOneStepSkipped, int fiber)
        {
			//Create the Diagnostic Collection first to compute diagnostic
            DiagnosticCollection diagColl = new DiagnosticCollection();

			// Negative-loss, length, reference and verification findings come first, so they take
			// priority in shallow mode.
			ComputeNegativeLossDiagnostics(diagColl, measureResults, fiber, deep, isAtLeastOneStepSkipped);
			if (deep || diagColl.Count == 0)
			{
				ComputeFailUnidirLossDiagnostics(diagColl, measureResults, fiber);
				if (deep || diagColl.Count == 0)
				{
					ComputeMacrobendDiagnostics(diagColl, measure);
					if (deep || diagColl.Count == 0)
					{
						// The missing-standard flag comes from fetching the thresholds collection
						// and is reported for both fibers when set.
						if (missingStdFound)
						{
							diagColl.Add(new MissingStandardDiagnostic());
						}
						if (deep || diagColl.Count == 0)
						{
							if(hasOrlResult)
							{
								ComputeOrlHigherThanSensitivityDiagnostics(diagColl, measure, deep);
							}
							if (deep || diagColl.Count == 0)
							{
								// Reads this.thresholdsColl, so it must run before Cleanup.
								ComputeMissingCustomThresholdsDiagnostics(diagColl, measure, this.thresholdsColl);
								if (deep || diagColl.Count == 0)
								{
									ComputeMissingWavelengthDiagnostics(diagColl, measure, measureResults.IsBidir);
									if (deep || diagColl.Count == 0)
									{
										ComputeMissingAcqWavelengthOrInvalidFiberTypeDiagnostics(diagColl, measure, deep);
									}
								}
							}
						}
					}
				}
			}
			
			//Before leaving, create dignostics lines for the results.
			CreateDiagnosticLines(diagColl, fiber == 1 ? measureResults.Fiber1Results : measureResults.Fiber2Results, deep);
        }

		/// <summary>
		/// Examines one fiber's rows after they are built, using each row's verdict. It first
		/// reports failing negative link losses by reference grade, or as lacking TC verification
		/// when a reference step was skipped, then a failing negative length, then failing
		/// reference rows, then failing TC verification rows. In shallow mode it returns after the
		/// first diagnostic it adds.
		/// </summary>
		private static void ComputeNegativeLossDiagnostics(DiagnosticCollection diagColl, MeasureResults measureResults, int fiber, bool deep, bool isAtLeastOneStepSkipped)
		{
			bool negativeLossDiagComputed = false;
			bool withStdDiagComputed = false;
			bool withoutTcVerifDiagComputed = false;
			bool negativeLossRefTcVerifDiagComputed = false;
			bool highLossRefTcVerifDiagComputed = false;

			FiberResults fiberResults = (fiber == 1) ? measureResults.Fiber1Results : measureResults.Fiber2Results;

			//Link Loss
			foreach (FiberResultRow lfrr in fiberResults.Rows.Where(i => (i.Group == RowGroup.LinkLoss)).ToList())
			{
				if (lfrr.PassFail == PassFail.Fail)
				{
					// Any failing LinkLoss row with a negative AB or BA value qualifies.
					if (lfrr.ABMeterInfo.Value < 0 || (lfrr.BAMeterInfo != null && lfrr.BAMeterInfo.Value < 0))
					{
						// When no step was skipped, the diagnostic depends on the reference grade
						// from the measure's reference info, and each kind is added at most once.
						if (!isAtLeastOneStepSkipped)
						{
							if (measureResults.ReferenceInfo.RefGrade && !negativeLossDiagComputed)
							{
								diagColl.Add(new NegativeLossWithRefGradeDiagnostic());
								negativeLossDiagComputed = true;

								if (deep) continue;
								else return;
							}
							else if (!measureResults.ReferenceInfo.RefGrade && !withStdDiagComputed)
							{
								diagColl.Add(new NegativeWithStdGradeDiagnostic());
								withStdDiagComputed = true;

								if (deep) continue;
								else return;
							}
						}
						else if(!withoutTcVerifDiagComputed)
						{
							// When a reference step was skipped, a negative failing loss gets the
							// without-TC-verification diagnostic once, whatever the grade.
							diagColl.Add(new NegativeLossWithoutTcVerifDiagnostic());
							withoutTcVerifDiagComputed = true;

							if (!deep) return;
						}
					}
				}
			}

			// Only a failing length that is negative is reported here.
			if (measureResults.LengthInfo.Value < 0 && measureResults.LengthInfo.PassFail == PassFail.Fail)
			{
				diagColl.Add(new NegativeLengthDiagnostic());

				if (!deep) return;
			}

			//Reference
			foreach (FiberResultRow rfrr in fiberResults.Rows.Where(i => (i.Group == RowGroup.Reference)).ToList())
			{
				ReferenceMeterInfo lrmi = rfrr.ABMeterInfo as ReferenceMeterInfo;
				ReferenceMeterInfo rrmi = rfrr.BAMeterInfo as ReferenceMeterInfo;
				// A failing reference row with a negative loss in either direction gives the
				// negative-loss diagnostic.
				if (rfrr.PassFail == PassFail.Fail)
				{
					if ((lrmi != null && lrmi.LossValue < 0) || (rrmi != null && rrmi.LossValue < 0))
					{
						if (!negativeLossRefTcVerifDiagComputed)
						{
							diagColl.Add(new NegativeLossReferenceOrTcVerifDiagnostic());
							negativeLossRefTcVerifDiagComputed = true;

							if (deep) continue;
							else return;
						}
					}
				}
				// The same failing row can also give the high-loss diagnostic in deep mode, when
				// either direction has a non-negative loss.
				if (rfrr.PassFail == PassFail.Fail)
				{
					if ((lrmi != null && lrmi.LossValue >= 0) || (rrmi != null && rrmi.LossValue >= 0))
					{
						if (!highLossRefTcVerifDiagComputed)
						{
							diagColl.Add(new HighLossOnRefOrTcVerifDiagnostic());
							highLossRefTcVerifDiagComputed = true;

							if (!deep) return;
						}
					}
				}
			}

			// TC verification rows are examined only when no reference row already produced the
			// negative-loss diagnostic.
			if (!negativeLossRefTcVerifDiagComputed)
			{
				//Tc Verif
				foreach (FiberResultRow rfrr in fiberResults.Rows.Where(i => (i.Group == RowGroup.TcVerif)).ToList())
				{
					if (rfrr.PassFail == PassFail.Fail)
					{
						if (rfrr.ABMeterInfo.Value < 0 || (rfrr.BAMeterInfo != null && rfrr.BAMeterInfo.Value < 0))
						{
							if (!negativeLossRefTcVerifDiagComputed)
							{
								diagColl.Add(new NegativeLossReferenceOrTcVerifDiagnostic());
								negativeLossRefTcVerifDiagComputed = true;

								if (deep) continue;
								else return;
							}
						}
					}

					if (rfrr.PassFail == PassFail.Fail)
					{
						if (rfrr.ABMeterInfo.Value > 0 || (rfrr.BAMeterInfo != null && rfrr.BAMeterInfo.Value >= 0))
						{
							if (!highLossRefTcVerifDiagComputed)
							{
								diagColl.Add(new HighLossOnRefOrTcVerifDiagnostic());
								highLossRefTcVerifDiagComputed = true;

								if (!deep) return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies only when fiber 1 is bidirectional with the Average formula; that setting is
		/// used for both fibers. If any average row of the chosen fiber fails, nothing is reported.
		/// Otherwise the first failing per-direction LinkLoss row gives one FailUnidirLoss
		/// diagnostic.
		/// </summary>
		private static void ComputeFailUnidirLossDiagnostics(DiagnosticCollection diagColl, MeasureResults measureResults, int fiber)
		{
			//Unidir Loss Fail
			if ((measureResults.Fiber1Results.IsBidir) && (measureResults.Fiber1Results.LossFormula == ValueFormula.Average))
			{
				FiberResults fiberResults = (fiber == 1) ? measureResults.Fiber1Results : measureResults.Fiber2Results;

				foreach (FiberResultRow afrr in fiberResults.Rows.Where(i => (i.Group == RowGroup.AvgLinkLoss)).ToList())
				{
					if (afrr.PassFail == PassFail.Fail)
						return;
				}

				foreach (FiberResultRow lfrr in fiberResults.Rows.Where(i => (i.Group == RowGroup.LinkLoss)).ToList())
				{
					if (lfrr.PassFail == PassFail.Fail)
					{
						diagColl.Add(new FailUnidirLossDiagnostic());
						return;
					}
				}
			}
		}

		/// <summary>
		/// Reports a macrobend when the longest wavelength's fiber-corrected loss exceeds the
		/// shortest's by at least the configured delta plus a length-dependent term. It needs more
		/// than one result, optical characteristics for each, a real length, and single-mode
		/// wavelengths only.
		/// </summary>
		private static void ComputeMacrobendDiagnostics(DiagnosticCollection diagColl, OltsMeasurement measure)
		{
			//Macrobend
			if( measure.Results.Count >1 && measure.OpticalCharacteristics != null && 
				(measure.OpticalCharacteristics.Count >= measure.Results.Count) && !Double.IsNaN(measure.Length))
			{
				double min = Double.MaxValue;
				double max = Double.MinValue;
				double lenght = 0;

				Results resultMin = null;
				Results resultMax = null;

				// Negative lengths count as 0 in the correction and in the threshold.
				if (measure.Length > 0 )
				{
					lenght = measure.Length;
				}

				foreach (Wavelength wvl in measure.GetWavelengthsUsed())
				{
					// Any multimode wavelength ends the check without a diagnostic.
					if(wvl.IsMultiMode())
						return;

					// Tracks the shortest and longest wavelengths used, with their combined
					// results.
					if ((double)wvl < min)
					{
						min = (double)wvl;
						resultMin = measure.Results.FindByWavelength(min);
					}
					if ((double)wvl > max)
					{
						max = (double)wvl;
						resultMax = measure.Results.FindByWavelength(max);
					}
				}

				OpticalCharacteristics oMin = measure.OpticalCharacteristics.FindByWavelength(min);
				OpticalCharacteristics oMax = measure.OpticalCharacteristics.FindByWavelength(max);

				if (resultMin != null && resultMax != null )
				{
					double lossMin = resultMin.Loss;
					double lossMax = resultMax.Loss;

					// When a combined loss is missing, the AB results are tried and then the BA
					// results. Each later source overwrites both values when it has them.
					if ((double.IsNaN(lossMin) || double.IsNaN(lossMax)))
					{
						if (measure.ABResults.Count > 0)
						{
							Results only = measure.ABResults.FindByWavelength(min);
							if(only!=null)
								lossMin = only.Loss;

							only = measure.ABResults.FindByWavelength(max);
							if(only != null)
								lossMax = only.Loss;
						}
						if ((double.IsNaN(lossMin) || double.IsNaN(lossMax)))
						{
							if (measure.BAResults.Count > 0)
							{
								Results only = measure.BAResults.FindByWavelength(min);
								if(only!=null)
									lossMin = only.Loss;

								only = measure.BAResults.FindByWavelength(max);
								if(only != null)
									lossMax = only.Loss;
							}
						}
					}

					// Example: a length of 2000, losses 1.0 and 1.5, and typical attenuations
					// 0.0003 and 0.0002 give 0.4 and 1.1. The difference of 0.7 is at least 0.5 +
					// 0.0625 × 2000 / 1000 = 0.625 for a delta of 0.5, so a diagnostic is added.
					if (oMin != null && oMax != null )
					{
						lossMin -= oMin.FiberCharacteristics.TypicalFiberAttenuation * lenght;
						lossMax -= oMax.FiberCharacteristics.TypicalFiberAttenuation * lenght;

						// Convert to meter to get factor value as diagnostics config shows it. Without the proper conversion, we get the offset factor wrongly off.

						if( lossMax >= lossMin && (lossMax - lossMin) >= (measure.TestConfiguration.MacrobendDelta + (0.0625 * lenght) / 1000) )
						{
							diagColl.Add(new MacrobendDiagnostic());
							return;
						}
					}
				}
			}
        }

		/// <summary>
		/// Adds one diagnostic per wavelength whose ORL is underestimated. AB is checked first, and
		/// BA only when AB is not underestimated. In shallow mode the loop stops after the first
		/// diagnostic.
		/// </summary>
		private static void ComputeOrlHigherThanSensitivityDiagnostics(DiagnosticCollection diagColl, OltsMeasurement measure, bool deep)
		{
			foreach (double wvlUsed in measure.WavelengthsUsed)
			{
				Results ab = measure.ABResults.FindByWavelength(wvlUsed);
				// The diagnostic shows the sensitivity and the wavelength as formatted by the
				// current OLTS formatter.
				if (ab != null && ab.OrlAccuracy == ValueAccuracy.UnderEstimated)
				{
					diagColl.Add(new OrlHigherThanSensitivityDiagnostic(OltsFormatter.CurrentFormatter.FormatOrl(ab.OrlSensitivity, true), OltsFormatter.CurrentFormatter.FormatWavelength(wvlUsed)));
					if (deep) continue;
					else break;
				}
				else
				{
					Results ba = measure.BAResults.FindByWavelength(wvlUsed);
					if (ba != null && ba.OrlAccuracy == ValueAccuracy.UnderEstimated)
					{
						diagColl.Add(new OrlHigherThanSensitivityDiagnostic(OltsFormatter.CurrentFormatter.FormatOrl(ba.OrlSensitivity, true), OltsFormatter.CurrentFormatter.FormatWavelength(wvlUsed)));
						if (deep) continue;
						else break;
					}
				}
			}

			return;
		}

		/// <summary>
		/// When custom dynamic link loss is applied, checks the first non-standard thresholds set
		/// for each wavelength's splice, connector and attenuation values. It reports once when
		/// some of them are present and others are missing. A wavelength with none present, or no
		/// custom set at all, gives no diagnostic.
		/// </summary>
		private static void ComputeMissingCustomThresholdsDiagnostics(DiagnosticCollection diagColl, OltsMeasurement measure, OltsThresholdsCollection thresholdsCollection)
		{
			if (measure.TestConfiguration.ApplyCustomThresholds && measure.TestConfiguration.CustomDynamicLinkLoss)
			{
				FiberTypes fiberType = measure.GetFiberTypes();

				OltsThresholds lastCustomThresholds = thresholdsCollection.FirstOrDefault(c => !((Object)c is Standard));

				for (int i = 0; i < measure.WavelengthsUsed.Length; i++)
				{
					// At least there is one Splice, one Connector and one Attenuation
					bool spliceReported = false;
					bool connectorReported = false;
					bool attenuationReported = false;

					if (lastCustomThresholds != null)
					{
						ThresholdValue tv = lastCustomThresholds.Values.SelectFirst(ValueKind.DynamicSpliceLoss, fiberType, (Wavelength)measure.WavelengthsUsed[i]);
						
						// With no splices configured, the splice value counts as present.
						if (measure.TestConfiguration.NbSplices > 0)
						{
							if (tv != null) spliceReported = true;
						}
						else
						{
							spliceReported = true;
						}

						tv = lastCustomThresholds.Values.SelectFirst(ValueKind.DynamicConnectorLoss, fiberType, (Wavelength)measure.WavelengthsUsed[i]);
						if (tv != null) connectorReported = true;
						
						tv = lastCustomThresholds.Values.SelectFirst(ValueKind.Attenuation, fiberType, (Wavelength)measure.WavelengthsUsed[i]);
						if (tv != null) attenuationReported = true;
					}

					// Since we can do it several time, need to have this condition to avoid an issue.
					if((spliceReported | connectorReported | attenuationReported)
						&& !(spliceReported && connectorReported && attenuationReported))
					{
						// Example: connector and attenuation present but splice missing with three
						// splices configured gives the diagnostic. All three missing gives none.
						diagColl.Add(new MissingCustomThresholdsDiagnostic());
						return; // return back to main to avoid reporting this diagnostic again.
					}
				}
			}
		}

		/// <summary>
		/// Adds at most one diagnostic when any used wavelength lacks an AB loss, or, for
		/// bidirectional measures, a BA loss. The bidirectional or remote kind is chosen by the
		/// measure's bidirectional flag.
		/// </summary>
		private static void ComputeMissingWavelengthDiagnostics(DiagnosticCollection diagColl, OltsMeasurement measure, bool isBidir)
		{
			bool dataFound = false;

			foreach (Wavelength wvlUsed in measure.GetWavelengthsUsed())
			{
				Results ab = measure.ABResults.FindByWavelength((double)wvlUsed);

				// A missing result and a NaN loss are treated alike, and the first gap found ends
				// the search.
				if (ab == null || double.IsNaN(ab.Loss))
				{
					dataFound = true;
					break;
				}

				if (isBidir)
				{
					Results ba = measure.BAResults.FindByWavelength((double)wvlUsed);

					if (ba == null || double.IsNaN(ba.Loss))
					{
						dataFound = true;
						break;
					}
				}
			}

			if (dataFound)
			{
				if (isBidir)
				{
					diagColl.Add(new MissingBidirWavelengthDiagnostic());
				}
				else
				{
					diagColl.Add(new MissingRemoteWavelengthDiagnostic());
				}
			}

			return;
		}

		/// <summary>
		/// Runs only when standard thresholds are applied. It looks for a visible standard that
		/// names exactly one specific wavelength, not measured but available as a source on unit A.
		/// Failing that, it looks for a visible standard whose fiber types the configuration does
		/// not match while unit A's sources do.
		/// </summary>
		private static void ComputeMissingAcqWavelengthOrInvalidFiberTypeDiagnostics(DiagnosticCollection diagColl, OltsMeasurement measure, bool deep)
		{
			if (measure.TestConfiguration.ApplyStandardThresholds)
			{
				bool diagFound = false;
				Wavelength[] wvlsUsed = measure.GetWavelengthsUsed();
				StandardCollection standardColl = measure.TestConfiguration.Standards;

				OltsUnitInformation unit = measure.UnitA as OltsUnitInformation;

                foreach (Standard std in standardColl)
				{
					// Hidden standards are ignored in both passes.
					if (!std.Hidden)
					{
						List<Wavelength> wvlds = new List<Wavelength>();
						foreach (ThresholdValue t in std.Values)
						{
							if (!t.Wavelength.IsAny() && !wvlds.Contains(t.Wavelength))
							{
								if (t.Wavelength.MatchesFiberType(measure.TestConfiguration.FiberTypes))
								{
									wvlds.Add(t.Wavelength);
								}
							}
						}

						// Applies only to a standard with exactly one distinct specific wavelength
						// matching the configured fiber types. Example: a standard with one
						// wavelength that was not measured, while unit A has a source at it, gives
						// the diagnostic.
						if ((wvlds.Count == 1) && !wvlsUsed.Contains(wvlds[0]) && unit != null)
						{
							// Those using WVL calibration might not have cal data for the standard, so we external WVL
							Source source = unit.Sources.FindByWavelength(wvlds[0].Value);
							if(source != null)
							{
								diagColl.Add(new MissingAcqWavelengthForStandardDiagnostic(wvlds[0].ToString()));

								if (deep)
								{
									diagFound = true;
									break;
								}
								else
								{
									return;
								}
							}
						}
					}
				}

				// The fiber-type pass runs only when no missing-wavelength diagnostic was found in
				// deep mode, and it needs unit A's information.
				if (!diagFound && unit != null)
				{
					// Check out the fiber types:
					FiberTypes fiberTypes = FiberTypes.None;
					// Unit A's fiber types are built from its sources, as multimode for multimode
					// wavelengths and single mode otherwise.
					foreach (Source source in unit.Sources)
					{
						if (((Wavelength)source.Wavelength).IsMultiMode())
						{
							fiberTypes |= FiberTypes.MultiMode;
						}
						else
						{
							fiberTypes |= FiberTypes.SingleMode;
						}
					}

					foreach(Standard std in standardColl)
					{
						if (!std.Hidden)
						{
							FiberTypes fibTypes = FiberTypes.None;
							foreach (ThresholdValue tv in std.Values)
							{
								fibTypes |= tv.FiberTypes;
							}

							// A standard's fiber types are the union over all its values. The
							// first standard that the configuration does not match but the unit
							// does gives a single diagnostic.
							if ((!measure.TestConfiguration.FiberTypes.IsOneSet(fibTypes))
								&& fiberTypes.IsOneSet(fibTypes))
							{
								diagColl.Add(new InvalidFiberTypeDiagnostic(fibTypes));
								return;
							}
						}
					}
				}
			}
		}
    }
}
