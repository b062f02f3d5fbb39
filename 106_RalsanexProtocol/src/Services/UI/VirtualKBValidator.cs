using Ralsanex.Protocol.UI.Presentation.Ethernet.Rfc;
namespace Ralsanex.Protocol.Services.UI
{
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Protocol.Design.Presentation;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
    using Ralsanex.Protocol.ExpertMode.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Rfc.Presentation;
    using Ralsanex.Protocol.Stream.Presentation;

    /// <summary>
    /// Holds generic validation code for the virtual keyboard events
    /// </summary>
    public class VirtualKBValidator
    {
        /// <summary>
        /// Receives every failed set together with the range to report, so out-of-range handling is
        /// the same for every screen that uses this validator.
        /// </summary>
        private readonly IClientExceptionHandlerService m_clientExceptionHandler;

        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualKBValidator(IClientExceptionHandlerService clientExceptionHandlerObject)
        {
            m_clientExceptionHandler = clientExceptionHandlerObject;
        }

        #region ValidateInputValue

        /// <summary>
        /// Validates the inputed value for the specific model element and flags the result in the TextInputValidationArgs
        /// </summary>
        public void ValidateInputValue(IRangeValueModelElement<string> modelElement, ref TextInputValidationArgs textInputValidationArgs)
        {
            // Reports the element's own Min and Max when the set fails; use the overload with
            // explicit bounds when the screen shows a different range.
            ValidateInputValue(modelElement, ref textInputValidationArgs, modelElement.Min, modelElement.Max);
        }

        /// <summary>
        /// Validates the inputed value for the specific model element and flags the result in the TextInputValidationArgs
        /// </summary>
        public void ValidateInputValue(IRangeValueModelElement<string> modelElement, ref TextInputValidationArgs textInputValidationArgs, string minValue, string maxValue)
        {
            // The model element's setter is the validation: a value is accepted only if assigning
            // it does not throw.
            try
            {
                modelElement.Value = textInputValidationArgs.EnteredValue;
                // Set only after the assignment succeeds, so a throwing setter leaves IsValid as
                // the caller left it.
                textInputValidationArgs.IsValid = true;
            }
            catch (System.Exception e)
            {
                // Failures are passed to the handler and not rethrown, so the caller sees only
                // that IsValid was not set to true.
                m_clientExceptionHandler.Handle(e, minValue, maxValue);
            }
        }

        /// <summary>
        /// Performs validation after the set
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="textInputValidationArgs">The text input validation args.</param>
        /// <param name="ipAddressPresets">The ip address presets.</param>
        public void ValidateInputValue(IRangeValueModelElement<string> modelElement, ref TextInputValidationArgs textInputValidationArgs, ref ITextInputPresets ipAddressPresets)
        {
            // The presets list is updated only when the set succeeds, so rejected entries never
            // reach the recent-values list.
            ValidateInputValue(modelElement, ref textInputValidationArgs, ref ipAddressPresets, modelElement.Min, modelElement.Max);
        }

        /// <summary>
        /// Performs validation after the set
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="textInputValidationArgs">The text input validation args.</param>
        /// <param name="ipAddressPresets">The ip address presets.</param>
        /// <param name="minValue">The min value.</param>
        /// <param name="maxValue">The max value.</param>
        public void ValidateInputValue(IRangeValueModelElement<string> modelElement, ref TextInputValidationArgs textInputValidationArgs, ref ITextInputPresets ipAddressPresets, string minValue, string maxValue)
        {
            try
            {
                // The set must run first; if it throws, the presets list is left unchanged.
                modelElement.Value = textInputValidationArgs.EnteredValue;
                textInputValidationArgs.IsValid = true;
                bool found = false;
                foreach (TextInputPreset inputPreset in ipAddressPresets)
                {
                    // Compares the element's value as read back after the set, so the stored entry
                    // matches what the element holds rather than the raw typed text.
                    if (modelElement.Value.Equals(inputPreset.StringValue))
                    {
                        found = true;
                        break;
                    }
                }
                // A value already in the list is not added again and keeps its place; repeated
                // entries do not move to the end.
                if (!found)
                {
                    //remove the first item (top)
                    if (ipAddressPresets.Count >= 10)
                    {
                        // Index 0 is the oldest entry because new entries are appended, so the
                        // list stays at ten values, dropping the oldest. For example, with ten
                        // stored values an eleventh new value removes the first and is added last.
                        ipAddressPresets.RemoveAt(0);
                    }

                    // Appended at the end, which keeps the oldest-first order that RemoveAt(0)
                    // relies on.
                    ipAddressPresets.Add(new TextInputPreset(modelElement.Value));
                }
            }
            catch (System.Exception e)
            {
                m_clientExceptionHandler.Handle(e, minValue, maxValue);
            }
        }

