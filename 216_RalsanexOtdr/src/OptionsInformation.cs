/*
 * Supplies the module's option list, which holds one AutoDiagnosticOption, and activates options
 * through the native layer. Activate first ensures that the EEPROM flag byte checked by
 * AutoDiagnosticOption.UpdateStatus is set. It then builds a key string from every listed option
 * and passes it, with a key file path, to the native activation call. It returns true if either
 * success code comes back.
 */
using System;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Encapsulates module option information.
    /// </summary>
    [Serializable]
    public class OptionsInformation : Ralsanex.Kernos.Platform.OptionsInformation
    {
        /// <summary>
        /// Constructs new OptionsInformation.
        /// </summary>
        /// <param name="address">An Address or IAddress serving as the
        /// module's communication address.</param>
        public OptionsInformation(object address) : base()
        {
            // The address is handed on unchanged, so each option does its own cast to Address.
            Options.Add(new AutoDiagnosticOption(address));
        }

        [CLSCompliant(false)]
        protected OptionsInformation(ISerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public override bool Activate(string keyFilePath, object address)
        {
            using (Module module = new Module(address as Address))
            {
                bool opWasOn = module.PowerState;
                if (!module.PowerState)
                    module.PowerState = true;

                // If byte 29 is not already 1, it is set to 1, bytes 33 through 40 are zeroed, and
                // the modified object is assigned back through the module's property; otherwise
                // the EEPROM is left unchanged.
                if (module.IdentificationEeprom.AdditionalInformation[29] != 1)
                {
                    IdentificationEeprom ieeprom = module.IdentificationEeprom;
                    ieeprom.AdditionalInformation[29] = 1;
                    for (int i = 33; i <= 40; i++)
                        ieeprom.AdditionalInformation[i] = 0;
                    module.IdentificationEeprom = ieeprom;
                }
                // The module is powered off again only if it was off before this method turned it
                // on.
                if (!opWasOn)
                    module.PowerState = false;
            }

            // Each option contributes its ID, an '@' and its OptionIndex, with commas between
            // entries; with only the AutoDiagnosticOption present this yields "AD@0".
            string keyString = string.Empty;
            for (int i = 0; i < Options.Count; ++i)
            {
                keyString += Options[i].ID;
                keyString += '@';
                keyString += Options[i].OptionIndex;
                if (i != Options.Count - 1)
                    keyString += ',';
            }

            Address addr = address as Address;

            SafeNativeMethods.pft_EResult result =
                SafeNativeMethods.pft_EResult.pft_SOfail;

            UTF8Encoding encoding = new UTF8Encoding();
            // Any exception, including the one thrown when addr is null because address was not an
            // Address, is swallowed and leaves result at pft_SOfail, so Activate returns false.
            try
            {
                byte[] key = encoding.GetBytes(keyString);

                result = SafeNativeMethods.pft_ActivateOption(
                    addr.Card, addr.Link, addr.Unit, addr.Slot, keyFilePath,
                    key);
            }
            catch { }

            // Either pft_SOsuccess or pft_success counts as a successful activation.
            return (result == SafeNativeMethods.pft_EResult.pft_SOsuccess) ||
                (result == SafeNativeMethods.pft_EResult.pft_success);
        }
    }
}
