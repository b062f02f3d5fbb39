/*
 * Identifies a module by asking a COM installed-product query service about the Id and additional
 * information in its identification EEPROM. Identify looks up the COM class by CLSID and creates
 * it. On success it fills a SysDefModelModuleManifest with EEPROM data, URLs, trimmed names, slot
 * placement and component names. Absent input, an unregistered class, a failed creation or an
 * unknown module all yield null. Each COM object obtained here is released with
 * FinalReleaseComObject once its data has been copied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.IsolatedStorage;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.XPath;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Measurement;
using Ralsanex.Kernos.Platform.Properties;
using System.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
    class SysDefModelModuleIdentifier : ModuleIdentifier
    {
        #region Public Methods
        /// <summary>
        /// moduleAddress must be an Address and moduleData a ModuleEntry that carries an
        /// identification EEPROM. Otherwise the method returns null without touching COM.
        /// </summary>
        public override ModuleManifest Identify(Object moduleAddress,
            Object moduleData)
        {
            SysDefModelModuleManifest moduleManifest = null;

            Address address =
                (Object)moduleAddress as Address;

            ModuleEntry moduleEntry =
                moduleData as ModuleEntry;

            if (address != null && moduleEntry != null &&
                moduleEntry.IdentificationEeprom != null)
            {
                // The false argument makes the lookup return null rather than throw when the class
                // is not registered.
                Type installedProductQuery3Type =
                    Type.GetTypeFromCLSID(
                        new Guid(0x7749D64E, 0xA8BD, 0x11D4, 0x85, 0x60,
                            0x00, 0xD0, 0xB7, 0x83, 0x4D, 0x49), false);

                if (installedProductQuery3Type != null)
                {
                    IERInstalledProductQuery3 installedProductQuery = null;

                    // A creation failure is only traced; the query stays null, so the method falls
                    // through and returns null.
                    try
                    {
                        installedProductQuery =
                            (IERInstalledProductQuery3)
                                Activator.CreateInstance(
                                    installedProductQuery3Type);
                    }
                    catch (Exception exception)
                    {
                        Trace.WriteLine(exception.ToString());
                    }

                    if (installedProductQuery != null)
                    {
                        IERInstalledModule installedModule;

                        // A null out value means no installed module matched this Id and
                        // additional information, and no manifest is built.
                        installedProductQuery.InstalledModuleFromID2(
                            moduleEntry.IdentificationEeprom.Id,
                                moduleEntry.IdentificationEeprom.
                                    AdditionalInformation, true,
                                        out installedModule);

                        if (installedModule != null)
                        {
                            moduleManifest = new SysDefModelModuleManifest();
                            moduleManifest.Address = moduleAddress;
                            moduleManifest.Id =
                                moduleEntry.IdentificationEeprom.Id;
                            moduleManifest.SerialNumber =
                                moduleEntry.IdentificationEeprom.SerialNumber;
                            moduleManifest.AdditionalInformation =
                                moduleEntry.IdentificationEeprom.
                                    AdditionalInformation;
                            moduleManifest.CmdLineUrl =
                                installedModule.CmdLineUrl;
                            moduleManifest.HelpUrl =
                                installedModule.HelpUrl;

                            // The model name is the short name up to its first space, so "ABC-100
                            // XY" becomes "ABC-100"; a short name without spaces is used whole.
                            String shortName = installedModule.ShortName;
                            int weirdSpaceIndex = shortName.IndexOf(' ');

                            if (weirdSpaceIndex >= 0)
                            {
                                shortName =
                                    shortName.Substring(0, weirdSpaceIndex);
                            }

                            moduleManifest.ModelName = shortName;

                            // The display name is the long name with the model name stripped out
                            // in two steps. First the model name followed by a space is removed,
                            // then any remaining first occurrence of the model name. With model
                            // "ABC-100", the long name "ABC-100 Power Meter" becomes "Power
                            // Meter".
                            String displayName = installedModule.LongName;

                            weirdSpaceIndex = displayName.IndexOf(
                                moduleManifest.ModelName + " ");

                            if (weirdSpaceIndex >= 0)
                            {
                                displayName = displayName.Remove(
                                    weirdSpaceIndex,
                                        moduleManifest.ModelName.Length + 1);
                            }

                            weirdSpaceIndex = displayName.IndexOf(
                            moduleManifest.ModelName);

                            if (weirdSpaceIndex >= 0)
                            {
                                displayName = displayName.Remove(
                                    weirdSpaceIndex,
                                        moduleManifest.ModelName.Length);
                            }

                            moduleManifest.Name = displayName;

                            // For modular platforms interrogate about
                            // module disposition within the platform
                            IERInstalledModulePhysicalModel
                                installedModulePhysicalModel =
                                    installedModule as
                                        IERInstalledModulePhysicalModel;

                            // Only modules exposing the physical-model interface get slot data;
                            // others keep the manifest defaults. A connector slot of 3 becomes
                            // position 2.
                            if (installedModulePhysicalModel != null)
                            {
                                // Rebase connector index to be zero-relative
                                moduleManifest.ConnectorPosition =
                                    installedModulePhysicalModel.ConnectorSlot - 1;
                                moduleManifest.SlotCount =
                                    installedModulePhysicalModel.NumberOfSlot;
                            }

                            IERComponentCollection
                                componentCollection =
                                    installedModule.ComponentCollection;

                            // When the module reports no component collection, Components keeps
                            // its default.
                            if (componentCollection != null)
                            {
                                String[] components =
                                    new String[
                                        componentCollection.Count];

                                // The COM collection is indexed from 1 to Count, so item i goes to
                                // array slot i - 1, and a Count of 3 fills slots 0 to 2. Each
                                // component is released right after its name is copied.
                                for (int componentIndex = 1;
                                    componentIndex <=
                                        componentCollection.Count;
                                            ++componentIndex)
                                {
                                    IERComponent component =
                                        componentCollection.Item(
                                            componentIndex);

                                    components[componentIndex - 1] =
                                        component.Name;

                                    Marshal.FinalReleaseComObject(
                                        component);
                                }

                                moduleManifest.Components = components;

                                Marshal.FinalReleaseComObject(
                                    componentCollection);
                            }

                            // Every identified module gets the same optical module icon from the
                            // resources.
                            moduleManifest.Icon =
                                Resources.OpticalModuleIcon;

                            Marshal.FinalReleaseComObject(
                                installedModule);
                        }

                        // The query object is released whether or not a module was found.
                        Marshal.FinalReleaseComObject(
                            installedProductQuery);
                    }
                }
            }

            return moduleManifest;
        }
        #endregion
    }
}
