using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Olm.Windows.Controls;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
	/// <summary>
	/// validations are methods defined here. Method names are self explanatory. Refer method name for knowing the purpose of the method.
	/// </summary>
	public class TestConfigValidations
	{
		private OlmData defaultOlmData;
		private IWorkContext workContext;
		private List<CustomIdentifier> customIdentifiers;
		const int MEASUREMENT_INDEX = 0;
		const string REGEXP = "^(a-z|A-Z|0-9)*[^|*?://\"<>]*$";
        private const int IDENTIFIERS_COUNT = 5;
        private const int DEFAULT_IDENTIFIERS_COUNT = 3;

		/// <summary>
		/// Constructor:Initializes validations with OLmData.
		/// </summary>
		/// <param name="workContext">present workcontext</param>
		public TestConfigValidations(IWorkContext workContext)
		{
			initializeValidations(workContext);
		}

        public TestConfigValidations(IWorkContext workContext, IAppModel olmAppModel)
        { 
            initializeValidations(workContext);
            
            // using OlmData which is extracted from file.
            // i.e olmAppModel.OlmData which is already populated when file opened.
            if (olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX] != null)
            {
                // SetThresholds changes the measurement's own threshold objects in place: it adds
                // missing wavelengths and resets out-of-range values. The file data and the model
                // then share the same instances.
                olmAppModel.Thresholds = this.SetThresholds(olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds);
                // A file with no OTDR parameters gets one entry with a 1.55e-6 m single-mode
                // fiber. SetIOR and SetBackScatter below index element 0 of both lists.
                if (olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters.Count == 0)
                {
                    OtdrParameters otdrParameters = new OtdrParameters();
                    olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters.Add(otdrParameters);
                    otdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(1.55e-6, FiberCode.SMF));
                }
                olmAppModel.IOR = this.SetIOR(olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[MEASUREMENT_INDEX]);
                olmAppModel.BackScatter = this.SetBackScatter(olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[MEASUREMENT_INDEX]);
                OLMAppModel.SplitterRatio[] splitterRatios = new OLMAppModel.SplitterRatio[3];
                splitterRatios = SetSplitterRatios(olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].ExpectedLinkElements);
                olmAppModel.Stage1SplitterRatio = splitterRatios[0];
                olmAppModel.Stage2SplitterRatio = splitterRatios[1];
                olmAppModel.Stage3SplitterRatio = splitterRatios[2];

                Thresholds linkLengthThreshold = new Thresholds();
                linkLengthThreshold = this.SetLinkLengthThresholds(olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds);
                olmAppModel.LinkLengthMin = linkLengthThreshold.MinimumLinkLength;
                olmAppModel.LinkLengthMax = linkLengthThreshold.MaximumLinkLength;
                olmAppModel.CustomIdentifiers = this.SetCustomIdentifiers(olmAppModel.OlmData.OlmMeasures[MEASUREMENT_INDEX].CustomIDConfigurationList);
            }
            else
            {
                // loaded from default config
                foreach (string wavelength in workContext.Services.GetService<IAppModel>().SupportedWavelengths)
                {
                    BasicThreshold basicThreshold = null;
                    olmAppModel.DefaultThreshold.TryGetValue(wavelength, out basicThreshold);
                    if (basicThreshold != null)
                    {
                        olmAppModel.Thresholds.Add(wavelength, basicThreshold);
                    }
                }

                olmAppModel.IOR = olmAppModel.DefaultOlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Ior;
                olmAppModel.BackScatter = olmAppModel.DefaultOlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Rbs;

                olmAppModel.Stage1SplitterRatio = olmAppModel.DefaultStage1SplitterRatio;
                olmAppModel.Stage2SplitterRatio = olmAppModel.DefaultStage2SplitterRatio;
                olmAppModel.Stage3SplitterRatio = olmAppModel.DefaultStage3SplitterRatio;

                // The model gets the default identifier list itself, not a copy.
                olmAppModel.CustomIdentifiers = olmAppModel.DefaultCustomIdentfiers;
            }
		   }

		/// <summary>
		/// Stores the work context and the default OLM data.
		/// </summary>
		/// <param name="workContext">present workcontext</param>
		private void initializeValidations(IWorkContext workContext)
		{
			this.workContext = workContext;
			// The defaults are read once here. Every validator resets out-of-range values from
			// measurement 0 and threshold 0 of this data.
			defaultOlmData = workContext.Services.GetService<IAppModel>().DefaultOlmData;
		}

		/// <summary>
		/// Validates, if the parameter wavelength is supported.
		/// </summary>
		/// <param name="wavelength">wavelength to check</param>
		/// <returns>returns is supported or not(true/false).</returns>
		private bool isWavelengthSupported(string wavelength)
		{
			return workContext.Services.GetService<IAppModel>().SupportedWavelengths.Contains(wavelength);
		}

		/// <summary>
		/// Extracts integer value from the passed ratio.
		/// </summary>
		/// <param name="splitterRatio">value to convert</param>
		/// <returns>splitter ratio from string value</returns>
		public static int? ConvertRatio(OLMAppModel.SplitterRatio splitterRatio)
		{
			// Enum values not listed here, such as ENone, return null. EUnknown returns 0, which
			// matches setRatio mapping 0 back to EUnknown.
			int? ratio = null;
			switch (splitterRatio)
			{
				case OLMAppModel.SplitterRatio.ETwo:
					ratio = 2;
					break;
				case OLMAppModel.SplitterRatio.EFour:
					ratio = 4;
					break;
				case OLMAppModel.SplitterRatio.EEight:
					ratio = 8;
					break;
				case OLMAppModel.SplitterRatio.ESixteen:
					ratio = 16;
					break;
				case OLMAppModel.SplitterRatio.EThirtyTwo:
					ratio = 32;
					break;
				case OLMAppModel.SplitterRatio.ESixtyFour:
					ratio = 64;
					break;
				case OLMAppModel.SplitterRatio.EOneTwentyEight:
					ratio = 128;
					break;
				case OLMAppModel.SplitterRatio.EUnknown:
					ratio = 0;
					break;
			}
			return ratio;
		}

		/// <summary>
		/// validate thresholds for a valid value and set default value if default value is invalid
		/// </summary>
		/// <param name="thresholds">list of thresholds</param>
		private void validateThresholds(Dictionary<string, BasicThreshold> thresholds)
		{
			foreach (BasicThreshold basicThreshold in thresholds.Values)
			{
				validateSpliceLoss(basicThreshold);
				validateConnectorLoss(basicThreshold);
				validateReflectance(basicThreshold);
				validateSplitterLoss(basicThreshold);
				validateLinkLoss(basicThreshold);
				validateLinkOrl(basicThreshold);
			}
		}
		/// <summary>
		/// Validate Link Loss
		/// </summary>
		/// <param name="basicThreshold">Basic Threshold for Link Loss validation</param>
		private void validateLinkLoss(BasicThreshold basicThreshold)
		{
            // Span loss is checked only when both minimum and maximum are present. Each bound is
            // then reset on its own if it is outside 0..99.999.
            if (basicThreshold.MinimumSpanLoss != null && basicThreshold.MaximumSpanLoss != null)
            {
                basicThreshold.MinimumSpanLoss = basicThreshold.MinimumSpanLoss;
                basicThreshold.MaximumSpanLoss = basicThreshold.MaximumSpanLoss;
                if ((basicThreshold.MinimumSpanLoss.Fail < 0d) || (basicThreshold.MinimumSpanLoss.Fail > 99.999))
                {
                    basicThreshold.MinimumSpanLoss.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].MinimumSpanLoss.Fail;
                }
                if ((basicThreshold.MaximumSpanLoss.Fail < 0d) || (basicThreshold.MaximumSpanLoss.Fail > 99.999))
                {
                    basicThreshold.MaximumSpanLoss.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].MaximumSpanLoss.Fail;
                }
            }
		}

		/// <summary>
		/// Validate Link Orl
		/// </summary>
		/// <param name="basicThreshold">Basic Threshold for Link Orl validation</param>
		private void validateLinkOrl(BasicThreshold basicThreshold)
		{
			double defaultLinkOrl = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].SpanOrl.Fail;
			// A NaN ORL is left as NaN and not replaced. Only a real value outside 15..40 is reset
			// to the default.
			if (basicThreshold.SpanOrl != null && !double.IsNaN(basicThreshold.SpanOrl.Fail))
			{
				if ((basicThreshold.SpanOrl.Fail < 15d) || (basicThreshold.SpanOrl.Fail > 40d))
				{
					basicThreshold.SpanOrl.Fail = defaultLinkOrl;
				}
			}
		}

		/// <summary>
		/// Validate Splitter Loss
		/// </summary>
		/// <param name="basicThreshold">Basic Threshold for SplitterLoss validation</param>
		private void validateSplitterLoss(BasicThreshold basicThreshold)
		{
			double defaultSplitterLoss =
				defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].SplitterTypes[MEASUREMENT_INDEX].Loss.Fail;
			foreach (SplitterThreshold splitterThreshold in basicThreshold.SplitterTypes)
			{
				// Every splitter type is reset to the loss of the first default splitter type,
				// whatever its ratio. The range is 2.5..26.
				if ((splitterThreshold.Loss.Fail < 2.5) || (splitterThreshold.Loss.Fail > 26d))
				{
					splitterThreshold.Loss.Fail = defaultSplitterLoss;
				}
			}
		}

		/// <summary>
		/// Validate Reflectance
		/// </summary>
		/// <param name="basicThreshold">Basic Threshold for Reflectance</param>
		private void validateReflectance(BasicThreshold basicThreshold)
		{
			double defaultReflectance = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].Reflectance.Fail;
			// Reflectance must be between -80 and 0. Values above 0 are reset to the default.
			if ((basicThreshold.Reflectance.Fail < -80d) || (basicThreshold.Reflectance.Fail > 0d))
			{
				basicThreshold.Reflectance.Fail = defaultReflectance;
			}
		}

		/// <summary>
		/// validate connector loss
		/// </summary>
		/// <param name="basicThreshold">Basic Threshold for connector loss validation</param>
		private void validateConnectorLoss(BasicThreshold basicThreshold)
		{
			double defaultConnectorLoss =
				defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].ConnectorLoss.Fail;
			// Connector loss is valid from 0.015 to 5. Splice loss below uses the same range.
			if ((basicThreshold.ConnectorLoss.Fail < 0.015) ||
				(basicThreshold.ConnectorLoss.Fail > 5d))
			{
				basicThreshold.ConnectorLoss.Fail = defaultConnectorLoss;
			}
		}

		/// <summary>
		/// validate splice loss
		/// </summary>
		/// <param name="basicThreshold">Basic Threshold for splice loss validation</param>
		private void validateSpliceLoss(BasicThreshold basicThreshold)
		{
			double defaultSpliceLoss =
				defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].SpliceLoss.Fail;
			if ((basicThreshold.SpliceLoss.Fail < 0.015) ||
				(basicThreshold.SpliceLoss.Fail > 5d))
			{
				basicThreshold.SpliceLoss.Fail = defaultSpliceLoss;
			}
		}

		/// <summary>
		/// inserts supported wavelengths in olm configuration by default if they are not available
		/// </summary>
		/// <param name="olmThresholds"></param>
		private void insertSupportedWaveLengthsToOLMThresholds(Thresholds olmThresholds)
		{
			bool isWavelengthExist = false;
			string wavelength;
			foreach (string supportedWavelength in workContext.Services.GetService<IAppModel>().SupportedWavelengths)
			{
				isWavelengthExist = false;
				foreach (BasicThreshold basicThreshold in olmThresholds.Otdr)
				{
					// Wavelengths are compared as formatted strings, the same form
					// SupportedWavelengths uses. A stored value in meters must format to exactly
					// that string to count as present.
					wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength);
					if (supportedWavelength == wavelength)
					{
						isWavelengthExist = true;
						break;
					}
				}
				if (!isWavelengthExist)
				{
					olmThresholds.Otdr.Add(createBasicThreshold(supportedWavelength));
				}
			}
		}

		/// <summary>
		/// Create Basic Threshold
		/// </summary>
		/// <param name="wavelength">wavelength string</param>
		/// <returns>BasicThreshold created from the given wavelength</returns>
		private BasicThreshold createBasicThreshold(string wavelength)
		{
			BasicThreshold basicThreshold = new BasicThreshold();
			basicThreshold.SpliceLoss = new Ralsanex.Kernos.Threshold.ThresholdValue();
			basicThreshold.SpliceLoss.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].SpliceLoss.Fail;
			basicThreshold.SpliceLoss.Applicable = true;
			basicThreshold.ConnectorLoss = new Ralsanex.Kernos.Threshold.ThresholdValue();
			basicThreshold.ConnectorLoss.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].ConnectorLoss.Fail;
			basicThreshold.ConnectorLoss.Applicable = true;
			basicThreshold.Reflectance = new Ralsanex.Kernos.Threshold.ThresholdValue();
			basicThreshold.Reflectance.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].Reflectance.Fail;
			basicThreshold.Reflectance.Applicable = true;
			basicThreshold.SplitterTypes = new SplitterThresholdCollection();
			// Each default splitter threshold is copied into a new object. This keeps later
			// validation of this threshold from changing the defaults.
			foreach (SplitterThreshold splitRatio in defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].SplitterTypes)
			{
				SplitterThreshold splitterRatio = new SplitterThreshold();
				splitterRatio.Ratio = splitRatio.Ratio;

				splitterRatio.Loss = new Ralsanex.Kernos.Threshold.ThresholdValue();
				splitterRatio.Loss.Fail = splitRatio.Loss.Fail;
				splitterRatio.Loss.Applicable = splitRatio.Loss.Applicable;
				basicThreshold.SplitterTypes.Add(splitterRatio);
			}
			basicThreshold.MinimumSpanLength = new Ralsanex.Kernos.Threshold.ThresholdValue();
			basicThreshold.MinimumSpanLength.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].MinimumSpanLength.Fail;
			basicThreshold.MinimumSpanLength.Applicable = true;
			basicThreshold.MaximumSpanLength = new Ralsanex.Kernos.Threshold.ThresholdValue();
			basicThreshold.MaximumSpanLength.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].MaximumSpanLength.Fail;
			basicThreshold.MaximumSpanLength.Applicable = true;
			basicThreshold.MinimumSpanLoss = new Ralsanex.Kernos.Threshold.ThresholdValue();
			basicThreshold.MinimumSpanLoss.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].MinimumSpanLoss.Fail;
			basicThreshold.MinimumSpanLoss.Applicable = true;
			basicThreshold.MaximumSpanLoss = new Ralsanex.Kernos.Threshold.ThresholdValue();
			basicThreshold.MaximumSpanLoss.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].MaximumSpanLoss.Fail;
			basicThreshold.MaximumSpanLoss.Applicable = true;
			basicThreshold.SpanOrl = new Ralsanex.Kernos.Threshold.ThresholdValue();
			basicThreshold.SpanOrl.Fail = defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.Otdr[MEASUREMENT_INDEX].SpanOrl.Fail;
			basicThreshold.SpanOrl.Applicable = true;
			basicThreshold.Wavelength = Ralsanex.Kernos.Convert.ToUnit(
				System.Convert.ToDouble(wavelength), Ralsanex.Kernos.Unit.nm, Ralsanex.Kernos.Unit.m);
			return basicThreshold;
		}

		/// <summary>
		/// sets the splitter ratio.
		/// </summary>
		/// <param name="splitterRatio">splitter ratio to be set</param>
		/// <returns>splitter ration normalized from the passed value.</returns>
		private static OLMAppModel.SplitterRatio setRatio(int splitterRatio)
		{
			// Any ratio other than 0 or a power of two from 2 to 128 maps to ENone. 0 maps to
			// EUnknown, so "unknown" and "none" stay distinct.
			OLMAppModel.SplitterRatio convertedRatio = OLMAppModel.SplitterRatio.ENone;
			switch (splitterRatio)
			{
				case 2:
					convertedRatio = OLMAppModel.SplitterRatio.ETwo;
					break;
				case 4:
					convertedRatio = OLMAppModel.SplitterRatio.EFour;
					break;
				case 8:
					convertedRatio = OLMAppModel.SplitterRatio.EEight;
					break;
				case 16:
					convertedRatio = OLMAppModel.SplitterRatio.ESixteen;
					break;
				case 32:
					convertedRatio = OLMAppModel.SplitterRatio.EThirtyTwo;
					break;
				case 64:
					convertedRatio = OLMAppModel.SplitterRatio.ESixtyFour;
					break;
				case 128:
					convertedRatio = OLMAppModel.SplitterRatio.EOneTwentyEight;
					break;
				case 0:
					convertedRatio = OLMAppModel.SplitterRatio.EUnknown;
					break;
				default:
					convertedRatio = OLMAppModel.SplitterRatio.ENone;
					break;
			}
			return convertedRatio;
		}

		#region CustomIDs

		/// <summary>
		/// Sets default values for a customID from a given default customlist(CustomIdentifier type)
		/// </summary>
		/// <param name="levelCounter">index in customID list</param>
		/// <returns>customID filled with default values</returns>
		private static CustomIdentifier setDefaultValues(int levelCounter,List<CustomIdentifier> defaultCustomIdentifiers)
		{
			CustomIdentifier c = new CustomIdentifier() { IdentifierName = defaultCustomIdentifiers[levelCounter].IdentifierName, IdentifierLevel = defaultCustomIdentifiers[levelCounter].IdentifierLevel, Start = defaultCustomIdentifiers[levelCounter].Start, Stop = defaultCustomIdentifiers[levelCounter].Stop, Step = defaultCustomIdentifiers[levelCounter].Step };
			return c;
		}

		/// <summary>
		/// Validates a name for a CustomID
		/// </summary>
		/// <param name="name">CustomID name</param>
		/// <returns>true if valid, else false.</returns>
		private bool validateIdentifierName(string name)
		{
			Regex regex = new Regex(REGEXP);
			bool isValid = true;
			// Names longer than 15 characters are rejected. A name must also match REGEXP, contain
			// no backslash and not already be in customIdentifiers.
			if (name.Length <= 15)
			{
				if (!regex.IsMatch(name))
				{
					isValid = false;
				}
				else if (name.Contains("\\"))
				{
					isValid = false;
				}
				foreach (CustomIdentifier customis in customIdentifiers)
				{
					if (customis.IdentifierName == name)
					{
						isValid = false;
						break;
					}
				}

			}
			else
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Validates a start value for a CustomID
		/// </summary>
		/// <param name="start">start value of a CustomID</param>
		/// <returns>true if valid, else false</returns>
		private static bool validateStartValue(int start)
		{
			const int MIN_VALUE_LIMIT = 1;
			const int MAX_VALUE_LIMIT = 9999;
			bool isValid = false;
			if (start >= MIN_VALUE_LIMIT && start <= MAX_VALUE_LIMIT)
			{
				isValid = true;
			}
			return isValid;
		}

		/// <summary>
		/// Validates a stop value for a CustomID
		/// </summary>
		/// <param name="stop">stop value of a CustomID</param>
		/// <returns>true if valid, else false</returns>
		private static bool validateStopValue(int stop)
		{
			const int MIN_VALUE_LIMIT = 1;
			const int MAX_VALUE_LIMIT = 9999;
			bool isValid = false;
			if (stop >= MIN_VALUE_LIMIT && stop <= MAX_VALUE_LIMIT)
			{
				isValid = true;
			}
			return isValid;
		}

		/// <summary>
		/// Validates a step value for a CustomID
		/// </summary>
		/// <param name="step">step value of a CustomID</param>
		/// <returns>true if valid, else false</returns>
		private static bool validateStepValue(int step)
		{
			const int MIN_VALUE_LIMIT = 1;
			const int MAX_VALUE_LIMIT = 9999;
			bool isValid = false;
			if (step >= MIN_VALUE_LIMIT && step <= MAX_VALUE_LIMIT)
			{
				isValid = true;
			}
			return isValid;
		}

		/// <summary>
		/// Adds identifers to the list, which has no CustomID.
		/// </summary>
		/// <param name="count">number of CustomIDs required to be added</param>
		/// <param name="levelCounter">level from where the CustomIDs should be added</param>
		private void setNoneIdentifiers(int count, int levelCounter)
		{
			for (int i = 0; i < count; i++)
			{
				CustomIdentifier customid = new CustomIdentifier();
				customid.IdentifierName = Constants.PREFERENCE_IDENTIFIER_DEFAULT;
				// -1 in start, stop and step marks a slot with no identifier. It lies outside the
				// valid 1..9999 range used for real entries.
				customid.Start = -1;
				customid.Stop = -1;
				customid.Step = -1;
				customid.AutoIncrement = false;
				customid.IdentifierLevel = levelCounter;
				customIdentifiers.Add(customid);
				levelCounter = levelCounter + 1;
			}
		}

		/// <summary>
		/// Sorts the CustomIDs based on their level
		/// </summary>
		/// <param name="identifierlist">sorted list</param>
		/// <param name="customIDConfigurationCollection">unsorted list</param>
		private static void sortCustomIDConfigurationList(out List<CustomIdentifier> identifierlist, CustomIDConfigurationCollection customIDConfigurationCollection)
		{
			identifierlist = new List<CustomIdentifier>();
			foreach (CustomIDConfiguration customID in customIDConfigurationCollection)
			{
				CustomIdentifier customIdentifier = new CustomIdentifier();
				customIdentifier.IdentifierName = customID.Name;
				customIdentifier.AutoIncrement = customID.AutoIncrement;
				customIdentifier.IdentifierLevel = customID.Level;
				customIdentifier.Start = customID.IncrementStart;
				customIdentifier.Stop = customID.IncrementStop;
				customIdentifier.Step = customID.IncrementStep;
				identifierlist.Add(customIdentifier);
				// Only the first five entries in input order are kept, and this cut happens before
				// sorting. A sixth entry is dropped even if its level is lower.
				if (identifierlist.Count == IDENTIFIERS_COUNT)
				{
					break;
				}
			}
			// Sorting relies on CustomIdentifier's own comparison. The loop in
			// SetCustomIdentifiers expects ascending levels.
			identifierlist.Sort();
		}

		/// <summary>
		/// Validates a level value for a CustomID
		/// </summary>
		/// <param name="level">CustomID level</param>
		/// <returns>true if the level is in range and not yet used, else false</returns>
		private bool validateLevelDuplication(int level)
		{
			// Levels run 0..4, which gives five slots and matches IDENTIFIERS_COUNT.
			const int MAX_LEVEL = 4;
			const int MIN_LEVEL = 0;
			bool isValid = true;
			if (level >= MIN_LEVEL && level <= MAX_LEVEL)
			{
				foreach (CustomIdentifier customis in customIdentifiers)
				{
					if (customis.IdentifierLevel == level)
					{
						isValid = false;
						break;
					}
				}
			}
			else
			{
				isValid = false;
			}
			return isValid;
		}
		/// <summary>
		/// sets the IOR default value in the form when the form is loaded for the time or new test is created.
		/// </summary>
		/// <param name="otdrParameters">otdr parameters for extracting IOR value.</param>
		public double SetIOR(OtdrParameters otdrParameters)
		{
			double ior = double.NaN;
			// The value from the file is used only if it exists, is not NaN and lies in 1..2.
			// Otherwise the default fiber's IOR is returned, so the result is never NaN unless the
			// default is.
			if (otdrParameters != null &&
				otdrParameters.PhysicalFiberCharacteristics[MEASUREMENT_INDEX] != null &&
				!double.IsNaN(otdrParameters.PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Ior))
			{
				ior = otdrParameters.PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Ior;
				if (ior < 1d || ior > 2d)
				{
					ior = workContext.Services.GetService<IAppModel>().DefaultOlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Ior;
				}
			}
			else
			{
				ior = workContext.Services.GetService<IAppModel>().DefaultOlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Ior;
			}
			return ior;
		}

		/// <summary>
		/// sets the back scatter default value in the form when the form is loaded for the time or new test is created.
		/// </summary>
		/// <param name="otdrParameters">otdr parameters for extracting back scatter value.</param>
		public double SetBackScatter(OtdrParameters otdrParameters)
		{
			double backScatter = double.NaN;
			// Backscatter is accepted only in -91.87..-71.87, a 20 dB window. NaN or out-of-range
			// values fall back to the default fiber's Rbs.
			if (otdrParameters != null &&
				otdrParameters.PhysicalFiberCharacteristics[MEASUREMENT_INDEX] != null &&
				!double.IsNaN(otdrParameters.PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Rbs))
			{
				backScatter = otdrParameters.PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Rbs;
				if (backScatter < -91.87 || backScatter > -71.87)
				{
					backScatter = workContext.Services.GetService<IAppModel>().DefaultOlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Rbs;
				}

			}
			else
			{
				backScatter = workContext.Services.GetService<IAppModel>().DefaultOlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Rbs;
			}
			return backScatter;
		}

		/// <summary>
		/// sets the threshold in OTDR test tab.
		/// </summary>
		/// <param name="olmThresholds">OLM thresholds to be set</param>
		/// <returns>OTDR thresholds from OLM Thresholds.</returns>
		public Dictionary<string, BasicThreshold> SetThresholds(Thresholds olmThresholds)
		{
			Dictionary<string, BasicThreshold> thresholds = new Dictionary<string, BasicThreshold>();
			if (olmThresholds != null)
			{
				// Missing supported wavelengths are added before filtering, so every supported
				// wavelength has a threshold. The else branch is then reached only when
				// olmThresholds is null.
				insertSupportedWaveLengthsToOLMThresholds(olmThresholds);
				olmThresholds = this.SetLinkLengthThresholds(olmThresholds);
			}
			// if otdr thresholds are present in the opened file, validate them and show. If not present use default thresholds 
			if (olmThresholds != null && olmThresholds.Otdr.Count > 0)
			{
				foreach (BasicThreshold basicThreshold in olmThresholds.Otdr)
				{
					string wavelength =
						OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength);
					// If a wavelength appears twice, the first entry wins. Entries whose formatted
					// wavelength is not supported are left out of the result but stay in
					// olmThresholds.Otdr.
					if (isWavelengthSupported(wavelength) && !thresholds.ContainsKey(wavelength))
					{
						thresholds.Add(wavelength, basicThreshold);
					}
				}
				// Validation runs only on the entries kept in the dictionary. Because those are
				// the same objects as in olmThresholds, the corrections also land there.
				validateThresholds(thresholds);
			} // Use default OTDR thresholds
			else
			{
				foreach (string wavelength in workContext.Services.GetService<IAppModel>().SupportedWavelengths)
				{
					BasicThreshold basicThreshold = null;
					workContext.Services.GetService<IAppModel>().DefaultThreshold.TryGetValue(wavelength, out basicThreshold);

					// in case of supported wavelength if any wavelength is not defined in default constructor threshold will be "NULL"
					if (basicThreshold != null)
					{
						thresholds.Add(wavelength, basicThreshold);
					}
				}
			}
			return thresholds;
		}

		/// <summary>
		///  set link length thresholds and validate
		/// </summary>
		/// <param name="olmThresholds">OLM thresholds</param>
		/// <returns>Olm Thresholds With validate threshold values</returns>
		public Thresholds SetLinkLengthThresholds(Thresholds olmThresholds)
		{
            // Link length is checked only when both bounds are present. Each bound must be in
            // 0..300000, otherwise it takes its default. The same object is returned, so the
            // caller's thresholds change as well.
            if (olmThresholds.MinimumLinkLength != null && olmThresholds.MaximumLinkLength != null)
            {
                olmThresholds.MinimumLinkLength = olmThresholds.MinimumLinkLength;
                olmThresholds.MaximumLinkLength = olmThresholds.MaximumLinkLength;
                if ((olmThresholds.MinimumLinkLength.Fail < 0d) ||
                    (olmThresholds.MinimumLinkLength.Fail > 300000d))
                {
                    olmThresholds.MinimumLinkLength.Fail =
                        defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.MinimumLinkLength.Fail;
                }
                if ((olmThresholds.MaximumLinkLength.Fail < 0d) ||
                    (olmThresholds.MaximumLinkLength.Fail > 300000d))
                {
                    olmThresholds.MaximumLinkLength.Fail =
                        defaultOlmData.OlmMeasures[MEASUREMENT_INDEX].Thresholds.MaximumLinkLength.Fail;
                }
            }
			return olmThresholds;
		}

		/// <summary>
		/// set splitter ratios
		/// </summary>
		/// <param name="expectedLinkElements">link element collection</param>
		public static OLMAppModel.SplitterRatio[] SetSplitterRatios(LinkElementCollection expectedLinkElements)
		{
			OLMAppModel.SplitterRatio[] splitterRatios = new OLMAppModel.SplitterRatio[3];
			// The stored link elements are read in reverse, so the last element becomes stage 1.
			// For example, with two elements, element 1 goes to stage 1, element 0 to stage 2, and
			// stage 3 is ENone. Extra elements beyond three are ignored.
			if (expectedLinkElements.Count >= 3)
			{
				splitterRatios[0] = setRatio(expectedLinkElements[2].SplitterRatio);
				splitterRatios[1] = setRatio(expectedLinkElements[1].SplitterRatio);
				splitterRatios[2] = setRatio(expectedLinkElements[0].SplitterRatio);
			}
			else if (expectedLinkElements.Count == 2)
			{
				splitterRatios[0] = setRatio(expectedLinkElements[1].SplitterRatio);
				splitterRatios[1] = setRatio(expectedLinkElements[0].SplitterRatio);
				splitterRatios[2] = OLMAppModel.SplitterRatio.ENone;
			}
			else if (expectedLinkElements.Count == 1)
			{
				splitterRatios[0] = setRatio(expectedLinkElements[0].SplitterRatio);
				splitterRatios[1] = OLMAppModel.SplitterRatio.ENone;
				splitterRatios[2] = OLMAppModel.SplitterRatio.ENone;
			}
			else if (expectedLinkElements.Count == 0)
			{
				splitterRatios[0] = OLMAppModel.SplitterRatio.ENone;
				splitterRatios[1] = OLMAppModel.SplitterRatio.ENone;
				splitterRatios[2] = OLMAppModel.SplitterRatio.ENone;
			}
			return splitterRatios;
		}

		/// <summary>
		/// To get the CustomIDCollection to be viewed in the form.
		/// </summary>
		/// <param name="customIDConfigurationCollection">CustomIDConfiguration List from which the CustomIDs should be extracted.</param>
		public List<CustomIdentifier> SetCustomIdentifiers(CustomIDConfigurationCollection customIDConfigurationCollection)
		{
			// The defaults are read before customIdentifiers is reset. validateIdentifierName and
			// validateLevelDuplication check against that field, so it must start empty for each
			// call.
			List<CustomIdentifier> customIdentifierList = workContext.Services.GetService<IAppModel>().DefaultCustomIdentfiers;
			customIdentifiers = new List<CustomIdentifier>();
			if (customIDConfigurationCollection != null)
			{
				List<CustomIdentifier> sortedIDConfigurationList = new List<CustomIdentifier>();
				sortCustomIDConfigurationList(out sortedIDConfigurationList, customIDConfigurationCollection);
				CustomIdentifier tempcustomIdentifier;
				int levelCounter = 0;
				int countlevelsSkipped = 0;
				int customIDshift = 0;
				int validLevel = 0;
				bool result = true;
				// The entries arrive sorted by level, so levelCounter only moves forward. Each
				// accepted entry first fills any gap below its level with placeholders. For
				// example, entries at levels 0 and 3 produce placeholders at levels 1 and 2 in
				// between.
				foreach (CustomIdentifier customID in sortedIDConfigurationList)
				{
					result = true;
					countlevelsSkipped = 0;
					// This must run before anything for this entry is added. It rejects levels
					// outside 0..4 and levels already present in customIdentifiers, including
					// placeholders added for earlier gaps. A rejected entry is dropped without
					// advancing levelCounter.
					result = validateLevelDuplication(customID.IdentifierLevel);
					if (result == true)
					{
						if (customID.IdentifierLevel - levelCounter > 0)
						{
							countlevelsSkipped = customID.IdentifierLevel - levelCounter;
							setNoneIdentifiers(countlevelsSkipped, levelCounter);
						}
						// customIDshift counts every slot filled so far, whether a real entry or a
						// placeholder. It picks which default replaces an entry whose name is
						// invalid.
						customIDshift = customIDshift + countlevelsSkipped;
						tempcustomIdentifier = new CustomIdentifier();
						// The name check also compares against entries already added, so the first
						// entry (lowest level) with a given name wins.
						result = validateIdentifierName(customID.IdentifierName);
						if (result == false)
						{
							// Only the first three slots (0..2) have a default to fall back on.
							// Later slots with an invalid name get a placeholder instead, and only
							// while below IDENTIFIERS_COUNT.
							if (customIDshift <= 2)
							{
								CustomIdentifier customidentiferDefault;
								// The default name is checked against the names already accepted.
								// If it is already taken, the slot becomes a placeholder, so the
								// list never holds the same name twice.
								if (validateIdentifierName(customIdentifierList[customIDshift].IdentifierName))
								{
									customidentiferDefault = setDefaultValues(customIDshift, customIdentifierList);
									customIdentifiers.Add(customidentiferDefault);
								}
								else
								{
									setNoneIdentifiers(1, customIDshift);
								}
							}
							else if (customIDshift < IDENTIFIERS_COUNT)
							{
								setNoneIdentifiers(1, customIDshift);
							}
						}
						else
						{
							tempcustomIdentifier.IdentifierName = customID.IdentifierName;
							tempcustomIdentifier.IdentifierLevel = customID.IdentifierLevel;
							result = validateStartValue(customID.Start);
							if (result == true)
							{
								tempcustomIdentifier.Start = customID.Start;
							}
							else if (customID.Start == 0 && !customID.AutoIncrement)
							{
								tempcustomIdentifier.Start = customID.Start;
							}
							else
							{
								// An out-of-range start falls back to the default at the same
								// level. Stop and step below follow the same rule.
								tempcustomIdentifier.Start = customIdentifierList[customID.IdentifierLevel].Start;
							}
							result = validateStopValue(customID.Stop);
							if (result == true)
							{
								tempcustomIdentifier.Stop = customID.Stop;
							}
							else if (customID.Stop == 0 && !customID.AutoIncrement)
							{
								tempcustomIdentifier.Stop = customID.Stop;
							}
							else
							{
								tempcustomIdentifier.Stop = customIdentifierList[customID.IdentifierLevel].Stop;
							}
							result = validateStepValue(customID.Step);
							if (result == true)
							{
								tempcustomIdentifier.Step = customID.Step;
							}
							else if (customID.Step == 0 && !customID.AutoIncrement)
							{
								tempcustomIdentifier.Step = customID.Step;
							}
							else
							{
								tempcustomIdentifier.Step = customIdentifierList[customID.IdentifierLevel].Step;
							}
							tempcustomIdentifier.AutoIncrement = customID.AutoIncrement;
							customIdentifiers.Add(tempcustomIdentifier);
						}
						// The next expected level is one above this entry. This holds even when
						// the entry itself was replaced by a default or a placeholder.
						levelCounter = customID.IdentifierLevel + 1;
						validLevel = customID.IdentifierLevel;
						customIDshift = customIDshift + 1;
					}
				}
				// If the last accepted level is not the top level 4, the list is padded with
				// placeholders up to level 4. For example, a last valid level of 2 gives 5 - 1 - 2
				// = 2 placeholders at levels 3 and 4. An empty input list gives all 5
				// placeholders, starting at level 0.
				if (validLevel != 4)
				{
					if (sortedIDConfigurationList.Count == 0)
					{
						countlevelsSkipped = IDENTIFIERS_COUNT;
					}
					else
					{
						countlevelsSkipped = IDENTIFIERS_COUNT - 1 - validLevel;
					}
					setNoneIdentifiers(countlevelsSkipped, levelCounter);
				}
			}
			else
			{
				// With no stored configuration, the default list itself is returned and kept as
				// the working list, not a copy of it.
				customIdentifiers = customIdentifierList;
			}
			return customIdentifiers;
		}
		#endregion
	}
}