        /// <summary>
        /// Performes a set with the IBandwidthModelElement, PortSpeed and BandwidthRateUnit to see if the set is sucessful or a range exception is thrown
        /// </summary>
        /// <param name="modelElement"> The IBandwidthModelElement to validate against</param>
        /// <param name="textInputValidationArgs">The TextValidationArgs object passed in, containing the value that is being tested</param>
        /// <param name="portSpeed">The PortSpeed </param>
        /// <param name="rateUnit">The BandwidthRateUnit</param>
        public void ValidateInputValue(IBandwidthModelElement modelElement, ref TextInputValidationArgs textInputValidationArgs, PortSpeed portSpeed, BandwidthRateUnit rateUnit)
        {
            try
            {
                // The entered text is interpreted in the unit the user has selected, so the same
                // digits can pass in one unit and fail in another.
                modelElement.SetValue(rateUnit, textInputValidationArgs.EnteredValue);
                textInputValidationArgs.IsValid = true;
            }
            catch (System.Exception e)
            {
                // Both reported bounds are taken in the selected unit.
                m_clientExceptionHandler.Handle(e, modelElement.GetMin(portSpeed, rateUnit), modelElement.GetMax(portSpeed, rateUnit));
            }
        }

        public void ValidateInputValue(RFC2544AccuracyBandwidthModelElement modelElement, ref TextInputValidationArgs textInputValidationArgs, PortSpeed portSpeed, BandwidthRateUnit rateUnit)
        {
            try
            {
                ((IBandwidthModelElement)modelElement).SetValue(rateUnit, textInputValidationArgs.EnteredValue);
                textInputValidationArgs.IsValid = true;
            }
            catch (System.Exception e)
            {
                // As in the IBandwidthModelElement overload, both bounds here are taken in the
                // selected unit.
                m_clientExceptionHandler.Handle(e, ((IBandwidthModelElement)modelElement).GetMin(portSpeed, rateUnit), ((IBandwidthModelElement)modelElement).GetMax(portSpeed, rateUnit));
            }
        }

        public void ValidateInputValue(IThresholdInjectionModelElement<PortSpeed, RfcLatencyResultsUnits> modelElement, ref TextInputValidationArgs textInputValidationArgs, PortSpeed portSpeed, RfcLatencyResultsUnits rateUnit)
        {
            try
            {
                // Both threshold overloads differ only in the unit type; the bounds reported
                // depend on the current port speed as well as the unit.
                modelElement.SetValue(rateUnit, textInputValidationArgs.EnteredValue);
                textInputValidationArgs.IsValid = true;
            }
            catch (System.Exception e)
            {
                m_clientExceptionHandler.Handle(e, modelElement.GetValueMin(portSpeed, rateUnit), modelElement.GetValueMax(portSpeed, rateUnit));
            }
        }

        public void ValidateInputValue(IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> modelElement, ref TextInputValidationArgs textInputValidationArgs, PortSpeed portSpeed, BandwidthRateUnit rateUnit)
        {
            try
            {
                modelElement.SetValue(rateUnit, textInputValidationArgs.EnteredValue);
                textInputValidationArgs.IsValid = true;
            }
            catch (System.Exception e)
            {
                m_clientExceptionHandler.Handle(e, modelElement.GetValueMin(portSpeed, rateUnit), modelElement.GetValueMax(portSpeed, rateUnit));
            }
        }
        /// <summary>
        /// Validates the given value for the specific model element and flags the result in the TextInputValidationArgs
        /// </summary>
        public void ValidateInputValue(IRangeValueModelElement<string> modelElement, ref TextInputValidationArgs textInputValidationArgs, string value, string minValue, string maxValue)
        {
            try
            {
                // Validates a value supplied by the caller and ignores EnteredValue, for screens
                // that first transform the typed text.
                modelElement.Value = value;
                textInputValidationArgs.IsValid = true;
            }
            catch (System.Exception e)
            {
                m_clientExceptionHandler.Handle(e, minValue, maxValue);
            }

        }

        /// <summary>
        /// Validates the given value for the specific model element and flags the result in the TextInputValidationArgs
        /// </summary>
        public void ValidateInputValue(IRangeValueModelElement<string> modelElement, string value, ref TextInputValidationArgs textInputValidationArgs, string customMessage, string title)
        {
            try
            {
                modelElement.Value = value;
                textInputValidationArgs.IsValid = true;
            }
            catch (System.Exception)
            {
                // The exception is discarded and the caller's message and title are shown instead
                // of the range.
                m_clientExceptionHandler.Handle(customMessage, title);
            }

        }

