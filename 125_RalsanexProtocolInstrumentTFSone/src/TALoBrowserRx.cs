/*
 * An explicit-interface view over a shared container that returns its lower-order receive test
 * applications. Each property forwards to one container member on every access, so it reflects
 * whatever the container holds at that moment. If the container is null, every property yields
 * null, and callers through ITALoBrowserRx must handle that.
 */
using Ralsanex.Protocol.Instrument.Framework.TraceSystem;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    // ========================================================================================================================
    // 
    //  Class TALoBrowserRx
    // 
    // ------------------------------------------------------------------------------------------------------------------------

    public class TALoBrowserRx : ITALoBrowserRx, IBrowser
    {
        // ====================================================================================================================
        //  Member Variables
        // --------------------------------------------------------------------------------------------------------------------
        private readonly ITASonetSdhContainer   m_taContainer;


        // ====================================================================================================================
        //  Constructor
        // --------------------------------------------------------------------------------------------------------------------
        internal TALoBrowserRx (ITASonetSdhContainer taContainer)
        {
            // A null container is accepted here. The accessors check for null instead of the
            // constructor rejecting it.
            m_taContainer   = taContainer;
        }

        // Accessors ------------------------------- TALoBrowserRx -----------------------------------------
        ITALoRx     ITALoBrowserRx.Fg       { get { return m_taContainer == null ? null : m_taContainer.LoRx; } }
        /// <summary>
        /// The interface and container names differ: Tcm reads TcmLoRx, and FgTu3 below reads
        /// Tu3Rx. Fg above reads LoRx.
        /// </summary>
        ITATcmLoRx  ITALoBrowserRx.Tcm      { get { return m_taContainer == null ? null : m_taContainer.TcmLoRx; } }
        /// <summary>
        /// These properties are explicit implementations, so they are reachable only through an
        /// ITALoBrowserRx reference, not through TALoBrowserRx itself.
        /// </summary>
        ITATu3Rx    ITALoBrowserRx.FgTu3    { get { return m_taContainer == null ? null : m_taContainer.Tu3Rx; } }
    }
}
