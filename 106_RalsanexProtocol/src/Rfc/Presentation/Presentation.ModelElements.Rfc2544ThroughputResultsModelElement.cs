/*
 * Exposes one RFC 2544 throughput result to the presentation layer, both as formatted text and as
 * a raw number. GetValue and GetValueTyped fetch the result object through ResultValueCallback,
 * keyed by the displayed-results type fixed at construction. They then pick a field by unit: the
 * frame rate, a per-layer percentage, or a per-layer bit rate converted by SuiConversionEthernet.
 * GetDisplayState reads ResultDisplayStateCallback in the same way when external get is enabled.
 * Each read runs inside a LockingMechanism on this instance, and the callbacks are invoked without
 * a null check, so they must be assigned before these methods are called.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation.Ethernet;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Rfc2544ThroughputResultsModelElement
    /// </summary>
    public class Rfc2544ThroughputResultsModelElement : ModelElement, IRFC2544ResultModelElement
    {
        /// <summary>
        /// Supplies the throughput result for a displayed-results type; a null result makes
        /// GetValue return an empty string and GetValueTyped return 0.
        /// </summary>
        private GetRfcResultValueCallback<IRFC2544ThroughputResult> m_resultValueCallback;
        private GetRfcResultDisplayStateCallback m_resultDisplayStateCallback;
        /// <summary>
        /// Set once by either constructor and passed to both callbacks as the key that selects
        /// which result is shown.
        /// </summary>
        private RfcDisplayedResults m_RfcDisplayedResultsType;
        /// <summary>
        /// One formatter per unit, indexed by the unit's integer value; GetValue changes
        /// MaxDisplayDecimal on the Mbps and Gbps entries, and that setting stays on the shared
        /// formatter for later calls.
        /// </summary>
        private DoubleFormatter[] m_lstFormatter;
        /// <summary>
        /// Sizes the formatter array from the number of values declared in RfcUnits.
        /// </summary>
        private readonly int NumberOfUnit = Enum.GetValues(typeof(RfcUnits)).Length;
        /// <summary>
        /// Rfc2544ThroughputResultsModelElement
        /// </summary>
        /// <param name="rfcDisplayedResultsType"></param>
        /// <param name="accessKey"></param>
        /// <param name="externalGetManagment"></param>
        public Rfc2544ThroughputResultsModelElement(bool externalGetManagment, SharedAccessKey accessKey, RfcDisplayedResults rfcDisplayedResultsType) :
            base(externalGetManagment, accessKey)
        {
            m_RfcDisplayedResultsType = rfcDisplayedResultsType;
            // Must run during construction because GetValue reads m_lstFormatter without creating
            // it.
            InitializeFormatter();
        }

        /// <summary>
        /// Rfc2544ThroughputResultsModelElement
        /// </summary>
        /// <param name="rfcDisplayedResultsType"></param>
        public Rfc2544ThroughputResultsModelElement (RfcDisplayedResults rfcDisplayedResultsType)
            :base()
        {
            m_RfcDisplayedResultsType = rfcDisplayedResultsType ;
            InitializeFormatter() ;
        }
        /// <summary>
        /// Gets/Sets the IRFC2544Result getter callback.
        /// </summary>
        public GetRfcResultValueCallback<IRFC2544ThroughputResult> ResultValueCallback
        {
            get { return m_resultValueCallback; }
            set { m_resultValueCallback = value; }
        }

        /// <summary>
        /// Gets/Sets the DisplayState getter callback.
        /// </summary>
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
        /// Gets the DisplayState of this ModelElement.
        /// </summary>
        public override DisplayState GetDisplayState()
        {
            // When external get is disabled, the base class decides the state and the
            // display-state callback is never called.
            if (ExternalGetEnabled)
            {
                DisplayState displayState = default(DisplayState);
                using (new LockingMechanism(this))
                {
                    // The callback runs under the lock, with the same displayed-results key that
                    // the value getters use.
                    displayState = m_resultDisplayStateCallback(m_RfcDisplayedResultsType);
                }
                return displayState;
            }
            else
                return base.GetDisplayState();
        }

        /// <summary>
        /// Creates the per-unit formatters that GetValue indexes with (int)unit, so every slot
        /// GetValue can reach must be filled here. Slots are built with different constructor
        /// arguments, and the Mbps and Gbps slots also get their decimal limit overwritten on each
        /// GetValue call.
        /// </summary>
        private void InitializeFormatter()
        {
            m_lstFormatter = new DoubleFormatter[NumberOfUnit];
            m_lstFormatter[9] = new DoubleFormatter(3, true);
            m_lstFormatter[8] = new DoubleFormatter(0);
            m_lstFormatter[11] = new DoubleFormatter(0);
            m_lstFormatter[10] = new DoubleFormatter(0);
            m_lstFormatter[0] = new DoubleFormatter();
            m_lstFormatter[1] = new DoubleFormatter();
            m_lstFormatter[6] = new DoubleFormatter();
            m_lstFormatter[7] = new DoubleFormatter();
            m_lstFormatter[2] = new DoubleFormatter();
            m_lstFormatter[3] = new DoubleFormatter();
            m_lstFormatter[4] = new DoubleFormatter();
            m_lstFormatter[5] = new DoubleFormatter();
        }

        /// <summary>
        /// Gets the value of rfc parameter
        /// </summary>
        /// <param name="speed">port speed</param>
        /// <param name="unit">rfc unit</param>
        /// <returns>value string </returns>
        public string GetValue(PortSpeed speed, RfcUnits unit)
        {
            // Defaults to layer 1 for callers that do not choose a layer.
            return GetValue(speed, unit, Rfc2544Layer.Rfc2544Layer1); 
        }

        /// <summary>
        /// Gets the value of rfc parameter for the given layer
        /// </summary>
        /// <param name="speed">port speed</param>
        /// <param name="unit">rfc unit</param>
        /// <param name="layer">rfc layer</param>
        /// <returns>value string </returns>
        public string GetValue(PortSpeed speed, RfcUnits unit, Rfc2544Layer layer)
        {
            string  result = string.Empty;
            ERFC2544Layer rfc2544Layer;
            IRFC2544ThroughputResult throughputresult;
            double r;
            using (new LockingMechanism(this))
            {
                // Casts the presentation layer enum straight to the interop enum, so the two enums
                // must keep matching numeric values.
                rfc2544Layer = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer)(layer);
                // The result is fetched and formatted under one lock.
                throughputresult = m_resultValueCallback(m_RfcDisplayedResultsType);
                if (throughputresult != null)
                {
                    r = 0;
                    switch (unit)
                    {
                        case RfcUnits.fps:
                            r = throughputresult.Fps;
                            break;
                        case RfcUnits.Percent:
                            r = throughputresult.GetPercent(rfc2544Layer);
                            break;
                        case RfcUnits.Mbps:
                            // Mbps shows three decimals for the listed speeds up to and including
                            // the 10 Gbps WAN speed, and none for any other speed; for example,
                            // Speed1Gbps sets 3, while a speed missing from this list sets 0.
                            switch (speed)
                            {
                                case PortSpeed.Speed10Mbps:
                                case PortSpeed.Speed100Mbps:
                                case PortSpeed.Speed1Gbps:
                                case PortSpeed.Speed10Gbps:
                                case PortSpeed.Speed10GbpsWan:
                                    m_lstFormatter[(int)unit].MaxDisplayDecimal = 3;
                                    break;
                                default:
                                    m_lstFormatter[(int)unit].MaxDisplayDecimal = 0;
                                    break;
                            }
                            // The bit rate for the chosen layer is converted from bps into the
                            // requested unit before formatting.
                            r = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(throughputresult.GetBps(rfc2544Layer), unit);
                            break;
                        case RfcUnits.Gbps:
                            // Gbps always shows three decimals, whatever the port speed.
                            m_lstFormatter[(int)unit].MaxDisplayDecimal = 3;
                            r = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(throughputresult.GetBps(rfc2544Layer), unit);
                            break;
                        // These bit and byte units use the same conversion but keep whatever
                        // decimal setting their formatter was created with.
                        case RfcUnits.Bps:
                        case RfcUnits.Byteps:
                        case RfcUnits.Kbps:
                        case RfcUnits.KByteps:
                        case RfcUnits.MByteps:
                        case RfcUnits.GByteps:
                            r = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(throughputresult.GetBps(rfc2544Layer), unit);
                            break;
                        // Any other unit value throws instead of producing a formatted value.
                        default:
                            throw new ArgumentOutOfRangeException(unit + " is not a valid unit.");
                    }
                    // Formatting happens only when a result exists; with no result, the method
                    // returns the initial empty string.
                    result = m_lstFormatter[(int)unit].GetString(r);
                }
            }
            return result ;
        }

        /// <summary>
        /// Get the numeric value of throughput result
        /// </summary>
        /// <param name="unit">rfc unit</param>
        /// <returns>value </returns>
        public double GetValueTyped(RfcUnits unit)
        {
            return GetValueTyped(unit, Rfc2544Layer.Rfc2544Layer1); 
        }

        /// <summary>
        /// Get the numeric value of throughput result
        /// </summary>
        /// <param name="unit">rfc unit</param>
        /// <param name="layer">rfc layer</param>
        /// <returns>value </returns>
        public double GetValueTyped(RfcUnits unit, Rfc2544Layer layer)
        {
            // Stays 0 when the callback returns no result.
            double r = 0;
            ERFC2544Layer rfc2544Layer;
            IRFC2544ThroughputResult throughputresult;
            using (new LockingMechanism(this))
            {
                rfc2544Layer = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer)(layer);
                throughputresult = m_resultValueCallback(m_RfcDisplayedResultsType);
                if (throughputresult != null)
                {
                    // Uses the same unit mapping as GetValue, except that every bit or byte rate
                    // goes straight through the conversion, with no formatter and no port speed
                    // involved.
                    switch (unit)
                    {
                        case RfcUnits.fps:
                            r = throughputresult.Fps;
                            break;
                        case RfcUnits.Percent:
                            r = throughputresult.GetPercent(rfc2544Layer);
                            break;
                        case RfcUnits.Bps:
                        case RfcUnits.Byteps:
                        case RfcUnits.Kbps:
                        case RfcUnits.KByteps:
                        case RfcUnits.Mbps:
                        case RfcUnits.MByteps:
                        case RfcUnits.Gbps:
                        case RfcUnits.GByteps:
                            r = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(throughputresult.GetBps(rfc2544Layer), unit);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(unit + " is not a valid unit.");
                    }
                }
            }  
            return r;
        }
    }
}
