/*
 * Supplies trial management as an ITrial backed by TrialClient, which talks to a licensing server
 * one request and one reply at a time. Each operation opens its own Endpoint to one fixed address
 * and sends one Message encoded with the instance's serializer. It then maps the reply: the
 * expected result is returned, an ExceptionResult is rethrown, and anything else becomes
 * ProtocolException. A single lock orders operations against disposal, and once disposed, every
 * operation throws ObjectDisposedException.
 */
using System;
using System.Net;
using System.Runtime.Remoting;
using Ralsanex.Kernos.Licensing.IpServiceCommunication;
using Ralsanex.Kernos.Licensing.Data;

namespace Ralsanex.Kernos.Licensing.Trial
{
	public static class TrialFactory
	{
		internal static ITrial InternalGetTrialManager()
		{
			return new TrialClient();
		}

		/// <summary>
		/// Each call returns a new TrialClient, so separate managers share no lock, serializer or
		/// disposed state.
		/// </summary>
		public static ITrial GetTrialManager()
		{
		return InternalGetTrialManager();
		}
	}

	internal class TrialClient : ITrial, IDisposable
	{
		private readonly IPEndPoint serverAddress = ServerConnectionHelpers.BuildRemoteConnectionEndpoint(null, null);

		internal TrialClient() { }

		~TrialClient()
		{
			Dispose(false);
		}

		private MessageDataSerializer serializer = MessageData.CreateSerializer();

		/// <summary>
		/// Guards the disposed flag and the serializer, so an operation cannot run while Dispose is
		/// clearing the serializer.
		/// </summary>
		private object thisLock = new object();

		private bool disposed = false;

		// The dispose/finalize pattern is documented
		// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpgenref/html/cpconfinalizedispose.asp

		// Allows clients to dispose of the internal serializer used to interact with the trial server
		public void Dispose()
		{
			// Necessary to implement the lock-dispose-suppress pattern correctly. Again
			// see http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpgenref/html/cpconfinalizedispose.asp
			lock (thisLock)
			{
			Dispose(true);
			GC.SuppressFinalize(this);
			}
		}

		public TrialInformation GetTrialInformation(int identifier)
		{
			lock (thisLock)
			{
			// Throw an exception if we've been or are being disposed
			if (disposed)
				throw new ObjectDisposedException(this.GetType().ToString());

			TrialInformation retVal = null;

			using (Endpoint channel = new Endpoint(serverAddress))
			{
				MessageDataGetTrialInformation data = new MessageDataGetTrialInformation(identifier);
				Message request = new Message(MessageType.GetTrialInformation, data);
				channel.SendMessage(request, serializer);
				Message response = channel.ReceiveMessage(serializer);

				if (response.MessageType == MessageType.GetTrialInformationResult)
				{
					retVal = ((MessageDataGetTrialInformationResult)(response.Data)).TrialInformation;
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

		public void StartTrial(int identifier, TimeSpan duration)
		{
			lock (thisLock)
			{
			// Throw an exception if we've been or are being disposed
			if (disposed)
				throw new ObjectDisposedException(this.GetType().ToString());

			MessageDataStartTrial data = new MessageDataStartTrial(identifier, duration);
			Message request = new Message(MessageType.StartTrial, data);

			// StartTrial and SetTrial expect only a SuccessResult back, so they share
			// SendGenericRequest. GetTrialInformation needs a payload from the reply and handles
			// it inline instead.
			SendGenericRequest(request);
			}
		}

		public void SetTrial(LicensingDocument licensingDocument)
		{
			lock (thisLock)
			{
			// Throw an exception if we've been or are being disposed
			if (disposed)
				throw new ObjectDisposedException(this.GetType().ToString());

			MessageDataSetTrial data = new MessageDataSetTrial(licensingDocument);
			Message request = new Message(MessageType.SetTrial, data);

			SendGenericRequest(request);
			}
		}

		/// <summary>
		/// The disposing flag is not consulted, so the explicit path and the finalizer path both
		/// just drop the serializer and set disposed, which each public operation checks under the
		/// lock.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			serializer = null;
			disposed = true;
		}

		/// <summary>
		/// Callers hold thisLock and have already checked disposed, because this method uses the
		/// serializer without either check. It throws the server's exception on ExceptionResult,
		/// throws ProtocolException on any type other than SuccessResult, and returns nothing on
		/// success.
		/// </summary>
		private void SendGenericRequest(Message request)
		{
			using(Endpoint channel = new Endpoint(serverAddress))
			{
				channel.SendMessage(request, serializer);
				Message response = channel.ReceiveMessage(serializer);

				if(response.MessageType == MessageType.ExceptionResult)
				{
					throw ((MessageDataException)(response.Data)).GetException();
				}
				else if(response.MessageType != MessageType.SuccessResult)
				{
					throw new ProtocolException(response.MessageType);
				}
			}
		}
	}
}
