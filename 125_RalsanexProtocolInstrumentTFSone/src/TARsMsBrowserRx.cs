/*
 * Exposes a container's RS and MS receive test applications through ITARsMsBrowserRx. Both members
 * are explicit interface implementations, so they are reachable only through that interface. Each
 * returns null if the container was null.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh {
  public class TARsMsBrowserRx : ITARsMsBrowserRx, IBrowser {
    private readonly ITASonetSdhContainer m_taContainer;

    internal TARsMsBrowserRx(ITASonetSdhContainer taContainer) {
      m_taContainer = taContainer;
    }

    ITARsRx ITARsMsBrowserRx.Rs {
      get {
        if (m_taContainer == null) {
          return null;
        }
        return m_taContainer.RsRx;
      }
    }
    ITAMsRx ITARsMsBrowserRx.Ms {
      get {
        if (m_taContainer == null) {
          return null;
        }
        return m_taContainer.MsRx;
      }
    }
  }
}
