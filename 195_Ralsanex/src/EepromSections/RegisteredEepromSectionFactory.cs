/*
 * Holds one registry of section factories keyed by section id, filled once in the static
 * constructor. It hands section creation to the factory that owns a header's id.
 * EepromSectionCollection.CreateFromStream takes a copy through GetDictionary, looks up each
 * header's id itself, and falls back to the unknown-section factory when nothing matches. When
 * used as an IEepromSectionFactory, the registry creates a section only if the owning factory also
 * accepts the header, and throws otherwise. Register and the instance lookups share one lock.
 */
using System;
using Ralsanex.EepromSections.UnknownSections;
using Ralsanex.EepromSections.AirflowControlEepromSections;
using Ralsanex.EepromSections.BatteryEepromSections;
using Ralsanex.EepromSections.CpuEepromSections;
using Ralsanex.EepromSections.DisplayEepromSections;
using Ralsanex.EepromSections.HardwareCompatibilityEepromSections;
using Ralsanex.EepromSections.IdentificationEepromSections;
using Ralsanex.EepromSections.LegacySections;
using Ralsanex.EepromSections.MaintenanceContractEepromSections;
using Ralsanex.EepromSections.ModuleMechanicalEepromSections;
using Ralsanex.EepromSections.ModulePowerConsumptionEepromSections;
using Ralsanex.EepromSections.PlatformInputPowerSourceEepromSections;
using Ralsanex.EepromSections.PlatformPowerTableEepromSections;
using Ralsanex.EepromSections.SizeChecksumEepromSections;
using Ralsanex.EepromSections.SoftwareOptionSections;
using Ralsanex.EepromSections.StandardConnectorEepromSections;
using Ralsanex.EepromSections.TrialEepromSections;
using Ralsanex.EepromSections.TestUnitSections;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// This class contains all EEPROM factories and has the responsibility to create the
    /// right instance based on the headers parameters.
    /// </summary>
    internal sealed class RegisteredEepromSectionFactory : IEepromSectionFactory
    {
        /// <summary>
        /// Created and filled in the static constructor. The runtime runs it once before any static
        /// member is used, so the static methods below always find it set.
        /// </summary>
        private static RegisteredEepromSectionFactory instance = null;
        /// <summary>
        /// Guards registeredDictionary for Register and the instance methods. The static
        /// GetDictionary and GetFactory read the dictionary without taking it.
        /// </summary>
        private static object syncLock = new object();
        private Dictionary<int, IEepromSectionFactory> registeredDictionary = new Dictionary<int, IEepromSectionFactory>();

        static RegisteredEepromSectionFactory()
        {
            // No synchronization is required for the Register calls inside a static constructor
            instance = new RegisteredEepromSectionFactory();
            // Each factory registers under the id it reports for itself. Dictionary.Add throws on
            // a duplicate id, and inside a static constructor that makes every later use of the
            // type fail with TypeInitializationException.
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
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static Dictionary<int, IEepromSectionFactory> GetDictionary()
        {
            // Returns a new dictionary holding the same factory references, so a caller can add or
            // remove entries without changing the registry.
            var dict = new Dictionary<int, IEepromSectionFactory>();

            foreach (int key in instance.registeredDictionary.Keys)
            {
                dict.Add(key, instance.registeredDictionary[key]);
            }

            return dict;
        }

        /// <summary>
        /// Returns the factory for a section based on its section Id.
        /// </summary>
        /// <param name="sectionId">Section Id of the section for which the factory is required.</param>
        /// <returns>The factory of the given section.</returns>
        public static IEepromSectionFactory GetFactory(int sectionId)
        {
            // An unknown id returns null rather than throwing.
            if (instance.registeredDictionary.ContainsKey(sectionId))
            {
                return instance.registeredDictionary[sectionId];
            }

            return null;
        }

        /// <summary>
        /// Registers a section factory according to its section ID.
        /// </summary>
        /// <param name="eepromSectionId">Section ID of the EEPROM section searched.</param>
        /// <param name="eepromSectionFactory">EEPROM section factory searched.</param>
        public void Register(int eepromSectionId, IEepromSectionFactory eepromSectionFactory)
        {
            lock (syncLock)
            {
                // A duplicate id throws ArgumentException from Dictionary.Add.
                this.registeredDictionary.Add(eepromSectionId, eepromSectionFactory);
            }
        }

        public IEepromSection CreateNewInstanceFromStream(EepromSectionHeader headerEepromSection, System.IO.Stream stream)
        {
            lock (syncLock)
            {
                if (this.registeredDictionary.ContainsKey(headerEepromSection.SectionId))
                {
                    IEepromSectionFactory currentFactory = this.registeredDictionary[headerEepromSection.SectionId];

                    // The owning factory decides from the whole header whether it can read it, so
                    // an id that is registered can still be refused. That case and an unregistered
                    // id both end in the exception below.
                    if (currentFactory.IsSectionSupported(headerEepromSection))
                    {
                        return currentFactory.CreateNewInstanceFromStream(headerEepromSection, stream);
                    }
                }
            }

            throw new ArgumentOutOfRangeException("HeaderEepromSection version is not supported");
        }

        public bool IsSectionSupported(EepromSectionHeader headerEepromSection)
        {
            lock (syncLock)
            {
                // Checks only the id and does not ask the owning factory, so true here does not
                // promise that CreateNewInstanceFromStream will succeed.
                return registeredDictionary.ContainsKey(headerEepromSection.SectionId);
            }
        }

        [System.Obsolete("Incompatible StyleCop, use IsSectionSupported.")]
        public bool isSectionSupported(EepromSectionHeader headerEepromSection) { return IsSectionSupported(headerEepromSection); }

        public IEepromSection CreateNewInstance()
        {
            // The registry has no single section type to build, so only stream-based creation is
            // offered.
            throw new NotSupportedException("CreateNewInstance() method is not supported by aggregated IEpromSectionFactory");
        }
    }
}
