using System;
using Ralsanex.Kernos.Diagnostics;
using Ralsanex.Kernos.IO.RalleLix;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Mapped RalleLix address for the RalleLix detection catalog to identify the FTB-8000 and FTB-8010 
    /// that have not yet been coupled to a physical module.
    /// </summary>
    /// <remarks>
    /// <para>Prior to coupling an FTB/IQS-8000/8010 with a module (IQ/EtherBERT, LinkCaptureJDSU, etc.) the 
    /// physical module is identified using the vanilla module detection technique. Once the module is coupled to 
    /// the FTB/IQS-8000 and the module manager is started the module detection process is altered to detect 
    /// modules and FTB/IQS-8000 in an atomic fashion. This is done to solve the ambiguity issue, which is amplified 
    /// by the type of module that could be coupled to an FTB/IQS-8000 where a software generated address is created 
    /// under certain conditions for this specific coupling scenario. Under normal circumstances there is no ambiguity 
    /// between modules and FTB/IQS-8000 and the atomic detection is not necessary.</para>
    /// <para>This class is used by the <see cref="RalleLixDetectionCatalog.FatomizeVanillaModuleList"/> and 
    /// <see cref="RalleLixDetectionCatalog.ProcessMappedUsbAddresses"/> functions to identify FTB/IQS-8000/8010 
    /// in the detection catalog.</para>
    /// </remarks>
    class RalleLixAddressAlias
    {
        /// <summary>
        /// CardId used to identify address mapped entries in the detection catalog.
        /// </summary>
        private const Int32 AliasMapping_CardId = 100;

        /// <summary>
        /// The alias type.
        /// </summary>
        /// <seealso cref="RalleLixAddressAliasType"/>
        private RalleLixAddressAliasType aliasType;

        /// <summary>
        /// First data in the address.
        /// </summary>
        /// <seealso cref="Link"/>
        private Int32 data1;

        /// <summary>
        /// Second data in the address.
        /// </summary>
        /// <seealso cref="Slot"/>
        private Int32 data2;

        /// <summary>
        /// Constructor with data setting.
        /// </summary>
        /// <param name="aliasType">Alias type.</param>
        /// <param name="data1">First data.</param>
        /// <param name="data2">Second data.</param>
        public RalleLixAddressAlias(RalleLixAddressAliasType aliasType, Int32 data1, Int32 data2)
        {
            // The alias type is stored here and written back as the Unit field by
            // GetRalleLixAddress.
            this.aliasType = aliasType;
            this.data1 = data1;
            this.data2 = data2;
        }

        /// <summary>
        /// Gets the alias an address points to.
        /// </summary>
        /// <param name="address">Configuration-style address to retrieve the alias from.</param>
        /// <returns>An <see cref="RalleLixAddressAlias"/> if the address is pointing to an alias or 
        /// <see langword="null"/> otherwise.</returns>
        public static RalleLixAddressAlias GetAddressAlias(Address address)
        {
            // An alias is recognised only by Card 100 together with Unit 0; any other Card or Unit
            // value makes this a plain address and returns null.
            if (address != null && address.Card == AliasMapping_CardId && address.Unit == 0)
            {
                // The type is always USB here, whatever the address holds, so Link and Slot are
                // taken as the two data values.
                return new RalleLixAddressAlias(RalleLixAddressAliasType.USB, address.Link, address.Slot);
            }
			return null;
        }

        /// <summary>
        /// Generates the full address.
        /// </summary>
        /// <returns>An <see cref="Address"/>.</returns>
        public Address GetRalleLixAddress()
        {
            // Field order is Card, Link, Unit, Slot, so the alias type is placed in the Unit
            // position and data1 and data2 return to Link and Slot.
            return new Address(AliasMapping_CardId, this.data1, (Int32)this.aliasType, this.data2);
        }

        /// <summary>
        /// Gets the alias type.
        /// </summary>
        /// <seealso cref="RalleLixAddressAliasType"/>
        public RalleLixAddressAliasType AliasType
        {
            get { return this.aliasType; }
        }

        /// <summary>
        /// Gets the value of the first data in the address.
        /// </summary>
        /// <seealso cref="Link"/>
        /// <seealso cref="SerialNumber"/>
        public Int32 Data1
        {
            get { return this.data1; }
        }

        /// <summary>
        /// Gets the value of the second data in the address.
        /// </summary>
        /// <seealso cref="Slot"/>
        public Int32 Data2
        {
            get { return this.data2; }
        }
    }
}
