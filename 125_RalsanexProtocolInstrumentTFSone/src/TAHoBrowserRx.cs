/*
 * Gives Fg and Tcm access to the HoRx and TcmHoRx test applications of a container given at
 * construction.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  /// <summary>
  /// Browser class for SDH high order path receiver
  /// </summary>
  public class TAHoBrowserRx : ITAHoBrowserRx, IBrowser
  {
    internal TAHoBrowserRx(ITASonetSdhContainer taContainer)
    {
      m_taContainer = taContainer;
    }

    #region ITAHoBrowserRx Members

    ITAHoRx ITAHoBrowserRx.Fg
    {
      // If the container is null, both properties return null instead of throwing.
      get { return m_taContainer == null ? null : m_taContainer.HoRx; }
    }

    ITATcmHoRx ITAHoBrowserRx.Tcm
    {
      get { return m_taContainer == null ? null : m_taContainer.TcmHoRx; }
    }
    #endregion

    #region var
    private readonly ITASonetSdhContainer m_taContainer;
    #endregion
  }
}
