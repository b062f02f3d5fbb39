/*
 * Presents RFC 2544 latency results as text or as numbers, in a chosen mode and time unit. The
 * element holds no result data of its own. The result value, its display state, the lower
 * measurement threshold and the threshold's display state all come from callbacks that the owner
 * assigns through the properties. Each read runs under a LockingMechanism on this element and
 * fetches the result for the results type fixed at construction. It then picks the cut-through or
 * store-and-forward figure, scales it from seconds to the requested unit and, for text, formats it
 * with a per-unit formatter.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Design.Presentation;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Services.UI.Controls;

    public class Rfc2544LatencyResultsModelElement : ModelElement, IRFC2544LatencyResultsModelElement
    {
        private GetRfcResultValueCallback<IRFC2544LatencyResult> m_resultValueCallback;
        private GetRfcResultDisplayStateCallback m_resultDisplayStateCallback;
        private GetValueCallback<double> m_belowMeasurementThresholdValueCallback;
        private GetDisplayStateCallback m_belowMeasurementThresholdDisplayStateCallback;
        /// <summary>
        /// The formatter array is sized to the count of RfcLatencyResultsUnits values, and indexing
        /// by (int)unit assumes each unit's integer value lies between zero and that count minus
        /// one.
        /// </summary>
        private readonly int NumberOfUnit = System.Enum.GetValues(typeof(RfcLatencyResultsUnits)).Length;
        /// <summary>
        /// Passed to both the result value and result display-state callbacks so they answer for
        /// the results set chosen at construction; nothing reassigns it afterwards.
        /// </summary>
        private RfcDisplayedResults m_RfcDisplayedResultsType;
        private IValueFormatter<double>[] m_lstFormatter;
        
        public Rfc2544LatencyResultsModelElement(bool externalGetManagment, SharedAccessKey accessKey,RfcDisplayedResults rfcDisplayedResultsType) : base(externalGetManagment, accessKey)
        {
            m_RfcDisplayedResultsType = rfcDisplayedResultsType;
            InitializeFormatter();
        }

        #region IRFC2544LatencyResultsModelElement Members

        /// <summary>
        /// Must be assigned before GetValue or GetValueTyped, since both invoke it directly and an
        /// unassigned delegate throws NullReferenceException.
        /// </summary>
        public GetRfcResultValueCallback<IRFC2544LatencyResult> ResultValueCallback
        {
            get
            {
                return m_resultValueCallback;
            }
            set
            {
                m_resultValueCallback = value;
            }
        }

        public GetRfcResultDisplayStateCallback ResultDisplayStateCallback
        {
            get
            {
                return m_resultDisplayStateCallback;
            }
            set
            {
                m_resultDisplayStateCallback = value;
            }
        }

        /// <summary>
        /// GetValue compares the returned threshold with the result before any unit scaling, so it
        /// has to be in seconds, the same scale as the raw result.
        /// </summary>
        public GetValueCallback<double> BelowMeasurementThresholdValueCallback
        {
            get
            {
                return m_belowMeasurementThresholdValueCallback;
            }
            set
            {
                m_belowMeasurementThresholdValueCallback = value;
            }
        }

        /// <summary>
        /// Its state decides whether the threshold applies: the threshold is read only when the
        /// state is ReadOnly or Editable, and clamping is skipped entirely when it is Unsupported.
        /// </summary>
        public GetDisplayStateCallback BelowMeasurementThresholdDisplayStateCallback
        {
            get
            {
                return m_belowMeasurementThresholdDisplayStateCallback;
            }
            set
            {
                m_belowMeasurementThresholdDisplayStateCallback = value;
            }
        }

        #endregion

        private void InitializeFormatter()
        {
            // Each unit gets its own DoubleFormatter with a different constructor argument, stored
            // in the slot given by the unit's integer value.
            m_lstFormatter = new IValueFormatter<double>[NumberOfUnit];
            m_lstFormatter[(int)RfcLatencyResultsUnits.s] = new DoubleFormatter(8);
            m_lstFormatter[(int)RfcLatencyResultsUnits.ms] = new DoubleFormatter(5);
            m_lstFormatter[(int)RfcLatencyResultsUnits.µs] = new DoubleFormatter(2);
            m_lstFormatter[(int)RfcLatencyResultsUnits.ns] = new DoubleFormatter(0);
        }


        /// <summary>
        /// With external get enabled, the results display-state callback decides the state under
        /// the lock and replaces the ReadOnly preset; otherwise the base class decides.
        /// </summary>
        public override DisplayState GetDisplayState()
        {
            DisplayState displayState;
            if (ExternalGetEnabled)
            {
                displayState = DisplayState.ReadOnly;
                using (new LockingMechanism(this))
                {
                    displayState = m_resultDisplayStateCallback(m_RfcDisplayedResultsType);
                }
                return displayState;
            }
            displayState = base.GetDisplayState();
            return displayState;
        }

        #region IRFC2544LatencyResultsModelElement Members

        /// <summary>
        /// Returns an empty string when the callback yields no result. Example: a cut-through
        /// result of 0.0000005 s with a visible threshold of 0.000001 s is replaced by the
        /// threshold and gets the "&lt; " prefix. In µs it is then scaled to 1, giving "&lt; "
        /// followed by the µs formatter's text for 1.
        /// </summary>
        public string GetValue(Rfc2544LatencyMode displayMode, RfcLatencyResultsUnits displayUnit)
        {
            string str = string.Empty;
            using (new LockingMechanism(this))
            {
                IRFC2544LatencyResult element = m_resultValueCallback(m_RfcDisplayedResultsType);

                if (element != null)
                {

                    double value = 0;
                    // A mode matching neither case leaves the value at zero.
                    switch (displayMode)
                    {
                        case Rfc2544LatencyMode.Rfc2544LatencyModeCutThrough:
                            value = element.CutThrough;
                            break;
                        case Rfc2544LatencyMode.Rfc2544LatencyModeStoreAndForward:
                            value = element.StoreAndForward;
                            break;
                    }

                    // For any display state other than ReadOnly or Editable the threshold stays
                    // zero, so only a negative result could be clamped; with Unsupported nothing
                    // is clamped at all.
                    double thresholdValue = 0;
                    DisplayState displayState = m_belowMeasurementThresholdDisplayStateCallback();
                    if (displayState.Equals(DisplayState.ReadOnly) || displayState.Equals(DisplayState.Editable) )
                    {
                        thresholdValue = m_belowMeasurementThresholdValueCallback();
                    }
                    if (value < thresholdValue && displayState!= DisplayState.Unsupported)
                    {
                        value = thresholdValue;
                        str = "< ";
                    }
                    
                    // Scaling comes after clamping so the comparison is made in seconds. The s
                    // case and unknown units keep the value unchanged, but the formatter lookup
                    // below still indexes by the unit.
                    switch (displayUnit)
                    {
                        case RfcLatencyResultsUnits.ms:
                            value = value * 1000;
                            break;
                        case RfcLatencyResultsUnits.µs:
                            value = value * 1000000;
                            break;
                        case RfcLatencyResultsUnits.ns:
                            value = value * 1000000000;
                            break;
                        case RfcLatencyResultsUnits.s:
                            break;
                        default:
                            break;
                    }
                    str += m_lstFormatter[(int)displayUnit].GetString(value);
                }
            }
            return str;
        }

        /// <summary>
        /// Numeric counterpart of GetValue without the threshold clamp or prefix: returns the raw
        /// result scaled to the unit. It returns zero when there is no result or the mode matches
        /// neither case.
        /// </summary>
        public double GetValueTyped(Rfc2544LatencyMode displayMode, RfcLatencyResultsUnits displayUnit)
        {
            double value = 0;
            using (new LockingMechanism(this))
            {
                IRFC2544LatencyResult element = m_resultValueCallback(m_RfcDisplayedResultsType);

                if (element != null)
                {
                    switch (displayMode)
                    {
                        case Rfc2544LatencyMode.Rfc2544LatencyModeCutThrough:
                            value = element.CutThrough;
                            break;
                        case Rfc2544LatencyMode.Rfc2544LatencyModeStoreAndForward:
                            value = element.StoreAndForward;
                            break;
                    }

                    switch (displayUnit)
                    {
                        case RfcLatencyResultsUnits.ms:
                            value *= 1000;
                            break;
                        case RfcLatencyResultsUnits.µs:
                            value *= 1000000;
                            break;
                        case RfcLatencyResultsUnits.ns:
                            value *= 1000000000;
                            break;
                        case RfcLatencyResultsUnits.s:
                            break;
                        default:
                            break;
                    }
                }
            }
            return value;
        }

        #endregion
    }
}
