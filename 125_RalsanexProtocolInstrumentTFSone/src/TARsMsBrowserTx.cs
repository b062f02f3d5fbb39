/*
 * Exposes a container's RS and MS transmit test applications through ITARsMsBrowserTx. Both
 * members are explicit interface implementations, so they are reachable only through that
 * interface. Each returns null if the container was null.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh {
  public class TARsMsBrowserTx : ITARsMsBrowserTx, IBrowser {
    private readonly ITASonetSdhContainer m_taContainer;

    internal TARsMsBrowserTx(ITASonetSdhContainer taContainer) {
      m_taContainer = taContainer;
    }

    ITARsTx ITARsMsBrowserTx.Rs {
      get {
        if (m_taContainer == null) {
          return null;
        }
        return m_taContainer.RsTx;
      }
    }

    ITAMsTx ITARsMsBrowserTx.Ms {
      get {
        if (m_taContainer == null) {
          return null;
        }
        return m_taContainer.MsTx;
      }
    }
  }
}
