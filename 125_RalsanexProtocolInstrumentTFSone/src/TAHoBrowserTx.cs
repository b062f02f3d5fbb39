/*
 * Gives Fg, Tcm and OhGroup access to the HoTx, TcmHoTx and HoOhGroup members of the container
 * given at construction.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  /// <summary>
  /// Browser class for SDH high order path transmitter
  /// </summary>
  public class TAHoBrowserTx : ITAHoBrowserTx, IBrowser
  {
    internal TAHoBrowserTx(ITASonetSdhContainer taContainer)
    {
      m_taContainer = taContainer;
    }

    #region ITAHoBrowserTx Members

    ITAFgHoTx ITAHoBrowserTx.Fg
    {
      // Each property is reachable only through the interface and returns null when the container
      // is null.
      get { return m_taContainer == null ? null : m_taContainer.HoTx; }
    }

    ITATcmHoTx ITAHoBrowserTx.Tcm
    {
      get { return m_taContainer == null ? null : m_taContainer.TcmHoTx; }
    }

    ITAHoOhGroup ITAHoBrowserTx.OhGroup
    {
      get { return m_taContainer == null ? null : m_taContainer.HoOhGroup; }
    }
    #endregion

    #region var
    private readonly ITASonetSdhContainer m_taContainer;
    #endregion
  }
}
