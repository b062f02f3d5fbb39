/*
 * Keeps one process-wide table that maps each section id to the factory that builds that section,
 * and routes creation requests through it. The static constructor fills the table with eighteen
 * factories before any member runs, and later Register calls add entries under a shared lock.
 * CreateNewInstanceFromStream looks up the header's SectionId and delegates only when that factory
 * also accepts the header. The static GetDictionary and GetFactory give read access to the table.
 */
using System;
using System.Collections.Generic;
using Ralsanex.EepromSections;

namespace Ralsanex.EepromSections
{
    internal sealed class RegisteredEepromSectionFactory : IEepromSectionFactory
    {
        /// <summary>
        /// The single instance that the static methods read. Because the class implements
        /// IEepromSectionFactory, the registry can be passed wherever that interface is expected.
        /// </summary>
        private static RegisteredEepromSectionFactory instance;
        private static Object syncLock;

        private Dictionary<int, IEepromSectionFactory> registeredDictionary = new Dictionary<int, IEepromSectionFactory>();

        static RegisteredEepromSectionFactory()
        {
            // Assigned before the instance is built because Register locks on this object, and
            // locking on a null reference throws.
            syncLock = new Object();
            instance = new RegisteredEepromSectionFactory();
            // Every id must be distinct. Dictionary.Add throws on a repeated key, and an exception
            // inside a static constructor surfaces as a TypeInitializationException on first use
            // of the class.
            instance.Register(AirflowControlEepromSection.GetFactory().SectionId, AirflowControlEepromSection.GetFactory());
            instance.Register(BatteryEepromSection.GetFactory().SectionId, BatteryEepromSection.GetFactory());
            instance.Register(CpuEepromSection.GetFactory().SectionId, CpuEepromSection.GetFactory());
            instance.Register(DisplayEepromSection.GetFactory().SectionId, DisplayEepromSection.GetFactory());
            instance.Register(HardwareCompatibilityEepromSection.GetFactory().SectionId, HardwareCompatibilityEepromSection.GetFactory());
            instance.Register(IdentificationEepromSection.GetFactory().SectionId, IdentificationEepromSection.GetFactory());
            instance.Register(MaintenanceContractEepromSection.GetFactory().SectionId, MaintenanceContractEepromSection.GetFactory());
            instance.Register(ModuleMechanicalEepromSection.GetFactory().SectionId, ModuleMechanicalEepromSection.GetFactory());
            instance.Register(ModulePowerConsumptionEepromSection.GetFactory().SectionId, ModulePowerConsumptionEepromSection.GetFactory());
            instance.Register(PlatformInputPowerSourceEepromSection.GetFactory().SectionId, PlatformInputPowerSourceEepromSection.GetFactory());
            instance.Register(PlatformPowerTableEepromSection.GetFactory().SectionId, PlatformPowerTableEepromSection.GetFactory());
            instance.Register(SizeChecksumEepromSection.GetFactory().SectionId, SizeChecksumEepromSection.GetFactory());
            instance.Register(SoftwareOptionEepromSection.GetFactory().SectionId, SoftwareOptionEepromSection.GetFactory());
            instance.Register(StandardConnectorEepromSection.GetFactory().SectionId, StandardConnectorEepromSection.GetFactory());
            instance.Register(TrialEepromSection.GetFactory().SectionId, TrialEepromSection.GetFactory());
            instance.Register(TestUnitSection.GetFactory().SectionId, TestUnitSection.GetFactory());
            instance.Register(EepromLegacySection.GetFactory().SectionId, EepromLegacySection.GetFactory());
            instance.Register(ManufacturingEepromSection.GetFactory().SectionId, ManufacturingEepromSection.GetFactory());
        }

        /// <summary>
        /// Returns a fresh copy, so callers can add or remove entries without changing the
        /// registry. The factory objects themselves are shared, not copied.
        /// </summary>
        public static Dictionary<int, IEepromSectionFactory> GetDictionary()
        {
            Dictionary<int, IEepromSectionFactory> returnValue = new Dictionary<int, IEepromSectionFactory>();
            Dictionary<int, IEepromSectionFactory>.Enumerator enumerator = instance.registeredDictionary.GetEnumerator();
            while (enumerator.MoveNext())
            {
                returnValue.Add(enumerator.Current.Key, enumerator.Current.Value);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns null rather than throwing for an unregistered id, and never looks at the header
        /// version.
        /// </summary>
        public static IEepromSectionFactory GetFactory(int sectionId)
        {
            if (instance.registeredDictionary.ContainsKey(sectionId))
            {
                return instance.registeredDictionary[sectionId];
            }
            return null;
        }

        public void Register(int eepromSectionId, IEepromSectionFactory eepromSectionFactory)
        {
            lock (syncLock)
            {
                // Throws ArgumentException when the id is already registered, leaving the existing
                // entry in place.
                this.registeredDictionary.Add(eepromSectionId, eepromSectionFactory);
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException both when the id is unknown and when the registered
        /// factory rejects the header, so the exception type does not tell the two cases apart. The
        /// chosen factory reads the stream while the lock is still held.
        /// </summary>
        public IEepromSection CreateNewInstanceFromStream(EepromSectionHeader headerEepromSection, System.IO.Stream stream)
        {
            lock (syncLock)
            {
                if (registeredDictionary.ContainsKey(headerEepromSection.SectionId))
                {
                    IEepromSectionFactory factory = registeredDictionary[headerEepromSection.SectionId];
                    if (factory.IsSectionSupported(headerEepromSection))
                    {
                        return factory.CreateNewInstanceFromStream(headerEepromSection, stream);
                    }
                }
            }
            throw new ArgumentOutOfRangeException("HeaderEepromSection version is not supported");
        }

        /// <summary>
        /// Answers from the id alone, so it can return true for a header whose version
        /// CreateNewInstanceFromStream then rejects.
        /// </summary>
        public bool IsSectionSupported(EepromSectionHeader headerEepromSection)
        {
            lock (syncLock)
            {
                return registeredDictionary.ContainsKey(headerEepromSection.SectionId);
            }
        }

        [Obsolete("Incompatible StyleCop, use IsSectionSupported.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        public bool isSectionSupported(EepromSectionHeader headerEepromSection)
        {
            return this.IsSectionSupported(headerEepromSection);
        }

        /// <summary>
        /// The registry only dispatches on a header's SectionId, so a call with no header has
        /// nothing to dispatch on.
        /// </summary>
        public IEepromSection CreateNewInstance()
        {
            throw new NotSupportedException("CreateNewInstance() method is not supported by aggregated IEpromSectionFactory");
        }
    }
}
