/*
 * Looks up how many response bytes are expected for a message id, using a fixed static table built
 * once with the class. Ids with no entry in the table fall back to zero.
 */
using System.Collections.Generic;

namespace Ralsanex.Mpc.Instruments
{
    /// <summary>
    /// Extension methods for <see cref="MessageId"/> enumeration
    /// </summary>
    public static class MessageIdExtensions
    {
        /// <summary>
        /// Returns the minimum expected byte length of the message response
        /// </summary>
        public static int GetResponseLength(this MessageId id)
        {
            // TryGetValue keeps an unlisted id from throwing, and the stored length is returned
            // unchanged.
            if (_lengthDisctionary.TryGetValue(id, out int length))
            {
                return length;
            }

            // Zero is also stored for Unknown and several other ids, so a caller cannot tell an
            // unlisted id from one mapped to zero.
            return 0;            
        }

        /// <summary>
        /// Lenght fith in the messages order
        /// </summary>
        private static Dictionary<MessageId, int> _lengthDisctionary = new Dictionary<MessageId, int>()
        {
            { MessageId.Unknown, 0 },
            { MessageId.GetPowerValue, 3 },
            { MessageId.SetWavelengthIndex, 2 },
            { MessageId.GetWavelengthIndex, 2 },
            { MessageId.SetRealTimeClock, 0 },
            { MessageId.GetRealTimeClock, 5 },
            { MessageId.SetMinPowerFail, 0 },
            { MessageId.GetMinPowerFail, 5 },
            { MessageId.Calibrate, 0 },
            { MessageId.GetSupportedWavelengthsQty, 2 },
            { MessageId.GetSupportedWavelength, 3 },
            { MessageId.GetRevisionNumber, 5 },
            { MessageId.GetStoredMeasuresQty, 5 },
            { MessageId.GetStoredMeasure, 9 },
            { MessageId.DeleteStoredMeasures, 2 },
            { MessageId.SetShutdownCount, 0 },
            { MessageId.GetShutdownCount, 5 },
            { MessageId.SetPowerOffset, 0 },
            { MessageId.GetPowerOffset, 5 },
        };
    }
}
