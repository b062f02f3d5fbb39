/*
 * Declares asynchronous access to device values, each addressed by a session plus a service
 * identifier and a characteristic identifier: reading raw bytes or a string, writing a byte, byte
 * array or string, and starting or stopping notifications. It also declares two command-style
 * exchanges that each take separate command, length and data characteristics.
 */
using System;
using System.Threading.Tasks;

namespace Ralsanex.Ppm.Devices.Communication
{
    internal interface ICommunicationAdapter
    {
        Task<Byte[]> GetValue(IPpmSession session, Guid svcId, Guid chrId);

        Task<String> GetValueAsString(IPpmSession session, Guid svcId, Guid chrId);

        /// <summary>
        /// The three SetValue overloads write to the same service and characteristic target and
        /// differ only in the value type: one byte, a byte array or a string.
        /// </summary>
        Task SetValue(IPpmSession session, Guid svcId, Guid chrId, Byte value);

        Task SetValue(IPpmSession session, Guid svcId, Guid chrId, Byte[] value);

        Task SetValue(IPpmSession session, Guid svcId, Guid chrId, String value);

        Task StartNotify(IPpmSession session, Guid svcId, Guid chrId);

        Task StopNotify(IPpmSession session, Guid svcId, Guid chrId);

        /// <summary>
        /// The two GetBytesFromDevice overloads differ only in whether the command is one byte or a
        /// byte array, and both return a DeviceCommandResult.
        /// </summary>
        Task<DeviceCommandResult> GetBytesFromDevice(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic, Byte command);

        Task<DeviceCommandResult> GetBytesFromDevice(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic, Byte[] command);

        Task SendBytesToDevice(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic, Byte command, Byte[] data);
    }
}
