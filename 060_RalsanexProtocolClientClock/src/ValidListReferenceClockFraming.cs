/*
 * Maps each ClockFraming value to its localized display name. The constructor fills eight fixed
 * entries, from ExtendedSuperframe through Unframed, and each one is paired with a
 * LanguageResources string.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    internal class ValidListReferenceClockFraming: ValidListReference<ClockFraming>
    {
        /// <summary>
        /// No entry depends on runtime input, so every instance holds the same eight pairs in this
        /// order.
        /// </summary>
        public ValidListReferenceClockFraming()
        {
            Add(ClockFraming.ExtendedSuperframe, LanguageResources.ExtendedSuperframe);
            Add(ClockFraming.Slc96, LanguageResources.Slc96);
            Add(ClockFraming.Pcm30, LanguageResources.Pcm30);
            Add(ClockFraming.Pcm30Crc4, LanguageResources.Pcm30Crc4);
            Add(ClockFraming.Pcm31, LanguageResources.Pcm31);
            Add(ClockFraming.Pcm31Crc4, LanguageResources.Pcm31Crc4);
            Add(ClockFraming.Superframe, LanguageResources.Superframe);
            Add(ClockFraming.Unframed, LanguageResources.Unframed);
        }
    }
}
