/*
 * Fetches one expert mode injection object and one expert mode statistic object from the
 * instrument, both for test number 1, and exposes them as interop interfaces through two read-only
 * properties. The OnGetInterfaces override fills both fields and OnReleaseInterfaces releases and
 * clears them, so the properties return null before the first load and after each release.
 */
using System.Linq;

using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.Framework;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    ///<summary>
    /// Interface loader for expert mode <see cref="IExpertModeRfc2544InterfaceLoader"/> in RFC 2544 test.
    /// It loads the needed interfaces from the instrument and provides the functionality to release this
    /// interfaces.
    /// </summary>
    public class ExpertModeRfc2544InterfaceLoader : ProtocolInstrumentInterfaceLoader, IExpertModeRfc2544InterfaceLoader
    {
        #region Protected Fields
        /// <summary>the test number.</summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;
        #endregion
        
        #region Private Fields
        
        /// <summary>
        /// Set by OnGetInterfaces, reset to null by OnReleaseInterfaces, and returned as
        /// ExpertModeStatisticInstance.
        /// </summary>
        private ExpertMode.Instrument.ExpertModeStatistic m_expertModeStatistic;
        /// <summary>
        /// Set by OnGetInterfaces, reset to null by OnReleaseInterfaces, and returned as
        /// ExpertModeInjectionInstance.
        /// </summary>
        private ExpertMode.Instrument.ExpertModeInjection m_expertModeInjection;
        #endregion
        
        #region IExpertModeRfc2544InterfaceLoader Members
        /// <see cref="IExpertModeRfc2544InterfaceLoader.ExpertModeInjectionInstance"/>
        public Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection ExpertModeInjectionInstance
        {
            // Returns null until interfaces have been loaded, and again once they are released.
            get { return m_expertModeInjection; }
        }

        /// <see cref="IExpertModeRfc2544InterfaceLoader.ExpertModeStatisticInstance"/>
        public Ralsanex.Protocol.Instrument.Interop.IExpertModeStatistic ExpertModeStatisticInstance
        {
            get { return m_expertModeStatistic; }
        }

        #endregion
        #region ProtocolInstrumentInterfaceLoader members
        /// <see cref="InterfaceLoader.OnGetInterfaces"/>
        protected override void OnGetInterfaces()
        {
            // Both lookups pass the fixed m_testNumber, so the injection and statistic objects
            // always refer to the same test.
            m_expertModeInjection = ExpertMode.Instrument.ExpertModeInjection.GetInstance(m_testNumber, this.Instrument);
            m_expertModeStatistic = ExpertMode.Instrument.ExpertModeStatistic.GetInstance(m_testNumber, this.Instrument);
        }

        /// <see cref="InterfaceLoader.OnReleaseInterfaces"/>
        protected override void OnReleaseInterfaces()
        {
            // The null checks mean that a release before any load, or a second release in a row,
            // does nothing; nulling each field afterwards stops the properties from handing out a
            // released instance.
            if (m_expertModeInjection != null)
            {
                BaseObject.ReleaseInstance(m_expertModeInjection);
                m_expertModeInjection = null;
            }
            if (m_expertModeStatistic != null)
            {
                BaseObject.ReleaseInstance(m_expertModeStatistic);
                m_expertModeStatistic = null;
            }
        }
        #endregion
    }
}
