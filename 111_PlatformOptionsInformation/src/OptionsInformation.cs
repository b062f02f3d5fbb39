using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Text;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.IO.RalleLix;

namespace PlatformOptionsInformation
{
    /// <summary>
    /// Options Information class
    /// </summary>
    /// <remarks>
    /// This class provides the list of options availbale for the platform
    /// </remarks>
    [Serializable]
    public class OptionsInformation : Ralsanex.Kernos.Platform.OptionsInformation, IOptionProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsInformation"/> class.
        /// </summary>
        public OptionsInformation()
        {
            // Options are always read from the module at slot 0x0f, whatever the platform, and get
            // a null address so UpdateStatus uses the platform-wide query.
            Address address = new Address(0, 0, 0, 0x0f);;
            Module module = new Module(address);
            byte[] so = new byte[8];
            // The identification EEPROM must hold at least 55 bytes for the copy of bytes 47 to 54
            // below.
            byte[] idEeprom = module.IdentificationEeprom.GetBytes();

            so[0] = idEeprom[47];
            so[1] = idEeprom[48];
            so[2] = idEeprom[49];
            so[3] = idEeprom[50];
            so[4] = idEeprom[51];
            so[5] = idEeprom[52];
            so[6] = idEeprom[53];
            so[7] = idEeprom[54];

            // FPS is bit 0 of the first option byte, mask 0x01.
            base.Options.Add(new GenericOption(null, Properties.Resource.FPS, "FPS", "FPS", 0, SafeNativeMethods.GetOptionStatus(so, 0)));

            base.Options.Add(new GenericOption(null, Properties.Resource.FPSA, "FPSA", "FPSA", 7, SafeNativeMethods.GetOptionStatus(so, 7)));

            base.Options.Add(new GenericOption(null, Properties.Resource.FPSMF, "FPSMF", "FPSMF", 6, SafeNativeMethods.GetOptionStatus(so, 6)));
        }

        /// <summary>
        /// Serialization constructor, called when values are being deserialized from the specified eeprom section.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
        protected OptionsInformation(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            //validate parameter
            if (info == null)
                throw new ArgumentNullException("info");
        }

        #region Various properties
        /// <summary>
        /// Gets the list of options.
        /// </summary>
        /// <value>
        /// The options list.
        /// </value>
        public List<Option> Options
        {
            // Each call builds a new list, so adding to or removing from the result leaves the
            // base collection unchanged.
            get 
            {
                // Loop all the options present in the base option collection and add to the List<Option>.
                List<Option> optList = new List<Option>();
                // The cast assumes the base collection is a Collection<Option>; any other type
                // throws InvalidCastException.
                foreach (Option o in ((Collection<Option>)base.Options))
                {
                    optList.Add(o);
                }
                return optList;
            }
        }
        #endregion 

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
            string clickableOptions = string.Empty;
            string tempString = string.Empty;
            // Options is rebuilt on every access, so this loop copies the base collection several
            // times per pass.
            for (int i = 0; i < Options.Count; i++)
            {
                // Builds "ID@index" pairs joined by commas, for example "FPS@0,FPSA@7,FPSMF@6".
                tempString += Options[i].ID;
                tempString += "@";
                tempString += Options[i].OptionIndex;
                clickableOptions += tempString;
                if (i != Options.Count - 1)
                    clickableOptions += ",";
                tempString = String.Empty;
            }
            // Get address of the option
            Address a = address as Address;
            UTF8Encoding textEncoding = new UTF8Encoding();
            byte[] Option = textEncoding.GetBytes(clickableOptions);
            // A null or non-Address argument leaves a null here and the member access throws
            // NullReferenceException.
            SafeNativeMethods.pft_EResult result = SafeNativeMethods.pft_ActivateOption(a.Card, a.Link, a.Unit, a.Slot, keyFilePath, Option);
            // Both the generic success and the software option success codes count as activated.
            return (result == SafeNativeMethods.pft_EResult.pft_SOsuccess ||
                    result == SafeNativeMethods.pft_EResult.pft_success);
        }

        #endregion
    }
}
