/*
 * Declares which interface selections a capability set permits: a read-only rate flag whose name
 * matches an InterfaceType member from Ds1 to _10x, two checks that take an InterfaceType, and
 * flags for the European and international standard families. A caller offering an InterfaceType
 * looks up the flag with the matching name; for example, InterfaceType.Oc48 is governed by
 * Oc48RateEnabled. InterfaceType.None has no flag.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFInterfaceTypes
{
    public interface IInterfaceCapabilities : ICapabilities
    {
        bool Ds1RateEnabled { get; }

        bool Ds3RateEnabled { get; }

        bool E1RateEnabled { get; }

        bool E2RateEnabled { get; }

        bool E3RateEnabled { get; }

        bool E4RateEnabled { get; }

        bool Sts1eRateEnabled { get; }

        bool Sts3eRateEnabled { get; }

        bool Stm0eRateEnabled { get; }

        bool Stm1eRateEnabled { get; }

        bool Oc3RateEnabled { get; }

        bool Oc12RateEnabled { get; }

        bool Oc48RateEnabled { get; }

        bool Oc192RateEnabled { get; }

        bool Oc768RateEnabled { get; }

        bool Stm1RateEnabled { get; }

        bool Stm4RateEnabled { get; }

        bool Stm16RateEnabled { get; }

        bool Stm64RateEnabled { get; }

        bool Stm256RateEnabled { get; }

        bool Otu3RateEnabled { get; }

        bool Otu4RateEnabled { get; }

        bool _10BaseTRateEnabled { get; }

        bool _100BaseTRateEnabled { get; }

        bool _100BaseXRateEnabled { get; }

        bool _1000BaseTRateEnabled { get; }

        bool _1000BaseXRateEnabled { get; }

        bool _10GbLanRateEnabled { get; }

        bool _10GbWanRateEnabled { get; }

        bool _40GbRateEnabled { get; }

        bool _100GbRateEnabled { get; }

        bool _1xRateEnabled { get; }

        bool _2xRateEnabled { get; }

        bool _4xRateEnabled { get; }

        bool _10xRateEnabled { get; }

        /// <summary>
        /// These checks take an InterfaceType value instead of being fixed properties, so one call
        /// can be asked about any member of the enum.
        /// </summary>
        bool IsDualRxAllowed(InterfaceType interfaceType);

        bool IsSonetSdhAllowed(InterfaceType interfaceType);

        bool IsEuropeanStandardEnabled { get; }

        bool IsInternationalStandardEnabled { get; }     

    }
}
