using System;
using System.Collections.Generic;

namespace Ralsanex.Cfw.Core
{
  /// <summary>
  /// The object a server publishes ("RemoteCfwAccessor"): it hands the contexts registered under
  /// a remote id to the clients of other application domains.
  /// </summary>
  public class RemoteFrameworkAccessor : MarshalByRefObject
  {
    private static readonly Dictionary<String, IContext> contexts = new Dictionary<String, IContext>();

    internal static void RegisterContext(String pRemoteId, IContext context)
    {
      lock (contexts)
      {
        contexts[pRemoteId] = context;
      }
    }

    /// <summary>
    /// The context registered under the remote id, or null.
    /// </summary>
    public IContext GetContext(String pRemoteId)
    {
      lock (contexts)
      {
        IContext context;
        return contexts.TryGetValue(pRemoteId, out context) ? context : null;
      }
    }

    public override object InitializeLifetimeService()
    {
      return null;
    }
  }
}
