using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Ralsanex.Kernos.Licensing;
using Ralsanex.Kernos.Licensing.IpServiceCommunication;
using Ralsanex.Kernos.SoftwareOptions;
using Xunit;

namespace Licensing.Tests
{
    public class ProtocolTests
    {
        /// <summary>
        /// Runs the exchange between a client Endpoint and the raw accepted connection of a loopback listener.
        /// </summary>
        static void OverLoopback(Action<Endpoint, TcpClient> exchange)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                using (Endpoint client = new Endpoint((IPEndPoint)listener.LocalEndpoint))
                using (TcpClient accepted = listener.AcceptTcpClient())
                    exchange(client, accepted);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void MessageTravelsThroughEndpointsWithItsPayload()
        {
            MessageDataSerializer serializer = MessageData.CreateSerializer();
            OverLoopback((client, accepted) =>
            {
                Endpoint server = new Endpoint(accepted);
                client.SendMessage(new Message(MessageType.StartTrial, new MessageDataStartTrial(7, TimeSpan.FromDays(30))), serializer);
                Message request = server.ReceiveMessage(serializer);
                Assert.Equal(MessageType.StartTrial, request.MessageType);
                Assert.Equal(7, ((MessageDataStartTrial)request.Data).Identifier);
                Assert.Equal(TimeSpan.FromDays(30), ((MessageDataStartTrial)request.Data).Duration);

                server.SendMessage(new Message(MessageType.ExceptionResult, new MessageDataException(new LicensingSystemVersionNotSupportedException(9))), serializer);
                Exception refusal = ((MessageDataException)client.ReceiveMessage(serializer).Data).GetException();
                Assert.Equal(9, Assert.IsType<LicensingSystemVersionNotSupportedException>(refusal).LicensingSystemVersion);
            });
        }

        [Fact]
        public void ShortFrameIsAProtocolError()
        {
            OverLoopback((client, accepted) =>
            {
                accepted.GetStream().Write(new byte[] { 0, 0, 0, 1, 0 }, 0, 5);
                accepted.Close();
                Assert.Throws<ProtocolException>(() => client.ReceiveMessage(MessageData.CreateSerializer()));
            });
        }
    }

    public class ExpiringOptionTests
    {
        static readonly DateTime Track = new DateTime(2024, 6, 10, 12, 0, 0);

        [Theory]
        [InlineData(-2, 1, ExpiringOptionState.AlteredSystemDateTime)]
        [InlineData(-1, 1, ExpiringOptionState.Enabled)]
        [InlineData(0, -40, ExpiringOptionState.NotStarted)]
        [InlineData(0, 40, ExpiringOptionState.Expired)]
        public void StateFollowsTrackDateAndClockRollback(int systemDaysFromTrack, int startDaysBeforeTrack, ExpiringOptionState expected)
        {
            // A 30-day option that started startDaysBeforeTrack days before the tracked date (negative: after it).
            ExpiringOptionInformation option = new ExpiringOptionInformation(Track.AddDays(-startDaysBeforeTrack), TimeSpan.FromDays(30), ExpiringOptionState.Undefined);
            Assert.True(option.UpdateOptionStatus(Track, Track.AddDays(systemDaysFromTrack)));
            Assert.Equal(expected, option.State);
            Assert.Equal(expected == ExpiringOptionState.Enabled, option.Enabled);
        }
    }
}
