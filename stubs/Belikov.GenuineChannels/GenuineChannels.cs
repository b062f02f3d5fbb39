// Stand-in for the Genuine Channels remoting library (Belikov.GenuineChannels, not served): the channel, its
// known hosts and events, written from the calls of 065 (ProtocolInstrument, BaseObject, RemoteControlUtilities).
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using Belikov.GenuineChannels.DotNetRemotingLayer;
using Belikov.GenuineChannels.GenuineTcp;
using Belikov.GenuineChannels.TransportContext;

namespace Belikov.GenuineChannels
{
	public enum GenuineEventType
	{
		ConnectionEstablished,
		ConnectionProblems,
		ConnectionClosed,
	}

	public class GenuineEventArgs : EventArgs
	{
		public GenuineEventArgs(GenuineEventType eventType, HostInformation hostInformation)
		{
			EventType = eventType;
			HostInformation = hostInformation;
		}

		public GenuineEventType EventType { get; private set; }
		public HostInformation HostInformation { get; private set; }
	}

	public delegate void GenuineChannelsGlobalEventHandler(object sender, GenuineEventArgs e);

	/// <summary>Helpers over the remoting context of the current call and over proxies.</summary>
	public static class GenuineUtility
	{
		/// <summary>The URI of the remote client of the call being served, or null outside a remote call.</summary>
		public static string FetchCurrentRemoteUri()
		{
			return CallContext.GetData(GenuineTcpChannel.RemoteUriSlot) as string;
		}

		/// <summary>The host behind a proxy of a gtcp channel; null for a local object or a released host.</summary>
		public static HostInformation FetchHostInformationFromMbr(MarshalByRefObject mbr)
		{
			if (mbr == null || !RemotingServices.IsTransparentProxy(mbr))
				return null;
			string url = GenuineTcpChannel.ToTcp(RemotingServices.GetObjectUri(mbr)) ?? string.Empty;
			foreach (IChannel channel in ChannelServices.RegisteredChannels)
			{
				GenuineTcpChannel gtcp = channel as GenuineTcpChannel;
				if (gtcp == null) continue;
				HostInformation host = gtcp.ITransportContext.KnownHosts.FindByObjectUri(url);
				if (host != null) return host;
			}
			return null;
		}

		public static IServerChannelSinkProvider GetDefaultServerSinkChain()
		{
			BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
			provider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
			return provider;
		}
	}

}

namespace Belikov.GenuineChannels.DotNetRemotingLayer
{
	/// <summary>The channel base the instrument casts to for its transport context.</summary>
	public abstract class BasicChannelWithSecurity
	{
		public abstract ITransportContext ITransportContext { get; }
	}
}

namespace Belikov.GenuineChannels.GenuineExceptions
{
	/// <summary>The remote host name could not be resolved.</summary>
	public class CanNotResolveHostName : Exception
	{
		public CanNotResolveHostName(string message) : base(message) { }
	}

	/// <summary>The remote host could not be reached.</summary>
	public class CanNotConnectToRemoteHost : Exception
	{
		public CanNotConnectToRemoteHost(string message) : base(message) { }
	}

	/// <summary>The remote host sent data the channel could not read.</summary>
	public class IncorrectData : Exception
	{
		public IncorrectData(string message) : base(message) { }
	}
}

namespace Belikov.GenuineChannels.TransportContext
{
	/// <summary>The reasons a channel gives when it releases a host.</summary>
	public static class GenuineExceptions
	{
		public static Exception Get_Receive_ConnectionClosed()
		{
			return new RemotingException("The connection has been closed.");
		}
	}

	/// <summary>A remote host the channel knows: its URI and address.</summary>
	public class HostInformation
	{
		internal HostInformation(ITransportContext context, string uri, string physicalAddress)
		{
			ITransportContext = context;
			Uri = uri;
			PhysicalAddress = physicalAddress;
		}

		public string Uri { get; private set; }
		public object PhysicalAddress { get; private set; }
		public ITransportContext ITransportContext { get; private set; }
		public Exception ReleaseReason { get; internal set; }
	}

