/*
 * Acts as one process-wide registry that holds the concrete section factories and delegates to
 * them. The static constructor builds the single instance and registers fourteen factories in a
 * fixed order. Lookups scan that list in registration order, and the first factory whose
 * isSectionSupported accepts the header handles the request. One static lock guards every read and
 * write of the list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.EepromSections
{
    internal sealed class RegisterredEepromSectionFactory : IEepromSectionFactory
    {
        private static RegisterredEepromSectionFactory instance;
        /// <summary>
        /// Static, so every instance shares this one lock object for its registeredList.
        /// </summary>
        private static object syncLock;

        private List<IEepromSectionFactory> registeredList = new List<IEepromSectionFactory>();

        static RegisterredEepromSectionFactory()
        {
            // The lock object must exist before Register runs below, because Register locks on it;
            // locking on a null reference throws.
            syncLock        = new object();
            instance        = new RegisterredEepromSectionFactory();

            // Order matters: both lookups stop at the first accepting factory, so if two factories
            // accept the same header, the earlier one wins.
            instance.Register(AirflowControlEepromSection.getFactory());
            instance.Register(BatteryEepromSection.getFactory());
            instance.Register(CpuEepromSection.getFactory());
            instance.Register(DisplayEepromSection.getFactory());
            instance.Register(HardwareCompatibilityEepromSection.getFactory());
            instance.Register(IdentificationEepromSection.getFactory());
            instance.Register(MaintenanceContractEepromSection.getFactory());
            instance.Register(ModuleMechanicalEepromSection.getFactory());
            instance.Register(ModulePowerConsumptionEepromSection.getFactory());
            instance.Register(PlatformInputPowerSourceEepromSection.getFactory());
            instance.Register(PlatformPowerTableEepromSection.getFactory());
            instance.Register(SizeChecksumEepromSection.getFactory());
            instance.Register(SoftwareOptionEepromSection.getFactory());
            instance.Register(StandardConnectorEepromSection.getFactory());
        }

        public static List<IEepromSectionFactory> GetList()
        {
            // Hands out a copy built under the lock, so callers can enumerate or change it without
            // racing with Register or altering the registry. The factory objects themselves are
            // shared references.
            List<IEepromSectionFactory> list = new List<IEepromSectionFactory>();
            lock (syncLock)
            {
                foreach (IEepromSectionFactory eepromSectionFactory in instance.registeredList)
                {
                    list.Add(eepromSectionFactory);
                }
            }
            return list;
        }

        public void Register(IEepromSectionFactory eepromSectionFactory)
        {
            if (eepromSectionFactory == null)
            {
                // Rejecting null keeps every list entry callable in the lookup loops below.
                throw new ArgumentNullException();
            }
            lock(syncLock)
            {
                this.registeredList.Add(eepromSectionFactory);
            }
        }

        /// <summary>
        /// Create new IEepromSection instance from a stream.
        /// </summary>
        /// <param name="headerEepromSection">header section</param>
        /// <param name="stream">stream</param>
        /// <returns>IEepromSection instance or exception</returns>
        public IEepromSection CreateNewInstanceFromStream(EepromSectionHeader headerEepromSection, Stream stream)
        {
            // The lock stays held while the chosen factory reads the stream, so other lookups and
            // registrations wait until it returns.
            lock (syncLock)
            {
                foreach (IEepromSectionFactory eepromSectionFactory in this.registeredList)
                {
                    if (eepromSectionFactory.isSectionSupported(headerEepromSection))
                    {
                        return eepromSectionFactory.CreateNewInstanceFromStream(headerEepromSection, stream);
                    }
                }
            }
            // Reached when no factory accepts the header, including when the list is empty.
            throw new ArgumentOutOfRangeException("HeaderEepromSection version is not supported");
        }

        /// <summary>
        /// Check if a section version is supported
        /// </summary>
        /// <param name="headerEepromSection">header section</param>
        /// <returns>true if supported, fale otherwise</returns>
        public bool isSectionSupported(EepromSectionHeader headerEepromSection)
        {
            // Returns true on the first accepting factory and false for an empty list.
            lock (syncLock)
            {
                foreach (IEepromSectionFactory eepromSectionFactory in this.registeredList)
                {
                    if (eepromSectionFactory.isSectionSupported(headerEepromSection))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Delegates to the lower-case method, so both spellings give the same answer.
        /// </summary>
        public bool IsSectionSupported(EepromSectionHeader headerEepromSection)
        {
            return this.isSectionSupported(headerEepromSection);
        }

        public IEepromSection CreateNewInstance()
        {
            // Without a header the aggregate cannot choose a section type, so this always throws.
            throw new NotSupportedException("CreateNewInstance() method is not supported by aggregated IEpromSectionFactory");
        }
    }

}
