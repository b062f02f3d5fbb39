using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

namespace Ralsanex.Cfw.Core
{
  /// <summary>
  /// The client side of framework remoting, one per FrameworkContext: its channel and the
  /// servers it is connected to, by remote id.
  /// </summary>
  internal class RemoteClientInfo : ContextElement
  {
    private const String ContextElementKey = "__Ralsanex.Cfw.Core.RemoteClientInfo";

    private bool channelOpenned;
    private bool http;
    private Dictionary<String, RemoteFrameworkAccessor> servers = new Dictionary<String, RemoteFrameworkAccessor>();

    private RemoteClientInfo() { }

    public static RemoteClientInfo Get(IContext context)
    {
      return GetOrInstall<RemoteClientInfo, FrameworkContext>(
        ContextElementKey,
        context,
        new CreateNew(
          delegate
          {
            return new RemoteClientInfo();
          }));
    }

    public void OpenChannel(IContext context, int pPort, bool pHttp)
    {
      lock (this)
      {
        if (channelOpenned)
        {
          throw new CfwRemotingException(context, Properties.Resources.RemotingChannelAlreadyOpened, null);
        }

        BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
        serverProvider.TypeFilterLevel = TypeFilterLevel.Full;

        IDictionary properties = new Hashtable();
        properties["port"] = pPort;
        properties["name"] = ContextElementKey;

        IChannel channel = pHttp
          ? (IChannel)new HttpChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider)
          : new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider);
        ChannelServices.RegisterChannel(channel, false);

        channelOpenned = true;
        http = pHttp;
      }
    }

    public void ConnectToServer(String pRemoteId, String pServerDomainName, int pServerPort)
    {
      lock (this)
      {
        String url = String.Format("{0}://{1}:{2}/RemoteCfwAccessor", http ? "http" : "tcp", pServerDomainName, pServerPort);
        servers[pRemoteId] = (RemoteFrameworkAccessor)RemotingServices.Connect(typeof(RemoteFrameworkAccessor), url);
      }
    }

    /// <summary>
    /// The context the server connected under the remote id publishes under that id.
    /// </summary>
    public IContext GetContext(String pRemoteId)
    {
      RemoteFrameworkAccessor server;
      lock (this)
      {
        if (!servers.TryGetValue(pRemoteId, out server))
        {
          throw new CfwRemotingException(null, Properties.Resources.RemotingNotConnected, pRemoteId);
        }
      }
      return server.GetContext(pRemoteId);
    }
  }
}
