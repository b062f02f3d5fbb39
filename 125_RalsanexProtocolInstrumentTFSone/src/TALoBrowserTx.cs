/*
 * An explicit-interface view over a shared container that returns its lower-order transmit test
 * applications, including two overhead groups that the receive browser lacks. Every property reads
 * the container on each call and returns null when no container was supplied. Nothing is cached or
 * created here.
 */
using Ralsanex.Protocol.Instrument.Framework.TraceSystem;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    // ========================================================================================================================
    // 
    //  Class TALoBrowserTx
    // 
    // ------------------------------------------------------------------------------------------------------------------------

    public class TALoBrowserTx : ITALoBrowserTx, IBrowser
    {
        // ====================================================================================================================
        //  Member Variables
        // --------------------------------------------------------------------------------------------------------------------
        private readonly ITASonetSdhContainer   m_taContainer;


        // ====================================================================================================================
        //  Constructor
        // --------------------------------------------------------------------------------------------------------------------
        internal TALoBrowserTx (ITASonetSdhContainer taContainer)
        {
            // The container may be null. Each accessor below returns null in that case instead of
            // throwing.
            m_taContainer   = taContainer;
        }

        // Accessors ------------------------------- TALoBrowserTx -----------------------------------------
        ITAFgLoTx     ITALoBrowserTx.Fg       { get { return m_taContainer == null ? null : m_taContainer.LoTx; } }
        /// <summary>
        /// Properties are explicit ITALoBrowserTx members. Tcm maps to TcmLoTx and FgTu3 below maps
        /// to Tu3Tx.
        /// </summary>
        ITATcmLoTx    ITALoBrowserTx.Tcm      { get { return m_taContainer == null ? null : m_taContainer.TcmLoTx; } }
        ITAFgTu3Tx    ITALoBrowserTx.FgTu3    { get { return m_taContainer == null ? null : m_taContainer.Tu3Tx; } }
        /// <summary>
        /// OhGroup returns the container's LopOhGroup, which is the TALopOhGroup type's interface.
        /// Tu3OhGroup below returns a separate Tu3 overhead group.
        /// </summary>
        ITALopOhGroup ITALoBrowserTx.OhGroup  { get { return m_taContainer == null ? null : m_taContainer.LopOhGroup; } }
        ITATu3OhGroup ITALoBrowserTx.Tu3OhGroup { get { return m_taContainer == null ? null : m_taContainer.Tu3OhGroup; } }
    }
}
