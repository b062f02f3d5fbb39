/*
 * Computes which line rates the 81x880 may use, from the model type and nine protocol options held
 * since construction. Most rates combine a standard option (SONET, SDH, DSn or PDH) with a rate
 * option. Each property calls IsOptionEnabled each time it is read. IsSonetSdhAllowed maps an
 * InterfaceType onto those rate properties. Rates the product lacks, such as E2, 40G/100G and
 * Ethernet, are constant false.
 */
using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.ModuleDetection81x880;

namespace Ralsanex.Product81x880.Instrument.ProductManager
{
    public class InterfaceCapabilities81x880 : Capabilities, IInterfaceCapabilities
    {
        #region Data members

        /// <summary>
        /// The model type is read only to exclude the FTB-8830 from the 9953M rates, OC-192 and
        /// STM-64.
        /// </summary>
        private readonly ModelType81x880 m_modelType81X880;
        private readonly IProtocolOption m_dsnSoftwareOption;
        private readonly IProtocolOption m_pdhSoftwareOption;
        private readonly IProtocolOption m_sonetSoftwareOption;
        private readonly IProtocolOption m_sdhSoftwareOption;
        private readonly IProtocolOption m_rate52MSoftwareOption;
        private readonly IProtocolOption m_rate155MSoftwareOption;
        private readonly IProtocolOption m_rate622MSoftwareOption;
        private readonly IProtocolOption m_rate2488MSoftwareOption;
        private readonly IProtocolOption m_rate9953MSoftwareOption;

        #endregion

        #region Construction

        /// <summary>
        /// The model comes first, then nine options of one type. A swapped option argument still
        /// compiles, so callers must keep this exact order.
        /// </summary>
        public InterfaceCapabilities81x880(ModelType81x880 modelType, IProtocolOption dsnSoftwareOption, IProtocolOption pdhSoftwareOption, IProtocolOption sonetSoftwareOption,
            IProtocolOption sdhSoftwareOption, IProtocolOption rate52MSoftwareOption, IProtocolOption rate155MSoftwareOption, IProtocolOption rate622MSoftwareOption,
            IProtocolOption rate2488MSoftwareOption, IProtocolOption rate9953MSoftwareOption)
        {
            m_modelType81X880 = modelType;
            m_dsnSoftwareOption = dsnSoftwareOption;
            m_pdhSoftwareOption = pdhSoftwareOption;
            m_sonetSoftwareOption = sonetSoftwareOption;
            m_sdhSoftwareOption = sdhSoftwareOption;
            m_rate52MSoftwareOption = rate52MSoftwareOption;
            m_rate155MSoftwareOption = rate155MSoftwareOption;
            m_rate622MSoftwareOption = rate622MSoftwareOption;
            m_rate2488MSoftwareOption = rate2488MSoftwareOption;
            m_rate9953MSoftwareOption = rate9953MSoftwareOption;
        }

        #endregion

        #region IInterfaceCapabilities Members

        /// <summary>
        /// DS1 and DS3 both follow the DSn option alone. No rate option is involved.
        /// </summary>
        public bool Ds1RateEnabled { get { return IsOptionEnabled(m_dsnSoftwareOption); } }

        public bool Ds3RateEnabled { get { return IsOptionEnabled(m_dsnSoftwareOption); } }

        /// <summary>
        /// E1, E3 and E4 follow the PDH option. E2 is fixed at false whatever the options say.
        /// </summary>
        public bool E1RateEnabled { get { return IsOptionEnabled(m_pdhSoftwareOption); } }

        public bool E2RateEnabled { get { return false; } }

        public bool E3RateEnabled { get { return IsOptionEnabled(m_pdhSoftwareOption); } }

        public bool E4RateEnabled { get { return IsOptionEnabled(m_pdhSoftwareOption); } }

        /// <summary>
        /// Each SONET rate needs the SONET option plus the matching rate option. STS-3e and OC-3
        /// use the same condition, so they always agree.
        /// </summary>
        public bool Sts1eRateEnabled { get { return IsOptionEnabled(m_sonetSoftwareOption) && IsOptionEnabled(m_rate52MSoftwareOption); } }

        public bool Sts3eRateEnabled { get { return IsOptionEnabled(m_sonetSoftwareOption) && IsOptionEnabled(m_rate155MSoftwareOption); } }

        /// <summary>
        /// STM-0e pairs SDH with the 52M rate option, the same rate option STS-1e uses under SONET.
        /// </summary>
        public bool Stm0eRateEnabled { get { return IsOptionEnabled(m_sdhSoftwareOption) && IsOptionEnabled(m_rate52MSoftwareOption); } }

        public bool Stm1eRateEnabled { get { return IsOptionEnabled(m_sdhSoftwareOption) && IsOptionEnabled(m_rate155MSoftwareOption); } }

        public bool Oc3RateEnabled { get { return IsOptionEnabled(m_sonetSoftwareOption) && IsOptionEnabled(m_rate155MSoftwareOption); } }

        public bool Oc12RateEnabled { get { return IsOptionEnabled(m_sonetSoftwareOption) && IsOptionEnabled(m_rate622MSoftwareOption); } }

        public bool Oc48RateEnabled { get { return IsOptionEnabled(m_sonetSoftwareOption) && IsOptionEnabled(m_rate2488MSoftwareOption); } }

