/*
 * Converts threshold containers to and from text for one chosen threshold unit. Setting
 * ThresholdUnit picks the mask translator for that unit, and both conversions go through that
 * translator. Formatting reads only that unit's entry from a container, and parsing builds a
 * container holding only that unit's entry. Separate count and time translators are also built and
 * exposed, but the conversions here do not use them.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using System;

namespace Ralsanex.Protocol.Client.Pattern
{
    sealed class ValueTranslatorThreshold: ValueTranslator<IThresholdContainer>
    {
        /// <summary>
        /// Built in the constructor with a three-decimal float mask and not used by the conversions
        /// below.
        /// </summary>
        private readonly MaskValueTranslator<double> m_timeValueTranslator;

        /// <summary>
        /// Built in the constructor with a fourteen-digit decimal mask and not used by the
        /// conversions below.
        /// </summary>
        private readonly ValueTranslatorDecimal m_countValueTranslator;

        /// <summary>
        /// Replaced on every ThresholdUnit change; ValueToString and StringToValue both depend on
        /// it being set.
        /// </summary>
        private MaskValueTranslator<double> m_valueTranslator;

        private Instrument.FrameworkTypes.Database.ThresholdUnit m_thresholdUnit;

        /// <summary>
        /// Assigns through the property rather than the field, so the mask translator is chosen
        /// before any conversion runs, and an unsupported unit throws here.
        /// </summary>
        public ValueTranslatorThreshold(Instrument.FrameworkTypes.Database.ThresholdUnit thresholdUnit)
        {
            Guard.ThrowIfParamNull(thresholdUnit, "thresholdUnit");
            ThresholdUnit = thresholdUnit;

            m_countValueTranslator = new ValueTranslatorDecimal(MaskStrings.FourteenDigitsMask);
            m_timeValueTranslator = new ValueTranslatorDouble(MaskStrings.FloatMask3Decimal);
        }

        public ValueTranslatorDecimal CountValueTranslator { get { return m_countValueTranslator; } }

        public MaskValueTranslator<double> TimeValueTranslator { get { return m_timeValueTranslator; } }

        public MaskValueTranslator<double> MaskValueTranslator 
        {
            get { return m_valueTranslator; }
            private set { m_valueTranslator = value; }
        }

        public Instrument.FrameworkTypes.Database.ThresholdUnit ThresholdUnit
        {
            get { return m_thresholdUnit; }
            // The field is written before the switch, so it already holds the new unit if the
            // switch then throws.
            set 
            {
                m_thresholdUnit = value;
                // Count uses a fourteen-digit mask, Rate an exponential injection-rate mask, and
                // Millisecond and Second a three-decimal float mask; any other value throws
                // ApplicationException.
                switch (value)
                {
                    case Instrument.FrameworkTypes.Database.ThresholdUnit.Count:
                        MaskValueTranslator = new ValueTranslatorDouble(MaskStrings.FourteenDigitsMask);
                        break;
                    case Instrument.FrameworkTypes.Database.ThresholdUnit.Rate:
                        MaskValueTranslator = new ValueTranslatorExponential(MaskStrings.InjectionRateMask);
                        break;
                    case Instrument.FrameworkTypes.Database.ThresholdUnit.Millisecond:
                    case Instrument.FrameworkTypes.Database.ThresholdUnit.Second:
                        MaskValueTranslator = new ValueTranslatorDouble(MaskStrings.FloatMask3Decimal);
                        break;
                    default:
                        Guard.Throw(new ApplicationException("Unsupported ThresholdUnit!"));
                        break;
                }
            }
        }

        /// <summary>
        /// Formats only the container's entry for the current unit. Example: with unit Second, the
        /// Second entry's value is formatted with the three-decimal mask, and any other entries are
        /// ignored.
        /// </summary>
        public override String ValueToString(IThresholdContainer value)
        {
            var selectedValue = value.Units[m_thresholdUnit].Value;
            return m_valueTranslator.ValueToString(selectedValue);
        }

        /// <summary>
        /// Parses the text with the current mask translator and wraps the result in a new container
        /// with one entry, keyed by the current unit, so no other units are filled in.
        /// </summary>
        public override IThresholdContainer StringToValue(String text)
        {
            var result = new ThresholdUnitItem { Value = m_valueTranslator.StringToValue(text) };

            return new ThresholdContainer 
            { 
                Units = 
                { 
                    { m_thresholdUnit, result } 
                } 
            };
        }
    }
}