	/// <summary>The hosts a channel knows, by URI.</summary>
	public class KnownHosts
	{
		private readonly Hashtable hosts = Hashtable.Synchronized(new Hashtable());

		public HostInformation this[string uri]
		{
			get { return uri == null ? null : (HostInformation)hosts[uri]; }
		}

		internal void Add(HostInformation host)
		{
			hosts[host.Uri] = host;
		}

		internal HostInformation FindByObjectUri(string objectUri)
		{
			lock (hosts.SyncRoot)
				foreach (HostInformation host in hosts.Values)
					if (objectUri.StartsWith(host.Uri, StringComparison.OrdinalIgnoreCase)) return host;
			return null;
		}

		/// <summary>Forgets the host; the channel reports its connection closed.</summary>
		public void ReleaseHostResources(HostInformation host, Exception reason)
		{
			if (host == null || hosts[host.Uri] != host) return;
			hosts.Remove(host.Uri);
			host.ReleaseReason = reason;
			GenuineTcpChannel channel = host.ITransportContext.Channel;
			if (channel != null) channel.Raise(GenuineEventType.ConnectionClosed, host);
		}
	}

	public interface ITransportContext
	{
		KnownHosts KnownHosts { get; }
		GenuineTcpChannel Channel { get; }
	}
}

namespace Belikov.GenuineChannels.GenuineTcp
{
	/// <summary>
	/// A "gtcp" remoting channel: messages go over the framework's TCP channel (gtcp://host:port/uri is
	/// tcp://host:port/uri); the hosts it reaches are kept as known hosts and each first contact is reported.
	/// </summary>
	public class GenuineTcpChannel : BasicChannelWithSecurity, IChannelSender, IChannelReceiver, ITransportContext
	{
		internal const string RemoteUriSlot = "GenuineChannels.RemoteUri";
		private readonly TcpChannel inner;
		private readonly KnownHosts knownHosts = new KnownHosts();

		public GenuineTcpChannel(IDictionary properties, IClientChannelSinkProvider clientSinkProvider, IServerChannelSinkProvider serverSinkProvider)
		{
			inner = new TcpChannel(properties, clientSinkProvider, serverSinkProvider);
		}

		public event GenuineChannelsGlobalEventHandler GenuineChannelsEvent;

		public override ITransportContext ITransportContext { get { return this; } }
		KnownHosts ITransportContext.KnownHosts { get { return knownHosts; } }
		GenuineTcpChannel ITransportContext.Channel { get { return this; } }

		internal void Raise(GenuineEventType type, HostInformation host)
		{
			GenuineChannelsGlobalEventHandler handler = GenuineChannelsEvent;
			if (handler != null) handler(this, new GenuineEventArgs(type, host));
		}

		internal static string ToTcp(string url)
		{
			return url != null && url.StartsWith("gtcp://", StringComparison.OrdinalIgnoreCase) ? "tcp://" + url.Substring(7) : null;
		}

		public string ChannelName { get { return inner.ChannelName; } }
		public int ChannelPriority { get { return inner.ChannelPriority; } }

		public string Parse(string url, out string objectURI)
		{
			objectURI = null;
			string tcp = ToTcp(url);
			return tcp == null ? null : inner.Parse(tcp, out objectURI);
		}

		public IMessageSink CreateMessageSink(string url, object remoteChannelData, out string objectURI)
		{
			objectURI = null;
			string tcp = ToTcp(url);
			if (tcp == null) return null;
			string objectUri;
			string channelUri = inner.Parse(tcp, out objectUri);
			if (channelUri != null && knownHosts[channelUri] == null)
			{
				HostInformation host = new HostInformation(this, channelUri, channelUri.Substring(6));
				knownHosts.Add(host);
				Raise(GenuineEventType.ConnectionEstablished, host);
			}
			return inner.CreateMessageSink(tcp, remoteChannelData, out objectURI);
		}

		public object ChannelData { get { return inner.ChannelData; } }
		public string[] GetUrlsForUri(string objectURI) { return inner.GetUrlsForUri(objectURI); }
		public void StartListening(object data) { inner.StartListening(data); }
		public void StopListening(object data) { inner.StopListening(data); }
	}
}
