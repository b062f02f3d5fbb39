/*
 * Checks whether a stored OLM test configuration still carries older threshold data and, if it
 * does, rewrites its OTDR thresholds in place into the newer layout. The UpdateRequired overloads
 * test the same conditions that ConvertConfiguration branches on, so a caller can ask first and
 * convert only when needed. Other entry points build missing per-wavelength threshold entries from
 * a template entry or from default values. Further methods align span ORL and span lengths across
 * wavelengths, or merge thresholds across fiber types and report whether any stored value changed.
 * Nothing is cached between calls: every method mutates only the objects passed to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Helper;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Olm
{
  /// <summary>
  /// Holds no fields. Every member is static and reads or edits the measurement, threshold
  /// collection or defaults object it receives, so callers own all state and see the changes
  /// directly on their own objects.
  /// </summary>
  public class TestConfigurationConverter
  {
    /// <summary>
    /// Adds a check the threshold-only overload lacks: an empty or null ConfigurationName also
    /// forces an update. This matches the last step of ConvertConfiguration, which fills that name
    /// from TestName.
    /// </summary>
    public static bool UpdateRequired(OlmMeasurement olmMeasurement)
    {
      return UpdateRequired(olmMeasurement.Thresholds) || !IsConfigurationNameFilled(olmMeasurement);
    }

    /// <summary>
    /// Bidirectional measurements are judged on their thresholds alone; no configuration-name check
    /// is made here.
    /// </summary>
    public static bool UpdateRequired(OlmBidirectionalMeasurement olmMeasurement)
    {
      return UpdateRequired(olmMeasurement.Thresholds);
    }

    /// <summary>
    /// Each term marks one older layout: a global wavelength entry still present, neither extra
    /// fiber type present, no entry with the loaded dynamic-budget attenuation flag, or no
    /// unbalanced splitter reflectance. An empty Otdr collection makes the three presence checks
    /// false, so it always counts as needing an update.
    /// </summary>
    public static bool UpdateRequired(Thresholds thresholds)
    {
      return AreWavelengthsZeroPresent(thresholds) ||
        !AreExtraFiberTypesPresent(thresholds) ||
        !AreFiberAttenuationInDynamicBudgetLoaded(thresholds) ||
        !AreUnbalancedSplittersPresent(thresholds);
    }

    /// <summary>
    /// True as soon as one OTDR entry has a non-null UnbalancedSplitterReflectance. An empty
    /// collection gives a count of 0 and therefore false.
    /// </summary>
    public static bool AreUnbalancedSplittersPresent(Thresholds thresholds)
    {
      return thresholds.Otdr.Where(x => x.UnbalancedSplitterReflectance != null).Count() > 0;
    }

    /// <summary>
    /// The measurement overloads below only forward their Thresholds to the matching Thresholds
    /// overload, so all of them share one rule.
    /// </summary>
    public static bool AreUnbalancedSplittersPresent(OlmMeasurement olmMeasurement)
    {
      return AreUnbalancedSplittersPresent(olmMeasurement.Thresholds);
    }
    public static bool AreUnbalancedSplittersPresent(OlmBidirectionalMeasurement olmMeasurement)
    {
      return AreUnbalancedSplittersPresent(olmMeasurement.Thresholds);
    }

    public static bool AreWavelengthsZeroPresent(OlmMeasurement olmMeasurement)
    {
      return AreWavelengthsZeroPresent(olmMeasurement.Thresholds);
    }

    public static bool AreWavelengthsZeroPresent(OlmBidirectionalMeasurement olmMeasurement)
    {
      return AreWavelengthsZeroPresent(olmMeasurement.Thresholds);
    }

    /// <summary>
    /// A non-null result from the lookup for Wavelength.Any means at least one global entry has not
    /// yet been spread across the real wavelengths.
    /// </summary>
    public static bool AreWavelengthsZeroPresent(Thresholds thresholds)
    {
      return thresholds.Otdr.FindByWavelength(Ralsanex.Otdr.Value.Wavelength.Any.Value) != null;
    }

    public static bool AreExtraFiberTypesPresent(OlmMeasurement olmMeasurement)
    {
      return AreExtraFiberTypesPresent(olmMeasurement.Thresholds);
    }

    public static bool AreExtraFiberTypesPresent(OlmBidirectionalMeasurement olmMeasurement)
    {
      return AreExtraFiberTypesPresent(olmMeasurement.Thresholds);
    }


    /// <summary>
    /// Smooth1550Sm is tested first and Smooth850Mm only when no single-mode extra type exists;
    /// either one is enough. For example, a set holding only SmoothDecreasing1310To1550Sm and
    /// Smooth1300Mm entries returns false.
    /// </summary>
    public static bool AreExtraFiberTypesPresent(Thresholds thresholds)
    {
      if (thresholds.Otdr.Where(t => t.FiberTypes == FiberTypes.Smooth1550Sm).Count() <= 0)
      {
        return thresholds.Otdr.Where(t => t.FiberTypes == FiberTypes.Smooth850Mm).Count() > 0;
      }
      return true;
    }

    public static bool AreFiberAttenuationInDynamicBudgetLoaded(OlmMeasurement olmMeasurement)
    {
      return AreFiberAttenuationInDynamicBudgetLoaded(olmMeasurement.Thresholds);
    }

    public static bool AreFiberAttenuationInDynamicBudgetLoaded(OlmBidirectionalMeasurement olmMeasurement)
    {
      return AreFiberAttenuationInDynamicBudgetLoaded(olmMeasurement.Thresholds);
    }

    /// <summary>
    /// Reads the per-entry flag that records whether the include-fiber-attenuation setting came
    /// with the stored data. One flagged entry is enough for a true result.
    /// </summary>
    public static bool AreFiberAttenuationInDynamicBudgetLoaded(Thresholds thresholds)
    {
      return thresholds.Otdr.Where(t => t.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded).Count() > 0;
    }

    /// <summary>
    /// Both null and an empty string count as not filled.
    /// </summary>
    private static bool IsConfigurationNameFilled(OlmMeasurement olmMeasurement)
    {
      return !string.IsNullOrEmpty(olmMeasurement.ConfigurationName);
    }

    /// <summary>
    /// The branches are exclusive and are tested in a fixed order. First: neither extra fiber type.
    /// Second: a global wavelength entry remains. Third: no dynamic-budget attenuation flag is
    /// loaded. Fourth: only unbalanced splitters are missing. A set that has Smooth1550Sm entries
    /// and also global entries takes the second branch and never reaches the third or fourth. The
    /// name move at the end runs after whichever branch is taken, including when none matches.
    /// </summary>
    public static void ConvertConfiguration(
      OlmMeasurement olmMeasurement,
      DefaultValues defaultValues,
      List<double> wavelengths)
    {
      if (!AreExtraFiberTypesPresent(olmMeasurement))
      {
        // With no OTDR entries the threshold set is disabled. The loops below then find nothing to
        // edit, but AddMissingFields still creates the two global link-length values.
        if (olmMeasurement.Thresholds.Otdr.Count == 0)
        {
          olmMeasurement.Thresholds.Enabled = false;
        }

        // Runs before AdjustMissingFiberTypes, so the maximum ORL is taken over the entries as
        // stored and then cloned into each entry that exists at this point.
        CombineSpanOrl(olmMeasurement, wavelengths);
        olmMeasurement.Thresholds.Otdr.AdjustMissingFiberTypes();
        // Changes the fiber type in the OTDR acquisition parameters, not in the thresholds.
        SetDefaultFiberType(olmMeasurement);
        // AddNewFields must come before AddMissingFields. In this order, span lengths are copied
        // only when the old measurement had global link lengths, and the copies keep their
        // original Applicable state. Swapped, every entry would receive the freshly created
        // defaults already forced to non-applicable.
        AddNewFields(olmMeasurement);
        // This branch does not call AddUnbalanceSplitterThresholds, because AddMissingFields
        // already fills a missing UnbalancedSplitterReflectance.
        AddMissingFields(olmMeasurement, defaultValues);
      }
      else if (AreWavelengthsZeroPresent(olmMeasurement))
      {
        // Copy all thresholds for wavelength 0 to all other wavelengths
        CopyGlobalThresholdsInWavelengthThresholds(olmMeasurement);

        // Remove the thresholds for wavelength 0
        RemoveGlobalThresholds(olmMeasurement);

        // Move fiber section attenuation to include in dynamic link loss budget
        CopyFiberSectionAttenuationInAttenuationBudget(olmMeasurement);

        // Set fiber section attenuation to default values
        SetFiberSectionAttenuationtoDefaultValues(olmMeasurement, defaultValues);
        // The second and third branches both finish by adding unbalanced splitter reflectance. The
        // fourth branch is therefore reached only when the attenuation flags were already loaded.
        AddUnbalanceSplitterThresholds(olmMeasurement, defaultValues);
      }
      else if (!AreFiberAttenuationInDynamicBudgetLoaded(olmMeasurement))
      {
        // Move fiber section attenuation to include in dynamic link loss budget
        CopyFiberSectionAttenuationInAttenuationBudget(olmMeasurement);

        // Set fiber section attenuation to default values
        SetFiberSectionAttenuationtoDefaultValues(olmMeasurement, defaultValues);
        AddUnbalanceSplitterThresholds(olmMeasurement, defaultValues);
      }
      else if (!AreUnbalancedSplittersPresent(olmMeasurement))
      {
        // Only the missing unbalanced splitter values are added here; all other threshold fields
        // stay as stored.
        AddUnbalanceSplitterThresholds(olmMeasurement, defaultValues);
      }

      if (!IsConfigurationNameFilled(olmMeasurement))
      {
        // The old TestName becomes the configuration name and is then cleared. A measurement whose
        // TestName is also empty ends up with an empty ConfigurationName, so UpdateRequired would
        // still report true for it.
        olmMeasurement.ConfigurationName = olmMeasurement.TestName;
        olmMeasurement.TestName = string.Empty;
      }
    }

    ///
    /// <summary>Copy the fiber sectionattenuation in the fiber sectioon
    /// attenuation in dynamic loss budget.</summary>
    /// 
    /// <param name="olmMeasurement">The measurement to copy.</param>
    /// 
    public static void CopyFiberSectionAttenuationInAttenuationBudget(OlmMeasurement olmMeasurement)
    {
      // Entries whose FiberSectionAttenuation is null are skipped and keep whatever budget values
      // they had. This must run before SetFiberSectionAttenuationtoDefaultValues, which overwrites
      // the source values read here.
      foreach (var threshold in olmMeasurement.Thresholds.Otdr)
      {
        if (threshold.FiberSectionAttenuation != null)
        {
          // The old Fail limit becomes the budget attenuation and the old Applicable flag decides
          // whether attenuation is included. For example, Fail 0.4 with Applicable true gives a
          // budget of 0.4 with inclusion on.
          threshold.FiberAttenuationDynamicLossBudget = threshold.FiberSectionAttenuation.Fail;
          threshold.IncludeFiberAttenuationInDynamicLossBudget = threshold.FiberSectionAttenuation.Applicable;
        }
      }
    }

    ///
    /// <summary>Set the fiber sectionattenuation as the default values.</summary>
    /// 
    /// <param name="olmMeasurement">The measurement to copy.</param>
    /// 
    public static void SetFiberSectionAttenuationtoDefaultValues(
      OlmMeasurement olmMeasurement,
      DefaultValues defaultValues)
    {
      // Every entry is overwritten, including ones that had no value. Each gets its own new
      // ThresholdValue, so later edits to one entry do not reach the others.
      foreach (var threshold in olmMeasurement.Thresholds.Otdr)
      {
        threshold.FiberSectionAttenuation = new ThresholdValue
        {
          Fail = defaultValues.DefaultFiberAttenuation,
          Applicable = false
        };
      }
    }

    /// <summary>
    /// For each requested wavelength, every fiber type of that wavelength's mode gets an OTDR
    /// entry. Missing entries are built field by field from the wavelength's reference entry when
    /// it exists, and from defaults otherwise. When the Bidir collection already has entries, a
    /// partial mirror entry is added there as well. Existing entries are never changed. A
    /// wavelength listed twice adds nothing the second time, because the first pass already created
    /// the pairs.
    /// </summary>
    public static void AddThresholdsForWavelengthFiberTypes(
      OlmMeasurement olmMeasurement,
      DefaultValues defaultValues,
      List<double> wavelengths)
    {
      // Two fiber types are single-mode and four are multi-mode. Wavelength.IsSingleMode decides
      // which list a wavelength uses.
      var singleMode = new List<FiberTypes>();
      var multiMode = new List<FiberTypes>();
      singleMode.Add(FiberTypes.SmoothDecreasing1310To1550Sm);
      singleMode.Add(FiberTypes.Smooth1550Sm);
      multiMode.Add(FiberTypes.Smooth1300Mm);
      multiMode.Add(FiberTypes.Smooth850Mm);
      multiMode.Add(FiberTypes.BeamMultiplex850Mmx4);
      multiMode.Add(FiberTypes.Smooth1310Mmx4);

      // Add extra wanted missing thresholds for each configured wavelength
      foreach (var wavelength in wavelengths)
      {
        var fiberTypesInWavelength = Wavelength.IsSingleMode(wavelength) ? singleMode : multiMode;
        // The reference entry is SmoothDecreasing1310To1550Sm for single-mode and Smooth1300Mm for
        // multi-mode, at the same wavelength. It is looked up before any entries are added, so a
        // newly created entry never serves as a template. When it is null, every field below takes
        // its default.
        var wavelengthThreshold = olmMeasurement.Thresholds.Otdr.FindByWavelength(wavelength, Wavelength.IsSingleMode(wavelength) ? FiberTypes.SmoothDecreasing1310To1550Sm : FiberTypes.Smooth1300Mm);
        
        // Set default splitter types
        var defaultSplitterTypes = new List<SplitterThreshold>();
        defaultSplitterTypes.Add(new SplitterThreshold{ Ratio = 2, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss1By2, Applicable = true }});
        defaultSplitterTypes.Add(new SplitterThreshold{ Ratio = 4, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss1By4, Applicable = true }});
        defaultSplitterTypes.Add(new SplitterThreshold{ Ratio = 8, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss1By8, Applicable = true }});
        defaultSplitterTypes.Add(new SplitterThreshold{ Ratio = 16, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss1By16, Applicable = true }});
        defaultSplitterTypes.Add(new SplitterThreshold{ Ratio = 32, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss1By32, Applicable = true }});
        defaultSplitterTypes.Add(new SplitterThreshold{ Ratio = 64, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss1By64, Applicable = true }});
        defaultSplitterTypes.Add(new SplitterThreshold{ Ratio = 128, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss1By128, Applicable = true }});

        // Set default 2xN splitter types
        var defaultTwoByNSplitterTypes = new List<SplitterThreshold>();
        defaultTwoByNSplitterTypes.Add(new SplitterThreshold{ Ratio = 2, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss2By2, Applicable = true }});
        defaultTwoByNSplitterTypes.Add(new SplitterThreshold{ Ratio = 4, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss2By4, Applicable = true }});
        defaultTwoByNSplitterTypes.Add(new SplitterThreshold{ Ratio = 8, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss2By8, Applicable = true }});
        defaultTwoByNSplitterTypes.Add(new SplitterThreshold{ Ratio = 16, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss2By16, Applicable = true }});
        defaultTwoByNSplitterTypes.Add(new SplitterThreshold{ Ratio = 32, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss2By32, Applicable = true }});
        defaultTwoByNSplitterTypes.Add(new SplitterThreshold{ Ratio = 64, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss2By64, Applicable = true }});
        defaultTwoByNSplitterTypes.Add(new SplitterThreshold{ Ratio = 128, Loss = new ThresholdValue { Fail = defaultValues.DefaultSplitterLoss2By128, Applicable = true }});

        foreach (var fiberType in fiberTypesInWavelength)
        {
          // Check if the wavelength/fiber type is already in the list
          bool found = false;
          // Checked inside the loop, but Bidir grows only when it already has entries, so this
          // value stays the same for the whole call.
          var hasBidirThresholds = (olmMeasurement.Thresholds.Bidir != null) && (olmMeasurement.Thresholds.Bidir.Count > 0);

          foreach (var otdrThreshold in olmMeasurement.Thresholds.Otdr)
          {
            // A pair counts as present only when both the fiber type and the wavelength match, the
            // wavelength within 1E-12. An entry of another fiber type at the same wavelength does
            // not stop a new one from being added.
            if ((otdrThreshold.FiberTypes == fiberType) && (Math.Abs(wavelength - otdrThreshold.Wavelength) < 1E-12))
            {
              found = true;
              break;
            }
          }

          // If missing, add them to the list
          if (!found)
          {
            // Set some extra parameters and insert the threshold
            var isSingleMode = fiberType.IsSingleMode();
            // The bidirectional entry shares wavelength and fiber type with the OTDR entry. It
            // receives only connector loss, first and last connector loss, splice loss and the
            // named connector and splice losses, each copied from the OTDR entry once that entry
            // is filled.
            var fiberThreshold = new BasicThreshold();
            fiberThreshold.Wavelength = wavelength;
            fiberThreshold.FiberTypes = fiberType;

            var bidirThreshold = new BasicThreshold();
            bidirThreshold.Wavelength = wavelength;
            bidirThreshold.FiberTypes = fiberType;

            // Template values are copied into a new ThresholdValue, not assigned by reference.
            // Editing the new entry later therefore leaves the template unchanged.
            if ((wavelengthThreshold != null) && (wavelengthThreshold.ConnectorLoss != null))
            {
              fiberThreshold.ConnectorLoss = new ThresholdValue
              {
                Fail = wavelengthThreshold.ConnectorLoss.Fail,
                Applicable = wavelengthThreshold.ConnectorLoss.Applicable
              };
            }
            else
            {
              // The default depends on the fiber type's mode, not on the wavelength's mode; both
              // lists pair them the same way, so the choice matches.
              fiberThreshold.ConnectorLoss = new ThresholdValue
              {
                Fail = isSingleMode ? defaultValues.DefaultSmConnectorLoss : defaultValues.DefaultMmConnectorLoss,
                Applicable = true
              };
            }

            // Copies from fiberThreshold, so the mirror gets the template value when there was one
            // and the default otherwise.
            if (hasBidirThresholds)
            {
              bidirThreshold.ConnectorLoss = new ThresholdValue
              {
                Fail = fiberThreshold.ConnectorLoss.Fail,
                Applicable = fiberThreshold.ConnectorLoss.Applicable
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.Reflectance != null))
            {
              fiberThreshold.Reflectance = new ThresholdValue
              {
                Fail = wavelengthThreshold.Reflectance.Fail,
                Applicable = wavelengthThreshold.Reflectance.Applicable
              };
            }
            else
            {
              fiberThreshold.Reflectance = new ThresholdValue
              {
                Fail = isSingleMode ? defaultValues.DefaultSmConnectorReflectance : defaultValues.DefaultMmConnectorReflectance,
                Applicable = true
              };
            }

            // Only Applicable is taken from the template. Fail keeps whatever a new ThresholdValue
            // starts with.
            if ((wavelengthThreshold != null) && (wavelengthThreshold.DynamicLossBudget != null))
            {
              fiberThreshold.DynamicLossBudget = new ThresholdValue
              {
                Applicable = wavelengthThreshold.DynamicLossBudget.Applicable
              };
            }
            else
            {
              // DefaultDynamicLinkLossThresholds is read from the DefaultValues type itself, not
              // from the defaultValues instance passed in.
              fiberThreshold.DynamicLossBudget = new ThresholdValue { Applicable = DefaultValues.DefaultDynamicLinkLossThresholds };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.FiberSectionAttenuation != null))
            {
              fiberThreshold.FiberSectionAttenuation = new ThresholdValue
              {
                Fail = wavelengthThreshold.FiberSectionAttenuation.Fail,
                Applicable = wavelengthThreshold.FiberSectionAttenuation.Applicable
              };
            }
            else
            {
              fiberThreshold.FiberSectionAttenuation = new ThresholdValue
              {
                Fail = defaultValues.DefaultFiberAttenuation,
                Applicable = false
              };
            }

            // Budget values are copied only when the template's flag says they were loaded.
            // Otherwise the default attenuation is used with inclusion on. AddMissingFields leaves
            // inclusion off in the same situation.
            if ((wavelengthThreshold != null) && (wavelengthThreshold.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded))
            {
              fiberThreshold.FiberAttenuationDynamicLossBudget = wavelengthThreshold.FiberAttenuationDynamicLossBudget;
              fiberThreshold.IncludeFiberAttenuationInDynamicLossBudget = wavelengthThreshold.IncludeFiberAttenuationInDynamicLossBudget;
            }
            else
            {
              fiberThreshold.FiberAttenuationDynamicLossBudget = defaultValues.DefaultFiberAttenuation;
              fiberThreshold.IncludeFiberAttenuationInDynamicLossBudget = true;
            }

            // The first and last connector defaults below are all created non-applicable, unlike
            // the connector, reflectance and splice defaults, which are applicable.
            if ((wavelengthThreshold != null) && (wavelengthThreshold.FirstConnectorLoss != null))
            {
              fiberThreshold.FirstConnectorLoss = new ThresholdValue
              {
                Fail = wavelengthThreshold.FirstConnectorLoss.Fail,
                Applicable = wavelengthThreshold.FirstConnectorLoss.Applicable
              };
            }
            else
            {
              fiberThreshold.FirstConnectorLoss = new ThresholdValue
              {
                Fail = defaultValues.DefaultFirstConnectorLoss,
                Applicable = false
              };
            }

            if (hasBidirThresholds)
            {
              bidirThreshold.FirstConnectorLoss = new ThresholdValue
              {
                Fail = fiberThreshold.FirstConnectorLoss.Fail,
                Applicable = fiberThreshold.FirstConnectorLoss.Applicable
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.FirstConnectorReflectance != null))
            {
              fiberThreshold.FirstConnectorReflectance = new ThresholdValue
              {
                Fail = wavelengthThreshold.FirstConnectorReflectance.Fail,
                Applicable = wavelengthThreshold.FirstConnectorReflectance.Applicable
              };
            }
            else
            {
              fiberThreshold.FirstConnectorReflectance = new ThresholdValue
              {
                Fail = defaultValues.DefaultFirstConnectorReflectance,
                Applicable = false
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.LastConnectorLoss != null))
            {
              fiberThreshold.LastConnectorLoss = new ThresholdValue
              {
                Fail = wavelengthThreshold.LastConnectorLoss.Fail,
                Applicable = wavelengthThreshold.LastConnectorLoss.Applicable
              };
            }
            else
            {
              fiberThreshold.LastConnectorLoss = new ThresholdValue
              {
                Fail = defaultValues.DefaultLastConnectorLoss,
                Applicable = false
              };
            }

            if (hasBidirThresholds)
            {
              bidirThreshold.LastConnectorLoss = new ThresholdValue
              {
                Fail = fiberThreshold.LastConnectorLoss.Fail,
                Applicable = fiberThreshold.LastConnectorLoss.Applicable
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.LastConnectorReflectance != null))
            {
              fiberThreshold.LastConnectorReflectance = new ThresholdValue
              {
                Fail = wavelengthThreshold.LastConnectorReflectance.Fail,
                Applicable = wavelengthThreshold.LastConnectorReflectance.Applicable
              };
            }
            else
            {
              fiberThreshold.LastConnectorReflectance = new ThresholdValue
              {
                Fail = defaultValues.DefaultLastConnectorReflectance,
                Applicable = false
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.MaximumSpanLength != null))
            {
              fiberThreshold.MaximumSpanLength = new ThresholdValue
              {
                Fail = wavelengthThreshold.MaximumSpanLength.Fail,
                Applicable = wavelengthThreshold.MaximumSpanLength.Applicable
              };
            }
            else
            {
              // Single-mode and multi-mode entries get different maximum length, ORL, splice loss
              // and span loss defaults. Minimum length and splitter reflectance have one shared
              // default each.
              fiberThreshold.MaximumSpanLength = new ThresholdValue
              {
                Fail = isSingleMode ? defaultValues.DefaultSmMaximumLinkLength : defaultValues.DefaultMmMaximumLinkLength,
                Applicable = true
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.MinimumSpanLength != null))
            {
              fiberThreshold.MinimumSpanLength = new ThresholdValue
              {
                Fail = wavelengthThreshold.MinimumSpanLength.Fail,
                Applicable = wavelengthThreshold.MinimumSpanLength.Applicable
              };
            }
            else
            {
              fiberThreshold.MinimumSpanLength = new ThresholdValue
              {
                Fail = defaultValues.DefaultMinimumLinkLength,
                Applicable = true
              };
            }

            // Named collections come only from the template, each as a clone. Without a template
            // value, the field keeps whatever a new BasicThreshold starts with; no default is
            // created.
            if ((wavelengthThreshold != null) && (wavelengthThreshold.NamedConnectorLoss != null))
            {
              fiberThreshold.NamedConnectorLoss = wavelengthThreshold.NamedConnectorLoss.Clone() as NamedThresholdCollection;
            }

            if (hasBidirThresholds)
            {
              // The mirror gets its own clone of whatever NamedConnectorLoss the OTDR entry now
              // holds, so the two entries do not share a collection.
              bidirThreshold.NamedConnectorLoss = fiberThreshold.NamedConnectorLoss.Clone() as NamedThresholdCollection;
            }

            // Named coupler and reflectance collections are not mirrored to the bidirectional
            // entry; only connector and splice named losses are.
            if ((wavelengthThreshold != null) && (wavelengthThreshold.NamedCouplerLoss != null))
            {
              fiberThreshold.NamedCouplerLoss = wavelengthThreshold.NamedCouplerLoss.Clone() as NamedThresholdCollection;
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.NamedCouplerReflectance != null))
            {
              fiberThreshold.NamedCouplerReflectance = wavelengthThreshold.NamedCouplerReflectance.Clone() as NamedThresholdCollection;
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.NamedReflectance != null))
            {
              fiberThreshold.NamedReflectance = wavelengthThreshold.NamedReflectance.Clone() as NamedThresholdCollection;
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.NamedSpliceLoss != null))
            {
              fiberThreshold.NamedSpliceLoss = wavelengthThreshold.NamedSpliceLoss.Clone() as NamedThresholdCollection;
            }

            if (hasBidirThresholds)
            {
              bidirThreshold.NamedSpliceLoss = fiberThreshold.NamedSpliceLoss.Clone() as NamedThresholdCollection;
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.SpanOrl != null))
            {
              fiberThreshold.SpanOrl = new ThresholdValue
              {
                Fail = wavelengthThreshold.SpanOrl.Fail,
                Applicable = wavelengthThreshold.SpanOrl.Applicable
              };
            }
            else
            {
              fiberThreshold.SpanOrl = new ThresholdValue
              {
                Fail = isSingleMode ? defaultValues.DefaultSmMaximumLinkOrl : defaultValues.DefaultMmMaximumLinkOrl,
                Applicable = true
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.SpliceLoss != null))
            {
              fiberThreshold.SpliceLoss = new ThresholdValue
              {
                Fail = wavelengthThreshold.SpliceLoss.Fail,
                Applicable = wavelengthThreshold.SpliceLoss.Applicable
              };
            }
            else
            {
              fiberThreshold.SpliceLoss = new ThresholdValue
              {
                Fail = isSingleMode ? defaultValues.DefaultSmSpliceLoss : defaultValues.DefaultMmSpliceLoss,
                Applicable = true
              };
            }

            if (hasBidirThresholds)
            {
              bidirThreshold.SpliceLoss = new ThresholdValue()
              {
                Fail = fiberThreshold.SpliceLoss.Fail,
                Applicable = fiberThreshold.SpliceLoss.Applicable
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.SplitterReflectance != null))
            {
              fiberThreshold.SplitterReflectance = new ThresholdValue
              {
                Fail = wavelengthThreshold.SplitterReflectance.Fail,
                Applicable = wavelengthThreshold.SplitterReflectance.Applicable
              };
            }
            else
            {
              fiberThreshold.SplitterReflectance = new ThresholdValue
              {
                Fail = defaultValues.DefaultSplitterReflectance,
                Applicable = true
              };
            }

            // A template collection is cloned; otherwise a new collection is built from this
            // wavelength's default list.
            if ((wavelengthThreshold != null) && (wavelengthThreshold.SplitterTypes != null))
            {
              fiberThreshold.SplitterTypes = wavelengthThreshold.SplitterTypes.Clone() as SplitterThresholdCollection;
            }
            else
            {
              fiberThreshold.SplitterTypes = new SplitterThresholdCollection(defaultSplitterTypes);
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.TwoByNSplitterTypes != null))
            {
              fiberThreshold.TwoByNSplitterTypes = wavelengthThreshold.TwoByNSplitterTypes.Clone() as SplitterThresholdCollection;
            }
            else
            {
              fiberThreshold.TwoByNSplitterTypes = new SplitterThresholdCollection(defaultTwoByNSplitterTypes);
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.MinimumSpanLoss != null))
            {
              fiberThreshold.MinimumSpanLoss = new ThresholdValue
              {
                Fail = wavelengthThreshold.MinimumSpanLoss.Fail,
                Applicable = wavelengthThreshold.MinimumSpanLoss.Applicable
              };
            }
            else
            {
              fiberThreshold.MinimumSpanLoss = new ThresholdValue
              {
                Fail = isSingleMode ? defaultValues.DefaultSmMinimumLinkLoss : defaultValues.DefaultMmMinimumLinkLoss,
                Applicable = true
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.MaximumSpanLoss != null))
            {
              fiberThreshold.MaximumSpanLoss = new ThresholdValue
              {
                Fail = wavelengthThreshold.MaximumSpanLoss.Fail,
                Applicable = wavelengthThreshold.MaximumSpanLoss.Applicable
              };
            }
            else
            {
              fiberThreshold.MaximumSpanLoss = new ThresholdValue
              {
                Fail = isSingleMode ? defaultValues.DefaultSmMaximumLinkLoss : defaultValues.DefaultMmMaximumLinkLoss,
                Applicable = true
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.UnbalancedSplitterReflectance != null))
            {
              fiberThreshold.UnbalancedSplitterReflectance = new ThresholdValue
              {
                Fail = wavelengthThreshold.UnbalancedSplitterReflectance.Fail,
                Applicable = wavelengthThreshold.UnbalancedSplitterReflectance.Applicable
              };
            }
            else
            {
              // When newly created here, unbalanced splitter reflectance is applicable.
              // AddMissingFields and AddUnbalanceSplitterThresholds create it non-applicable.
              fiberThreshold.UnbalancedSplitterReflectance = new ThresholdValue()
              {
                Fail = defaultValues.DefaultSplitterReflectance,
                Applicable = true
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.CumulatedLoss != null))
            {
              fiberThreshold.CumulatedLoss = new ThresholdValue
              {
                Fail = wavelengthThreshold.CumulatedLoss.Fail,
                Applicable = wavelengthThreshold.CumulatedLoss.Applicable
              };
            }
            else
            {
              // Cumulated loss and average splice loss default to non-applicable, using the
              // demarcation-section and average splice defaults.
              fiberThreshold.CumulatedLoss = new ThresholdValue
              {
                Fail = defaultValues.DefaultDemarcationSectionLoss,
                Applicable = false
              };
            }

            if ((wavelengthThreshold != null) && (wavelengthThreshold.AverageSpliceLoss != null))
            {
              fiberThreshold.AverageSpliceLoss = new ThresholdValue
              {
                Fail = wavelengthThreshold.AverageSpliceLoss.Fail,
                Applicable = wavelengthThreshold.AverageSpliceLoss.Applicable
              };
            }
            else
            {
              fiberThreshold.AverageSpliceLoss = new ThresholdValue
              {
                Fail = defaultValues.DefaultAverageSpliceLoss,
                Applicable = false
              };
            }

            // Added only after the scan at the top of this iteration has finished, so Otdr is
            // never changed while it is being enumerated. Later fiber types of the same wavelength
            // will see this entry during their scan, but cannot match it because their fiber type
            // differs.
            olmMeasurement.Thresholds.Otdr.Add(fiberThreshold);
            if (hasBidirThresholds)
            {
              // The bidirectional entry is added only when Bidir already has entries; an empty or
              // null Bidir stays untouched.
              olmMeasurement.Thresholds.Bidir.Add(bidirThreshold);
            }
          }
        }
      }
    }

    /// <summary>
    /// Fills in wavelengths that have no OTDR entry at all; the fiber type is ignored both when
    /// matching and when creating. An existing entry of any fiber type blocks the add. New entries
    /// get no FiberTypes value. isAtt selects among the OlxDefaultValues getters for connector
    /// loss, reflectance, ORL and splice loss.
    /// </summary>
    public static void AddThresholdsForWavelength(
      OlmMeasurement olmMeasurement,
      OlxDefaultValues defaultValues,
      double[] wavelengths,
      bool isAtt)
    {
      // Add extra wanted missing thresholds for each configured wavelength
      foreach (var wavelength in wavelengths)
      {
        // Check if the wavelength/fiber type is already in the list
        bool found = false;

        foreach (var otdrThreshold in olmMeasurement.Thresholds.Otdr)
        {
          // Wavelengths match within 1E-12. A wavelength listed twice in the array is added once,
          // since the second pass finds the entry added by the first.
          if (Math.Abs(wavelength - otdrThreshold.Wavelength) < 1E-12)
          {
            found = true;
            break;
          }
        }

        // If missing, add them to the list
        if (!found)
        {
          // Set some extra parameters and insert the threshold
          var fiberThreshold = new BasicThreshold();
          fiberThreshold.Wavelength = wavelength;

          fiberThreshold.ConnectorLoss = new ThresholdValue
          {
            Fail = defaultValues.GetDefaultConnectorLoss(isAtt),
            Applicable = true
          };

          fiberThreshold.Reflectance = new ThresholdValue
          {
            Fail = defaultValues.GetDefaultConnectorReflectance(isAtt),
            Applicable = true
          };

          // Length and span-loss limits always take the single-mode defaults and are created
          // non-applicable, whatever the wavelength.
          fiberThreshold.MaximumSpanLength = new ThresholdValue
          {
            Fail = defaultValues.DefaultSmMaximumLinkLength,
            Applicable = false
          };

          fiberThreshold.MinimumSpanLength = new ThresholdValue
          {
            Fail = defaultValues.DefaultMinimumLinkLength,
            Applicable = false
          };

          // Span ORL is active only when isAtt is true; otherwise the default value is stored but
          // not applied.
          fiberThreshold.SpanOrl = new ThresholdValue
          {
            Fail = defaultValues.GetDefaultLinkOrl(isAtt),
            Applicable = isAtt
          };

          fiberThreshold.SpliceLoss = new ThresholdValue
          {
            Fail = defaultValues.GetDefaultSpliceLoss(isAtt),
            Applicable = true
          };

          fiberThreshold.MinimumSpanLoss = new ThresholdValue
          {
            Fail = defaultValues.DefaultSmMinimumLinkLoss,
            Applicable = false
          };

          fiberThreshold.MaximumSpanLoss = new ThresholdValue
          {
            Fail = defaultValues.DefaultSmMaximumLinkLoss,
            Applicable = false
          };

          fiberThreshold.AverageSpliceLoss = new ThresholdValue
          {
            Fail = defaultValues.DefaultAverageSpliceLoss,
            Applicable = false
          };

          fiberThreshold.CumulatedLoss = new ThresholdValue
          {
            Fail = defaultValues.DefaultDemarcationSectionLoss,
            Applicable = false
          };

          olmMeasurement.Thresholds.Otdr.Add(fiberThreshold);
        }
      }
    }

    /// <summary>
    /// Fills fields that are null and leaves set values alone, except for the two global link
    /// lengths. Those are created when missing and then always made non-applicable. Missing fiber
    /// section attenuation is created applicable here, unlike in AddMissingFields.
    /// </summary>
    public static void UpdateUnconvertedThresholds(Thresholds thresholds, DefaultValues defaultValues)
    {
      foreach (var threshold in thresholds.Otdr)
      {
        if (threshold.FiberSectionAttenuation == null)
        {
          threshold.FiberSectionAttenuation = new ThresholdValue
          {
            Fail = defaultValues.DefaultFiberAttenuation,
            Applicable = true
          };
        }

        if (threshold.FirstConnectorLoss == null)
        {
          threshold.FirstConnectorLoss = new ThresholdValue
          {
            Fail = defaultValues.DefaultFirstConnectorLoss,
            Applicable = false
          };
        }

        if (threshold.LastConnectorLoss == null)
        {
          threshold.LastConnectorLoss = new ThresholdValue
          {
            Fail = defaultValues.DefaultLastConnectorLoss,
            Applicable = false
          };
        }

        if (threshold.FirstConnectorReflectance == null)
        {
          threshold.FirstConnectorReflectance = new ThresholdValue
          {
            Fail = defaultValues.DefaultFirstConnectorReflectance,
            Applicable = false
          };
        }

        if (threshold.LastConnectorReflectance == null)
        {
          threshold.LastConnectorReflectance = new ThresholdValue
          {
            Fail = defaultValues.DefaultLastConnectorReflectance,
            Applicable = false
          };
        }
      }

      // Uses DefaultMaximumLinkLength, while AddMissingFields uses the MaximumLinkLength member of
      // the same defaults type.
      if (thresholds.MaximumLinkLength == null)
      {
        thresholds.MaximumLinkLength = new ThresholdValue
        {
          Fail = defaultValues.DefaultMaximumLinkLength,
          Applicable = false
        };
      }

      // Runs whether or not the value already existed, so a stored applicable global length is
      // switched off.
      thresholds.MaximumLinkLength.Applicable = false;

      if (thresholds.MinimumLinkLength == null)
      {
        thresholds.MinimumLinkLength = new ThresholdValue
        {
          Fail = defaultValues.MinimumLinkLength,
          Applicable = false
        };
      }

      thresholds.MinimumLinkLength.Applicable = false;
    }

    ///
    /// <summary>Synchronize some parameters that are common to all wavelengths to make sure they are
    /// the same for all the thresholds.</summary>
    /// 
    /// <param name="thresholdCollection">The collection of thresholds</param>
    /// <param name="supportedWavelengths">List of wavelengths to check</param>
    /// 
    public static void SynchronizeThresholdsCommonToAllWavelenths(
      BasicThresholdCollection thresholdCollection,
      List<double> supportedWavelengths)
    {
      // Six fiber types are handled: the two single-mode and the four multi-mode types also used
      // elsewhere in this class.
      var fiberTypes = new List<FiberTypes>();
      fiberTypes.Add(FiberTypes.SmoothDecreasing1310To1550Sm);
      fiberTypes.Add(FiberTypes.Smooth1550Sm);
      fiberTypes.Add(FiberTypes.Smooth1300Mm);
      fiberTypes.Add(FiberTypes.Smooth850Mm);
      fiberTypes.Add(FiberTypes.BeamMultiplex850Mmx4);
      fiberTypes.Add(FiberTypes.Smooth1310Mmx4);

      // The three values are computed per fiber type over supportedWavelengths only. They are then
      // written to every entry of that fiber type in the collection, including entries at
      // wavelengths outside that list.
      foreach (var fiberType in fiberTypes)
      {
        // Find the maximum span orl in all the wavelengths/fiber types
        var maxSpanOrl = thresholdCollection.GetMaxSpanOrl(supportedWavelengths, fiberType);

        // Find the minimum maximum span length
        var minMaximumSpanLength = thresholdCollection.GetMinMaximumSpanLength(supportedWavelengths, fiberType);

        // Find the maximum minimum span length
        var maxMinimumSpanLength = thresholdCollection.GetMaxMinimumSpanLength(supportedWavelengths, fiberType);

        // Replace the thresholds of this fiber type with the values found
        foreach (var threshold in thresholdCollection)
        {
          if (threshold.FiberTypes == fiberType)
          {
            // A null result leaves that field as it was. A non-null one is assigned by reference,
            // so all matching entries share the same ThresholdValue object afterwards, and editing
            // it through one entry changes all of them.
            if (maxSpanOrl != null) threshold.SpanOrl = maxSpanOrl;
            if (minMaximumSpanLength != null) threshold.MaximumSpanLength = minMaximumSpanLength;
            if (maxMinimumSpanLength != null) threshold.MinimumSpanLength = maxMinimumSpanLength;
          }
        }
      }
    }

    ///
    /// <summary>Check if all the thresholds are either matching each other or can be combined into
    /// one.</summary>
    /// 
    /// <param name="thresholdCollection">The collection of thresholds</param>
    /// <param name="supportedWavelengths">List of wavelengths to combine</param>
    /// 
    /// <returns>True if one or more thresholds were modified, false then.</returns>
    ///
    public static bool CombineThresholdsForNoniCERT(
      BasicThresholdCollection thresholdCollection,
      List<double> supportedWavelengths)
    {
      // Works on two levels. combinedThreshold is merged over every selected entry of every
      // supported wavelength. fiberTypeCombinedThreshold is merged over the fiber types of one
      // wavelength. Each field of each entry at a supported wavelength is compared with its
      // combined value, marked as changed if different, and then overwritten. The result is true
      // if any compared field differed.
      var differences = false;
      var collection = thresholdCollection;
      var selectedThresholds = new BasicThresholdCollection();

      foreach (var wavelength in supportedWavelengths)
      {
        if (Wavelength.IsSingleMode(wavelength))
        {
          // A wavelength uses either the two single-mode types or the four multi-mode types,
          // following Wavelength.IsSingleMode.
          selectedThresholds.Add(collection.FindByWavelength(wavelength, FiberTypes.SmoothDecreasing1310To1550Sm));
          selectedThresholds.Add(collection.FindByWavelength(wavelength, FiberTypes.Smooth1550Sm));
        }
        else
        {
          selectedThresholds.Add(collection.FindByWavelength(wavelength, FiberTypes.Smooth1300Mm));
          selectedThresholds.Add(collection.FindByWavelength(wavelength, FiberTypes.Smooth850Mm));
          selectedThresholds.Add(collection.FindByWavelength(wavelength, FiberTypes.BeamMultiplex850Mmx4));
          selectedThresholds.Add(collection.FindByWavelength(wavelength, FiberTypes.Smooth1310Mmx4));
        }
      }

      // Calculate the combined value over all selected wavelengths
      var combinedThreshold = selectedThresholds.CombinedThreshold;

      foreach (var wavelength in supportedWavelengths)
      {
        var fiberTypesCollection = new BasicThresholdCollection();
        if (Wavelength.IsSingleMode(wavelength))
        {
          fiberTypesCollection.Add(collection.FindByWavelength(wavelength, FiberTypes.SmoothDecreasing1310To1550Sm));
          fiberTypesCollection.Add(collection.FindByWavelength(wavelength, FiberTypes.Smooth1550Sm));
        }
        else
        {
          fiberTypesCollection.Add(collection.FindByWavelength(wavelength, FiberTypes.Smooth1300Mm));
          fiberTypesCollection.Add(collection.FindByWavelength(wavelength, FiberTypes.Smooth850Mm));
          fiberTypesCollection.Add(collection.FindByWavelength(wavelength, FiberTypes.BeamMultiplex850Mmx4));
          fiberTypesCollection.Add(collection.FindByWavelength(wavelength, FiberTypes.Smooth1310Mmx4));
        }
        // Merged before the inner loop overwrites entries at this wavelength, so every entry at
        // this wavelength receives the same merged values.
        var fiberTypeCombinedThreshold = fiberTypesCollection.CombinedThreshold;

        foreach (var threshold in collection)
        {
          // Each entry is compared with and overwritten by the combined values. The values are
          // assigned by reference, so entries at one wavelength end up sharing the same
          // ThresholdValue and collection objects.
          if (Math.Abs(wavelength - threshold.Wavelength) < 1E-12)
          {
            // Set common thresholds
            differences |= IsThresholdsDifferent(threshold.MaximumSpanLoss, fiberTypeCombinedThreshold.MaximumSpanLoss);
            differences |= IsThresholdsDifferent(threshold.MinimumSpanLoss, fiberTypeCombinedThreshold.MinimumSpanLoss);
            differences |= IsThresholdsDifferent(threshold.FiberSectionAttenuation, fiberTypeCombinedThreshold.FiberSectionAttenuation);

            threshold.MaximumSpanLoss = fiberTypeCombinedThreshold.MaximumSpanLoss;
            threshold.MinimumSpanLoss = fiberTypeCombinedThreshold.MinimumSpanLoss;
            threshold.FiberSectionAttenuation = fiberTypeCombinedThreshold.FiberSectionAttenuation;
            
            // Set specific thresholds
            differences |= IsThresholdsDifferent(threshold.ConnectorLoss, fiberTypeCombinedThreshold.ConnectorLoss);
            differences |= IsThresholdsDifferent(threshold.Reflectance, fiberTypeCombinedThreshold.Reflectance);
            differences |= IsThresholdsDifferent(threshold.SpliceLoss, fiberTypeCombinedThreshold.SpliceLoss);

            threshold.ConnectorLoss = fiberTypeCombinedThreshold.ConnectorLoss;
            threshold.Reflectance = fiberTypeCombinedThreshold.Reflectance;
            threshold.SpliceLoss = fiberTypeCombinedThreshold.SpliceLoss;
            
            // Set combined thresholds
            differences |= IsThresholdsDifferent(threshold.MaximumSpanLength, combinedThreshold.MaximumSpanLength);
            differences |= IsThresholdsDifferent(threshold.MinimumSpanLength, combinedThreshold.MinimumSpanLength);
            differences |= IsThresholdsDifferent(threshold.SpanOrl, combinedThreshold.SpanOrl);

            threshold.MaximumSpanLength = combinedThreshold.MaximumSpanLength;
            threshold.MinimumSpanLength = combinedThreshold.MinimumSpanLength;
            threshold.SpanOrl = combinedThreshold.SpanOrl;

            differences |= IsThresholdsDifferent(threshold.AverageSpliceLoss, combinedThreshold.AverageSpliceLoss);
            differences |= IsThresholdsDifferent(threshold.CumulatedLoss, combinedThreshold.CumulatedLoss);

            threshold.AverageSpliceLoss = combinedThreshold.AverageSpliceLoss;
            threshold.CumulatedLoss = combinedThreshold.CumulatedLoss;

            // Set first connector loss
            var firstConnectorLoss = CombineFirstConnectorLoss(fiberTypesCollection);
            differences |= IsFirstOrLastConnectorThresholdsDifferent(threshold.FirstConnectorLoss, firstConnectorLoss);
            threshold.FirstConnectorLoss = firstConnectorLoss;

            // Set first connector reflectance
            var firstConnectorReflectance = CombineFirstConnectorReflectance(fiberTypesCollection);
            differences |= IsFirstOrLastConnectorThresholdsDifferent(threshold.FirstConnectorReflectance, firstConnectorReflectance);
            threshold.FirstConnectorReflectance = firstConnectorReflectance;

            // Set last connector loss
            var lastConnectorLoss = CombineLastConnectorLoss(fiberTypesCollection);
            differences |= IsFirstOrLastConnectorThresholdsDifferent(threshold.LastConnectorLoss, lastConnectorLoss);
            threshold.LastConnectorLoss = lastConnectorLoss;

            // Set last connector reflectance
            var lastConnectorReflectance = CombineLastConnectorReflectance(fiberTypesCollection);
            differences |= IsFirstOrLastConnectorThresholdsDifferent(threshold.LastConnectorReflectance, lastConnectorReflectance);
            threshold.LastConnectorReflectance = lastConnectorReflectance;

            // Set the named thresholds
            differences |= IsNamedThresholdsDifferent(threshold.NamedConnectorLoss, fiberTypeCombinedThreshold.NamedConnectorLoss);
            differences |= IsNamedThresholdsDifferent(threshold.NamedReflectance, fiberTypeCombinedThreshold.NamedReflectance);
            differences |= IsNamedThresholdsDifferent(threshold.NamedSpliceLoss, fiberTypeCombinedThreshold.NamedSpliceLoss);

            threshold.NamedConnectorLoss = fiberTypeCombinedThreshold.NamedConnectorLoss;
            threshold.NamedReflectance = fiberTypeCombinedThreshold.NamedReflectance;
            threshold.NamedSpliceLoss = fiberTypeCombinedThreshold.NamedSpliceLoss;

            // Thresholds for single mode only
            if (threshold.FiberTypes.IsSingleMode() && fiberTypeCombinedThreshold != null)
            {
              // Splitter reflectance
              differences |= IsThresholdsDifferent(threshold.SplitterReflectance, fiberTypeCombinedThreshold.SplitterReflectance);
              differences |= IsSplitterThresholdsDifferent(threshold.SplitterTypes, fiberTypeCombinedThreshold.SplitterTypes);
              differences |= IsSplitterThresholdsDifferent(threshold.TwoByNSplitterTypes, fiberTypeCombinedThreshold.TwoByNSplitterTypes);

              threshold.SplitterReflectance = fiberTypeCombinedThreshold.SplitterReflectance;
              threshold.SplitterTypes = fiberTypeCombinedThreshold.SplitterTypes;
              threshold.TwoByNSplitterTypes = fiberTypeCombinedThreshold.TwoByNSplitterTypes;
            }
            else
            {
              threshold.SplitterReflectance = new ThresholdValue();
              threshold.SplitterTypes = new SplitterThresholdCollection();
              threshold.TwoByNSplitterTypes = new SplitterThresholdCollection();
            }

            // Assigned for every fiber type but never compared, so a change here does not affect
            // the returned flag.
            threshold.NamedUnbalancedSplitterLoss = fiberTypeCombinedThreshold.NamedUnbalancedSplitterLoss;

            // Thresholds for single mode only
            if (threshold.FiberTypes.IsSingleMode() && fiberTypeCombinedThreshold != null)
            {
              // Unbalanced splitter
              differences |= IsThresholdsDifferent(threshold.UnbalancedSplitterReflectance, fiberTypeCombinedThreshold.UnbalancedSplitterReflectance);
              differences |= IsUnbalancedSplitterThresholdsDifferent(threshold.UnbalancedSplitterTypes, fiberTypeCombinedThreshold.UnbalancedSplitterTypes);

              threshold.UnbalancedSplitterReflectance = fiberTypeCombinedThreshold.UnbalancedSplitterReflectance;
              threshold.UnbalancedSplitterTypes = fiberTypeCombinedThreshold.UnbalancedSplitterTypes;
            }
            else
            {
              threshold.UnbalancedSplitterReflectance = new ThresholdValue();
              threshold.UnbalancedSplitterTypes = new UnbalancedSplitterThresholdCollection();
            }
          }
        }
      }

      return differences;
    }

    /// <summary>
    /// With one entry, its own FirstConnectorLoss instance is returned uncloned. With more, a clone
    /// of the first is folded with each later entry through CombineMin; for example, three entries
    /// give clone([0]) merged with [1] and then with [2]. An empty collection returns null.
    /// </summary>
    private static ThresholdValue CombineFirstConnectorLoss(BasicThresholdCollection thresholds)
    {
      if (thresholds.Count == 1)
      {
        return thresholds[0].FirstConnectorLoss;
      }
      else if (thresholds.Count > 1)
      {
        var retval = thresholds[0].FirstConnectorLoss.Clone() as ThresholdValue;
        for (int i = 1; i < thresholds.Count; ++i)
        {
          BasicThreshold.CombineMin(ref retval, thresholds[i].FirstConnectorLoss);
        }
        return retval;
      }

      return null;
    }

    /// <summary>
    /// Same scheme as CombineFirstConnectorLoss, applied to first connector reflectance.
    /// </summary>
    private static ThresholdValue CombineFirstConnectorReflectance(BasicThresholdCollection thresholds)
    {
      if (thresholds.Count == 1)
      {
        return thresholds[0].FirstConnectorReflectance;
      }
      else if (thresholds.Count > 1)
      {
        var retval = thresholds[0].FirstConnectorReflectance.Clone() as ThresholdValue;
        for (int i = 1; i < thresholds.Count; ++i)
        {
          BasicThreshold.CombineMin(ref retval, thresholds[i].FirstConnectorReflectance);
        }
        return retval;
      }

      return null;
    }

    /// <summary>
    /// Same scheme, applied to last connector loss.
    /// </summary>
    private static ThresholdValue CombineLastConnectorLoss(BasicThresholdCollection thresholds)
    {
      if (thresholds.Count == 1)
      {
        return thresholds[0].LastConnectorLoss;
      }
      else if (thresholds.Count > 1)
      {
        var retval = thresholds[0].LastConnectorLoss.Clone() as ThresholdValue;
        for (int i = 1; i < thresholds.Count; ++i)
        {
          BasicThreshold.CombineMin(ref retval, thresholds[i].LastConnectorLoss);
        }
        return retval;
      }

      return null;
    }

    /// <summary>
    /// Same scheme, applied to last connector reflectance.
    /// </summary>
    private static ThresholdValue CombineLastConnectorReflectance(BasicThresholdCollection thresholds)
    {
      if (thresholds.Count == 1)
      {
        return thresholds[0].LastConnectorReflectance;
      }
      else if (thresholds.Count > 1)
      {
        var retval = thresholds[0].LastConnectorReflectance.Clone() as ThresholdValue;
        for (int i = 1; i < thresholds.Count; ++i)
        {
          BasicThreshold.CombineMin(ref retval, thresholds[i].LastConnectorReflectance);
        }
        return retval;
      }

      return null;
    }

    /// <summary>
    /// Entries with a non-zero nominal wavelength take clones of the global entry of the same fiber
    /// type. Every such entry needs a matching global entry whose listed fields are all set, since
    /// each field is cloned directly. Fiber section attenuation, span loss, ORL-independent budget
    /// fields and unbalanced splitter values are not copied. This must run before
    /// RemoveGlobalThresholds deletes the source entries.
    /// </summary>
    private static void CopyGlobalThresholdsInWavelengthThresholds(OlmMeasurement olmMeasurement)
    {
      // Copy all thresholds for wavelength 0 to all other wavelengths
      foreach (var threshold in olmMeasurement.Thresholds.Otdr)
      {
        // Global entries themselves are skipped, so they are never copied onto each other.
        if (threshold.NominalWavelength != 0)
        {
          var globalThreshold = olmMeasurement.Thresholds.Otdr.FindByWavelength(Ralsanex.Otdr.Value.Wavelength.Any.Value, threshold.FiberTypes);
          threshold.ConnectorLoss = globalThreshold.ConnectorLoss.Clone() as ThresholdValue;
          threshold.DynamicLossBudget = globalThreshold.DynamicLossBudget.Clone() as ThresholdValue;
          threshold.Reflectance = globalThreshold.Reflectance.Clone() as ThresholdValue;
          threshold.FirstConnectorLoss = globalThreshold.FirstConnectorLoss.Clone() as ThresholdValue;
          threshold.FirstConnectorReflectance = globalThreshold.FirstConnectorReflectance.Clone() as ThresholdValue;
          threshold.LastConnectorLoss = globalThreshold.LastConnectorLoss.Clone() as ThresholdValue;
          threshold.LastConnectorReflectance = globalThreshold.LastConnectorReflectance.Clone() as ThresholdValue;
          threshold.NamedConnectorLoss = globalThreshold.NamedConnectorLoss.Clone() as NamedThresholdCollection;
          threshold.NamedCouplerLoss = globalThreshold.NamedCouplerLoss.Clone() as NamedThresholdCollection;
          threshold.NamedCouplerReflectance = globalThreshold.NamedCouplerReflectance.Clone() as NamedThresholdCollection;
          threshold.NamedReflectance = globalThreshold.NamedReflectance.Clone() as NamedThresholdCollection;
          threshold.NamedSpliceLoss = globalThreshold.NamedSpliceLoss.Clone() as NamedThresholdCollection;
          threshold.SpanOrl = globalThreshold.SpanOrl.Clone() as ThresholdValue;
          threshold.SpliceLoss = globalThreshold.SpliceLoss.Clone() as ThresholdValue;
          threshold.SplitterReflectance = globalThreshold.SplitterReflectance.Clone() as ThresholdValue;
          threshold.SplitterTypes = globalThreshold.SplitterTypes.Clone() as SplitterThresholdCollection;
          threshold.TwoByNSplitterTypes = globalThreshold.TwoByNSplitterTypes.Clone() as SplitterThresholdCollection;
          threshold.MaximumSpanLength = globalThreshold.MaximumSpanLength.Clone() as ThresholdValue;
          threshold.MinimumSpanLength = globalThreshold.MinimumSpanLength.Clone() as ThresholdValue;
        }
      }
    }

    private static void RemoveGlobalThresholds(OlmMeasurement olmMeasurement)
    {
      // Matches are collected first and removed in a second loop, because removing from Otdr while
      // enumerating it would break the enumeration.
      var removeList = new List<BasicThreshold>();

      foreach (var threshold in olmMeasurement.Thresholds.Otdr)
      {
        if (threshold.NominalWavelength == 0)
        {
          removeList.Add(threshold);
        }
      }

      foreach (var threshold in removeList)
      {
        olmMeasurement.Thresholds.Otdr.Remove(threshold);
      }
    }

    private static void CombineSpanOrl(OlmMeasurement olmMeasurement, List<double> wavelengths)
    {
      // FiberTypes.Invalid is passed as the fiber type. The single result is then cloned into
      // every entry, so all entries get equal but separate ORL values. A null result leaves every
      // entry's ORL unchanged.
      var combinedSpanOrl = olmMeasurement.Thresholds.Otdr.GetMaxSpanOrl(wavelengths, FiberTypes.Invalid);
      foreach (var threshold in olmMeasurement.Thresholds.Otdr)
      {
        if (combinedSpanOrl != null)
        {
          threshold.SpanOrl = combinedSpanOrl.Clone() as ThresholdValue;
        }
      }
    }

    private static void SetDefaultFiberType(OlmMeasurement olmMeasurement)
    {
      foreach (var parameters in olmMeasurement.OtdrParameters)
      {
        // Writes into the first physical fiber characteristics of each parameter set, overwriting
        // any stored fiber type with DefaultValues.DefaultFiberType.
        parameters.FirstPhysicalFiberCharacteristics.FiberTypes = DefaultValues.DefaultFiberType;
      }
    }

    private static void AddNewFields(OlmMeasurement olmMeasurement)
    {
      // Each entry gets its own clone of the global link lengths as its span lengths. When a
      // global length is null, the entry's span length is left as it was.
      foreach (var threshold in olmMeasurement.Thresholds.Otdr)
      {
        if (olmMeasurement.Thresholds.MaximumLinkLength != null)
        {
          threshold.MaximumSpanLength = olmMeasurement.Thresholds.MaximumLinkLength.Clone() as ThresholdValue;
        }

        if (olmMeasurement.Thresholds.MinimumLinkLength != null)
        {
          threshold.MinimumSpanLength = olmMeasurement.Thresholds.MinimumLinkLength.Clone() as ThresholdValue;
        }
      }
    }

    private static void AddMissingFields(OlmMeasurement olmMeasurement, DefaultValues defaultValues)
    {
      // Global link lengths are created when missing and then always made non-applicable, even
      // when they were stored as applicable.
      if (olmMeasurement.Thresholds.MaximumLinkLength == null)
      {
        olmMeasurement.Thresholds.MaximumLinkLength = new ThresholdValue
        {
          Fail = defaultValues.MaximumLinkLength,
          Applicable = false
        };
      }
      olmMeasurement.Thresholds.MaximumLinkLength.Applicable = false;

      if (olmMeasurement.Thresholds.MinimumLinkLength == null)
      {
        olmMeasurement.Thresholds.MinimumLinkLength = new ThresholdValue
        {
          Fail = defaultValues.MinimumLinkLength,
          Applicable = false
        };
      }
      olmMeasurement.Thresholds.MinimumLinkLength.Applicable = false;

      // The checks below fill only null fields. The budget flag is the exception: it is reset
      // whenever the loaded flag is false.
      foreach (var threshold in olmMeasurement.Thresholds.Otdr)
      {
        if (threshold.FiberSectionAttenuation == null)
        {
          threshold.FiberSectionAttenuation = new ThresholdValue
          {
            Fail = defaultValues.DefaultFiberAttenuation,
            Applicable = false
          };
        }

        // Without the loaded flag, the budget attenuation becomes the default and inclusion is
        // turned off, whatever those fields held before.
        if (!threshold.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
        {
          threshold.FiberAttenuationDynamicLossBudget = defaultValues.DefaultFiberAttenuation;
          threshold.IncludeFiberAttenuationInDynamicLossBudget = false;
        }

        if (threshold.FirstConnectorLoss == null)
        {
          threshold.FirstConnectorLoss = new ThresholdValue
          {
            Fail = defaultValues.DefaultFirstConnectorLoss,
            Applicable = false
          };
        }

        if (threshold.LastConnectorLoss == null)
        {
          threshold.LastConnectorLoss = new ThresholdValue
          {
            Fail = defaultValues.DefaultLastConnectorLoss,
            Applicable = false
          };
        }

        if (threshold.FirstConnectorReflectance == null)
        {
          threshold.FirstConnectorReflectance = new ThresholdValue
          {
            Fail = defaultValues.DefaultFirstConnectorReflectance,
            Applicable = false
          };
        }

        if (threshold.LastConnectorReflectance == null)
        {
          threshold.LastConnectorReflectance = new ThresholdValue
          {
            Fail = defaultValues.DefaultLastConnectorReflectance,
            Applicable = false
          };
        }

        // Splitter reflectance is created applicable, while unbalanced splitter reflectance
        // further down is created non-applicable; both use DefaultSplitterReflectance.
        if (threshold.SplitterReflectance == null)
        {
          threshold.SplitterReflectance = new ThresholdValue
          {
            Fail = defaultValues.DefaultSplitterReflectance,
            Applicable = true
          };
        }

        // Only Applicable is set; Fail keeps whatever a new ThresholdValue starts with.
        if (threshold.DynamicLossBudget == null)
        {
          threshold.DynamicLossBudget = new ThresholdValue
          {
            Applicable = false
          };
        }

        if (threshold.UnbalancedSplitterReflectance == null)
        {
          threshold.UnbalancedSplitterReflectance = new ThresholdValue
          {
            Fail = defaultValues.DefaultSplitterReflectance,
            Applicable = false
          };
        }
      }
    }

    private static void AddUnbalanceSplitterThresholds(OlmMeasurement olmMeasurement, DefaultValues defaultValues)
    {
      // Fills only missing values. Once this runs on a non-empty Otdr collection,
      // AreUnbalancedSplittersPresent returns true for it.
      foreach (var threshold in olmMeasurement.Thresholds.Otdr)
      {
        if (threshold.UnbalancedSplitterReflectance == null)
        {
          threshold.UnbalancedSplitterReflectance = new ThresholdValue
          {
            Fail = defaultValues.DefaultSplitterReflectance,
            Applicable = false
          };
        }
      }
    }

    ///
    /// <summary>Check if two thresholds are different.</summary>
    ///
    /// <param name="firstThreshold">First threshold</param>
    /// <param name="secondThreshold">Second threshold</param>
    /// 
    /// <returns>True if different, false then.</returns>
    /// 
    private static bool IsThresholdsDifferent(ThresholdValue firstThreshold, ThresholdValue secondThreshold)
    {
      // Two nulls are equal; exactly one null is different. Otherwise Applicable must match and
      // Fail values may differ by up to 1E-11; for example, 0.5 and 0.5000000000001 differ by
      // 1E-13 and count as equal. If either Fail is NaN, the difference is NaN, the comparison is
      // false, and only Applicable decides.
      var retval = false;

      if ((firstThreshold == null) || (secondThreshold == null))
      {
        retval = (firstThreshold != null) || (secondThreshold != null);
      }
      else
      {
        retval |= (firstThreshold.Applicable != secondThreshold.Applicable);
        retval |= Math.Abs(firstThreshold.Fail - secondThreshold.Fail) > 1E-11;
      }

      return retval;
    }
    
    ///
    /// <summary>Check if two named thresholds collection are different.</summary>
    ///
    /// <param name="firstCollection">First collection</param>
    /// <param name="secondCollection">Second collection</param>
    /// 
    /// <returns>True if different, false then.</returns>
    /// 
    private static bool IsNamedThresholdsDifferent(NamedThresholdCollection firstCollection,
      NamedThresholdCollection secondCollection)
    {
      // Checks only the names in firstCollection. For example, first {A} and second {A, B} with
      // equal A values return false. Any name missing from secondCollection makes the result true.
      var retval = false;
      foreach (var namedThreshold in firstCollection)
      {
        var secondThreshold = secondCollection.FindThreshold(namedThreshold.Name);
        if (secondThreshold != null)
        {
          retval |= IsThresholdsDifferent(namedThreshold.Value, secondThreshold);
        }
        else
        {
          retval = true;
        }
      }
      return retval;
    }
    
    ///
    /// <summary>Check if two splitter thresholds collection are different.</summary>
    ///
    /// <param name="firstCollection">First collection</param>
    /// <param name="secondCollection">Second collection</param>
    /// 
    /// <returns>True if different, false then.</returns>
    /// 
    private static bool IsSplitterThresholdsDifferent(SplitterThresholdCollection firstCollection,
      SplitterThresholdCollection secondCollection)
    {
      // Splitter entries are matched by Ratio and compared on Loss only. Ratios present only in
      // secondCollection are not noticed.
      var retval = false;
      foreach (var splitterThreshold in firstCollection)
      {
        var secondThreshold = secondCollection.FindByRatio(splitterThreshold.Ratio);
        if (secondThreshold != null)
        {
          retval |= IsThresholdsDifferent(splitterThreshold.Loss, secondThreshold.Loss);
        }
        else
        {
          retval = true;
        }
      }
      return retval;
    }
    
    ///
    /// <summary>Check if two unbalanced splitter thresholds collection are different.</summary>
    ///
    /// <param name="firstCollection">First collection</param>
    /// <param name="secondCollection">Second collection</param>
    /// 
    /// <returns>True if different, false then.</returns>
    /// 
    private static bool IsUnbalancedSplitterThresholdsDifferent(UnbalancedSplitterThresholdCollection firstCollection,
      UnbalancedSplitterThresholdCollection secondCollection)
    {
      // Entries match only when both Ratio and SplitterRatio match. Tap loss and thru loss are
      // each compared with the same tolerance rules as any threshold.
      var retval = false;
      foreach (var unbalancedSplitterThreshold in firstCollection)
      {
        var secondThreshold = secondCollection.FindByRatio(unbalancedSplitterThreshold.Ratio, unbalancedSplitterThreshold.SplitterRatio);
        if (secondThreshold != null)
        {
          retval |= IsThresholdsDifferent(unbalancedSplitterThreshold.TapLoss, secondThreshold.TapLoss);
          retval |= IsThresholdsDifferent(unbalancedSplitterThreshold.ThruLoss, secondThreshold.ThruLoss);
        }
        else
        {
          retval = true;
        }
      }
      return retval;
    }
   
    ///
    /// <summary>Check if two first/last connector thresholds are different taking also into account
    /// NAs.</summary>
    ///
    /// <param name="firstThreshold">First threshold</param>
    /// <param name="secondThreshold">Second threshold</param>
    /// 
    /// <returns>True if different, false then.</returns>
    /// 
    private static bool IsFirstOrLastConnectorThresholdsDifferent(ThresholdValue firstThreshold,
      ThresholdValue secondThreshold)
    {
      // Null handling matches IsThresholdsDifferent. A NaN first Fail differs only when the second
      // Fail is a number, and Applicable is then ignored. A numeric first Fail compared with a NaN
      // second Fail gives a NaN difference that never exceeds 1E-11, so only Applicable decides.
      // For example, 0.3 against NaN with equal Applicable returns false.
      var retval = false;

      if ((firstThreshold == null) || (secondThreshold == null))
      {
        retval = (firstThreshold != null) || (secondThreshold != null);
      }
      else
      {
        if (double.IsNaN(firstThreshold.Fail))
        {
          retval |= !double.IsNaN(secondThreshold.Fail);
        }
        else
        {
          retval |= (firstThreshold.Applicable != secondThreshold.Applicable);
          retval |= Math.Abs(firstThreshold.Fail - secondThreshold.Fail) > 1E-11;
        }
      }

      return retval;
    }
  }
}
