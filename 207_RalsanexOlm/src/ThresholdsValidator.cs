/*
 * Judges OLM measurement results (element attenuation, link length and related limits) against
 * either plain thresholds or certified standards, and wraps an inner OTDR thresholds validator
 * built for one wavelength and fiber type. Constructors work out the test wavelength and fiber
 * type from the measurement. They then take a certified path, which resolves named standards
 * through a process-wide lock-guarded cache or the standards repository and merges them, or a
 * non-certified path. Per-wavelength child validators are created lazily and cached by wavelength
 * and fiber type, or by standard name, and the chosen formatter is pushed to each child returned.
 * The validation methods return None for elements excluded by status, visibility, splitter
 * position or fiber-section length, and for fail or warning verdicts while acquisition is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Service;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Helper;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Otdr.Value;
using ThresholdValue = Ralsanex.Kernos.Threshold.ThresholdValue;
using OtdrThresholdsValidator = Ralsanex.Otdr.Threshold.ThresholdsValidator;
using Wavelength = Ralsanex.Otdr.Value.Wavelength;


namespace Ralsanex.Olm
{
    /// <summary>
   /// Validation against thresholds.
   /// </summary>
   public partial class ThresholdsValidator
   {
      /// <summary>
      /// Gets the selected certified thresholds by name.
      /// </summary>
      /// <param name="certifiedThresholdName">Name of the certified threshold.</param>
      /// <returns></returns>
      public static Thresholds GetSelectedCertifiedThresholds(string certifiedThresholdName)
      {
         // Locking the static cache serializes lookup and insert across all instances. A name the
         // helper cannot resolve yields null, which is not stored, so it is looked up again on
         // every call.
         lock (CertifiedThresholds)
         {
            Thresholds selectedCertifiedThresholds;
            if (!CertifiedThresholds.TryGetValue(certifiedThresholdName, out selectedCertifiedThresholds))
            {
               // The false flag asks for the non-static version of the standard. The static
               // version requested with true for zero wavelengths is fetched directly elsewhere
               // and never enters this cache.
               selectedCertifiedThresholds = ThresholdsConfigHelper.GetCertifiedThresholdsFromName(certifiedThresholdName, false);

               if (selectedCertifiedThresholds != null)
               {
                  CertifiedThresholds.Add(certifiedThresholdName, selectedCertifiedThresholds);
               }
            }

            return selectedCertifiedThresholds;
         }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThresholdsValidator"/> class.
      /// </summary>
      /// <param name="olmThresholds">The thresholds.</param>
      /// <param name="wavelength">The wavelength.</param>
      public ThresholdsValidator(Thresholds olmThresholds, [Unit(Unit.nm)]double wavelength)
         : this(olmThresholds, wavelength, null)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThresholdsValidator"/> class.
      /// </summary>
      /// <param name="olmThresholds">The thresholds.</param>
      /// <param name="wavelength">The wavelength.</param>
      /// <param name="olmMeasurement">The measurement.</param>
      public ThresholdsValidator(Thresholds olmThresholds, [Unit(Unit.nm)] double wavelength, OlmMeasurement olmMeasurement)
         : this(olmThresholds, wavelength, olmMeasurement, false)
      {
      }

      /// <summary>
      /// Keyed by wavelength and fiber type, with equality supplied by WavelengthComparer. Each
      /// constructor registers its own instance here when its wavelength is not NaN, and the
      /// GetValidator overloads add children on a cache miss.
      /// </summary>
      private readonly Dictionary<WavelengthFiberTypes, ThresholdsValidator> thresholdsValidatorList = new Dictionary<WavelengthFiberTypes, ThresholdsValidator>(new WavelengthComparer());
      /// <summary>
      /// Keyed by standard name alone, so the wavelength passed on the first lookup of a name fixes
      /// the child returned for all later lookups. An empty name is a valid key, but a null name
      /// makes the dictionary throw ArgumentNullException.
      /// </summary>
      private readonly Dictionary<string, ThresholdsValidator> namedThresholdsValidatorList = new Dictionary<string, ThresholdsValidator>();
      private readonly ThresholdValues usedThresholdValues = new ThresholdValues();

      /// <summary>
      /// Initializes a new instance of the <see cref="ThresholdsValidator"/> class.
      /// </summary>
      /// <param name="thresholds">The thresholds.</param>
      /// <param name="wavelength">The wavelength.</param>
      /// <param name="measurement">The measurement.</param>
      /// <param name="hiddenSupported">if set to <c>true</c> [hidden supported].</param>
      public ThresholdsValidator(Thresholds thresholds, [Unit(Unit.nm)] double wavelength, OlmBidirectionalMeasurement measurement, bool hiddenSupported)
      {
         // The bidirectional constructor clears the single measurement, so single-measurement
         // checks such as the acquisition-running downgrade never apply to this instance.
         olmBidirectionalMeasurement = measurement;
         olmMeasurement = null;
         this.hiddenSupported = hiddenSupported;

         FiberTypes fiberType = FiberTypes.Unknown;

         // Create passes NaN here, so unless the trace is LinearLocation the wavelength stays NaN
         // and the instance is not self-registered at the end.
         double testWavelength = wavelength;

         if (olmBidirectionalMeasurement != null)
         {
            OlmMeasurement measurementAB = olmBidirectionalMeasurement.MeasurementAB;

            if (measurementAB != null && measurementAB.OtdrParameters.Count > 0)
            {
               // For LinearLocation traces the wavelength comes from the first OTDR parameter set
               // of the A-to-B measurement. For any other trace type the passed wavelength is
               // kept.
               testWavelength = measurement.MeasurementAB.OtdrTraceType == OtdrTraceType.LinearLocation ? measurement.MeasurementAB.OtdrParameters[0].Wavelength : wavelength;
            }

            // Legacy means the measurement carries none of the extra fiber types. This flag is
            // passed on to the fiber-type resolution below.
            bool configurationIsLegacy = !TestConfigurationConverter.AreExtraFiberTypesPresent(olmBidirectionalMeasurement);

            if (measurementAB != null)
            {
               // With no A-to-B measurement the fiber type stays Unknown, and it becomes part of
               // the cache key at the end.
               fiberType = UpdateOlmMeasurementFiberType(configurationIsLegacy, thresholds, testWavelength, measurementAB.FiberTypes);
            }
         }

         // A non-empty Name or the presence of standards selects the certified path. Null
         // thresholds fall through to the non-certified path, which handles null by building an
         // inner validator with no thresholds.
         if (thresholds != null && (!string.IsNullOrEmpty(thresholds.Name) || IsThresholdsContainStandards(thresholds)))
         {
            UpdateCertifiedThresholds(thresholds, testWavelength, fiberType);
         }
         else
         {
            UpdateNonCertifiedThresholds(thresholds, testWavelength, fiberType);
         }

         // NaN cannot identify a wavelength, so such instances only serve as roots whose children
         // are created through GetValidator.
         if (!double.IsNaN(testWavelength))
         {
            thresholdsValidatorList.Add(new WavelengthFiberTypes(testWavelength, fiberType), this);
         }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThresholdsValidator"/> class.
      /// </summary>
      /// <param name="olmThresholds">The thresholds.</param>
      /// <param name="wavelength">The wavelength.</param>
      /// <param name="olmMeasurement">The measurement.</param>
      /// <param name="hiddenSupported">if set to <c>true</c> [hidden supported].</param>
      public ThresholdsValidator(Thresholds olmThresholds, [Unit(Unit.nm)] double wavelength, OlmMeasurement olmMeasurement, bool hiddenSupported)
      {
         // Mirrors the bidirectional constructor for a single measurement. Here the bidirectional
         // field is left unset, and GetValidator assigns it on children after construction.
         this.hiddenSupported = hiddenSupported;
         this.olmMeasurement = olmMeasurement;

         FiberTypes testFiberType = FiberTypes.Unknown;

         double testWavelength = wavelength;
         if (this.olmMeasurement != null)
         {
            if (olmMeasurement.OtdrParameters.Count > 0)
            {
               // Same rule as the bidirectional case: only LinearLocation traces replace the
               // passed wavelength with the first OTDR parameter wavelength. The Count check
               // guards the index 0 access.
               testWavelength = olmMeasurement.OtdrTraceType == OtdrTraceType.LinearLocation ? olmMeasurement.OtdrParameters[0].Wavelength : wavelength;
            }

            bool configurationIsLegacy = !TestConfigurationConverter.AreExtraFiberTypesPresent(olmMeasurement);

            // The fiber type is resolved only when a measurement is given; otherwise it stays
            // Unknown for the key and the inner validator.
            testFiberType = UpdateOlmMeasurementFiberType(configurationIsLegacy, olmThresholds, testWavelength, olmMeasurement.FiberTypes);
         }

         // Same certified versus non-certified choice as in the bidirectional constructor.
         if (olmThresholds != null && (!string.IsNullOrEmpty(olmThresholds.Name)
            || IsThresholdsContainStandards(olmThresholds)))
         {
            UpdateCertifiedThresholds(olmThresholds, testWavelength, testFiberType);
         }
         else
         {
            UpdateNonCertifiedThresholds(olmThresholds, testWavelength, testFiberType);
         }

         // The instance registers itself under its own wavelength and fiber type, so a later
         // GetValidator for the same key returns it instead of building a duplicate.
         if (!double.IsNaN(testWavelength))
         {
            thresholdsValidatorList.Add(new WavelengthFiberTypes(testWavelength, testFiberType), this);
         }
      }

      /// <summary>
      /// Creates a <see cref="ThresholdsValidator"/> for <paramref name="measurement"/>.
      /// </summary>
      /// <param name="measurement">The measurement (<see cref="Ralsanex.Olm.OlmMeasurement"/> or <see cref="Ralsanex.Olm.OlmBidirectionalMeasurement"/>).</param>
      /// <returns>The <see cref="ThresholdsValidator"/> for <paramref name="measurement"/>.</returns>
      public static ThresholdsValidator Create(object measurement)
      {
         // Both casts are tried because the parameter is typed object; any other type, including
         // null, is rejected just below.
         OlmMeasurement olmMeasurement = measurement as OlmMeasurement;
         OlmBidirectionalMeasurement olmBidirectionalMeasurement = measurement as OlmBidirectionalMeasurement;

         if (olmMeasurement == null && olmBidirectionalMeasurement == null)
         {
            throw new ArgumentException("Unsupported measurement type.", "measurement");
         }

         ThresholdsValidator thresholdsValidator;

         // The bidirectional case is checked first and uses the measurement's own thresholds. All
         // three branches pass NaN as the wavelength and enable hidden-element skipping.
         if (olmBidirectionalMeasurement != null)
         {
            thresholdsValidator = new ThresholdsValidator(olmBidirectionalMeasurement.Thresholds, double.NaN, olmBidirectionalMeasurement, true);
         }
         else if (olmMeasurement.AdvisorMode && olmMeasurement.AdvisorVersion != "AdvisorForFms")
         {
            thresholdsValidator = new ThresholdsValidator(CreateAdvisorThresholds(olmMeasurement), double.NaN, olmMeasurement, true);
         }
         else
         {
            thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement, true);
         }

         // Assigned through the property so the invariant-culture formatter also reaches the inner
         // OTDR validator. Attenuation and distance text is then formatted the same way regardless
         // of the current culture.
         thresholdsValidator.OtdrFormatter = OtdrFormatter.InvariantCulture;
         return thresholdsValidator;
      }

      /// <summary>
      /// Creates thresholds for the specified advisor measurement.
      /// </summary>
      /// <param name="measurement">The measurement.</param>
      /// <returns>The created thresholds.</returns>
      public static Thresholds CreateAdvisorThresholds(OlmMeasurement measurement)
      {
         // The null check must run before the version check, which dereferences the measurement.
         if (measurement == null)
         {
            throw new ArgumentNullException("measurement");
         }

         // Advisor Fake Standard !
         Thresholds GEOStandardThresholds = new Thresholds();

         // Set default values for fake advisor standard.
         // DORLEREX doesn't store this values anywhere, it is hard coded on their firmware side.
         if (measurement.AdvisorVersion != "Advisor1")
         {
            // Any version other than "Advisor1" throws before any thresholds are built, even when
            // LinkResults is empty.
            throw new NotSupportedException("Unsupported version of DORLEREX advisor.");
         }

         // One BasicThreshold is added per distinct wavelength. For example, link results at 1310,
         // 1550 and 1310 produce two entries, because the second 1310 finds the first entry and
         // adds nothing.
         foreach (LinkResult linkResult in measurement.LinkResults)
         {
            // Search for existing thresholds for this wavelength.
            BasicThreshold thresholdForWavelength = GEOStandardThresholds.Otdr.FindByWavelength(linkResult.Wavelength);

            // If no thresholds exists for this wavelength, create one with advisor default values.
            if (thresholdForWavelength == null)
            {
               thresholdForWavelength = new BasicThreshold
               {
                  Wavelength = linkResult.Wavelength,

                  // Default advisor thresholds values.
                  ConnectorLoss = new ThresholdValue { Applicable = true, Fail = 0.75 },
                  SpliceLoss = new ThresholdValue { Applicable = true, Fail = 0.35 },
                  Reflectance = new ThresholdValue { Applicable = true, Fail = -40.0 },
               };

               GEOStandardThresholds.Otdr.Add(thresholdForWavelength);
            }
         }

         // Only connector loss, splice loss and reflectance are set as applicable on each entry;
         // other limits keep whatever a new BasicThreshold holds.
         return GEOStandardThresholds;

      }

      /// <summary>
      /// Create untyped thresholds for specified measurement.
      /// </summary>
      /// <param name="measurement">The advisor measurement.</param>
      /// <returns>The created thresholds.</returns>
      public static ThresholdsValidator CreateUntypedThresholds(OlmMeasurement measurement)
      {
         // The measurement is dereferenced in both branches below, so null is rejected up front.
         if (measurement == null)
         {
            throw new ArgumentNullException("measurement");
         }

         Thresholds thresholds;

         if (measurement.AdvisorMode && measurement.AdvisorVersion != "AdvisorForFms")
         {
            thresholds = CreateAdvisorThresholds(measurement);
         }
         else
         {
            // for normal measurements :
            // we must copy connector loss (threshold applicable flag) into splice loss fail threshold for splices.
            // we choose the smaller value between the two for splice loss.
            thresholds = (Thresholds)measurement.Thresholds.Clone();
         }
         
         // The merge runs on advisor thresholds too. With their defaults, connector 0.75 and
         // splice 0.35 are both applicable, so splice stays at 0.35.
         if (thresholds.Otdr != null)
         {
            // if connector loss fail thresholds is applicable and the splice loss fail thresholds is not, we copy
            // connector into splice or we choose the lowest one.
            // it's stupid to have a splice loss fail thresholds not applicable and a connector loss fail thresholds applicable knowing that connectors are splices..
            foreach (BasicThreshold basicThreshold in thresholds.Otdr)
            {
               // If connector loss and splice loss are both applicable, splice takes the smaller
               // fail value: connector 0.5 and splice 0.3 leave 0.3, while connector 0.2 and
               // splice 0.3 give 0.2. If only connector loss applies, splice becomes a clone of
               // it, so later edits to one do not change the other. Entries whose connector loss
               // is not applicable are left untouched.
               if (IsApplicable(basicThreshold.ConnectorLoss))
               {
                  if (IsApplicable(basicThreshold.SpliceLoss))
                  {
                     basicThreshold.SpliceLoss.Fail = Math.Min(basicThreshold.ConnectorLoss.Fail, basicThreshold.SpliceLoss.Fail);
                  }
                  else
                  {
                     basicThreshold.SpliceLoss = (ThresholdValue)basicThreshold.ConnectorLoss.Clone();
                  }
               }
            }
         }

         // The wavelength is NaN and hidden-element skipping is enabled, as in Create.
         ThresholdsValidator thresholdsValidator = new ThresholdsValidator(thresholds, double.NaN, measurement, true);

         thresholdsValidator.OtdrFormatter = OtdrFormatter.InvariantCulture;
         return thresholdsValidator;
      }

      /// <summary>
      /// Gets or sets the Otdr formatter used to format attenuation value.
      /// </summary>
      public OtdrFormatter OtdrFormatter
      {
         // With no formatter assigned, the getter falls back to the current global formatter, so
         // results can follow the current culture. Assigning null restores this fallback.
         get
         {
            if (userOtdrFormatter == null)
            {
               return OtdrFormatter.CurrentFormatter;
            }

            return userOtdrFormatter;
         }
         // The value is also pushed to the inner OTDR validator, including null. GetValidator
         // relies on this to copy this instance's formatter choice onto each child it returns.
         set
         {
            userOtdrFormatter = value;

            if (otdrThresholdsValidator != null)
            {
               otdrThresholdsValidator.OtdrFormatter = userOtdrFormatter;
            }
         }
      }

      /// <summary>
      /// Gets the validator of current measurement for a specified <paramref name="wavelength"/>.
      /// </summary>
      /// <param name="wavelength">The wavelength.</param>
      /// <returns>The validator.</returns>
      public ThresholdsValidator GetValidator([Unit(Unit.nm)] double wavelength)
      {
         // A single measurement takes precedence over a bidirectional one. With neither set, the
         // instance itself is returned for any wavelength.
         if (olmMeasurement != null)
         {
            return GetValidator(wavelength, olmMeasurement);
         }

         if (olmBidirectionalMeasurement != null)
         {
            return GetValidator(wavelength, olmBidirectionalMeasurement);
         }

         return this;
      }

      /// <summary>
      /// Gets the validator of current measurement for a specified <paramref name="wavelength"/>.
      /// </summary>
      /// <param name="wavelength">The wavelength.</param>
      /// <param name="measurement">The measurement.</param>
      /// <returns>The validator.</returns>
      internal ThresholdsValidator GetValidator([Unit(Unit.nm)] double wavelength, OlmMeasurement measurement)
      {
         // A NaN wavelength skips the cache and returns this instance, which still gets the
         // measurement and formatter reassigned below.
         ThresholdsValidator thresholdsValidator = this;

         if (!double.IsNaN(wavelength))
         {
            FiberTypes fiberTypes = FiberTypes.Unknown;

            if (measurement != null)
            {
               // The fiber type joins the key only for configurations with extra fiber types or
               // with standards; otherwise every fiber type shares the Unknown key. These checks
               // read this instance's olmMeasurement field and olmThresholds, not the measurement
               // argument.
               if (TestConfigurationConverter.AreExtraFiberTypesPresent(olmMeasurement) || IsThresholdsContainStandards(olmThresholds))
               {
                  fiberTypes = olmMeasurement.FiberTypes;

                  // The combined OS1OS2NonZeroDispersion type is split by wavelength. A wavelength
                  // that IsSingleMode accepts maps to OS1Legacy, and any other maps to OM1OM2, so
                  // each mode gets its own cached child.
                  if (fiberTypes == FiberTypes.OS1OS2NonZeroDispersion && !double.IsNaN(wavelength))
                  {
                     fiberTypes = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelength) ? FiberTypes.OS1Legacy : FiberTypes.OM1OM2;
                  }
               }
            }

            WavelengthFiberTypes key = new WavelengthFiberTypes(wavelength, fiberTypes);
            if (!thresholdsValidatorList.TryGetValue(key, out thresholdsValidator))
            {
               // A new child is built from this instance's effective thresholds, not the
               // measurement's. It inherits the bidirectional link, and its constructor has
               // already registered it in its own cache.
               thresholdsValidator = new ThresholdsValidator(olmThresholds, wavelength, measurement, hiddenSupported);
               thresholdsValidator.olmBidirectionalMeasurement = olmBidirectionalMeasurement;
               thresholdsValidatorList.Add(key, thresholdsValidator);
            }
         }

         // This runs on cache hits and on the self-return too, so every call rebinds the returned
         // validator to the latest measurement argument and formatter.
         thresholdsValidator.olmMeasurement = measurement;
         thresholdsValidator.OtdrFormatter = userOtdrFormatter;

         return thresholdsValidator;
      }

      /// <summary>
      /// Gets the validator of current measurement for a specified <paramref name="wavelength"/>.
      /// </summary>
      /// <param name="wavelength">The wavelength.</param>
      /// <param name="measurement">The measurement.</param>
      /// <returns>The validator.</returns>
      internal ThresholdsValidator GetValidator([Unit(Unit.nm)] double wavelength, Ralsanex.Kernos.Optical.Measure measurement)
      {
         // Unlike the overload above, this one takes thresholds from the measurement itself and
         // does not rebind the measurement on the returned validator.
         ThresholdsValidator thresholdsValidator = this;

         if (!double.IsNaN(wavelength) && measurement != null)
         {
            OlmMeasurement olmMeasurement = measurement as OlmMeasurement;
            if (olmMeasurement != null)
            {
               FiberTypes fiberTypes = FiberTypes.Unknown;

               // Same fiber-type rule as the single-measurement overload, but the checks read the
               // measurement argument and its own thresholds.
               if (TestConfigurationConverter.AreExtraFiberTypesPresent(olmMeasurement) || IsThresholdsContainStandards(olmMeasurement.Thresholds))
               {
                  fiberTypes = olmMeasurement.FiberTypes;

                  if (fiberTypes == FiberTypes.OS1OS2NonZeroDispersion && !double.IsNaN(wavelength))
                  {
                     fiberTypes = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelength) ? FiberTypes.OS1Legacy : FiberTypes.OM1OM2;
                  }
               }

               WavelengthFiberTypes key = new WavelengthFiberTypes(wavelength, fiberTypes);
               if (!thresholdsValidatorList.TryGetValue(key, out thresholdsValidator))
               {
                  thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, wavelength, olmMeasurement, hiddenSupported);
                  thresholdsValidator.olmBidirectionalMeasurement = olmBidirectionalMeasurement;
                  thresholdsValidatorList.Add(key, thresholdsValidator);
               }
            }
            else
            {
               // A measurement of any other type, or a NaN wavelength, returns this instance
               // unchanged apart from the formatter.
               OlmBidirectionalMeasurement olmBidirectionalMeasurement = measurement as OlmBidirectionalMeasurement;

               if (olmBidirectionalMeasurement != null)
               {
                  FiberTypes fiberTypes = FiberTypes.Unknown;

                  if (TestConfigurationConverter.AreExtraFiberTypesPresent(olmBidirectionalMeasurement) || IsThresholdsContainStandards(olmBidirectionalMeasurement.Thresholds))
                  {
                     // For bidirectional measurements the fiber type comes from the A-to-B
                     // direction.
                     fiberTypes = olmBidirectionalMeasurement.MeasurementAB.FiberTypes;

                     if (fiberTypes == FiberTypes.OS1OS2NonZeroDispersion && !double.IsNaN(wavelength))
                     {
                        fiberTypes = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelength) ? FiberTypes.OS1Legacy : FiberTypes.OM1OM2;
                     }
                  }

                  WavelengthFiberTypes key = new WavelengthFiberTypes(wavelength, fiberTypes);
                  if (!thresholdsValidatorList.TryGetValue(key, out thresholdsValidator))
                  {
                     thresholdsValidator = new ThresholdsValidator(olmBidirectionalMeasurement.Thresholds, wavelength, olmBidirectionalMeasurement, hiddenSupported);
                     // This overwrites the bidirectional measurement that the child's constructor
                     // stored from the argument with this instance's field.
                     thresholdsValidator.olmBidirectionalMeasurement = this.olmBidirectionalMeasurement;
                     thresholdsValidatorList.Add(key, thresholdsValidator);
                  }
               }
            }
         }

         // The formatter is copied on every path so the returned validator formats values like its
         // parent.
         thresholdsValidator.OtdrFormatter = userOtdrFormatter;

         return thresholdsValidator;
      }

      /// <summary>
      /// Validates the measurement against a single standard.
      /// </summary>
      public MeasureState GetMeasureStateForSingleThreshold(string name)
      {
         // The olmMeasurement field must be set, because it is dereferenced unconditionally. The
         // result stays None when there are no used wavelengths.
         MeasureState resultStatus = MeasureState.None;

         bool wavelengthsUsedIsNotEmpty = olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Count() > 0;

         if (!String.IsNullOrEmpty(name) && wavelengthsUsedIsNotEmpty)
         {
            bool configurationIsLegacy = !TestConfigurationConverter.AreExtraFiberTypesPresent(olmMeasurement);

            // The fiber type is resolved against the first used wavelength only and then applied
            // to the applicability test for all of them.
            var measurementFiberType = UpdateOlmMeasurementFiberType(configurationIsLegacy,
               olmMeasurement.Thresholds, olmMeasurement.WavelengthsUsed[0], olmMeasurement.FiberTypes);

            // Isn't measurement type applicable to threshold
            var standard = StandardsRepository.Instance.FindStandardByKey(name);

            // A standard the repository does not know leaves the flag true, so validation still
            // runs. A known standard that applies to none of the used wavelengths for this fiber
            // type turns the flag false and the result stays None.
            if (standard != null)
            {
               var wavelengths = new List<Wavelength>();
               foreach (double wavelength in olmMeasurement.WavelengthsUsed)
               {
                  wavelengths.Add(new Wavelength(wavelength));
               }

               wavelengthsUsedIsNotEmpty = standard.Values.IsAnyApplicable(measurementFiberType, wavelengths.ToArray(), true);
            }
         }

         if (wavelengthsUsedIsNotEmpty)
         {
            // Each used wavelength is validated with the named validator. The result keeps the
            // last non-None state and stops at the first Success. For example, Fail then None then
            // Success yields Success, while Fail then Warning yields Warning.
            foreach (double wavelength in olmMeasurement.WavelengthsUsed)
            {
               MeasureState measureState = GetValidator(name, wavelength).Validate();
               if (measureState != MeasureState.None)
               {
                  resultStatus = measureState;
               }

               if (resultStatus == MeasureState.Success)
               {
                  break;
               }
            }
         }
         
         return resultStatus;
      }

      /// <summary>
      /// Gets the validator for a named threshold and a <paramref name="wavelength"/>.
      /// </summary>
      /// <param name="wavelength">The wavelength.</param>
      /// <returns>The validator.</returns>
      public ThresholdsValidator GetValidator(string name, [Unit(Unit.nm)] double wavelength)
      {
         ThresholdsValidator thresholdsValidator;
         // On a miss, thresholds are synthesized from whichever measurement is set, the single one
         // first. A null or empty name means the measurement's own thresholds, and any other name
         // means that standard alone.
         if (!namedThresholdsValidatorList.TryGetValue(name, out thresholdsValidator))
         {
            // This disabled, empty set is the starting point for a named standard. The certified
            // path then builds an empty working set and merges the named standard into it.
            Thresholds temporaryThresholds = new Thresholds();
            temporaryThresholds.Enabled = false;

            if (olmMeasurement != null && olmMeasurement.Thresholds != null)
            {
               if (String.IsNullOrEmpty(name))
               {
                  // For an empty name, enabled thresholds are cloned with their standard names
                  // cleared so only the plain limits remain. Disabled thresholds are replaced by a
                  // fresh instance.
                  if (olmMeasurement.Thresholds.Enabled)
                  {
                     temporaryThresholds = olmMeasurement.Thresholds.Clone() as Thresholds;
                     temporaryThresholds.Names = new string[] { };
                  }
                  else
                  {
                     temporaryThresholds = new Thresholds();
                  }
               }
               else
               {
                  // A non-empty name becomes the only standard key of the disabled set.
                  temporaryThresholds.Names = new string[1];
                  temporaryThresholds.Names[0] = name;
               }

               thresholdsValidator = new ThresholdsValidator(temporaryThresholds, wavelength, olmMeasurement, hiddenSupported);
            }
            else if (olmBidirectionalMeasurement != null && olmBidirectionalMeasurement.Thresholds != null)
            {
               if (String.IsNullOrEmpty(name))
               {
                  if (olmBidirectionalMeasurement.Thresholds.Enabled)
                  {
                     temporaryThresholds = olmBidirectionalMeasurement.Thresholds.Clone() as Thresholds;
                     temporaryThresholds.Names = new string[] { };
                  }
                  else
                  {
                     temporaryThresholds = new Thresholds();
                  }
               }
               else
               {
                  temporaryThresholds.Names = new string[1];
                  temporaryThresholds.Names[0] = name;
               }

               thresholdsValidator = new ThresholdsValidator(temporaryThresholds, wavelength, olmBidirectionalMeasurement, hiddenSupported);
            }

            // The child is cached under the name so later calls with the same name reuse it.
            namedThresholdsValidatorList.Add(name, thresholdsValidator);
         }

         // The formatter is reapplied on every call, including cache hits.
         thresholdsValidator.OtdrFormatter = userOtdrFormatter;

         return thresholdsValidator;
      }

      /// <summary>
      /// Gets the threshold.
      /// </summary>
      public Thresholds Threshold
      {
         // Returns the effective thresholds: the merged or fetched certified set, or enabled plain
         // thresholds. It stays null when a fresh instance got disabled, null or unresolved
         // thresholds.
         get
         {
            return olmThresholds;
         }
      }

      /// <summary>
      /// Gets or sets the measurement.
      /// </summary>
      public OlmMeasurement Measurement
      {
         get
         {
            return olmMeasurement;
         }
         // Setting the measurement does not rebuild the inner OTDR validator. The thresholds and
         // wavelength chosen at construction stay in force.
         set
         {
            olmMeasurement = value;
         }
      }

      /// <summary>
      /// Gets or sets the bidirectional measurement.
      /// </summary>
      public OlmBidirectionalMeasurement BidirectionalMeasurement
      {
         get
         {
            return olmBidirectionalMeasurement;
         }
         set
         {
            olmBidirectionalMeasurement = value;
         }
      }

      /// <summary>
      /// Internal OtdrThresholdsValidator.
      /// </summary>
      public OtdrThresholdsValidator OtdrThresholdsValidator { get { return otdrThresholdsValidator; } }

      /// <summary>
      /// Validates attenuation of a sub link element.
      /// </summary>
      /// <param name="linkElement">The link element.</param>
      /// <param name="subLinkElement">The sub link element.</param>
      /// <param name="attenuation">The attenuation.</param>
      /// <returns>The validation result.</returns>
      public MeasureState ValidateAttenuation(LinkElement linkElement, SubLinkElement subLinkElement, double attenuation)
      {
         // The number is formatted with the current formatter first, so the string overload
         // compares the formatted, rounded text rather than the raw value.
         return ValidateAttenuation(linkElement, subLinkElement, OtdrFormatter.FormatAttenuation(attenuation, false));
      }

      /// <summary>
      /// Validates attenuation of a sub link element.
      /// </summary>
      /// <param name="linkElement">The link element.</param>
      /// <param name="subLinkElement">The sub link element.</param>
      /// <param name="attenuation">The attenuation.</param>
      /// <returns>The validation result.</returns>
      public MeasureState ValidateAttenuation(LinkElement linkElement, SubLinkElement subLinkElement, string attenuation)
      {
         // Each early exit returns None, meaning no verdict, rather than a pass.
         if (linkElement == null || subLinkElement == null)
         {
            return MeasureState.None;
         }

         // Hidden elements are skipped only when hiddenSupported is set, which Create and
         // CreateUntypedThresholds do and the shorter constructors do not.
         if (hiddenSupported && subLinkElement.Hidden)
         {
            return MeasureState.None;
         }

         // Elements off the link are skipped unless they are also flagged as the link end, so a
         // NotOnLink plus LinkEnd element is still validated.
         if ((subLinkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink &&
             (subLinkElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd)
         {
            return MeasureState.None;
         }

         // The link start element never gets an attenuation verdict.
         if ((subLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
         {
            return MeasureState.None;
         }

         if (IsElementAfterTwoByNSplitter(subLinkElement) || IsElementAfterSplitterFromCO(subLinkElement))
         {
            return MeasureState.None;
         }

         // The threshold stays applicable when no OTDR threshold is loaded, and the inner
         // validator then decides alone.
         bool thresholdApplicable = true;

         if (otdrThresholdsValidator != null && otdrThresholdsValidator.OtdrThreshold != null)
         {
            // When the fiber-attenuation-in-dynamic-loss-budget setting is not loaded, attenuation
            // is not judged at all.
            if (!otdrThresholdsValidator.OtdrThreshold.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
            {
               thresholdApplicable = false;
            }

            // A preceding visible fiber section shorter than the minimum section length disables
            // the check. For example, a length of 8 with a minimum of 10 gives None. A NaN or
            // missing section does not disable it.
            if (subLinkElement.PreviousFiberSectionVisible != null &&
                !Double.IsNaN(subLinkElement.PreviousFiberSectionVisible.Length) &&
                subLinkElement.PreviousFiberSectionVisible.Length < otdrThresholdsValidator.OtdrThreshold.MinimumFiberSectionLength)
            {
               thresholdApplicable = false;
            }
         }

         if (thresholdApplicable)
         {
            // ElementState maps the inner validator's result to a MeasureState, which the
            // acquisition rule below may then override.
            MeasureState measureState = ElementState(otdrThresholdsValidator.ValidateAttenuation(attenuation));

            // Success passes through during acquisition; only Failure, Fail and Warning are
            // suppressed. The suppression depends on the single measurement, so bidirectional
            // instances are never downgraded here.
            if (measureState == MeasureState.Failure || measureState == MeasureState.Fail || measureState == MeasureState.Warning)
            {
               // During acquisition a fail and a warning are reported as None so partial data shows
               // no verdict.
               if (olmMeasurement != null && olmMeasurement.acquisitionRunning)
               {
                  measureState = MeasureState.None;
               }
            }

            return measureState;
         }

         return MeasureState.None;
      }

      /// <summary>
      /// Validates attenuation of a link element.
      /// </summary>
      /// <param name="linkElement">The link element.</param>
      /// <param name="attenuation">The attenuation.</param>
      /// <returns>The validation result.</returns>
      public MeasureState ValidateAttenuation(LinkElement linkElement, double attenuation)
      {
         // Formats first so the link-element overload also compares formatted text.
         return ValidateAttenuation(linkElement, OtdrFormatter.FormatAttenuation(attenuation, false));
      }

      /// <summary>
      /// Validates attenuation of a link element.
      /// </summary>
      /// <param name="linkElement">The link element.</param>
      /// <param name="attenuation">The attenuation.</param>
      /// <returns>The validation result.</returns>
      public MeasureState ValidateAttenuation(LinkElement linkElement, string attenuation)
      {
         // Applies the same exclusions and acquisition rule as the sub link element overload, but
         // to the link element's own status, visibility and preceding fiber section.
         if (linkElement == null)
         {
            return MeasureState.None;
         }

         if (hiddenSupported && linkElement.Hidden)
         {
            return MeasureState.None;
         }

         if ((linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink &&
             (linkElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd)
         {
            return MeasureState.None;
         }

         if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
         {
            return MeasureState.None;
         }

         if (IsElementAfterTwoByNSplitter(linkElement) || IsElementAfterSplitterFromCO(linkElement))
         {
            return MeasureState.None;
         }

         bool thresholdApplicable = true;

         if (otdrThresholdsValidator != null && otdrThresholdsValidator.OtdrThreshold != null)
         {
            if (!otdrThresholdsValidator.OtdrThreshold.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
            {
               thresholdApplicable = false;
            }

            if (linkElement.PreviousFiberSectionVisible != null &&
                !Double.IsNaN(linkElement.PreviousFiberSectionVisible.Length) &&
                linkElement.PreviousFiberSectionVisible.Length < otdrThresholdsValidator.OtdrThreshold.MinimumFiberSectionLength)
            {
               thresholdApplicable = false;
            }
         }

         if (thresholdApplicable)
         {
            MeasureState measureState = ElementState(otdrThresholdsValidator.ValidateAttenuation(attenuation));

            if (measureState == MeasureState.Failure || measureState == MeasureState.Fail || measureState == MeasureState.Warning)
            {
               // While acquisition runs, fail and warning verdicts are reported as None so partial
               // data shows no verdict.
               if (olmMeasurement != null && olmMeasurement.acquisitionRunning)
               {
                  measureState = MeasureState.None;
               }
            }

            return measureState;
         }

         return MeasureState.None;
      }

      /// <summary>
      /// Validates link length of a measure.
      /// </summary>
      /// <param name="measure"> The measure</param>
      /// <returns> The state of link length validation.</returns>
      public MeasureState ValidateLinkLength(Ralsanex.Kernos.Optical.Measure measure)
      {
         MeasureState result = MeasureState.None;

         OlmMeasurement linkMeasure = measure as OlmMeasurement;
         OlmBidirectionalMeasurement bidirectionalMeasure = measure as OlmBidirectionalMeasurement;

         bool acquisitionIsRunning = false;
         bool linkLengthAccuracyFlag = false;

         // Because && binds tighter than ||, this is true when the single measurement, or either
         // direction of a bidirectional one, is still acquiring.
         if (linkMeasure != null && linkMeasure.acquisitionRunning || bidirectionalMeasure != null && bidirectionalMeasure.MeasurementAB != null && bidirectionalMeasure.MeasurementAB.acquisitionRunning || bidirectionalMeasure != null && bidirectionalMeasure.MeasurementBA != null && bidirectionalMeasure.MeasurementBA.acquisitionRunning)
         {
            acquisitionIsRunning = true;
         }

         if (linkMeasure != null)
         {
            // A single measurement carries a length accuracy into the Distance. The bidirectional
            // length at 813 is built without one.
            Distance realLinkLength = new Distance(linkMeasure.LinkLength, linkMeasure.LinkLengthAccuracy);
            // The length is turned into text with the distance format of the effective formatter
            // before validation, as attenuation is.
            result = ValidateLinkLength(realLinkLength.ToString(OtdrFormatter.Distance), acquisitionIsRunning,
                        ref linkLengthAccuracyFlag);
         }
         else if (bidirectionalMeasure != null)
         {
            Distance realLinkLength = new Distance(bidirectionalMeasure.LinkLength);
            result = ValidateLinkLength(realLinkLength.ToString(OtdrFormatter.Distance), acquisitionIsRunning,
                        ref linkLengthAccuracyFlag);
         }

         // Measures of any other type, and null, return None.
         return result;
      }

      /// <summary>
      /// Validates link length.
      /// </summary>
      /// <param name="linkLength">The Link length in meters.</param>
      /// <returns>The state of link length validation.</returns>
      public MeasureState ValidateLinkLength(double linkLength)
      {
         // A raw length is treated as having normal accuracy.
         return ValidateLinkLength(linkLength, ValueAccuracy.Normal);
      }

      private void UpdateNonCertifiedThresholds(Thresholds thresholds, double wavelength, FiberTypes fiberTypes)
      {
          // Null or disabled thresholds still get an inner validator with no thresholds, so
          // callers can use it without null checks. olmThresholds keeps its previous value in this
          // case.
          if (thresholds == null || !thresholds.Enabled)
          {
              otdrThresholdsValidator = new OtdrThresholdsValidator(null, null, wavelength, fiberTypes);
              return;
          }

         // Only enabled thresholds become the effective set that the Threshold property exposes.
         olmThresholds = thresholds;
         otdrThresholdsValidator = new OtdrThresholdsValidator(olmThresholds.Otdr, olmThresholds.Macrobend, wavelength, fiberTypes);
      }

      private void UpdateCertifiedThresholds(Thresholds thresholds, double wavelength, FiberTypes fiberTypes)
      {
         Thresholds workingThreshold;

         // Thresholds with standards are merged per standard for this one wavelength and fiber
         // type. Named thresholds without standards are replaced wholesale by the certified set of
         // that name.
         if (IsThresholdsContainStandards(thresholds))
         {
            // A disabled source starts from an empty, disabled set. An enabled one is cloned so
            // its own limits are combined with each standard without altering the caller's object.
            workingThreshold = new Thresholds();
            workingThreshold.Enabled = thresholds.Enabled;
            if (thresholds.Enabled)
            {
                workingThreshold = thresholds.Clone() as Thresholds;
            }

            foreach (string key in thresholds.Names)
            {
               var standard = StandardsRepository.Instance.FindStandardByKey(key);
               bool isApplicable = true;

               if (standard != null)
               {
                  var wavelengths = new List<Wavelength>();
                  wavelengths.Add(new Wavelength(wavelength));

                  // Applicability is tested for this single wavelength and fiber type, and a
                  // standard the repository does not know counts as applicable.
                  isApplicable = standard.Values.IsAnyApplicable(fiberTypes, wavelengths.ToArray(), true);
               }

               if (isApplicable)
               {
                  Thresholds selectedStandardThresholds;
                  // Zero wavelengths in either measurement switch every standard to the static
                  // version, fetched directly and not cached.
                  if (((olmMeasurement != null
                        && TestConfigurationConverter.AreWavelengthsZeroPresent(olmMeasurement))
                     || (olmBidirectionalMeasurement != null
                        && TestConfigurationConverter.AreWavelengthsZeroPresent(olmBidirectionalMeasurement))))
                  {
                     // Wavelength of zero requires we use the "static" version of the standard.
                     // the one which doesen't requires the OTDR resolution parameters.
                     selectedStandardThresholds = ThresholdsConfigHelper.GetCertifiedThresholdsFromName(key, true);
                  }
                  else
                  {
                     selectedStandardThresholds =
                        GetSelectedCertifiedThresholds(key);
                  }
                  workingThreshold.Combine(selectedStandardThresholds, wavelength, fiberTypes);

                  if (olmMeasurement != null)
                  {
                     foreach (LinkResult linkResult in olmMeasurement.LinkResults)
                     {
                        BasicThreshold thresholdForWavelength = selectedStandardThresholds.Otdr.FindByWavelength(linkResult.Wavelength, fiberTypes);

                        if (thresholdForWavelength != null)
                        {
                           // Locals are needed because properties cannot be passed by ref. Each
                           // link result whose wavelength the standard covers adjusts the maximum
                           // link length through CombineMin with its maximum span length and the
                           // minimum through CombineMax with its minimum span length.
                           ThresholdValue maximumLinkLength = workingThreshold.MaximumLinkLength;
                           ThresholdValue minimumLinkLength = workingThreshold.MinimumLinkLength;
                           BasicThreshold.CombineMin(ref maximumLinkLength, thresholdForWavelength.MaximumSpanLength);
                           BasicThreshold.CombineMax(ref minimumLinkLength, thresholdForWavelength.MinimumSpanLength);
                           workingThreshold.MaximumLinkLength = maximumLinkLength;
                           workingThreshold.MinimumLinkLength = minimumLinkLength;
                        }
                     }
                  }

                  if (olmBidirectionalMeasurement != null)
                  {
                     // Same link-length adjustment, driven by the bidirectional results'
                     // wavelengths.
                     foreach (BidirectionalResult bidirResult in olmBidirectionalMeasurement.BidirectionalResults)
                     {
                        BasicThreshold thresholdForWavelength = selectedStandardThresholds.Otdr.FindByWavelength(bidirResult.Wavelength, fiberTypes);

                        if (thresholdForWavelength != null)
                        {
                           ThresholdValue maximumLinkLength = workingThreshold.MaximumLinkLength;
                           ThresholdValue minimumLinkLength = workingThreshold.MinimumLinkLength;
                           BasicThreshold.CombineMin(ref maximumLinkLength, thresholdForWavelength.MaximumSpanLength);
                           BasicThreshold.CombineMax(ref minimumLinkLength, thresholdForWavelength.MinimumSpanLength);
                           workingThreshold.MaximumLinkLength = maximumLinkLength;
                           workingThreshold.MinimumLinkLength = minimumLinkLength;
                        }
                     }
                  }
               }
            }

            // Restores the original standard names on the working set, which starts without them
            // in the disabled case.
            workingThreshold.Names = thresholds.Names;
         }
         else
         {
            // Same zero-wavelength switch as in the per-standard loop, applied to the single named
            // set.
            if (((olmMeasurement != null && TestConfigurationConverter.AreWavelengthsZeroPresent(olmMeasurement))
               || (olmBidirectionalMeasurement != null && TestConfigurationConverter.AreWavelengthsZeroPresent(olmBidirectionalMeasurement))))
            {
               // Wavelength of zero requires we use the "static" version of the standard.
               // the one which doesen't requires the OTDR resolution parameters.
               workingThreshold = ThresholdsConfigHelper.GetCertifiedThresholdsFromName(thresholds.Name, true);
            }
            else
            {
               workingThreshold = GetSelectedCertifiedThresholds(thresholds.Name);
            }


         }

         // An unresolved certified name leaves workingThreshold null. The inner validator is then
         // built with no thresholds and olmThresholds keeps its previous value.
         if (workingThreshold != null)
         {
            olmThresholds = workingThreshold;
            otdrThresholdsValidator = new OtdrThresholdsValidator(olmThresholds.Otdr, olmThresholds.Macrobend, wavelength, fiberTypes);
            return;
         }

         otdrThresholdsValidator = new OtdrThresholdsValidator(null, null, wavelength, fiberTypes);
      }

      /// <summary>
      /// The maximum link loss counts as applicable if any source enables it: the inner threshold's
      /// span loss or fiber section attenuation, the dynamic budget loss status, or a standard's
      /// dynamic loss budget or span loss at the inner threshold's wavelength and fiber type.
      /// </summary>
      private static bool IsMaximumLinkLossApplicable(ThresholdsValidator thresholdsValidator)
      {
         bool result = false;

         if (thresholdsValidator != null)
         {
            if (thresholdsValidator.otdrThresholdsValidator != null && thresholdsValidator.otdrThresholdsValidator.OtdrThreshold != null)
            {
               result |= IsApplicable(thresholdsValidator.otdrThresholdsValidator.OtdrThreshold.GetMaximumSpanLoss())
                         || IsApplicable(thresholdsValidator.otdrThresholdsValidator.OtdrThreshold.GetFiberSectionAttenuation());
            }

            if (thresholdsValidator.Threshold != null)
            {
               if (thresholdsValidator.Threshold.Otdr != null)
               {
                  result |= thresholdsValidator.Threshold.Otdr.DynamicBudgetLossStatus;
               }

               // For standards, each key's thresholds are rebuilt from the repository and looked
               // up at the wavelength and fiber type the inner threshold was built for.
               if (IsThresholdsContainStandards(thresholdsValidator.Threshold)
                   && thresholdsValidator.otdrThresholdsValidator != null && thresholdsValidator.otdrThresholdsValidator.OtdrThreshold != null)
               {
                  double wavelength = thresholdsValidator.otdrThresholdsValidator.OtdrThreshold.Wavelength;
                  var fiberType = thresholdsValidator.otdrThresholdsValidator.OtdrThreshold.FiberTypes;

                  foreach (string standardKey in thresholdsValidator.Threshold.Names)
                  {
                     BasicThresholdCollection wavelengthThresholds = BasicThresholdCollection.BuildBasicThresholdCollectionFromStandardByKey(standardKey);
                     BasicThreshold selectedThreshold = wavelengthThresholds.FindByWavelength(wavelength, fiberType);
                     if (selectedThreshold != null)
                     {
                        result |= selectedThreshold.GetDynamicLossBudget() != null
                                  && selectedThreshold.GetDynamicLossBudget().Applicable;

                        result |= IsApplicable(selectedThreshold.GetMaximumSpanLoss());
                     }
                  }
               }
            }
         }

         return result;
      }

      private static bool IsLinkOrlApplicable(ThresholdsValidator thresholdsValidator)
      {
         bool result = false;

         // Link ORL applies only when an inner OTDR threshold exists and its span ORL value is
         // applicable; otherwise false.
         if (thresholdsValidator != null && thresholdsValidator.otdrThresholdsValidator != null
             && thresholdsValidator.otdrThresholdsValidator.OtdrThreshold != null)
         {
            result = IsApplicable(thresholdsValidator.otdrThresholdsValidator.OtdrThreshold.GetSpanOrl());
         }

         return result;
      }

      /// <summary>
      /// Fixed at construction and passed on to every child so all of them skip hidden elements
      /// alike.
      /// </summary>
      private readonly bool hiddenSupported;
      private Thresholds olmThresholds;
      /// <summary>
      /// Rebuilt by each update method and never null after construction. Property setters for the
      /// measurement do not replace it.
      /// </summary>
      private OtdrThresholdsValidator otdrThresholdsValidator;
      private OlmMeasurement olmMeasurement;
      private OlmBidirectionalMeasurement olmBidirectionalMeasurement;
      /// <summary>
      /// Null means use the global current formatter; GetValidator copies this field, not the
      /// resolved getter value, onto children.
      /// </summary>
      private OtdrFormatter userOtdrFormatter;
      /// <summary>
      /// Static and shared by all instances, holding only successfully resolved non-static
      /// certified sets. It is accessed under its own lock only in GetSelectedCertifiedThresholds.
      /// </summary>
      private static readonly Dictionary<string, Thresholds> CertifiedThresholds = new Dictionary<string, Thresholds>();
   }
}
