/*
 * Obtains five instrument interop objects for the RSC view when the base loader asks for
 * interfaces, and gives them back when it asks for release. OnGetInterfaces fetches each one from
 * the inherited Instrument through its type's static GetInstance, and the public properties expose
 * them as interop interfaces. OnReleaseInterfaces passes each non-null object to
 * BaseObject.ReleaseInstance and clears its field.
 */
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rsc.Instrument;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Rsc.Presentation
{
    public class RscInterfaceLoader : ProtocolInstrumentInterfaceLoader, IRscInterfaceLoader
    {
        #region IRscInterfaceLoader Members

        /// <summary>
        /// These fields are null before OnGetInterfaces runs and after OnReleaseInterfaces, so
        /// callers of the properties must handle null in those states.
        /// </summary>
        private RscViewStatistic m_rscStatistic;
        private RFC2544DTSConfiguration m_rfc2544DTSConfig;
        private SatDTSConfiguration m_satDTSConfig;
        private RscViewConfiguration m_rscConfig;
        private RemoteLoopbackConfiguration m_remoteLoopbackConfig;

        public Ralsanex.Protocol.Instrument.Interop.IRscViewStatistic RscViewStatisticInstance
        {
            get { return m_rscStatistic; }
        }

        public Ralsanex.Protocol.Instrument.Interop.IRscViewConfiguration RscViewConfigurationInstance
        {
            get { return m_rscConfig; }
        }

        public Ralsanex.Protocol.Instrument.Interop.IRFC2544DTSConfig RFC2544DTSConfigurationInstance
        {
            get { return m_rfc2544DTSConfig; }
        }

        public Ralsanex.Protocol.Instrument.Interop.ISatDTSConfig SatDTSConfigurationInstance
        {
            get { return m_satDTSConfig; }
        }

        public Ralsanex.Protocol.Instrument.Interop.IRemoteLoopbackConfig RemoteLoopbackConfigurationInstance
        {
            get { return m_remoteLoopbackConfig; }
        }

        protected override void OnGetInterfaces()
        {
            // Each call overwrites its field directly; an object still held from an earlier fetch
            // is not released here, so a release should come before fetching again.
            m_rscConfig = RscViewConfiguration.GetInstance(Instrument);
            m_rfc2544DTSConfig = RFC2544DTSConfiguration.GetInstance(Instrument);
            m_rscStatistic = RscViewStatistic.GetInstance(Instrument);
            m_remoteLoopbackConfig = RemoteLoopbackConfiguration.GetInstance(Instrument);
            m_satDTSConfig = SatDTSConfiguration.GetInstance(Instrument);
        }

        protected override void OnReleaseInterfaces()
        {
            // The null checks let release run when fetching never happened or release already ran,
            // and setting each field to null afterwards makes a second release do nothing.
            if (m_rscStatistic != null)
            {
                BaseObject.ReleaseInstance(m_rscStatistic);
                m_rscStatistic = null;
            }
            if (m_rscConfig != null)
            {
                BaseObject.ReleaseInstance(m_rscConfig);
                m_rscConfig = null;
            }
            if (m_rfc2544DTSConfig != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544DTSConfig);
                m_rfc2544DTSConfig = null;
            }
            if (m_remoteLoopbackConfig != null)
            {
                BaseObject.ReleaseInstance(m_remoteLoopbackConfig);
                m_remoteLoopbackConfig = null;
            }
            if (m_satDTSConfig != null)
            {
                BaseObject.ReleaseInstance(m_satDTSConfig);
                m_satDTSConfig = null;
            }
        }
        #endregion
    }
}
