using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

using Ralsanex.Kernos.Licensing.IpServiceCommunication;


namespace Ralsanex.Kernos.SoftwareOptions
{
    /// <summary>
    /// The factory class to create the option managers.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="Ralsanex.Kernos.SoftwareOptions.IOptionManager"/ >
    /// is tied to the server as opposed to the computer on which
    /// it is hosted. The factory returns an instance of the option manager
    /// that performs operations on the server via inter-process communications.
    /// </para>
    /// </remarks>
    public static class ManagementFactory
    {
        /// <summary>
        /// Gets the option manager.
        /// </summary>
        /// <returns>
        /// The <see cref="Ralsanex.Kernos.SoftwareOptions.IOptionManager"/> object that the factory creates.
        /// </returns>
        internal static IOptionManager InternalGetManager()
        {
            return new OptionClient();
        }

        /// <summary>
        /// Gets the option manager.
        /// </summary>
        /// <returns>
        /// The <see cref="Ralsanex.Kernos.SoftwareOptions.IOptionManager"/> object that the factory creates.
        /// </returns>
        public static IOptionManager GetManager()
        {
            return ManagementFactory.InternalGetManager();
        }
    }


    /// <summary>
    /// Each request opens its own connection to serverAddress, sends one message and reads one
    /// reply. Notifications travel the other way, from the server to a listener this client owns.
    /// </summary>
    internal class OptionClient : IOptionManager
    {
        internal OptionClient()
        {
            try
            {
                // Set up to listen for notifications.
                IPEndPoint notificationEndpoint = new IPEndPoint(IPAddress.Loopback, 0);
                // Port 0 lets the operating system choose a free loopback port. The subscription
                // sends the listener's LocalAddress, so the server learns the actual port from
                // that.
                this.notificationListener = new TcpServer(notificationEndpoint, new NewConnectionHandler(this.OnNewConnection));
                this.notificationListener.Start("Client option manager");

                // The listener is started first, so the address sent in the subscription already
                // accepts connections.
                this.SubscribeToNotifications();
            }
            catch (Exception)
            {
                // If subscribing fails, the listener is stopped before the exception is rethrown,
                // so its socket is not left open.
                if (this.notificationListener != null)
                {
                    this.notificationListener.Stop();
                    this.notificationListener = null;
                }

                throw;
            }
        }

        /// <summary>
        /// Dispose(false) skips the unsubscribe round trip but still stops the listener.
        /// </summary>
        ~OptionClient()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Occurs when the options associated with a serial number change.
        /// </summary>
        public event EventHandler<OptionsChangedEventArgs> OptionsChanged
        {
            // Synchronized locks on this instance, so concurrent adds and removes of handlers do
            // not lose each other.
            [MethodImpl (MethodImplOptions.Synchronized)]
            add
            {
                this.optionsChanged += value;
            }
            [MethodImpl (MethodImplOptions.Synchronized)]
            remove
            {
                this.optionsChanged -= value;
            }
        }

