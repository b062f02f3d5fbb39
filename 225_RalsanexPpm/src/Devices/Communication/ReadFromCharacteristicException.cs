using System;

namespace Ralsanex.Ppm.Devices.Communication
{
    public class ReadFromCharacteristicException : CommunicationException
    {
        public Guid CharacteristicId { get; set; }

        public override string Message => $"{GetType().Name}: {CharacteristicId}";
    }
}
