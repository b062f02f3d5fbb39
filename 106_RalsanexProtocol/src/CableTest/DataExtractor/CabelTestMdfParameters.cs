/*
 * Defines compile-time string constants that name the fields of a cable test: overall timing and
 * status, summary results and verdicts, per-pair and per-pin wire map, delay and length entries,
 * test settings, instrument identity and log rows. The class holds no state and no methods. Being
 * const, each value is built into the code that reads it, so a changed string takes effect only
 * where that code is recompiled.
 */
namespace Ralsanex.Protocol.CableTest.DataExtractor
{
    internal class CabelTestMdfParameters
    {
        /// <summary>
        /// Fields describing one whole test run.
        /// </summary>
        public const string m_startTime = "startTime";
        public const string m_duration = "duration";
        public const string m_testStatus = "testStatus";
        public const string m_passFailVerdict = "passFailVerdict";

        /// <summary>
        /// Summary results, where each measured value key has a matching verdict key.
        /// </summary>
        public const string m_wireMap = "wireMap";
        public const string m_wireMapVerdict = "wireMapVerdict";
        public const string m_propDelay = "propDelayNs";
        public const string m_propDelayVerdict = "propDelayVerdict";
        public const string m_delaySkew = "delaySkewNs";
        public const string m_delaySkewVerdict = "delaySkewVerdict";
        public const string m_testResultLength = "lengthMeter";
        public const string m_lengthVerdict = "lengthVerdict";

        /// <summary>
        /// Per-pair wire map detail: the pair, its pins, the result, a distance to fault and a
        /// verdict.
        /// </summary>
        public const string m_testPortNumberToUse = "portId";
        public const string m_wireMapPair = "wireMapPair";
        public const string m_wireMapPin = "wireMapPins";
        public const string m_wireMapTestResult = "testResult";
        public const string m_wireMapdistToFault = "distToFaultValueMeter";
        public const string m_wireMappassFailVerdict = "wireMapPassFailVerdict";

        /// <summary>
        /// Delay and length detail use the same pair, pins, value and verdict layout as the wire
        /// map keys.
        /// </summary>
        public const string m_propDelayPair = "propDelayPair";
        public const string m_propDelayPin = "propDelayPins";
        public const string m_propDelayValues = "propDelayValueNs";
        public const string m_propDelayPassFailVerdict = "propDelayPassFailVerdict";

        public const string m_lengthPair = "lengthResPair";
        public const string m_lengthPin = "lengthResPins";
        public const string m_lengthValues = "lengthResValueMeter";
        public const string m_lengthPassFailVerdict = "lengthResPassFailVerdict";

        /// <summary>
        /// Test settings, including one threshold key for each of the delay, skew and length
        /// results above.
        /// </summary>
        public const string m_duplex = "duplex";
        public const string m_wiringStd = "wiringStd";
        public const string m_lengthUnit = "lengthUnit";
        public const string m_propDelayThreshold = "propDelayThresholdNs";
        public const string m_delaySkewThreshold = "delaySkewThresholdNs";
        public const string m_lengthThresholdMeter = "lengthThresholdMeter";
        public const string m_lengthValue = "";
        public const string m_portSpeed = "portSpeed";
        public const string m_noTrafficTime = "noTrafficTime";

        /// <summary>
        /// Instrument identity fields.
        /// </summary>
        public const string m_strProductName = "productName";
        public const string m_strProductVersion = "productVersion";
        public const string m_strModuleID = "moduleID";
        public const string m_strSoftwareVersion = "softwareVersion";
        public const string m_strHardwareVersion = "hardwareVersion";
        public const string m_strSerialNumber = "serialNumber";
        public const string m_strCalibrationDate = "calibrationDate";
        public const string m_strRevision = "revision";

        /// <summary>
        /// Columns of one log row; m_strLogDuration has the same key text as m_duration.
        /// </summary>
        public const string m_strRowId = "id";
        public const string m_strCurrentTime = "time";
        public const string m_strLogDuration = "duration";
        public const string m_strEvent = "event";
        public const string m_strDetails = "details";
    }
}