        /// <summary>
        /// Dispose the object, disconnecting from the server.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Get a list of the options corresponding to the specified serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number for which to retrieve options.</param>
        /// <returns>A list of option descriptors.</returns>
        public OptionInformation[] GetOptions(string serialNumber)
        {
            // The lock allows one request at a time per client and keeps the disposed check
            // consistent with Dispose.
            lock (this.thisLock)
            {
                if (this.disposed)
                {
                    throw new ObjectDisposedException(this.GetType().ToString());
                }

                OptionInformation[] result = null;

                using (Endpoint endpoint = new Endpoint(this.serverAddress))
                {
                    MessageDataGetOptions data = new MessageDataGetOptions(serialNumber);
                    Message request = new Message(MessageType.GetOptions, data);

                    endpoint.SendMessage(request, this.serializer);

                    Message response = endpoint.ReceiveMessage(this.serializer);

                    // Only GetOptionsResult yields options. An Exception reply rethrows the
                    // exception the server sent, and any other reply type becomes a
                    // ProtocolException.
                    if (response.MessageType == MessageType.GetOptionsResult)
                    {
                        result = ((MessageDataGetOptionsResult)response.Data).Options;
                    }
                    else if (response.MessageType == MessageType.ExceptionResult)
                    {
                        throw ((MessageDataException)response.Data).GetException();
                    }
                    else
                    {
                        throw new ProtocolException(response.MessageType);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Add an option key to the option set on the local machine.
        /// </summary>
        /// <param name="key">The key to add to the option set.</param>
        public void ApplyOptionKey(byte[] key)
        {
            lock (this.thisLock)
            {
                if (this.disposed)
                {
                    throw new ObjectDisposedException(this.GetType().ToString());
                }

                MessageDataApplyOptionsKey data = new MessageDataApplyOptionsKey(key);
                Message request = new Message(MessageType.ApplyOptionsKey, data);

                this.SendGenericRequest(request);
            }
        }

        /// <summary>
        /// Reload option information from the database.
        /// </summary>
        public void RefreshCache()
        {
            lock (this.thisLock)
            {
                if (this.disposed)
                {
                    throw new ObjectDisposedException(this.GetType().ToString());
                }

                this.SendGenericRequest(new Message(MessageType.RefreshOptionsCache));
            }
        }

        /// <summary>
        /// Dispose the object, disconnecting from the server.
        /// </summary>
        /// <param name="disposing">true if the object is being disposed, false if it is going out of scope.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag is set under the lock, so only the first call goes on. Requests made after
            // that throw ObjectDisposedException.
            lock (this.thisLock)
            {
                if (this.disposed)
                {
                    return;
                }

                this.disposed = true;
            }

            // Only explicit disposal sends the unsubscribe, because it needs a server round trip
            // and other managed objects.
            if (disposing)
            {
                GC.SuppressFinalize(this);

                // Unsubscribe from notifications.
                try
                {
                    // This must run before the listener is stopped and cleared, because it reads
                    // the listener's LocalAddress.
                    this.UnsubscribeFromNotifications();
                }
                catch (Exception)
                {
                    // Ignore: there is nothing that can be done about it.
                }
            }

            try
            {
                this.notificationListener.Stop();
                this.notificationListener = null;
            }
            catch (Exception)
            {
                // Ignore: there is nothing that can be done about it.
            }

            this.serializer = null;
        }

        private void SubscribeToNotifications()
        {
            MessageDataSubscription data = new MessageDataSubscription(this.notificationListener.LocalAddress);
            Message request = new Message(MessageType.Subscribe, data);

            this.SendGenericRequest(request);
        }

        private void UnsubscribeFromNotifications()
        {
            MessageDataSubscription data = new MessageDataSubscription(this.notificationListener.LocalAddress);
            Message request = new Message(MessageType.Unsubscribe, data);
 
            this.SendGenericRequest(request);
        }

        /// <summary>
        /// This is for requests whose only valid reply is Success. The constructor and Dispose call
        /// it without holding the lock.
        /// </summary>
        private void SendGenericRequest(Message request)
        {
            using (Endpoint endpoint = new Endpoint(this.serverAddress))
            {
                endpoint.SendMessage(request, this.serializer);

                Message response = endpoint.ReceiveMessage(this.serializer);

                if (response.MessageType == MessageType.ExceptionResult)
                {
                    throw ((MessageDataException)response.Data).GetException();
                }
                else if (response.MessageType != MessageType.SuccessResult)
                {
                    throw new ProtocolException(response.MessageType);
                }
            }

            return;
        }

        /// <summary>
        /// Each connection carries one notification. Every exception, including one thrown by an
        /// event handler, is traced and swallowed, and the method always returns true.
        /// </summary>
        private bool OnNewConnection(Endpoint endpoint)
        {
            // Handle the new connection.
            try
            {
                Message notificationMessage = endpoint.ReceiveMessage(this.serializer);

                switch (notificationMessage.MessageType)
                {
                    case MessageType.UpdatedOptionsNotification:
                        MessageDataUpdatedOptionsNotification notificationData = (MessageDataUpdatedOptionsNotification)notificationMessage.Data;
                        // The acknowledgement is sent before the handlers run, so slow handlers do
                        // not hold up the server's reply.
                        OptionsChangedEventArgs eventArgs = new OptionsChangedEventArgs(notificationData.SerialNumber, notificationData.Options);

                        // Send acknoledgement.
                        endpoint.SendMessage(new Message(MessageType.SuccessResult), this.serializer);

                        // Fire the event.
                        this.optionsChanged(this, eventArgs);
                        break;
                    default:
                        System.Diagnostics.Trace.WriteLine("Received an unknown message.");
                        break;
                }
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine(
                    String.Format(System.Globalization.CultureInfo.CurrentCulture, 
                    "Exception while receiving notification: \"{0}\".", 
                    exception.ToString())); 
            }

            return true;
        }

        private TcpServer notificationListener;
        private bool disposed;
        /// <summary>
        /// Starting with a no-op handler keeps the delegate non-null, so it can be invoked without
        /// a null check.
        /// </summary>
        private EventHandler<OptionsChangedEventArgs> optionsChanged = new EventHandler<OptionsChangedEventArgs>((d, e) => { });
        /// <summary>
        /// The server endpoint is built once for each client and reused by every request.
        /// </summary>
        private readonly IPEndPoint serverAddress = ServerConnectionHelpers.BuildRemoteConnectionEndpoint(null, null);
        private MessageDataSerializer serializer = MessageData.CreateSerializer();

        private object thisLock = new object();
    }
}