        /// <summary>
        /// Validates the inputed value for the specific model element and flags the result in the TextInputValidationArgs
        /// </summary>
        public void ValidateInputValue(ETrafficStreamIdentifier streamIdentifier, IMultiStreamRangeValueModelElement<string> modelElement, ref TextInputValidationArgs textInputValidationArgs)
        {
            try
            {
                // Only the value for the given stream is set; other streams keep theirs.
                modelElement.SetValue(streamIdentifier, textInputValidationArgs.EnteredValue);
                textInputValidationArgs.IsValid = true;
            }
            catch (System.Exception e)
            {
                m_clientExceptionHandler.Handle(e, modelElement.GetMin(streamIdentifier), modelElement.GetMax(streamIdentifier));
            }
        }

        /// <summary>
        /// Performs validation after the set.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <param name="modelElement">The model element.</param>
        /// <param name="textInputValidationArgs">The text input validation args.</param>
        /// <param name="inputPresets">The input presets.</param>
        public void ValidateInputValue(ETrafficStreamIdentifier streamIdentifier, IMultiStreamRangeValueModelElement<string> modelElement, ref TextInputValidationArgs textInputValidationArgs, ref ITextInputPresets inputPresets)
        {
            // The bounds come from the given stream, so different streams can report different
            // ranges.
            ValidateInputValue(streamIdentifier, modelElement, ref textInputValidationArgs, ref inputPresets, modelElement.GetMin(streamIdentifier), modelElement.GetMax(streamIdentifier));
        }


        /// <summary>
        /// Performs validation after the set.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <param name="modelElement">The model element.</param>
        /// <param name="textInputValidationArgs">The text input validation args.</param>
        /// <param name="inputPresets">The input presets.</param>
        /// <param name="minValue">The min value.</param>
        /// <param name="maxValue">The max value.</param>
        public void ValidateInputValue(ETrafficStreamIdentifier streamIdentifier, IMultiStreamRangeValueModelElement<string> modelElement, ref TextInputValidationArgs textInputValidationArgs, ref ITextInputPresets inputPresets, string minValue, string maxValue)
        {
            try
            {
                modelElement.SetValue(streamIdentifier, textInputValidationArgs.EnteredValue);
                textInputValidationArgs.IsValid = true;

                bool found = false;
                foreach (TextInputPreset inputPreset in inputPresets)
                {
                    // Unlike the single-stream version, this compares the raw entered text, so a
                    // value the element normalises on set may be stored as typed.
                    if (textInputValidationArgs.EnteredValue.Equals(inputPreset.StringValue))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    //remove the first item (top)
                    if (inputPresets.Count >= 10)
                    {
                        // Keeps at most ten recent values, dropping the oldest, which is at index
                        // 0.
                        inputPresets.RemoveAt(0);
                    }

                    inputPresets.Add(new TextInputPreset(textInputValidationArgs.EnteredValue));
                }
            }
            catch (System.Exception e)
            {
                m_clientExceptionHandler.Handle(e, minValue, maxValue);
            }
        }

        /// <summary>
        /// Performes a set with the ETrafficStreamIdentifier, IBandwidthModelElement, PortSpeed and BandwidthRateUnit to see if the set is sucessful or a range exception is thrown
        /// </summary>
        /// <param name="streamIdentifier">The stream whose bandwidth model element needs to be changed</param>
        /// <param name="modelElement"> The IBandwidthModelElement to validate against</param>
        /// <param name="textInputValidationArgs">The TextValidationArgs object passed in, containing the value that is being tested</param>
        /// <param name="portSpeed">The PortSpeed </param>
        /// <param name="rateUnit">The BandwidthRateUnit</param>
        public void ValidateInputValue(ETrafficStreamIdentifier streamIdentifier, IMultiStreamBandwidthModelElement<string> modelElement, ref TextInputValidationArgs textInputValidationArgs, PortSpeed portSpeed, BandwidthRateUnit rateUnit)
        {
            try
            {
                modelElement.SetValue(streamIdentifier, rateUnit, textInputValidationArgs.EnteredValue);
                textInputValidationArgs.IsValid = true;
            }
            catch (System.Exception e)
            {
                // As in the single-stream bandwidth overload, both bounds are reported in the
                // selected unit.
                m_clientExceptionHandler.Handle(e, modelElement.GetMin(streamIdentifier, portSpeed, rateUnit), modelElement.GetMax(streamIdentifier, portSpeed, rateUnit));
            }
        }
        #endregion

    }
}