        public bool Oc192RateEnabled
        {
            get
            {
                // For example, on an Ftb8830 with SONET and 9953M both enabled, isModelValid is
                // false, so OC-192 is off. Any other model with both options enabled gets true.
                bool isModelValid = m_modelType81X880 != ModelType81x880.Ftb8830;
                return isModelValid && IsOptionEnabled(m_sonetSoftwareOption) && IsOptionEnabled(m_rate9953MSoftwareOption);
            }
        }

        /// <summary>
        /// OC-768 is always off, so IsSonetSdhAllowed can never accept InterfaceType.Oc768.
        /// </summary>
        public bool Oc768RateEnabled { get { return false; } }

        public bool Stm1RateEnabled { get { return IsOptionEnabled(m_sdhSoftwareOption) && IsOptionEnabled(m_rate155MSoftwareOption); } }

        public bool Stm4RateEnabled { get { return IsOptionEnabled(m_sdhSoftwareOption) && IsOptionEnabled(m_rate622MSoftwareOption); } }

        public bool Stm16RateEnabled { get { return IsOptionEnabled(m_sdhSoftwareOption) && IsOptionEnabled(m_rate2488MSoftwareOption); } }

        public bool Stm64RateEnabled
        {
            get
            {
                bool isModelValid = m_modelType81X880 != ModelType81x880.Ftb8830;
                return isModelValid && IsOptionEnabled(m_sdhSoftwareOption) && IsOptionEnabled(m_rate9953MSoftwareOption);
            }
        }

        /// <summary>
        /// STM-256 is also always off, so IsSonetSdhAllowed rejects InterfaceType.Stm256 as well.
        /// </summary>
        public bool Stm256RateEnabled { get { return false; } }

        public bool Otu3RateEnabled { get { return false; } }

        public bool Otu4RateEnabled { get { return false; } }

        /// <summary>
        /// The Ethernet and multiplied-rate flags below are constant false and read no options.
        /// </summary>
        public bool _10BaseTRateEnabled { get { return false; } }

        public bool _100BaseTRateEnabled { get { return false; } }

        public bool _100BaseXRateEnabled { get { return false; } }

        public bool _1000BaseTRateEnabled { get { return false; } }

        public bool _1000BaseXRateEnabled { get { return false; } }

        public bool _10GbLanRateEnabled { get { return false; } }

        public bool _10GbWanRateEnabled { get { return false; } }

        public bool _40GbRateEnabled { get { return false; } }

        public bool _100GbRateEnabled { get { return false; } }

        public bool _1xRateEnabled { get { return false; } }

        public bool _2xRateEnabled { get { return false; } }

        public bool _4xRateEnabled { get { return false; } }

        public bool _10xRateEnabled { get { return false; } }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, DsnDualRx returns true whatever the options
        /// are. DsnSts3DualRx returns true only when the DSn option is enabled. Every other
        /// interface type returns false.
        /// </summary>
        public bool IsDualRxAllowed(InterfaceType interfaceType)
        {
            return ((IsOptionEnabled(m_dsnSoftwareOption) && (interfaceType == InterfaceType.DsnSts3DualRx)) ||
                    (interfaceType == InterfaceType.DsnDualRx));
        }

        /// <summary>
        /// A type is allowed only when it matches one listed case and that case's rate property is
        /// true. For example, Oc48 with SONET and 2488M enabled gives true. Stm64 on an Ftb8830
        /// gives false. Types with no listed case, such as Ds3, give false.
        /// </summary>
        public bool IsSonetSdhAllowed(InterfaceType interfaceType)
        {
            var sonetRates = (interfaceType == InterfaceType.Sts1e && Sts1eRateEnabled) ||
                             (interfaceType == InterfaceType.Sts3e && Sts3eRateEnabled) ||
                             (interfaceType == InterfaceType.Oc3 && Oc3RateEnabled) ||
                             (interfaceType == InterfaceType.Oc12 && Oc12RateEnabled) ||
                             (interfaceType == InterfaceType.Oc48 && Oc48RateEnabled) ||
                             (interfaceType == InterfaceType.Oc192 && Oc192RateEnabled) ||
                             (interfaceType == InterfaceType.Oc768 && Oc768RateEnabled);

            var sdhRates = (interfaceType == InterfaceType.Stm0e && Stm0eRateEnabled) ||
                           (interfaceType == InterfaceType.Stm1e && Stm1eRateEnabled) ||
                           (interfaceType == InterfaceType.Stm1 && Stm1RateEnabled) ||
                           (interfaceType == InterfaceType.Stm4 && Stm4RateEnabled) ||
                           (interfaceType == InterfaceType.Stm16 && Stm16RateEnabled) ||
                           (interfaceType == InterfaceType.Stm64 && Stm64RateEnabled) ||
                           (interfaceType == InterfaceType.Stm256 && Stm256RateEnabled);

            // The SONET and SDH groups are just combined with OR. A type can match at most one
            // case, so the two never conflict.
            return sonetRates || sdhRates;
        }

        /// <summary>
        /// This uses the same rule as DsnCapabilities81x880: true only with SDH on and SONET off.
        /// The two classes must be kept in step.
        /// </summary>
        public bool IsEuropeanStandardEnabled { get { return IsOptionEnabled(m_sdhSoftwareOption) && !IsOptionEnabled(m_sonetSoftwareOption); } }

        public bool IsInternationalStandardEnabled { get { return !IsEuropeanStandardEnabled; } }

        #endregion        
    }
}
