// Stand-in for the licensing IP service, the licence server that 186's trial client and 193's option
// client talk to through 189's protocol. It is not in the tree; this one refuses every request.
namespace Ralsanex.Kernos.Licensing.Server
{
    using System;
    using System.Net;

    using Ralsanex.Kernos.Licensing.IpServiceCommunication;

    /// <summary>
    /// Listens where the clients look for the licensing service (HKLM\Software\Ralsanex\Licensing
    /// ServerAddress/ServerPort, 127.0.0.1:45283 by default) and answers each request with an
    /// ExceptionResult carrying ExecutionUnauthorizedException.
    /// </summary>
    public class LicensingServer
    {
        private readonly MessageDataSerializer serializer = MessageData.CreateSerializer();
        private readonly TcpServer server;

        public LicensingServer(IPEndPoint localAddress)
        {
            this.server = new TcpServer(localAddress, this.Refuse);
        }

        public static void Main(string[] args)
        {
            IPEndPoint localAddress = ServerConnectionHelpers.BuildServerLocalEndpoint(null, null);
            Console.WriteLine("Licensing service stand-in on {0}: every request is refused.", localAddress);
            new LicensingServer(localAddress).server.Run();
        }

        public void Start()
        {
            this.server.Start("Licensing service stand-in");
        }

        public void Stop()
        {
            this.server.Stop();
        }

        private bool Refuse(Endpoint endpoint)
        {
            try
            {
                Message request = endpoint.ReceiveMessage(this.serializer);
                Console.WriteLine("{0}: refused", request.MessageType);
                MessageDataException refusal = new MessageDataException(new ExecutionUnauthorizedException());
                endpoint.SendMessage(new Message(MessageType.ExceptionResult, refusal), this.serializer);
            }
            catch (Exception exception)
            {
                Console.WriteLine("Request not read: {0}", exception.Message);
            }

            return true;
        }
    }
}
