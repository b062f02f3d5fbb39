/*
 * Gets the current platform's identification from a remote service. Each call opens a new Endpoint
 * to a fixed server address, sends a GetPlatformId request with no payload, and reads exactly one
 * reply.
 */
using System.Net;
using Ralsanex.Kernos.Licensing.IpServiceCommunication;

namespace Ralsanex.Kernos.Licensing.PlatformDetection
{
	public class PlatformIdentificator
	{
		private readonly IPEndPoint serverAddress = ServerConnectionHelpers.BuildRemoteConnectionEndpoint(null, null);
		private MessageDataSerializer serializer = MessageData.CreateSerializer();

		public TargetIdentification GetPlatformId()
		{
			TargetIdentification retVal = null;

			using (Endpoint channel = new Endpoint(serverAddress))
			{
				Message request = new Message(MessageType.GetPlatformId, null);
				channel.SendMessage(request, serializer);
				Message response = channel.ReceiveMessage(serializer);

				// Only a GetPlatformIdResult yields a value. An ExceptionResult is rethrown as the
				// exception the server sent, and any other reply type raises ProtocolException.
				if (response.MessageType == MessageType.GetPlatformIdResult)
				{
					retVal = ((MessageDataGetPlatformIdResult)(response.Data)).PlatformId;
				}
				else if (response.MessageType == MessageType.ExceptionResult)
				{
					throw ((MessageDataException)(response.Data)).GetException();
				}
				else
				{
					throw new ProtocolException(response.MessageType);
				}
			}

			return retVal;
		}
	}
}
