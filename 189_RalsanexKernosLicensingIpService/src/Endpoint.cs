using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;

using Ralsanex.Kernos.Licensing.IpServiceCommunication.Properties;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    /// <summary>
    /// One end of a connection to or from the licensing service. A message travels as a header of
    /// three 32-bit integers in network byte order (protocol version, message type, payload length)
    /// followed by the payload that MessageDataSerializer writes for that message type.
    /// </summary>
    public class Endpoint : IDisposable
    {
        private const int HeaderLength = 12;

        /// <summary>
        /// Milliseconds a send or a read may block before the exchange is given up.
        /// </summary>
        private const int Timeout = 30000;

        private TcpClient client;
        private NetworkStream stream;


        /// <summary>
        /// Connects to the given address; a refused connection throws the SocketException.
        /// </summary>
        public Endpoint(IPEndPoint remoteAddress)
            : this(Connect(remoteAddress))
        {
        }


        /// <summary>
        /// Takes over a connection a TcpServer accepted; Dispose closes it.
        /// </summary>
        public Endpoint(TcpClient client)
        {
            this.client = client;
            this.client.ReceiveTimeout = Timeout;
            this.client.SendTimeout = Timeout;
            this.stream = client.GetStream();
        }


        public void SendMessage(Message message, MessageDataSerializer serializer)
        {
            using (MemoryStream payload = new MemoryStream())
            {
                serializer.Serialize(message.MessageType, message.Data, payload);

                byte[] frame = new byte[HeaderLength + payload.Length];
                WriteInt32(frame, 0, ProtocolDefinitions.Version);
                WriteInt32(frame, 4, (int)message.MessageType);
                WriteInt32(frame, 8, (int)payload.Length);
                payload.Position = 0;
                payload.Read(frame, HeaderLength, (int)payload.Length);

                try
                {
                    this.stream.Write(frame, 0, frame.Length);
                    this.stream.Flush();
                }
                catch (IOException exception)
                {
                    if (IsTimeout(exception))
                    {
                        throw new ProtocolException(Resources.ProtocolExceptionSendTimeoutElapsed);
                    }

                    throw;
                }
            }
        }


        public Message ReceiveMessage(MessageDataSerializer serializer)
        {
            byte[] header = new byte[HeaderLength];
            if (this.Read(header, false) < HeaderLength)
            {
                throw new ProtocolException(String.Format(CultureInfo.CurrentCulture, Resources.ProtocolExceptionMessageTooShort, HeaderLength));
            }

            int version = ReadInt32(header, 0);
            if (version != ProtocolDefinitions.Version)
            {
                throw new ProtocolException(String.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ProtocolExceptionVersionNotSupported,
                    version,
                    typeof(Endpoint).Assembly.GetName().Name,
                    ProtocolDefinitions.Version));
            }

            MessageType type = (MessageType)ReadInt32(header, 4);
            int length = ReadInt32(header, 8);
            if (length < 0)
            {
                throw new ProtocolException(Resources.ProtocolExceptionUnexpectedDataReceived);
            }

            byte[] payload = new byte[length];
            if (this.Read(payload, true) < length)
            {
                throw new ProtocolException(Resources.ProtocolExceptionMoreDataExpected);
            }

            using (MemoryStream payloadStream = new MemoryStream(payload, false))
            {
                return new Message(type, serializer.Deserialize(payloadStream, type));
            }
        }


        public void Dispose()
        {
            if (this.client != null)
            {
                this.stream.Close();
                this.client.Close();
                this.client = null;
            }
        }


        private static TcpClient Connect(IPEndPoint remoteAddress)
        {
            TcpClient client = new TcpClient(remoteAddress.AddressFamily);
            try
            {
                client.Connect(remoteAddress);
            }
            catch (Exception)
            {
                client.Close();
                throw;
            }

            return client;
        }


        /// <summary>
        /// Fills the buffer unless the peer closes first; returns the count read. A timeout before
        /// the first byte of a message is a read timeout, a timeout after it means the rest of the
        /// message is missing.
        /// </summary>
        private int Read(byte[] buffer, bool messageStarted)
        {
            int total = 0;
            while (total < buffer.Length)
            {
                int count;
                try
                {
                    count = this.stream.Read(buffer, total, buffer.Length - total);
                }
                catch (IOException exception)
                {
                    if (IsTimeout(exception))
                    {
                        throw new ProtocolException((messageStarted || total > 0) ?
                            Resources.ProtocolExceptionMoreDataExpected :
                            Resources.ProtocolExceptionReadTimeoutElapsed);
                    }

                    throw;
                }

                if (count == 0)
                {
                    break;
                }

                total += count;
            }

            return total;
        }


        private static bool IsTimeout(IOException exception)
        {
            SocketException socketException = exception.InnerException as SocketException;
            return socketException != null &&
                (socketException.SocketErrorCode == SocketError.TimedOut || socketException.SocketErrorCode == SocketError.WouldBlock);
        }


        private static void WriteInt32(byte[] buffer, int offset, int value)
        {
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value)).CopyTo(buffer, offset);
        }


        private static int ReadInt32(byte[] buffer, int offset)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(buffer, offset));
        }
    }
}
