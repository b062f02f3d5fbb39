/*
 * Exposes frame-loss results for each test step to the UI, reading them on demand through two
 * callbacks that the owner assigns after construction. Every step getter goes through
 * GetRFC2544FrameLossStatisticElem, which calls the value callback afresh and picks the step by
 * index, so nothing is cached between calls. Each read happens inside a LockingMechanism scope on
 * this element. Average, current, minimum, maximum, frame size and step rate each have a string
 * getter and a display-state getter, and all but step rate also have a typed getter. The
 * display-state callback is consulted only when external get is enabled.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544FrameLossResultsModelElement :
        ModelElement,
        IRFC2544FrameLossResultModelElement
    {

        #region MEMBER VARIABLES 
        /// <summary>
        /// Default formatter for the double-valued string getters until it is replaced through
        /// Formater.
        /// </summary>
        private DoubleFormatter m_formatter = new DoubleFormatter(3, true);

        /// <summary>
        /// Supplies the whole statistic list; it must be set before any step getter is called,
        /// otherwise they throw.
        /// </summary>
        private GetRfcFrameLossResultValueCallback<IRFC2544FrameLossStatisticList> m_resultValueCallback;
        /// <summary>
        /// Used only by GetDisplayState, and only when ExternalGetEnabled is true.
        /// </summary>
        private GetRfcFrameLossResultDisplayStateCallback m_resultDisplayStateCallback;
        #endregion // MEMBER VARIABLES

        public Rfc2544FrameLossResultsModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base(externalGetManagment, accessKey)
        {
        }

        /// <summary>
        /// Write-only; a replacement takes effect on the next string getter call, so set it before
        /// results are shown.
        /// </summary>
        public DoubleFormatter Formater
        {
            set
            {
                this.m_formatter = value;
            }
        }

        public GetRfcFrameLossResultValueCallback<IRFC2544FrameLossStatisticList> ResultValueCallback
        {
            get
            {
                return this.m_resultValueCallback;
            }
            set
            {
                this.m_resultValueCallback = value;
            }
        }

        public GetRfcFrameLossResultDisplayStateCallback ResultDisplayStateCallback
        {
            get
            {
                return this.m_resultDisplayStateCallback;
            }
            set
            {
                this.m_resultDisplayStateCallback = value;
            }
        }

        /// <summary>
        /// When external get is enabled the state comes from the display-state callback under the
        /// lock, and the Editable initial value is overwritten by its result. Otherwise the base
        /// class decides.
        /// </summary>
        public override DisplayState GetDisplayState()
        {
            if (this.ExternalGetEnabled)
            {
                DisplayState displayState = DisplayState.Editable;
                using (new LockingMechanism(this))
                {
                    displayState = m_resultDisplayStateCallback();
                }
                return displayState;
            }
            else{
                return base.GetDisplayState();
            }
        }

        /// <summary>
        /// Central lookup for every step getter: it invokes the value callback to get the current
        /// list, then asks it for the step at stepIndex. With no callback set it throws
        /// NullReferenceException instead of returning null, so callers never receive a null
        /// element from here.
        /// </summary>
        private IRFC2544FrameLossStatisticElem GetRFC2544FrameLossStatisticElem(int stepIndex)
        {
            if (m_resultValueCallback != null)
            {
                return m_resultValueCallback().GetStep(stepIndex);
            }
            throw new System.NullReferenceException();
        }

        #region GETTER METHODS for Average
        /// <summary>
        /// Formats the step's Average with the shared formatter for display. If the lookup throws,
        /// the exception propagates, the LockingMechanism scope is still disposed, and the
        /// empty-string default is never returned.
        /// </summary>
        public string GetAverageValue(int stepIndex)
        {
            string sValue = string.Empty;
            using (new LockingMechanism(this))
            {
                sValue = m_formatter.GetString(GetRFC2544FrameLossStatisticElem(stepIndex).Average, ConversionType.Display);
            }
            return sValue;
        }

        /// <summary>
        /// Returns the raw Average without formatting, for callers that need the number itself.
        /// </summary>
        public double GetAverageValueTyped(int stepIndex)
        {
            double sValue = 0.0;
            using (new LockingMechanism(this))
            {
                sValue = GetRFC2544FrameLossStatisticElem(stepIndex).Average;
            }
            return sValue;
        }

        public DisplayState GetAverageDisplayState(int stepIndex)
        {
            DisplayState displayState  = DisplayState.Editable;
            using (new LockingMechanism(this))
            {
                // The element's state value is cast straight to DisplayState, so both must share
                // the same underlying numbering.
                displayState = (DisplayState)(GetRFC2544FrameLossStatisticElem(stepIndex).AverageState);
            }
            return displayState;
        }
        #endregion // GETTER METHODS for Average

        #region GETTER METHODS for Current
        /// <summary>
        /// Same pattern as the Average getters, applied to the step's Current field.
        /// </summary>
        public string GetCurrentValue(int stepIndex)
        {
            string sValue = string.Empty;
            using (new LockingMechanism(this))
            {
                sValue = m_formatter.GetString(GetRFC2544FrameLossStatisticElem(stepIndex).Current, ConversionType.Display);
            }
            return sValue;
        }

        public double GetCurrentValueTyped(int stepIndex)
        {
            double sValue = 0.0;
            using (new LockingMechanism(this))
            {
                sValue = GetRFC2544FrameLossStatisticElem(stepIndex).Current;
            }
            return sValue;
        }

        public DisplayState GetCurrentDisplayState(int stepIndex)
        {
            DisplayState displayState = DisplayState.Editable;
            using (new LockingMechanism(this))
            {
                displayState = (DisplayState)(GetRFC2544FrameLossStatisticElem(stepIndex).CurrentState);
            }
            return displayState;
        }
        #endregion // GETTER METHODS for Current

        #region GETTER METHODS for Minimum
        public string GetMinimumValue(int stepIndex)
        {
            string sValue = string.Empty;
            using (new LockingMechanism(this))
            {
                sValue = m_formatter.GetString(GetRFC2544FrameLossStatisticElem(stepIndex).Minimum, ConversionType.Display);
            }
            return sValue;
        }

        public double GetMinimumValueTyped(int stepIndex)
        {
            double sValue = 0.0;
            using (new LockingMechanism(this))
            {
                sValue = GetRFC2544FrameLossStatisticElem(stepIndex).Minimum;
            }
            return sValue;
        }

        public DisplayState GetMinimumDisplayState(int stepIndex)
        {
            DisplayState displayState = DisplayState.Editable;
            using (new LockingMechanism(this))
            {
                displayState = (DisplayState)(GetRFC2544FrameLossStatisticElem(stepIndex).MinimumState);
            }
            return displayState;
        }
        #endregion // GETTER METHODS for Minimum

        #region GETTER METHODS for Maximum
        public string GetMaximumValue(int stepIndex)
        {
            string sValue = string.Empty;
            using (new LockingMechanism(this))
            {
                sValue = m_formatter.GetString(GetRFC2544FrameLossStatisticElem(stepIndex).Maximum, ConversionType.Display);
            }
            return sValue;
        }

        public double GetMaximumValueTyped(int stepIndex)
        {
            double sValue = 0.0;
            using (new LockingMechanism(this))
            {
                sValue = GetRFC2544FrameLossStatisticElem(stepIndex).Maximum;
            }
            return sValue;
        }

        public DisplayState GetMaximumDisplayState(int stepIndex)
        {
            DisplayState displayState = DisplayState.Editable;
            using (new LockingMechanism(this))
            {
                displayState = (DisplayState)(GetRFC2544FrameLossStatisticElem(stepIndex).MaximumState);
            }
            return displayState;
        }
        #endregion // GETTER METHODS for Maximum

        #region GETTER METHODS for FrameSize
        public string GetFrameSizeValue(int stepIndex)
        {
            string sValue = string.Empty;
            using (new LockingMechanism(this))
            {
                // Frame size is an unsigned integer rendered with plain ToString, not through the
                // formatter, so Formater has no effect on it.
                sValue = GetRFC2544FrameLossStatisticElem(stepIndex).FrameSize.ToString();
            }
            return sValue;
        }

        /// <summary>
        /// No default is assigned; the compiler accepts this because the value is set inside the
        /// using block before any return.
        /// </summary>
        public uint GetFrameSizeValueTyped(int stepIndex)
        {
            uint sValue;
            using (new LockingMechanism(this))
            {
                sValue = GetRFC2544FrameLossStatisticElem(stepIndex).FrameSize;
            }
            return sValue;
        }

        public DisplayState GetFrameSizeDisplayState(int stepIndex)
        {
            DisplayState displayState = DisplayState.Editable;
            using (new LockingMechanism(this))
            {
                displayState = (DisplayState)(GetRFC2544FrameLossStatisticElem(stepIndex).FrameSizeState);
            }
            return displayState;
        }
        #endregion // GETTER METHODS for FrameSize

        #region GETTER METHODS for StepRate
        public string GetStepRateValue(int stepIndex)
        {
            string sValue = string.Empty;
            using (new LockingMechanism(this))
            {
                // Unlike the other double getters, this calls the formatter's overload without
                // ConversionType.Display, so the output follows that overload's handling rather
                // than the Display conversion.
                sValue = m_formatter.GetString(GetRFC2544FrameLossStatisticElem(stepIndex).StepRate);
            }
            return sValue;
        }

        /// <summary>
        /// There is no typed getter for the step rate; only its string and display state are
        /// exposed.
        /// </summary>
        public DisplayState GetStepRateDisplayState(int stepIndex)
        {
            DisplayState displayState = DisplayState.Editable;
            using (new LockingMechanism(this))
            {
                displayState = (DisplayState)(GetRFC2544FrameLossStatisticElem(stepIndex).StepRateState);
            }
            return displayState;
        }
        #endregion // GETTER METHODS for StepRate
   }
}
