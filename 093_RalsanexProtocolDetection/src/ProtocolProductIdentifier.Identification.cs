using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Ralsanex.EepromSections;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Detection
{
    /// <summary>
    /// The identification itself, shared by Identify (the module's own EEPROM options) and IdentifyDemo (options from
    /// the demo XML store).
    /// </summary>
    public abstract partial class ProtocolProductIdentifier<TProductManifest, TOptionsInformation>
    {
        /// <summary>
        /// Builds the product manifest of a module of the supported family and models, or returns null. The product,
        /// its applications and the manufacturer come from the registries of the identification info; each application
        /// gets its own options catalog.
        /// </summary>
        private IProtocolProductManifest IdentifyProduct(ModuleManifest moduleManifest, IProtocolOptionsInformationStorage optionsStorage, bool isDemoMode)
        {
            ThrowIfParamNull(moduleManifest, "moduleManifest");

            if (moduleManifest.Id != m_productIdentificationInfo.ModuleFamilyId ||
                !m_productIdentificationInfo.SupportedModuleModelNames.Contains(moduleManifest.ModelName))
            {
                return null;
            }

            IProtocolProductRegistry productRegistry = m_productIdentificationInfo.ProductRegistry;
            IProtocolShellRegistry shellRegistry = m_productIdentificationInfo.ShellRegistry;

            var productManifest = new TProductManifest();
            productManifest.Name = productRegistry.SoftwareProductOfficialName ?? string.Empty;
            productManifest.Icon = m_productManifestParameters.ProductIcon;
            productManifest.ModuleManifest = moduleManifest;
            productManifest.SoftwareProductShortName = productRegistry.SoftwareProductShortName;
            productManifest.BaselinePackageVersion = ParseVersion(productRegistry.PackageVersion);
            productManifest.BuildVersion = ParseVersion(productRegistry.BuildVersion);
            productManifest.NonStandardVersions = productRegistry.NonStandardVersions;
            productManifest.HotFixVersions = productRegistry.HotFixVersions;
            productManifest.CopyrightFrom = productRegistry.CopyrightFrom;
            productManifest.CopyrightTo = productRegistry.CopyrightTo;
            productManifest.ManufacturerInformation = CreateManufacturerInformation(m_productIdentificationInfo.ManufacturerRegistry);
            productManifest.SoftwareOptionsApplicationInstallPath = shellRegistry != null ? shellRegistry.InstallPath1 : string.Empty;

            foreach (var application in productRegistry.ApplicationRegistries.OrderBy(entry => entry.Key))
            {
                int appIndex = application.Key;
                ApplicationManifestParameters applicationParameters = null;
                if (m_productManifestParameters.ApplicationParameters != null)
                {
                    m_productManifestParameters.ApplicationParameters.TryGetValue(appIndex, out applicationParameters);
                }

                ProtocolApplicationManifest appManifest = CreateApplicationManifest(appIndex);
                appManifest.Name = GetApplicationTitle(appIndex, application.Value, productRegistry, shellRegistry, moduleManifest);
                appManifest.FileName = application.Value.InstallPath;
                if (applicationParameters != null)
                {
                    appManifest.Icon = applicationParameters.ApplicationIcon;
                }

                var optionsInformation = new TOptionsInformation();
                if (isDemoMode)
                {
                    optionsInformation.Initialize(optionsStorage, moduleManifest);
                }
                else
                {
                    InitializeFromModuleEeprom(optionsInformation, moduleManifest.Address);
                }
                appManifest.OptionsInformation = optionsInformation;

                OnInitializeApplicationManifest(appManifest, appIndex, applicationParameters, application.Value, productRegistry, shellRegistry);
                productManifest.Applications.Add(appManifest);
            }

            OnInitializeProductManifest(productManifest, m_productManifestParameters, productRegistry, shellRegistry);

            return productManifest;
        }

        /// <summary>
        /// Reads the product's option states from the module's identification memory, in whichever of its two layouts
        /// the module holds; a module whose memory can't be read gets no options.
        /// </summary>
        private static void InitializeFromModuleEeprom(TOptionsInformation optionsInformation, object moduleAddress)
        {
            object eeprom = new Kernos.Platform.Detection.Detection().GetModuleEeprom(moduleAddress);

            var eepromSections = eeprom as EepromSectionCollection;
            if (eepromSections != null)
            {
                var identificationSection = eepromSections.GetSectionById(0x3001) as IdentificationEepromSection;
                var softwareOptionSection = eepromSections.GetSectionById(0x3003) as SoftwareOptionEepromSection;
                if (identificationSection != null && softwareOptionSection != null)
                {
                    optionsInformation.Initialize(moduleAddress, identificationSection, softwareOptionSection);
                }
            }
            else if (eeprom is IdentificationEeprom)
            {
                optionsInformation.Initialize(moduleAddress, (IdentificationEeprom)eeprom);
            }
        }

        private static ProtocolProductManufacturerInformation CreateManufacturerInformation(IProtocolProductManufacturerRegistry registry)
        {
            if (registry == null)
            {
                return new ProtocolProductManufacturerInformation();
            }

            return new ProtocolProductManufacturerInformation
            {
                CompanyName = registry.CompanyName,
                ContactName = registry.ContactName,
                EmailAddress = registry.EmailAddress,
                Website = registry.Website,
                PhoneInternational = registry.PhoneInternational,
                PhoneTollFree = registry.PhoneTollFree,
                Fax = registry.Fax,
                AddressLine1 = registry.AddressLine1,
                AddressLine2 = registry.AddressLine2,
                AddressLine3 = registry.AddressLine3,
                AddressLine4 = registry.AddressLine4,
                // The registry names the logo file; the display form carries the image.
                Logo = !string.IsNullOrEmpty(registry.LogoFilename) && File.Exists(registry.LogoFilename) ? Image.FromFile(registry.LogoFilename) : null,
                OemId = registry.OemId
            };
        }

        /// <summary>
        /// The registry keeps versions as text; a missing or unreadable one is 0.0.0.0.
        /// </summary>
        private static Version ParseVersion(string version)
        {
            Version parsed;
            return Version.TryParse(version, out parsed) ? parsed : new Version(0, 0, 0, 0);
        }
    }
}
