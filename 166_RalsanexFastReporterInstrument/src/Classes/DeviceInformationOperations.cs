using System;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Ralsanex.FastReporter.Instrument.Model;

namespace Ralsanex.FastReporter.Instrument.Classes
{
    /// <summary>
    /// Asks a host's automation service for its device information (service dorlerex.automation.DeviceInformation,
    /// answered as a key/value structure). A server without that service answers Unimplemented; no server, Unavailable.
    /// </summary>
    internal sealed class DeviceInformationOperations : IDisposable
    {
        private static readonly Method<Empty, Struct> GetDeviceInformationMethod = new Method<Empty, Struct>(
            MethodType.Unary, "dorlerex.automation.DeviceInformation", "GetDeviceInformation",
            Marshallers.Create(message => message.ToByteArray(), Empty.Parser.ParseFrom),
            Marshallers.Create(message => message.ToByteArray(), Struct.Parser.ParseFrom));

        private readonly Channel channel;

        public DeviceInformationOperations(AutomationHostWrapper host)
        {
            channel = new Channel(host.IpV4, host.Port, ChannelCredentials.Insecure);
        }

        public async Task<Struct> GetDeviceInformationAsync()
        {
            var invoker = new DefaultCallInvoker(channel);
            return await invoker.AsyncUnaryCall(GetDeviceInformationMethod, null, new CallOptions(deadline: DateTime.UtcNow.AddSeconds(5)), new Empty());
        }

        public void Dispose()
        {
            channel.ShutdownAsync().Wait();
        }
    }
}
