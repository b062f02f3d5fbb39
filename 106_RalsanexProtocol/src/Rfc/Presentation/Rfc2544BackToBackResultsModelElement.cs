/*
 * Presents one RFC 2544 back-to-back result set as display strings or raw numbers. The owner sets
 * two callbacks. Each callback is keyed by the displayed-results type that is fixed at
 * construction. One callback supplies the interop result object and the other supplies the display
 * state. GetValue picks a measurement for the requested unit, converts bit-rate units from bps,
 * and formats it through a per-unit DoubleFormatter table built once by InitializeFormatter.
 * GetValueTyped makes the same selection but returns the unformatted double. Both read under the
 * element's LockingMechanism, and both yield an empty or zero result when the callback returns no
 * result object.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Services.UI.Controls;
using i = Ralsanex.Protocol.Instrument.Interop;
using m = Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Rfc2544 backtoback result value element.
    /// </summary>
    public class Rfc2544BackToBackResultsModelElement : ModelElement , IRFC2544ResultModelElement
    {
        /// <summary>
        /// Called on every GetValue/GetValueTyped with m_RfcDisplayedResultsType; a null return
        /// makes those methods return string.Empty or 0.0.
        /// </summary>
        private GetRfcResultValueCallback<i::IRFC2544BackToBackResult> m_resultValueCallback;
        /// <summary>
        /// Only consulted by GetDisplayState when ExternalGetEnabled is true, so it has to be
        /// assigned before that path runs.
        /// </summary>
        private GetRfcResultDisplayStateCallback m_resultDisplayStateCallback;
        /// <summary>
        /// Fixed by the constructor and passed to both callbacks, so one instance always reports
        /// the same displayed-results type.
        /// </summary>
        private SuiConversionEthernet.RfcDisplayedResults m_RfcDisplayedResultsType;
        /// <summary>
        /// Length of the formatter table, one slot per RfcUnits value; slots are addressed by
        /// casting a unit to int, which relies on those values lying in 0..count-1.
        /// </summary>
        private readonly int NumberOfUnit = m::CF.EnumEx.GetValues ( typeof ( SuiConversionEthernet.RfcUnits ) ).Length;
        /// <summary>
        /// Shared across calls: GetValue rewrites MaxDisplayDecimal on the Mbps and Gbps entries,
        /// and that setting stays until the next such call.
        /// </summary>
        private DoubleFormatter[] m_lstFormatter;

        /// <summary>
        /// Constructs <see cref="Rfc2544BackToBackResultsModelElement"/> instance. 
        /// </summary>
        /// <param name="externalGetManagment"> Specifies whether the Front Panel manages the display of the control. </param>
        /// <param name="accessKey">Key for accessing model element API.</param>
        /// <param name="rfcDisplayedResultsType">RFC displayed results type.</param>
        public Rfc2544BackToBackResultsModelElement ( bool externalGetManagment, SharedAccessKey accessKey, SuiConversionEthernet.RfcDisplayedResults rfcDisplayedResultsType)
            : base ( externalGetManagment, accessKey )
        {
            // Must be set before InitializeFormatter runs, since the formatter table does not
            // depend on it but later reads do.
            m_RfcDisplayedResultsType = rfcDisplayedResultsType;
            InitializeFormatter();
        }

        /// <summary>
        /// Constructs <see cref="Rfc2544BackToBackResultsModelElement"/> instance without party controlling
        /// the DisplayState. 
        /// </summary>
        public Rfc2544BackToBackResultsModelElement(SuiConversionEthernet.RfcDisplayedResults rfcDisplayedResultsType)
        {
            m_RfcDisplayedResultsType = rfcDisplayedResultsType;
            InitializeFormatter();
        }

        /// <summary>
        /// Returns or sets RFC test results property.
        /// </summary>
        public GetRfcResultValueCallback<i::IRFC2544BackToBackResult> ResultValueCallback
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

        /// <summary>
        /// Returns or sets RFC test results display state.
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
        /// Implementation of ModelElement method; used by the application to obtain control's display state.
        /// </summary>
        public override DisplayState GetDisplayState()
        {
            // When the front panel manages display, the state comes from the callback under lock;
            // otherwise the base ModelElement decides.
            if ( base.ExternalGetEnabled )
            {
                DisplayState displayState = DisplayState.Unapplicable;

                using ( new LockingMechanism ( this ) )
                {
                    // The callback receives the fixed displayed-results type and its answer is
                    // returned unchanged.
                    displayState = m_resultDisplayStateCallback ( m_RfcDisplayedResultsType );
                }

                return displayState;
            }
            else
            {
                return base.GetDisplayState ();
            }
        }

        private void InitializeFormatter()
        {
            // Every RfcUnits slot is filled below, so any unit passed to GetValue finds a
            // formatter at index (int)unit.
            m_lstFormatter = new DoubleFormatter[NumberOfUnit];

            // MPS-6832
            // For Mbps result, need display decimal.
            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.Mbps] = new DoubleFormatter(3, true);

            // Gbps starts at 0 decimals here, but GetValue sets it to 3 on every Gbps read before
            // formatting.
            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.Gbps] = new DoubleFormatter(0);

            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.Bps] = new DoubleFormatter(0);

            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.Kbps] = new DoubleFormatter(0);
            // Frame, byte, percent and byte-rate units use the default formatter settings and are
            // never changed by GetValue.
            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.fps] = new DoubleFormatter();
            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.FramesPerBurst] = new DoubleFormatter();
            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.BytesPerBurst] = new DoubleFormatter();
            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.Percent] = new DoubleFormatter();
            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.Byteps] = new DoubleFormatter();
            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.KByteps] = new DoubleFormatter();
            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.MByteps] = new DoubleFormatter();

            m_lstFormatter[(int)SuiConversionEthernet.RfcUnits.GByteps] = new DoubleFormatter();
        }

        /// <summary>
        /// Get value on specified unit.
        /// </summary>
        /// <param name="speed">Current port speed. </param>
        /// <param name="unit">Specified test unit. </param>
        /// <returns>
        /// return the value of specified unit.
        /// </returns>
        public string GetValue(SuiConversionEthernet.PortSpeed speed, SuiConversionEthernet.RfcUnits unit)
        {
            // Defaults to Layer 1 results; use the three-argument overload for another layer.
            return GetValue(speed, unit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer1);
        }

        /// <summary>
        /// Get value on specified unit.
        /// </summary>
        /// <param name="speed">Current port speed. </param>
        /// <param name="unit">Specified test unit. </param>
        /// <param name="layer">Specified Rfc2544 layer speed.</param>
        /// <returns>
        /// return the value of specified unit.
        /// </returns>
        public string GetValue(SuiConversionEthernet.PortSpeed speed, SuiConversionEthernet.RfcUnits unit, SuiConversionEthernet.Rfc2544Layer layer)
        { 
             // Returned as-is when the callback yields no result object.
             string strValue=string.Empty;
            
            using ( new m::LockingMechanism ( this ) )
            {
                // The presentation layer enum is cast to the interop enum by integer value, so
                // both enums must keep matching numbering.
                var convertedLayer = (i::ERFC2544Layer)layer;
                i::IRFC2544BackToBackResult p2544BackToBackResult =
                    m_resultValueCallback(m_RfcDisplayedResultsType);
                // Without a result object, no formatter is touched and the empty string is
                // returned.
                if (p2544BackToBackResult != null)
                {
                    double dValue = 0.0;
                      
                    switch (unit)
                    {
                        case SuiConversionEthernet.RfcUnits.fps:
                            dValue = p2544BackToBackResult.Fps;
                            break;
                        case SuiConversionEthernet.RfcUnits.Percent:
                            // Percent and bytes-per-burst depend on the layer; fps and
                            // frames-per-burst are read without it.
                            dValue = p2544BackToBackResult.GetPercent(convertedLayer);
                            break;
                        case SuiConversionEthernet.RfcUnits.FramesPerBurst:
                            dValue = p2544BackToBackResult.FramesPerBurst;
                            break;
                        case SuiConversionEthernet.RfcUnits.BytesPerBurst:
                            dValue = p2544BackToBackResult.GetBytesPerBurst(convertedLayer);
                            break;
                        case SuiConversionEthernet.RfcUnits.Mbps:
                            // MPS-6832
                            // For port speeds from 10Mbps up to 10Gbps display with 3 decimals.
                            // Other rates display as integer.
                            switch (speed)
                            {
                                case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                                case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                                case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                                case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                                case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                                    // Example: at Speed1Gbps a Mbps value is shown with up to 3
                                    // decimals; any PortSpeed not listed falls to the default and
                                    // shows 0 decimals.
                                    m_lstFormatter[(int)unit].MaxDisplayDecimal = 3;
                                    break;
                                default:
                                    m_lstFormatter[(int)unit].MaxDisplayDecimal = 0;
                                    break;
                            }
                            // All bit- and byte-rate units start from the layer's bps figure and
                            // are converted to the requested unit.
                            dValue =
                            SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(
                                p2544BackToBackResult.GetBps(convertedLayer), unit);
                            break;
                        case SuiConversionEthernet.RfcUnits.Gbps:
                            // MPS-6832
                            // Gbps results always display with 3 decimals.
                            m_lstFormatter[(int)unit].MaxDisplayDecimal = 3;
                            dValue =
                                SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(
                                    p2544BackToBackResult.GetBps(convertedLayer), unit);
                            break;
                        // Covers Bps, Kbps and the byte-rate units, which keep the decimals set in
                        // InitializeFormatter.
                        default:
                           dValue =
                                SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(
                                    p2544BackToBackResult.GetBps(convertedLayer), unit);
                            break;
                    }

                    // The same formatter instance is used for every call with this unit, so
                    // decimal changes made above apply here and persist.
                    strValue = m_lstFormatter[(int)unit].GetString(dValue, ConversionType.MeasureToDisplay);
                }
            }

            return strValue;
        }

        /// <summary>
        /// Get value on specified unit.
        /// </summary>
        /// <param name="unit">Specified test unit. </param>
        /// <returns>
        /// return the value of specified unit.
        /// </returns>
        public double GetValueTyped(SuiConversionEthernet.RfcUnits unit)
        {
            // Defaults to Layer 1, matching the two-argument GetValue.
            return GetValueTyped(unit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer1);
        }

        /// <summary>
        /// Get value on specified unit.
        /// </summary>
        /// <param name="unit">Specified test unit. </param>
        /// <param name="layer">Specified Rfc2544 layer speed.</param>
        /// <returns>
        /// return the value of specified unit.
        /// </returns>
        public double GetValueTyped(SuiConversionEthernet.RfcUnits unit, SuiConversionEthernet.Rfc2544Layer layer)
        {
            // Stays 0.0 when there is no result object or when the unit matches none of the cases
            // below.
            double value = 0.0;
            using (new m::LockingMechanism(this))
            {
                var convertedLayer = (i::ERFC2544Layer)layer;
                i::IRFC2544BackToBackResult p2544BackToBackResult =
                    m_resultValueCallback(m_RfcDisplayedResultsType);
                if (p2544BackToBackResult != null)
                {
                    // Same unit mapping as GetValue, but no formatter is involved, so port speed
                    // plays no part.
                    switch (unit)
                    {
                        case SuiConversionEthernet.RfcUnits.fps:
                            value = p2544BackToBackResult.Fps;
                            break;
                        case SuiConversionEthernet.RfcUnits.Percent:
                            value = p2544BackToBackResult.GetPercent(convertedLayer);
                            break;
                        case SuiConversionEthernet.RfcUnits.FramesPerBurst:
                            value = p2544BackToBackResult.FramesPerBurst;
                            break;
                        case SuiConversionEthernet.RfcUnits.BytesPerBurst:
                            value = p2544BackToBackResult.GetBytesPerBurst(convertedLayer);
                            break;
                        // Every rate unit, bit- or byte-based, is derived from the layer's bps
                        // value.
                        case SuiConversionEthernet.RfcUnits.Bps:
                        case SuiConversionEthernet.RfcUnits.Byteps:
                        case SuiConversionEthernet.RfcUnits.Kbps:
                        case SuiConversionEthernet.RfcUnits.KByteps:
                        case SuiConversionEthernet.RfcUnits.Mbps:
                        case SuiConversionEthernet.RfcUnits.MByteps:
                        case SuiConversionEthernet.RfcUnits.Gbps:
                        case SuiConversionEthernet.RfcUnits.GByteps:
                            value = SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(
                                p2544BackToBackResult.GetBps(convertedLayer), unit);
                            break;
                    }
                }
            }

            return value;
     
        }
    }
}
