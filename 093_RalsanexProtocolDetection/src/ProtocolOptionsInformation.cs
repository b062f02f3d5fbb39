/*
 * Builds a device's protocol option collection in one of four ways. Each Initialize overload makes
 * an empty description list, lets a subclass fill it through an OnFill hook, then turns every
 * description into a ProtocolOption through an OnAdd hook that sets its starting status. That
 * status comes from a software-option EEPROM section, from bits of an older identification EEPROM
 * image, or is true, with the demo path then loading saved statuses and writing them back. Lookups
 * scan the inherited Options collection, and Activate joins all option IDs and indexes into one
 * string for the base class.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.EepromSections;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Detection
{
    /// <summary>
    /// The OnFill hooks are empty here, so a subclass that overrides none of them gets an empty
    /// option list from every Initialize overload.
    /// </summary>
    [Serializable]
    public abstract class ProtocolOptionsInformation : OptionsInformation, IProtocolOptionsInformationCatalog, IProtocolOptionsInformationCatalogGeneric
    {
        protected ProtocolOptionsInformation()
        {
        }

        protected ProtocolOptionsInformation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected ProtocolOptionsInformation(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// All three arguments are checked before any option is built. The fill hook sees only the
        /// identification section and the add hook sees only the software-option section. Options
        /// is not cleared, so each call appends to what the collection already holds.
        /// </summary>
        public void Initialize(Object address, IdentificationEepromSection identificationEepromSection, SoftwareOptionEepromSection softwareOptionEepromSection)
        {
            // throws ArgumentNullException
            ThrowIfParamNull(address, "address");
            ThrowIfParamNull(identificationEepromSection, "identificationEepromSection");
            ThrowIfParamNull(softwareOptionEepromSection, "softwareOptionEepromSection");

            var availableOptionList = new System.Collections.Generic.List<ProtocolOptionDescription>();
            OnFillAvailableOptionListUsingEepromSections(availableOptionList, identificationEepromSection);
            OnAddOptionsUsingEepromSections(availableOptionList, address, softwareOptionEepromSection);
        }

        /// <summary>
        /// The same identification image feeds both hooks; the add hook reads option bits from its
        /// bytes.
        /// </summary>
        public void Initialize(Object address, IdentificationEeprom identificationEeprom)
        {
            // throws ArgumentNullException
            ThrowIfParamNull(address, "address");
            ThrowIfParamNull(identificationEeprom, "identificationEeprom");

            var availableOptionList = new System.Collections.Generic.List<ProtocolOptionDescription>();
            OnFillAvailableOptionListUsingOldIdentificationEeprom(availableOptionList, identificationEeprom);
            OnAddOptionsUsingOldIdentificationEeprom(availableOptionList, address, identificationEeprom);
        }

        /// <summary>
        /// With no device data, the default add hook marks every listed option active and gives it
        /// no address.
        /// </summary>
        public void Initialize()
        {
            var availableOptionList = new System.Collections.Generic.List<ProtocolOptionDescription>();
            OnFillAvailableOptionList(availableOptionList);
            OnAddOptions(availableOptionList);
        }

        /// <summary>
        /// storage may be null, in which case options keep the status given by
        /// OnAddOptionsForDemoMode. Otherwise saved statuses are loaded and the result is written
        /// straight back, so a missing or unreadable file is replaced by the current statuses; the
        /// load result is not checked.
        /// </summary>
        public void Initialize(IProtocolOptionsInformationStorage protocolOptionInformationStorage, object initializationArguments)
        {
            var availableOptionList = new System.Collections.Generic.List<ProtocolOptionDescription>();
            OnFillAvailableOptionListForDemoMode(availableOptionList, initializationArguments);

            OnAddOptionsForDemoMode(availableOptionList, initializationArguments);

            if (protocolOptionInformationStorage != null)
            {
                protocolOptionInformationStorage.LoadOptionStatus(Options);
                protocolOptionInformationStorage.SaveOptionStatus(Options);
            }
        }

        /// <summary>
        /// Matches the exact runtime type recorded from each option's description, so a description
        /// derived from TOptionDesc does not match. Returns the first hit, or null. Every element
        /// must implement IProtocolOptionTypeDescription or the foreach cast throws.
        /// </summary>
        public IProtocolOption GetOption<TOptionDesc>() where TOptionDesc : ProtocolOptionDescription
        {
            foreach (IProtocolOptionTypeDescription o in Options)
            {
                if (o.TypeOptionDescription == typeof(TOptionDesc))
                {
                    return o;
                }
            }

            return null;
        }

        /// <summary>
        /// Refreshes only the option it returns; for a ProtocolOption that means a device read when
        /// it has an address.
        /// </summary>
        public IProtocolOption GetOptionUpdated<TOptionDesc>() where TOptionDesc : ProtocolOptionDescription
        {
            foreach (IProtocolOptionTypeDescription o in Options)
            {
                if (o.TypeOptionDescription == typeof(TOptionDesc))
                {
                    ((IProtocolOptionConfiguration)o).UpdateStatus();
                    return o;
                }
            }

            return null;
        }

        /// <summary>
        /// String == is an ordinal, case-sensitive comparison; the first option with that ID wins,
        /// and null means none.
        /// </summary>
        public IProtocolOption GetOption(string ID)
        {
            foreach (IProtocolOption o in Options)
            {
                if (o.ID == ID)
                {
                    return o;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets every option carrying this ID, unlike GetOption(ID, status), which stops at the
        /// first.
        /// </summary>
        protected void SetOption(string ID, bool status)
        {
            foreach (IProtocolOptionConfiguration o in Options)
            {
                if (o.ID == ID)
                {
                    o.SetOption(status);
                }
            }
        }

        public IProtocolOption GetOptionUpdated(string ID)
        {
            foreach (IProtocolOptionConfiguration o in Options)
            {
                if (o.ID == ID)
                {
                    o.UpdateStatus();
                    return o;
                }
            }

            return null;
        }

        protected IProtocolOption GetOption(string ID, bool status)
        {
            foreach (IProtocolOptionConfiguration o in Options)
            {
                if (o.ID == ID)
                {
                    o.SetOption(status);
                    return o;
                }
            }

            return null;
        }

        /// <summary>
        /// Example: options "A" with index 0 and "B" with index 3 give "A@0,B@3"; an empty
        /// collection gives an empty string. The comma is skipped after the last entry only. The
        /// method is sealed, so subclasses cannot change this format.
        /// </summary>
        public sealed override bool Activate(string keyFilePath, Object address)
        {
            string optionActivationString = string.Empty;
            for (int i = 0; i < Options.Count; i++)
            {
                optionActivationString += Options[i].ID;
                optionActivationString += "@";
                optionActivationString += Options[i].OptionIndex;
                if (i != (Options.Count - 1))
                {
                    optionActivationString += ",";
                }
            }

            return ActivateOption(address, keyFilePath, optionActivationString);
        }

        /// <summary>
        /// Options holds Option instances, so an IProtocolOption of any other type throws
        /// InvalidCastException here.
        /// </summary>
        protected void AddOption(IProtocolOption option)
        {
            Options.Add((Option)option);
        }

        protected virtual void OnFillAvailableOptionListUsingEepromSections(System.Collections.Generic.List<ProtocolOptionDescription> availableOptionList, IdentificationEepromSection identificationEepromSection)
        {
        }

        protected virtual void OnFillAvailableOptionListUsingOldIdentificationEeprom(System.Collections.Generic.List<ProtocolOptionDescription> availableOptionList, IdentificationEeprom identificationEeprom)
        {
        }

        protected virtual void OnFillAvailableOptionListForDemoMode(System.Collections.Generic.List<ProtocolOptionDescription> availableOptionList, object initializationArguments)
        {
        }

        protected virtual void OnFillAvailableOptionList(System.Collections.Generic.List<ProtocolOptionDescription> availableOptionList)
        {
        }

        /// <summary>
        /// Each description's Index selects the section entry that becomes that option's starting
        /// status.
        /// </summary>
        protected virtual void OnAddOptionsUsingEepromSections(System.Collections.Generic.List<ProtocolOptionDescription> availableOptionList, Object address, SoftwareOptionEepromSection softwareOptionEepromSection)
        {
            foreach (ProtocolOptionDescription optDescription in availableOptionList)
            {
                AddOption(new ProtocolOption(optDescription, address, softwareOptionEepromSection[optDescription.Index]));
            }
        }

        protected virtual void OnAddOptionsUsingOldIdentificationEeprom(System.Collections.Generic.List<ProtocolOptionDescription> availableOptionList, Object address, IdentificationEeprom identificationEeprom)
        {
            byte[] data = identificationEeprom.GetBytes();

            foreach (ProtocolOptionDescription optDescription in availableOptionList)
            {
                //Since identification eeprom address is fixed, we can hack the option activation 
                int ByteAddress = optDescription.Index / 8;
                int BitMask = (1 << (optDescription.Index % 8));
                // The option is active only when its bit is set. An index whose byte lies past the
                // image end throws IndexOutOfRangeException.
                bool status = (data[47 + ByteAddress] & BitMask) == BitMask;
                AddOption(new ProtocolOption(optDescription, address, status));
            }
        }

        /// <summary>
        /// These options have no address, so UpdateStatus leaves them active.
        /// </summary>
        protected virtual void OnAddOptions(System.Collections.Generic.List<ProtocolOptionDescription> availableOptionList)
        {
            foreach (ProtocolOptionDescription optDescription in availableOptionList)
            {
                AddOption(new ProtocolOption(optDescription, null, true));
            }
        }

        protected virtual void OnAddOptionsForDemoMode(System.Collections.Generic.List<ProtocolOptionDescription> availableOptionList, object initializationArguments)
        {
            foreach (ProtocolOptionDescription optDescription in availableOptionList)
            {
                AddOption(new ProtocolOption(optDescription, null, true));
            }
        }

        /// <summary>
        /// Throws ArgumentNullException carrying the given parameter name.
        /// </summary>
        private static void ThrowIfParamNull(Object obj, string s)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(s);
            }
        }
    }
}
