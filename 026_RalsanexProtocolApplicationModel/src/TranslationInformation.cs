/*
 * Carries a translation key, a position and a short-string flag. Subclasses fill the key and
 * position from alarm, counter and rate-threshold-crossed log event containers.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices {
    public class TranslationInformation {
        /// <summary>
        /// Defaults UseShortString to false.
        /// </summary>
        public TranslationInformation(string key, IPositionContainer position) : this(key, position, false) {
        }
        public TranslationInformation(string key, IPositionContainer position, bool useShortString) {
            Key = key;
            Position = position;
            UseShortString = useShortString;
        }

        /// <summary>
        /// The setters are private and only the constructor assigns them, so an instance does not
        /// change after creation.
        /// </summary>
        public IPositionContainer Position { get; private set; }
        public string Key { get; private set; }
        public bool UseShortString { get; private set; }
    }

    public class AlarmTranslationInformation : TranslationInformation {
        /// <summary>
        /// The key is the event's CSharpEventIdentifier and the position comes from the same
        /// container; the short-string flag stays false, as it does in the other two subclasses.
        /// </summary>
        public AlarmTranslationInformation(ILogAlarmEventContainer logAlarmEventContainer)
            : base(logAlarmEventContainer.CSharpEventIdentifier, logAlarmEventContainer.Position) {
        }
    }

    public class CounterTranslationInformation : TranslationInformation {
        public CounterTranslationInformation(ILogCounterEventContainer logCounterEventContainer)
            : base(logCounterEventContainer.CSharpEventIdentifier, logCounterEventContainer.Position) {
        }
    }

    public class RateThresholdCrossedTranslationInformation : TranslationInformation {
        /// <summary>
        /// Takes the concrete LogRateThresholdCrossedEventContainer type rather than an interface,
        /// unlike the other two subclasses.
        /// </summary>
        public RateThresholdCrossedTranslationInformation(LogRateThresholdCrossedEventContainer logRateThresholdCrossedEventContainer)
            : base(logRateThresholdCrossedEventContainer.CSharpEventIdentifier, logRateThresholdCrossedEventContainer.Position) { }
    }
}
