/*
 * Turns detected module manifests into product manifests by looking up installed software in the
 * local machine registry. GetProducts passes each module to Identify, which ignores any manifest
 * of another type. Identify finds the installed product key through FindProductKey and adds one
 * application entry per installed version whose folder holds an executable. Each entry gets its
 * icon, an image, and any user guide or quick reference PDF found in the install folder.
 * CompleteProductManifest leaves all further work to the base class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using Ralsanex.Kernos.Platform.Detection;
using Microsoft.Win32;

namespace Ralsanex.Oltsx.Detection
{
	/// <summary>
	/// Class that serves to identify the set of <see cref="Ralsanex.Kernos.Platform.Detection.ProductManifest">products</see> 
	/// from a set of <see cref="Ralsanex.Kernos.Platform.Detection.ModuleManifest">modules</see> and to obtain an updated 
	/// <see cref="ModuleManifest"/> if possible.
	/// </summary>
	public class ProductIdentifier : Ralsanex.Kernos.Platform.Detection.ProductIdentifier
	{
		/// <summary>
		/// Instantiates a new ProductIdentifier.
		/// It should be given the <see cref="Ralsanex.Kernos.Platform.Detection.ProductManifest">ProductManifests</see> to identify.
		/// </summary>
		public ProductIdentifier()
		{
		}

		/// <summary>
		/// Identify the product information (through the registry) from the given module (manifest).
		/// </summary>
		/// <param name="moduleManifest">Module Manifest with initial module information.</param>
		/// <returns>Product manifest with product information.</returns>
		public override ProductManifest Identify(Ralsanex.Kernos.Platform.Detection.ModuleManifest moduleManifest)
		{
			ModuleManifest module = moduleManifest as ModuleManifest;
			// Returning null marks a module of another kind; GetProducts relies on this to leave
			// it out of the result.
			if (module == null)
			{
				return null;
			}

			ProductManifest product = new ProductManifest();
			product.ModuleManifest = module;
			product.Name = "OLTS";
			const string installPathKey = "InstallPath";
            string compatibilityName;
            // The returned path is relative to HKEY_LOCAL_MACHINE, which is why it is opened
            // directly under Registry.LocalMachine below. An empty string means no installed
            // product was found, and the product is then returned with no applications.
            string regProductKey = FindProductKey("OLTS", out compatibilityName);
			if (!string.IsNullOrEmpty(regProductKey))
			{
                using (RegistryKey regProduct = Registry.LocalMachine.OpenSubKey(regProductKey))
                {
                    if (regProduct != null)
                    {
                        string[] subKeyNames = regProduct.GetSubKeyNames();
                        // Every version subkey is examined, not only the one FindProductKey
                        // matched, so several installed versions each yield their own application
                        // entry.
                        for (int subKeyIndex = 0; subKeyIndex < subKeyNames.Length; subKeyIndex++)
                        {
                            using (RegistryKey regProdVer = regProduct.OpenSubKey(subKeyNames[subKeyIndex]))
                            {
                                string installPath = regProdVer.GetValue(installPathKey, string.Empty).ToString();
                                // Versions without an install path are skipped silently.
                                if (!string.IsNullOrEmpty(installPath))
                                {
                                    string appName = Ralsanex.Oltsx.Properties.Resources.ApplicationName;
                                    string appFileName = Path.Combine(installPath, "iOlts.exe"); // new OLTS
                                    // The newer executable name is preferred; the older one is
                                    // tried only when the newer file is absent, and if neither
                                    // exists this version adds nothing.
                                    if (!File.Exists(appFileName))
                                    {
                                        appFileName = Path.Combine(installPath, "Olts.exe"); // old OLTS
                                    }

                                    if (File.Exists(appFileName))
                                    {
                                        ApplicationManifest applicationManifest = new ApplicationManifest();
                                        // The version subkey name is appended only when more than
                                        // one subkey exists. For example, subkeys "2.0" and "3.1"
                                        // give two entries ending in " 2.0" and " 3.1", while a
                                        // single subkey keeps the plain application name.
                                        if (subKeyNames.Length > 1)
                                        {
                                            applicationManifest.Name = appName + " " + subKeyNames[subKeyIndex];
                                        }
                                        else
                                        {
                                            applicationManifest.Name = appName;
                                        }
                                        applicationManifest.FileName = appFileName;
                                        applicationManifest.Icon = Ralsanex.Oltsx.Properties.Resources.ModuleIcon;
                                        // The image is decoded from the embedded resource bytes
                                        // through a memory stream, which is disposed once the
                                        // bitmap has been added.
                                        using (MemoryStream memoryStream = new MemoryStream(Ralsanex.Oltsx.Properties.Resources.ModuleImage))
                                        {
                                            applicationManifest.Images.Add(new Bitmap(memoryStream));
                                        }
                                        // Both guides are optional; each URL is set only when its
                                        // PDF exists in the install folder, so a missing guide
                                        // leaves that property unset.
                                        string userGuide = Path.Combine(installPath, "User Guide OLTS.pdf");
                                        if (File.Exists(userGuide))
                                        {
                                            applicationManifest.UserGuideUrl = userGuide;
                                        }
                                        string quickReference = Path.Combine(installPath, "Quick Reference Guide OLTS.pdf");
                                        if (File.Exists(quickReference))
                                        {
                                            applicationManifest.QuickReferenceGuideUrl = quickReference;
                                        }
                                        product.Applications.Add(applicationManifest);
                                    }
                                }
                            }
                        }
                    }
                }
			}
			// A product is returned for every module of this type, even when no application was
			// found.
			return product;
		}

		/// <summary>
		/// Gets the list of products associated with the modules in the given module information list.
		/// </summary>
		/// <returns>List of product manifests (each with information about a single product).</returns>
		public override ProductManifestCollection GetProducts(ModuleManifestCollection moduleManifestList)
		{
			ProductManifestCollection productManifestList = new ProductManifestCollection();
			// A null input gives an empty collection rather than an exception.
			if (moduleManifestList != null)
			{
				foreach (Ralsanex.Kernos.Platform.Detection.ModuleManifest module in moduleManifestList)
				{
					// Modules that Identify rejects are skipped, so the result can be shorter than
					// the input.
					ProductManifest productManifest = Identify(module);
					if (productManifest != null)
					{
						productManifestList.Add(productManifest);
					}
				}
			}
			return productManifestList;
		}

		/// <summary>
        /// Updates all product manifests in the given collection of product manifests, adding information about
		/// the modules in the collection - looks for an updated module driver to copy into the local machine.
		/// </summary>
		/// <param name="productManifestList">Collection of product manifests.</param>
		public override void CompleteProductManifest(ProductManifestCollection productManifestList)
		{
			// No product-specific completion is done here; all of it comes from the base
			// implementation.
			base.CompleteProductManifest(productManifestList);
		}

        /// <summary>
        /// Walks HKLM\SOFTWARE\Ralsanex\Installed Products\baseline\version\product\ver and returns
        /// the first product key with a non-empty InstallPath, matching the product name
        /// case-insensitively.
        /// </summary>
        internal static string FindProductKey(string productName, out string baseLineName)
        {
            // Set before the search so callers get an empty name when nothing is found.
            baseLineName = string.Empty;
            using (RegistryKey regOrganization = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ralsanex\\Installed Products"))
            {
                if (regOrganization != null)
                {
                    foreach (string baseLineKey in regOrganization.GetSubKeyNames())
                    {
                        using (RegistryKey regBaseLine = regOrganization.OpenSubKey(baseLineKey))
                        {
                            if (regBaseLine != null)
                            {
                                foreach (string version in regBaseLine.GetSubKeyNames())
                                {
                                    using (RegistryKey regVersion = regBaseLine.OpenSubKey(version))
                                    {
                                        if (regVersion != null)
                                        {
                                            foreach (string name in regVersion.GetSubKeyNames())
                                            {
                                                // Only the third level is matched against the
                                                // product name. The first two levels are enumerated
                                                // without filtering, so the first match in registry
                                                // enumeration order wins.
                                                if (string.Compare(name, productName, StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    using (RegistryKey regProduct = regVersion.OpenSubKey(name))
                                                    {
                                                        if (regProduct != null)
                                                        {
                                                            foreach (string ver in regProduct.GetSubKeyNames())
                                                            {
                                                                using (RegistryKey regProdVer = regProduct.OpenSubKey(ver))
                                                                {
                                                                    // A product key is accepted only when at least one
                                                                    // of its version subkeys has a non-empty
                                                                    // InstallPath; otherwise the search continues with
                                                                    // the next key.
                                                                    if (regProdVer != null && !string.IsNullOrEmpty(regProdVer.GetValue("InstallPath", string.Empty).ToString()))
                                                                    {
                                                                        // The out value is the name of the second-level key
                                                                        // under which the product was found.
                                                                        baseLineName = version;
                                                                        // RegistryKey.Name is the full path starting with
                                                                        // the hive name, e.g.
                                                                        // "HKEY_LOCAL_MACHINE\SOFTWARE\...\OLTS". Stripping
                                                                        // that prefix gives a path that
                                                                        // Registry.LocalMachine.OpenSubKey accepts.
                                                                        return regProduct.Name.Replace(Registry.LocalMachine.Name + "\\", string.Empty); // need to return a local machine based key
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the root key is missing or no product key qualifies.
            return string.Empty;
        }
	}
}
