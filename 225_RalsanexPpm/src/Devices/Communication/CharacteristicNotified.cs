using System;

namespace Ralsanex.Ppm.Devices.Communication
{
    /// <summary>
    /// Hub message carrying a characteristic's value after the device notified a change.
    /// </summary>
    public class CharacteristicNotified
    {
        public Guid CharacteristicId { get; set; }

        public byte[] Data { get; set; }
    }
}
