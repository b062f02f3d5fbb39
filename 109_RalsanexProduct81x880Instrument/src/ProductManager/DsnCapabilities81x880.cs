/*
 * Derives DSn/PDH feature flags from nine protocol options held since construction. Each property
 * calls IsOptionEnabled each time it is read. The DSn and PDH options are the base flags. FDL,
 * FEAC and NI/CSU emulation also need DSn. G.747 needs both DSn and PDH. Dual receive needs either
 * one. The European/international flags come from the SDH and SONET options alone.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFHelperDsnPattern;
using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Product81x880.Instrument.ProductManager
{
    public class DsnCapabilities81x880 : Capabilities, IDsnPdhCapabilities
    {
        #region Data members

        private readonly IProtocolOption m_dsnSoftwareOption;
        private readonly IProtocolOption m_pdhSoftwareOption;
        private readonly IProtocolOption m_sonetSoftwareOption;
        private readonly IProtocolOption m_sdhSoftwareOption;
        private readonly IProtocolOption m_g747SoftwareOption;
        private readonly IProtocolOption m_ds1FdlSoftwareOption;
        private readonly IProtocolOption m_ds3FeacSoftwareOption;
        private readonly IProtocolOption m_dualRxSoftwareOption;
        private readonly IProtocolOption m_niCsuEmulationSoftwareOption;

        #endregion

        #region Construction

        /// <summary>
        /// All nine parameters share one type, so a swapped argument still compiles. Callers must
        /// keep this positional order, which differs from the field declaration order.
        /// </summary>
        public DsnCapabilities81x880(IProtocolOption sonetSoftwareOption, IProtocolOption sdhSoftwareOption, IProtocolOption dsnSoftwareOption,
            IProtocolOption pdhSoftwareOption, IProtocolOption g747SoftwareOption, IProtocolOption ds1FdlSoftwareOption,
            IProtocolOption ds3FeacSoftwareOption, IProtocolOption dualRxSoftwareOption, IProtocolOption niCsuEmulationSoftwareOption)
        {
            m_sonetSoftwareOption = sonetSoftwareOption;
            m_sdhSoftwareOption = sdhSoftwareOption;

            m_dsnSoftwareOption = dsnSoftwareOption;
            m_pdhSoftwareOption = pdhSoftwareOption;

            m_g747SoftwareOption = g747SoftwareOption;
            m_ds1FdlSoftwareOption = ds1FdlSoftwareOption;
            m_ds3FeacSoftwareOption = ds3FeacSoftwareOption;
            m_dualRxSoftwareOption = dualRxSoftwareOption;

            m_niCsuEmulationSoftwareOption = niCsuEmulationSoftwareOption;
        }

        #endregion

        #region IDsnPdhCapabilities Members

        public bool DsnPdhFeatureEnabled { get { return DsnEnabled || PdhEnabled; } }

        public bool DsnEnabled { get { return IsOptionEnabled(m_dsnSoftwareOption); } }

        public bool PdhEnabled { get { return IsOptionEnabled(m_pdhSoftwareOption); } }

        /// <summary>
        /// For example, with DSn on, PDH off and the G.747 option on, this returns false.
        /// </summary>
        public bool G747Enabled { get { return DsnEnabled && PdhEnabled && IsOptionEnabled(m_g747SoftwareOption); } }

        public bool Ds1FdlEnabled { get { return DsnEnabled && IsOptionEnabled(m_ds1FdlSoftwareOption); } }

        public bool Ds3FeacEnabled { get { return DsnEnabled && IsOptionEnabled(m_ds3FeacSoftwareOption); } }

        /// <summary>
        /// For example, with PDH on, DSn off and the dual receive option on, this returns true,
        /// because DsnPdhFeatureEnabled only needs one of the two.
        /// </summary>
        public bool DualRxEnabled { get { return DsnPdhFeatureEnabled && IsOptionEnabled(m_dualRxSoftwareOption); } }

        public bool NiCsuEmulationEnabled { get { return DsnEnabled && IsOptionEnabled(m_niCsuEmulationSoftwareOption); } }

        /// <summary>
        /// Explicit implementation, reachable only through the interface. It is true only for the
        /// four DSn mappings (the dual receive pages of 052 show DS3, DS1 and E1 in DS3) and only
        /// when DualRxEnabled holds.
        /// </summary>
        bool IDsnPdhCapabilities.IsDualRxAllowed(DsnPdhMapping mapping)
        {
            bool isMappingAllowed = (mapping == DsnPdhMapping.Ds3) || (mapping == DsnPdhMapping.Ds1) ||
                (mapping == DsnPdhMapping.Ds3Ds1) || (mapping == DsnPdhMapping.Ds3E1);
            return DualRxEnabled && isMappingAllowed;
        }

        /// <summary>
        /// European is true only with SDH on and SONET off. With both on, the result is false.
        /// </summary>
        public bool IsEuropeanStandardEnabled { get { return IsOptionEnabled(m_sdhSoftwareOption) && !IsOptionEnabled(m_sonetSoftwareOption); } }

        /// <summary>
        /// This is the plain complement of the European flag, so it is also true when neither SDH
        /// nor SONET is enabled.
        /// </summary>
        public bool IsInternationalStandardEnabled { get { return !IsEuropeanStandardEnabled; } }

        #endregion        
    }

}
