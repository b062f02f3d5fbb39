/*
 * Maps ClockInterfaceType values to display names. None and _2Mhz get fixed resources, while Ds1,
 * E1, E1Bantam and E1Bnc start with empty captions. Those four are then rewritten from a name
 * globalization processor, which can be passed to the constructor or assigned later through the
 * setter.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Client.Clock.Properties;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Clock
{
    internal class ValidListReferenceClockInterface: ValidListReference<ClockInterfaceType>
    {
        /// <summary>
        /// The parameterless form leaves the four globalized captions empty until the setter is
        /// used.
        /// </summary>
        public ValidListReferenceClockInterface(): this(null)
        {
            
        }

        public ValidListReferenceClockInterface(IDbClockInterfaceNameGlobalizationProcessor clockInterfaceNameGlobalizationProcessor)
        {
            Add(ClockInterfaceType.None, LanguageResources.None);
            // Added with an empty caption so the entry is already present when UpdateReferenceList
            // replaces its text.
            Add(ClockInterfaceType.Ds1, string.Empty);
            Add(ClockInterfaceType.E1, string.Empty);
            Add(ClockInterfaceType.E1Bantam, string.Empty);
            Add(ClockInterfaceType.E1Bnc, string.Empty);
            Add(ClockInterfaceType._2Mhz, LanguageResources._2MHz);

            if (clockInterfaceNameGlobalizationProcessor != null)
            {
                UpdateReferenceList(clockInterfaceNameGlobalizationProcessor);
            }
        }

        public IDbClockInterfaceNameGlobalizationProcessor ClockInterfaceNameGlobalizationProcessor
        {
            set
            {
                // A null processor is rejected here, whereas the constructor simply skips the
                // update when given null.
                Guard.ThrowIfParamNull(value, "value");
                UpdateReferenceList(value);
            }
        }

        /// <summary>
        /// Only the four globalized entries are rewritten; None and _2Mhz keep their constructor
        /// captions.
        /// </summary>
        private void UpdateReferenceList(IDbClockInterfaceNameGlobalizationProcessor clockInterfaceNameGlobalizationProcessor)
        {
            Update(ClockInterfaceType.Ds1, clockInterfaceNameGlobalizationProcessor.Ds1Caption);
            Update(ClockInterfaceType.E1, clockInterfaceNameGlobalizationProcessor.E1Caption);
            Update(ClockInterfaceType.E1Bantam, clockInterfaceNameGlobalizationProcessor.E1BantamCaption);
            Update(ClockInterfaceType.E1Bnc, clockInterfaceNameGlobalizationProcessor.E1BncCaption);
        }
    }
}
