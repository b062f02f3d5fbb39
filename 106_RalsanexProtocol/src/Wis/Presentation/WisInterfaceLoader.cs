/*
 * Fetches a set of WIS instrument interfaces from the inherited Instrument when the base loader's
 * get hook runs, keeps each in a private field, and exposes it through a read-only property. The
 * release hook clears those references, so every property returns null before the first fetch and
 * after a release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Wis.Instrument;

namespace Ralsanex.Protocol.Wis.Presentation
{
	public class WisInterfaceLoader : ProtocolInstrumentInterfaceLoader, IWisInterfaceLoader
	{
		IWisStatisticRx m_wisStatisticRx;
		public IWisStatisticRx WisStatisticRxInstance { get { return m_wisStatisticRx; } }
		IWisOhInjection m_wisOhInjection;
		public IWisOhInjection WisOhInjectionInstance { get { return m_wisOhInjection; } }

        IWisInjection m_wisInjection;
        public IWisInjection WisInjectionInstance { get { return m_wisInjection; } }
        IWisInjectionRx m_wisInjectionRx;
        public IWisInjectionRx WisInjectionRxInstance { get { return m_wisInjectionRx; } }

        IWisOhStatisticRx m_wisOhStatisticRx;
        public IWisOhStatisticRx WisOhStatisticRxInstance { get { return m_wisOhStatisticRx; } }

		protected override void OnGetInterfaces()
		{
			// Each interface comes from its type's static GetInstance, passed the inherited
			// Instrument. The properties only return the stored references and never fetch on
			// demand.
			m_wisStatisticRx = WisStatisticRx.GetInstance(Instrument);
			m_wisOhInjection = WisOhInjection.GetInstance(Instrument);
            m_wisInjection = WisInjection.GetInstance(Instrument);
		    m_wisOhStatisticRx = WisOhStatisticRx.GetInstance(Instrument);
		    m_wisInjectionRx = WisInjectionRx.GetInstance(Instrument);
		}

		protected override void OnReleaseInterfaces()
		{
			// Each check only guards setting the field to null. The loader drops its own reference
			// and does not dispose or close anything.
			if (null != m_wisStatisticRx)
				m_wisStatisticRx = null;
			if (null != m_wisOhInjection)
				m_wisOhInjection = null;
            if (null != m_wisInjection)
                m_wisInjection = null;
            if (null != m_wisOhStatisticRx)
                m_wisOhStatisticRx = null;
            if (null != m_wisInjectionRx)
                m_wisInjectionRx = null;
		}
	}
}
