using System;
using System.Runtime.Serialization;
using System.Text;

using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;

namespace PlatformOptionsInformation
{
    /// <summary>
    /// Options Information provider
    /// </summary>
    /// <remarks>
    /// This class provides the list of options availbale for the platform.
    /// Class used when used in the platform where the software option section in EEPROM is out-of-reach,
    /// i.e. when the EEPROM is called through SMBus.
    /// This class can however also handle getting option status out of EEPROM, (supporting the SMBus cmd, and the
    /// RalleLix backplane).
    /// </remarks>
    [Serializable]
    public class OptionsInformationProvider : Ralsanex.Kernos.Platform.OptionsInformation
    {
        /// <summary>
        /// Kept so the constructor can read both the platform id and the platform EEPROM from the
        /// same detector.
        /// </summary>
        private Detection platformDetect;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsInformationProvider"/> class.
        /// </summary>
        public OptionsInformationProvider()
        {
            platformDetect = new Detection();

            // Each platform id gets its own option list; unmatched ids leave the collection empty.
            switch (platformDetect.GetPlatform().Id)
            {
                case 0x6006:// FTB-1
                    // The FPGA-style slot address 0x0f on card, link and unit 0 is where this
                    // platform's identification EEPROM is read.
                    Address address = new Address(0, 0, 0, 0x0f); ;
                    Module module = new Module(address);
                    byte[] so = new byte[8];
                    // The identification EEPROM must hold at least 55 bytes, otherwise the reads
                    // below throw IndexOutOfRangeException.
                    byte[] idEeprom = module.IdentificationEeprom.GetBytes();

                    // Bytes 47 to 54 are the eight option bytes; bit n of the copy is option n, so
                    // 8 bytes cover indexes 0 to 63.
                    so[0] = idEeprom[47];
                    so[1] = idEeprom[48];
                    so[2] = idEeprom[49];
                    so[3] = idEeprom[50];
                    so[4] = idEeprom[51];
                    so[5] = idEeprom[52];
                    so[6] = idEeprom[53];
                    so[7] = idEeprom[54];

                    // The index passed here must equal the bit read by GetOptionStatus, since
                    // UpdateStatus and Activate reuse OptionIndex later.
                    this.Options.Add(new GenericOption(address, Properties.Resource.IPT, "IPT", "IPT",
                        1, SafeNativeMethods.GetOptionStatus(so, 1)));

                    this.Options.Add(new GenericOption(address, Properties.Resource.FPSA, "FPSA", "FPSA",
                        7, SafeNativeMethods.GetOptionStatus(so, 7)));

                    this.Options.Add(new GenericOption(address, Properties.Resource.FPSMF, "FPSMF", "FPSMF",
                        6, SafeNativeMethods.GetOptionStatus(so, 6)));

                    this.Options.Add(new GenericOption(address, Properties.Resource.EXPERTH323, "EXPERTH.323", "EXPERTH.323",
                        3, SafeNativeMethods.GetOptionStatus(so, 3)));

                    this.Options.Add(new GenericOption(address, Properties.Resource.EXPERTH248, "EXPERTH.248", "EXPERTH.248",
                        4, SafeNativeMethods.GetOptionStatus(so, 4)));

                    this.Options.Add(new GenericOption(address, Properties.Resource.EXPERTIP, "EXPERTIP", "EXPERTIP",
                        9, SafeNativeMethods.GetOptionStatus(so, 9)));

                    this.Options.Add(new GenericOption(address, Properties.Resource.EXPERTSCCP, "EXPERTSCCP", "EXPERTSCCP",
                        5, SafeNativeMethods.GetOptionStatus(so, 5)));

                    this.Options.Add(new GenericOption(address, Properties.Resource.EXPERTSIP, "EXPERTSIP", "EXPERTSIP",
                        2, SafeNativeMethods.GetOptionStatus(so, 2)));

                    this.Options.Add(new GenericOption(address, Properties.Resource.EXPERTVOIP, "EXPERTVOIP", "EXPERTVOIP",
                        8, SafeNativeMethods.GetOptionStatus(so, 8)));
                    break;
                // On this platform the option bytes come from a section of the platform EEPROM
                // instead of the identification EEPROM.
                case 0x6008:// XTBQNMBG2 or XTBQNMBGN2
                    // Board SMBus (used for the MBoard of the platform)
                    SMBusAddress boardAddress = new SMBusAddress(0, 0, 0x6008);

                    // Getting platform eeprom
                    Ralsanex.EepromSections.SoftwareOptionEepromSection os = null;
                    // Either a null EEPROM or a section of another type leaves os null.
                    object platformEeprom = platformDetect.GetPlatformEeprom();
                    if (platformEeprom != null)
                    {
                        Ralsanex.EepromSections.EepromSectionCollection eepromSectionCollection = platformEeprom as Ralsanex.EepromSections.EepromSectionCollection;
                        if (eepromSectionCollection != null)
                        {
                            // Section 12291 is the one expected to hold the software option bytes;
                            // a different section type also yields null through the as cast.
                            os = eepromSectionCollection.GetSectionById(12291)
                                as Ralsanex.EepromSections.SoftwareOptionEepromSection;
                        }
                    }
                    // os itself is dereferenced here without a null check, so a missing section
                    // throws NullReferenceException; only null RawOptionBytes falls back to false.
                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.IPT, "IPT", "IPT", 1,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 1) : false));

                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.FPSA, "FPSA", "FPSA", 7,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 7) : false));

                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.FPSMF, "FPSMF", "FPSMF", 6,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 6) : false));

                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.EXPERTH323, "EXPERTH.323", "EXPERTH.323", 3,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 3) : false));

                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.EXPERTH248, "EXPERTH.248", "EXPERTH.248", 4,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 4) : false));

                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.EXPERTIP, "EXPERTIP", "EXPERTIP", 9,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 9) : false));

                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.EXPERTSCCP, "EXPERTSCCP", "EXPERTSCCP", 5,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 5) : false));

                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.EXPERTSIP, "EXPERTSIP", "EXPERTSIP", 2,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 2) : false));

                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.EXPERTVOIP, "EXPERTVOIP", "EXPERTVOIP", 8,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 8) : false));

                    // EXPERTIPTV at bit 10 lives in the second option byte: 10 / 8 = 1, and 10 % 8
                    // = 2 gives mask 0x04.
                    this.Options.Add(new GenericOption(boardAddress, Properties.Resource.EXPERTIPTV, "EXPERTIPTV", "EXPERTIPTV", 10,
                        os.RawOptionBytes != null ? SafeNativeMethods.GetOptionStatus(os.RawOptionBytes, 10) : false));
                    break;
                // This platform falls through to default and exposes no options.
                case 0x6007:// XTB-1
                default:
                    break;
            }
        }

        /// <summary>
        /// Serialization constructor, called when values are being deserialized from the specified eeprom section.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
        protected OptionsInformationProvider(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            //validate parameter
            if (info == null)
                throw new ArgumentNullException("info");
        }

        #region ISerializable implementation

        /// <summary>
        /// Implementation of the ISerializable interface, invoked on serialization to indicate which
        /// values have to be serialized in which field.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // No extra fields are stored, so the serialization constructor only has to call the
            // base.
            base.GetObjectData(info, context);

            // if adding some values, do not forget to update the serialization constructor
        }

        #endregion

        #region IOptionProvider methods


        /// <summary>
        /// Activates the options in the collection in the hardware eeprom, including the changed status.
        /// </summary>
        /// <remarks>
        /// type conversions between classes and native code routines.
        /// </remarks>
        /// <param name="keyFilePath">key file path given by the user</param>
        /// <param name="address">Hardware address.</param>
        /// <returns>True if activated succesfully, else False.</returns>
        public override bool Activate(string keyFilePath, object address)
        {
            // Builds "ID@index" pairs joined by commas, for example "IPT@1,FPSA@7"; an empty
            // collection yields an empty string.
            string clickableOptions = string.Empty;
            string tempString = string.Empty;
            for (int i = 0; i < Options.Count; i++)
            {
                tempString += Options[i].ID;
                tempString += "@";
                tempString += Options[i].OptionIndex;
                clickableOptions += tempString;
                if (i != Options.Count - 1)
                    clickableOptions += ",";
                // Cleared so the next pair does not repeat the previous one.
                tempString = String.Empty;
            }
            // Get address of the option
            if (address is Address)
            {
                Address a = address as Address;
                UTF8Encoding textEncoding = new UTF8Encoding();
                // The native call takes the option list as UTF-8 bytes while the key file path is
                // marshalled as Unicode.
                byte[] Option = textEncoding.GetBytes(clickableOptions);
                SafeNativeMethods.pft_EResult result = SafeNativeMethods.pft_ActivateOption(a.Card, a.Link, a.Unit, a.Slot, keyFilePath, Option);
                // Both the generic success and the software option success codes count as
                // activated; every other code is a failure.
                return (result == SafeNativeMethods.pft_EResult.pft_SOsuccess ||
                    result == SafeNativeMethods.pft_EResult.pft_success);
            }
            else if (address is SMBusAddress)
            {
                // SMBus platforms hand the same option string to the base class helper.
                return OptionsInformation.ActivateOption(address, keyFilePath, clickableOptions);
            }
            // Any other address type, including null, reports failure without a call.
            return false;
        }

        #endregion
    }
}
