using System;

namespace Ralsanex.Ppm.Devices.Communication
{
    public class MissingServiceException : CommunicationException
    {
        public Guid ServiceId { get; set; }

        public override string Message => $"{GetType().Name}: {ServiceId}";
    }
}
