/*
 * Immutable pair of a firmware update state and an integer progress value, set once by the
 * internal constructor and read through getters; the manager starts from (Inactive, 0).
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    class FirmwareUpdateStatus : IFirmwareUpdateStatus
    {
        private readonly FirmwareUpdateState m_firmwareUpdateState;
        /// <summary>
        /// Stored exactly as given; no range such as 0 to 100 is enforced here.
        /// </summary>
        private readonly int m_firmwareUpdateProgress;

        internal FirmwareUpdateStatus( FirmwareUpdateState firmwareUpdateState
                                     , int firmwareUpdateProgress )
        {
            m_firmwareUpdateState = firmwareUpdateState;
            m_firmwareUpdateProgress = firmwareUpdateProgress;
        }

        #region Members

        public FirmwareUpdateState FirmwareUpdateState { get { return m_firmwareUpdateState; } }

        public int FirmwareUpdateProgress { get { return m_firmwareUpdateProgress; } }

        #endregion
    }
}
