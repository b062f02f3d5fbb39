/*
 * Holds the enumerations and index bounds that the Ethernet presentation code shares, plus two
 * groups of static helpers. One pair maps RfcDisplayedResults to and from the instrument's
 * ERFC2544ResultType by member name, removing or adding the prefix "RFC2544ResultType". The other
 * pair scales throughput values between bits per second and the other bit and byte rates in
 * RfcUnits. These use decimal factors and eight bits per byte. The helpers keep no state, so they
 * can be called in any order.
 */
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.Design.Presentation.Ethernet
{
    public class SuiConversionEthernet
    {
        public const int RfcFrameSizeStartIndex = 1;
        public const int RfcStepStartIndex = 1;
        public const int RfcStepEndIndex = 100;
        public const int StreamStartIndex = 1;
        public const int StreamEndIndex = 10;
        public const int TrafficFilterEndIndex = 10;
        public const int TrafficFilterStartIndex = 1;
        public const int AdvancedTrafficFilterEndSubIndex = 4;
        public const int AdvancedTrafficFilterStartSubIndex = 1;

        public enum Rfc2544TestType
        {
            Rfc2544TestTypeNone,
            Rfc2544TestTypeThroughput,
            Rfc2544TestTypeBackToBack,
            Rfc2544TestTypeFrameLoss,
            Rfc2544TestTypeLatency
        };

        public enum Rfc2544BackToBackUnit
        {
            Rfc2544BackToBackUnitFps,
            Rfc2544BackToBackUnitBps,
            Rfc2544BackToBackUnitPercent,
            Rfc2544BackToBackUnitBytesPerBurst,
            Rfc2544BackToBackUnitFramesPerBurst
        };

        public enum Rfc2544LatencyMode
        {
            Rfc2544LatencyModeCutThrough,
            Rfc2544LatencyModeStoreAndForward
        };

        public enum Rfc2544UserFrameSize
        {
            Rfc2544UserFrameSize1,
            Rfc2544UserFrameSize2,
            Rfc2544UserFrameSize3,
            Rfc2544UserFrameSize4,
            Rfc2544UserFrameSize5,
            Rfc2544UserFrameSize6,
            Rfc2544UserFrameSize7
        };

        public enum Rfc2544Layer
        {
            Rfc2544Layer1,
            Rfc2544Layer2,
            Rfc2544Layer3
        };

        /// <summary>
        /// ThroughputDataHistoryModelElement sets MaxDisplayDecimal to 3 for Mbps values at
        /// Speed10Mbps, Speed100Mbps and Speed1Gbps, and to 0 for every other member.
        /// </summary>
        public enum PortSpeed
        {
            Speed10Mbps,
            Speed100Mbps,
            Speed1Gbps,
            Speed10Gbps,
            Speed10GbpsWan,
            SpeedAuto
        };

        public enum RfcAccuracyUnits
        {
            Percent,
            Gbps,
            MByteps
        };

        public enum RfcFrameLossResultsUnits
        {
            PercentLoss
        };

        public enum RfcLatencyResultsUnits
        {
            s,
            ms,
            µs,
            ns
        };

        public enum RfcUnits
        {
            Bps,
            Byteps,
            Kbps,
            KByteps,
            Mbps,
            MByteps,
            Gbps,
            GByteps,
            fps,
            Percent,
            BytesPerBurst,
            FramesPerBurst
        };

        /// <summary>
        /// PauseTimeModelElement reads and writes only Quanta and s; passing ns, µs or ms to it
        /// throws NotImplementedException.
        /// </summary>
        public enum PauseTimeUnit
        {
            Quanta,
            ns,
            µs,
            ms,
            s
        };

        public enum Rfc2544ThroughputUnit
        {
            Rfc2544ThroughputUnitFps,
            Rfc2544ThroughputUnitBps,
            Rfc2544ThroughputUnitPercent
        };

        public enum RfcMaxRateUnits
        {
            Percent,
            Mbps,
            Gbps
        };

        public enum ThroughputRateUnits
        {
            Percent,
            Mbps
        };

        public enum Rfc2544FlowDirection
        {
            Rfc2544FlowDirectionFlow1,
            Rfc2544FlowDirectionFlow2,
            Rfc2544FlowDirectionBidirectional
        };

        public enum RfcDisplayedResults
        {
            Current,
            Minimum,
            Maximum,
            Average
        };

        /// <summary>
        /// The instrument's ERFC2544ResultType holds the same four results in another order (Minimum, Maximum,
        /// Average, Current), so the two are matched by name.
        /// </summary>
        public static RfcDisplayedResults ConvertToRfcDisplayedResults(global::Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType resultType)
        {
            // Strips the prefix from the instrument member's name and parses what is left:
            // RFC2544ResultTypeAverage gives "Average" and so RfcDisplayedResults.Average.
            // Enum.Parse matches case and throws ArgumentException when the rest names no member
            // here. An undefined numeric value prints as digits shorter than the prefix, which
            // makes Substring throw first.
            return (RfcDisplayedResults)System.Enum.Parse(typeof(RfcDisplayedResults), resultType.ToString().Substring("RFC2544ResultType".Length));
        }

        public static global::Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType ConvertToERFC2544ResultType(RfcDisplayedResults displayedResult)
        {
            // Inverse of the above: prepends the prefix to the member name, so Minimum becomes
            // "RFC2544ResultTypeMinimum" and is parsed into the instrument enum, throwing
            // ArgumentException if no member has that name.
            return (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType)System.Enum.Parse(typeof(global::Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType), "RFC2544ResultType" + displayedResult);
        }

        /// <summary>
        /// Same names as RfcDisplayedResults but in another order: Minimum is 0 here while 0 is
        /// Current there, so a numeric cast between the two turns Minimum into Current.
        /// </summary>
        public enum UtilizationDisplayedResults
        {
            Minimum,
            Maximum,
            Average,
            Current
        };

        public enum RfcLatencyResultModes
        {
            StoreAndForward,
            CutThrough
        };

        public enum LoggerSortMode
        {
            LoggerSortModeIdTime,
            LoggerSortModeEvent
        };

        public enum LoggerTimeMode
        {
            LoggerTimeModeRelative,
            LoggerTimeModeAbsolute
        };

        /// <summary>
        /// Divides by the size of the target unit in bits: 2,500,000,000 bps gives 2.5 Gbps,
        /// 2,500,000 Kbps, or 312.5 MByteps (divided by 8,000,000). Bps, fps, Percent and the two
        /// per-burst units have no case and return the input unchanged, as does any value outside
        /// the enum.
        /// </summary>
        public static double ConvertThroughputResultFromBpsToOtherUnit(
            double bpsValue, RfcUnits unit)
        {
            var convertedValue = bpsValue;

            switch (unit)
            {

                case RfcUnits.Byteps:
                    convertedValue = convertedValue/8;
                    break;
                case RfcUnits.Gbps:
                    convertedValue = convertedValue/1000000000;
                    break;
                case RfcUnits.GByteps:
                    convertedValue = convertedValue/8000000000;
                    break;
                case RfcUnits.Kbps:
                    convertedValue = convertedValue/1000;
                    break;
                case RfcUnits.KByteps:
                    convertedValue = convertedValue/8000;
                    break;
                case RfcUnits.Mbps:
                    convertedValue = convertedValue/1000000;
                    break;
                case RfcUnits.MByteps:
                    convertedValue = convertedValue/8000000;
                    break;
            }
            return convertedValue;
        }

        /// <summary>
        /// Reverses the conversion above by multiplying by the same factors, so 1.5 KByteps gives
        /// 1.5 × 1000 × 8 = 12,000 bps. Units without a case, including fps and Percent, pass
        /// through unchanged.
        /// </summary>
        public static double ConvertThroughputResultFromOtherUnitToBps(
            double nonBpsValue, RfcUnits unit)
        {
            var convertedValue = nonBpsValue;

            switch (unit)
            {
                case RfcUnits.Byteps:
                    convertedValue = convertedValue*8;
                    break;
                case RfcUnits.Gbps:
                    convertedValue = convertedValue*1000000000;
                    break;
                case RfcUnits.GByteps:
                    // Multiplication runs left to right starting from the double, so the product
                    // never meets the int range that 1000000000 * 8 on its own would exceed.
                    convertedValue = convertedValue*1000000000*8;
                    break;
                case RfcUnits.Kbps:
                    convertedValue = convertedValue*1000;
                    break;
                case RfcUnits.KByteps:
                    convertedValue = convertedValue*1000* 8;
                    break;
                case RfcUnits.Mbps:
                    convertedValue = convertedValue*1000000;
                    break;
                case RfcUnits.MByteps:
                    convertedValue = convertedValue*1000000* 8;
                    break;
            }

            return convertedValue;
        }
    }
}
