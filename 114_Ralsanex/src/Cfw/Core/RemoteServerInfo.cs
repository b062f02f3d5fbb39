/*
 * Holds the remoting server state once per framework context. Get installs a single instance
 * through GetOrInstall under ContextElementKey. OpenChannel registers a binary-formatted HTTP or
 * TCP channel and publishes RemoteFrameworkAccessor as a well-known singleton. RegisterContext
 * exposes further contexts under remote ids. OpenChannel must run first, because RegisterContext
 * throws until the open flag is set; both methods lock the instance, so opening and registering
 * never interleave.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;

namespace Ralsanex.Cfw.Core
{
  internal class RemoteServerInfo : ContextElement
  {
    /// <summary>
    /// Used both as the context element key and as the channel name that OpenChannel searches for
    /// among registered channels.
    /// </summary>
    private const String ContextElementKey = "__Ralsanex.Cfw.Core.RemoteServerInfo";

    private bool channelOpenned;
    private bool http;
    private int port;

    /// <summary>
    /// Private, so instances come only from the factory delegate inside Get.
    /// </summary>
    private RemoteServerInfo() { }

    public static RemoteServerInfo Get(IContext context)
    {
      return GetOrInstall<RemoteServerInfo, FrameworkContext>(
        ContextElementKey,
        context,
        new CreateNew(
          delegate
          {
            return new RemoteServerInfo();
          }));
    }

    public void RegisterContext(IContext context, String pRemoteId)
    {
      lock (this)
      {
        if (channelOpenned == false)
        {
          throw new CfwRemotingException(context, Properties.Resources.RemotingMustOpenChannel, pRemoteId);
        }

        RemoteFrameworkAccessor.RegisterContext(pRemoteId, context);
      }
    }

    public void OpenChannel(IContext context, String pRemoteId, int pPort, bool pHttp)
    {
      //
      // validate input
      //
      lock (this)
      {
        // A second call on the same instance throws; the flag is never reset here.
        if (channelOpenned)
        {
          throw new CfwRemotingException(context, Properties.Resources.RemotingChannelAlreadyOpened, pRemoteId);
        }

        FrameworkContext ourContext = context.Get<FrameworkContext>();  // NOTE - must not be compound context

        IChannel channel = null;

        BinaryClientFormatterSinkProvider clientProvider =
          new BinaryClientFormatterSinkProvider();

        BinaryServerFormatterSinkProvider serverProvider =
          new BinaryServerFormatterSinkProvider();

        serverProvider.TypeFilterLevel = TypeFilterLevel.Full;

        IDictionary properties = new Hashtable();
        properties["port"] = pPort;
        properties["name"] = ContextElementKey;
        properties["typeFilterLevel"] = TypeFilterLevel.Full;

        // Make sure we have no duplicate channels
        foreach (IChannel tmpChannel in ChannelServices.RegisteredChannels)
        {
          // Unregisters the first channel already carrying this name before a new one is built
          // with the same name and port settings.
          if (tmpChannel.ChannelName == ContextElementKey)
          {
            ChannelServices.UnregisterChannel(tmpChannel);
            break;
          }
        }

        try
        {
          if (pHttp)
          {
            channel =
              new HttpChannel(
                properties,
                clientProvider,
                serverProvider);
          }
          else
          {
            channel =
              new TcpChannel(
                properties,
                clientProvider,
                serverProvider);
          }
        }
        catch (System.Net.Sockets.SocketException ex)
        {
          // When the port is already in use, the exception is swallowed and channel stays null, so
          // no channel is registered. The method still publishes the service, sets the open flag
          // and registers the context.
          if (ex.SocketErrorCode != System.Net.Sockets.SocketError.AddressAlreadyInUse)
          {
            throw;
          }
        }

        if (channel != null)
        {
          ChannelServices.RegisterChannel(channel, false);
        }

        // Expose this component so that others in different AppDomains can
        // get access to the remote context

        RemotingConfiguration.RegisterWellKnownServiceType(
          typeof(RemoteFrameworkAccessor),
          "RemoteCfwAccessor",
          WellKnownObjectMode.Singleton);

        // Set only after the service type is registered, so RegisterContext accepts calls from
        // this point on.
        channelOpenned = true;
        http = pHttp;
        port = pPort;

        RemoteFrameworkAccessor.RegisterContext(pRemoteId, ourContext);
      }
    }
  }
}
