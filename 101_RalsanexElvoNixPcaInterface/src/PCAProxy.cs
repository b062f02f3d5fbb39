namespace Ralsanex.ElvoNix.Pca.Interface {

    using System;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;

    /// <summary>
    /// Proxy class for the remoting IPCAService object.
    /// </summary>
    internal class PCAProxy : RealProxy {
        private IMessageSink m_sink;
        private string m_url = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="PCAProxy"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="url">The URL.</param>
        public PCAProxy(Type type, string url)
            : base(type) {
            m_url = url;
            string objectUri;

            /// Finds a channel to the URL.
            foreach (IChannel chan in ChannelServices.RegisteredChannels) {
                IChannelSender sender = chan as IChannelSender;
                if (sender != null) {
                    m_sink = sender.CreateMessageSink(url, null, out objectUri);
                    if (m_sink != null) {
                        break;
                    }
                }
            }

            if (m_sink == null) {
                throw new Exception("No registered channels found!");
            }
        }

        /// <summary>
        /// When overridden in a derived class, executes the method that is
        /// described in the specified <see cref="T:System.Runtime.Remoting.Messaging.IMessage"/>.
        /// </summary>
        /// <param name="msg">An <see cref="T:System.Runtime.Remoting.Messaging.IMessage"/> that contains an <see cref="T:System.Collections.IDictionary"/> of information about the method call.</param>
        /// <returns>The <see cref="T:System.Runtime.Remoting.Messaging.IMessage"/> that results from calling the method described in <paramref name="msg"/>.</returns>
        /// <PermissionSet>
        ///     <IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1"/>
        /// </PermissionSet>
        public override IMessage Invoke(IMessage msg) {
            if (msg != null) {
                /// Add the URI as an extra header.
                System.Collections.IDictionary d = msg.Properties;
                d["_Url"] = m_url;
            }

            /// Synchronously dispatch the message.
            IMessage msgReturn = m_sink.SyncProcessMessage(msg);
            return msgReturn;
        }
    }
}
