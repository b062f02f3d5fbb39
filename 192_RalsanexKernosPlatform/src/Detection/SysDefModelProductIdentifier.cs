/*
 * Builds a ProductManifest listing the applications the COM installed-product service offers for a
 * module already identified as a SysDefModelModuleManifest. It creates the same query class by
 * CLSID and asks for the online application collection matching the module's Id and additional
 * information. Each entry becomes an ApplicationManifest with a file name, display name, icon and
 * command-line arguments that point the application at the module's address and slot. The product
 * name and icon are taken from application products until a non-empty name is set. Any other
 * manifest type, an unregistered or uncreatable class, or a null collection gives null.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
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
    class SysDefModelProductIdentifier : ProductIdentifier
    {
        /// <summary>
        /// Only SysDefModelModuleManifest inputs are handled, because the lookup needs the Id and
        /// additional information that SysDefModelModuleIdentifier stored.
        /// </summary>
        public override ProductManifest Identify(
            ModuleManifest moduleManifest)
        {
            ProductManifest productManifest = null;

            SysDefModelModuleManifest sysDefModuleManifest =
                moduleManifest as SysDefModelModuleManifest;

            if (sysDefModuleManifest != null)
            {
                // Same CLSID lookup as module identification; false makes it return null instead
                // of throwing when the class is not registered.
                Type installedProductQuery3Type =
                    Type.GetTypeFromCLSID(
                        new Guid(0x7749D64E, 0xA8BD, 0x11D4, 0x85, 0x60,
                            0x00, 0xD0, 0xB7, 0x83, 0x4D, 0x49), false);

                if (installedProductQuery3Type != null)
                {
                    IERInstalledProductQuery3 installedProductQuery = null;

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
                        IEROnlineAppCollection onlineAppCollection =
                            installedProductQuery.OnlineAppCollectionFromModuleID2(
                                sysDefModuleManifest.Id,
                                    sysDefModuleManifest.
                                        AdditionalInformation);

                        // A non-null collection always yields a manifest, even one with zero
                        // applications. The collection is walked with indices 1 to Count.
                        if (onlineAppCollection != null)
                        {
                            productManifest = new ProductManifest();
                            productManifest.ModuleManifest = moduleManifest;

                            for (int onlineAppIndex = 1;
                                onlineAppIndex <= onlineAppCollection.Count;
                                    ++onlineAppIndex)
                            {
                                IERBasicApp onlineApp =
                                    onlineAppCollection.Item(onlineAppIndex);

                                // The product name is filled from the first product that supplies
                                // a non-empty name, and later applications skip this block once it
                                // is set. The icon is loaded from the product's icon path; an
                                // unreadable or invalid file leaves the icon unset.
                                if (String.IsNullOrEmpty(
                                    productManifest.Name))
                                {
                                    IERInstalledProduct installedProduct =
                                        onlineApp.Product;

                                    if (installedProduct != null)
                                    {
                                        productManifest.Name =
                                            installedProduct.Name;

                                        try
                                        {
                                            productManifest.Icon =
                                                new Icon(
                                                    installedProduct.Icon);
                                        }
                                        catch (IOException)
                                        {
                                        }
                                        catch (ArgumentException)
                                        {
                                        }

                                        // The product object is released inside the loop once its
                                        // name and icon have been read.
                                        Marshal.FinalReleaseComObject(
                                            installedProduct);
                                    }
                                }

                                ApplicationManifest applicationManifest =
                                    new ApplicationManifest();
                                applicationManifest.Arguments =
                                    onlineApp.Parameters;

                                Address moduleAddress =
                                    moduleManifest.Address as
                                        Address;

                                // Module-specific switches are appended only when the manifest's
                                // address is an Address; otherwise the application gets just its
                                // stored parameters.
                                if (moduleAddress != null)
                                {
                                    if (!String.IsNullOrEmpty(
                                        sysDefModuleManifest.CmdLineUrl))
                                    {
                                        // The second field packs slot and unit: the slot minus 'A'
                                        // goes into the high 16 bits and the unit into the low
                                        // bits. A slot value of 67 ('C') with unit 2 gives (2 <<
                                        // 16) | 2 = 131074. The quoted part holds the address
                                        // text, the module display name and the slot in
                                        // parentheses.
                                        applicationManifest.Arguments +=
                                            String.Format(
                                                CultureInfo.
                                                    InvariantCulture,
                                                        " /{0}:{1}:\"{2}.{3}({4})\"",
                                                            sysDefModuleManifest.CmdLineUrl,
                                                            ((moduleAddress.Slot - (int)'A') << 16) |
                                                                moduleAddress.Unit,
                                                                    moduleAddress.ToString(false),
                                                                        sysDefModuleManifest.Name,
                                                                            moduleAddress.Slot);
                                    }

                                    // These switches are added for every addressed module after
                                    // the optional URL switch. The final order is the application
                                    // parameters, then the URL switch, then /URL, /SLOT and
                                    // /NOSHELL.
                                    applicationManifest.Arguments +=
                                        String.Format(
                                            CultureInfo.
                                                InvariantCulture,
                                                    " /URL:{0} /SLOT:{1} /NOSHELL",
                                                        moduleAddress.
                                                            ToString(false),
                                                        moduleAddress.Slot);
                                }

                                applicationManifest.FileName =
                                    onlineApp.ExecutableFile;
                                applicationManifest.Name =
                                    onlineApp.Name;

                                // The icon path from the COM entry is tried first; a missing or
                                // invalid file is ignored.
                                try
                                {
                                    applicationManifest.Icon =
                                        new Icon(onlineApp.Icon);
                                }
                                catch (IOException)
                                {
                                }
                                catch (ArgumentException)
                                {
                                }

                                // Falls back to the icon associated with the executable itself,
                                // again ignoring I/O and argument failures, so the icon may stay
                                // null.
                                if (applicationManifest.Icon == null)
                                {
                                    try
                                    {
                                        applicationManifest.Icon =
                                            Icon.ExtractAssociatedIcon(
                                                applicationManifest.
                                                    FileName);
                                    }
                                    catch (IOException)
                                    {

                                    }
                                    catch (ArgumentException)
                                    {
                                    }
                                }

                                productManifest.Applications.Add(
                                    applicationManifest);

                                // Each application entry is released after its data has been
                                // copied into the manifest.
                                Marshal.FinalReleaseComObject(
                                    onlineApp);
                            }

                            Marshal.FinalReleaseComObject(
                                onlineAppCollection);
                        }

                        Marshal.FinalReleaseComObject(
                            installedProductQuery);
                    }
                }
            }

            return productManifest;
        }
    }
}
