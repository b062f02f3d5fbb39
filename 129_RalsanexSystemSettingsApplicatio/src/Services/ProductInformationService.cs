using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.SystemSettingsApplication.Model;
using Microsoft.Win32.SafeHandles;
using Ralsanex.Kernos.Devices;
using System.Runtime.InteropServices;
namespace Ralsanex.SystemSettingsApplication.Services
{
    /// <summary>
    /// Reads product details once, in the constructor, from HKLM; the getters fall back to
    /// application settings where the registry gave nothing.
    /// </summary>
    public class ProductInformationService : IProductInformationService
    {
        /// <summary>
        /// The location of the machine's installed product list.
        /// </summary>
        private const string RK_INSTALLED_PRODUCT = @"SOFTWARE\Ralsanex\Installed Products";
        /// <summary>
        /// Value names are matched after lower-casing, so these constants must stay lower case; the
        /// install path is matched by substring, the rest exactly.
        /// </summary>
        private const string RV_EXEPATH = "installpath";
        private const string RV_VERSION = "version";
        private const string RV_SPON = "spon";
        private const string RV_COPYRIGHT_FROM = "copyrightfrom";
        private const string RV_COPYRIGHT_TO = "copyrightto";

        /// <summary>
        /// Stays null unless a matching registry entry holds a non-empty version value.
        /// </summary>
        private Version version;
        private string SPSN = string.Empty;
        private string manufacturer = string.Empty;
        private string softwareBaseline = string.Empty;
        private string softwareProductOfficialName = string.Empty;
        private string copyrightFrom = string.Empty;
        private string copyrightTo = string.Empty;

        /// <summary>
        /// Walks four key levels: manufacturer, baseline, SPSN, then install entries; an entry
        /// counts only if it is under a key named exactly SPSN and one of its path values equals
        /// installPath.
        /// </summary>
        public ProductInformationService(string SPSN, string installPath)
        {
            this.SPSN = SPSN;
            // A missing Installed Products key leaves every field at its default, so the getters
            // return settings fallbacks or empty strings.
            using (RegistryKey evinfo = Registry.LocalMachine.OpenSubKey(RK_INSTALLED_PRODUCT))
            {
                if (evinfo != null)
                {
                    // Get the top level list of DWORDs directly under Installed Products.
                    string[] mfname = evinfo.GetSubKeyNames();
                    foreach (string product in mfname)
                    {
                        // Now iterate through all the product clusters
                        // looking for the first matching installation path.
                        using (RegistryKey serv = evinfo.OpenSubKey(product))
                        {
                            // Technically, this check shouldn't be needed; but we are
                            // parsing a registry that may have been modified by another
                            // source, and that they may have deleted a DWORD.  In that
                            // case, we want to bypass and continue with the next
                            // manufacturer.
                            if (serv != null)
                            {
                                // Get our first manufacturer product version.
                                // These are the products that have been developed in-house
                                // and have a version number assigned.
                                string[] products = serv.GetSubKeyNames();
                                foreach (string prod in products)
                                {
                                    // Get our specific product cluster, either version / SPSN
                                    // or just SPSN.
                                    using (RegistryKey pnum = serv.OpenSubKey(prod))
                                    {
                                        // If there is no HKEY at this location, then bypass.
                                        if (pnum != null)
                                        {
                                            // Now, spin through all the version entries
                                            // in this cluster, and match up the find SPSN.
                                            string[] versions = pnum.GetSubKeyNames();
                                            foreach (string vers in versions)
                                            {
                                                // The comparison is ordinal and case-sensitive,
                                                // unlike the path check further down.
                                                if (vers == this.SPSN)
                                                {
                                                    using (RegistryKey inv = pnum.OpenSubKey(vers))
                                                    {
                                                        // Technically, this check shouldn't be needed; but we are
                                                        // parsing a registry that may have been modified by another
                                                        // source, and that they may have deleted a DWORD.  In that
                                                        // case, we want to bypass and continue with the next
                                                        // manufacturer.
                                                        if (inv != null)
                                                        {
                                                            // Every matching entry overwrites the fields, so
                                                            // when several match, the last one enumerated wins
                                                            // rather than the first.
                                                            string[] invnum = inv.GetSubKeyNames();
                                                            foreach (string inum in invnum)
                                                            {
                                                                using (RegistryKey binf = inv.OpenSubKey(inum))
                                                                {
                                                                    // Technically, this check shouldn't be needed; but we are
                                                                    // parsing a registry that may have been modified by another
                                                                    // source, and that they may have deleted a DWORD.  In that
                                                                    // case, we want to bypass and continue with the next
                                                                    // manufacturer.
                                                                    if (binf != null)
                                                                    {
                                                                        // There could be a problem where we have multiple invisible aspects
                                                                        // to our program, and these all will show up in the system / product
                                                                        // registry, and because we don't have visual HANDs,
                                                                        // the way to differentiate one from another is
                                                                        // by path.  The path is what the installer program
                                                                        // records as the installpath value.  But since we may
                                                                        // be running the software from source, or from a
                                                                        // different location, we don't hardcode or assume the path.
                                                                        // Instead, we check to see if any of the installpath
                                                                        // values for a particular cluster match the running
                                                                        // path exactly.  If they do, then we break.
                                                                        bool foundPath = false;



                                                                        string[] spixx = binf.GetValueNames();
                                                                        foreach (string name in spixx)
                                                                        {
                                                                            // Contains, not equality, so any value whose name
                                                                            // includes installpath, such as installpath2, is
                                                                            // checked as well.
                                                                            if (name.ToLower().Contains(RV_EXEPATH))
                                                                            {
                                                                                string fpath = binf.GetValue(name, string.Empty).ToString();
                                                                                if (fpath.EndsWith(@"\"))
                                                                                {
                                                                                    // Drops one trailing backslash so "C:\App\" compares
                                                                                    // equal to "C:\App"; a doubled trailing backslash
                                                                                    // still leaves one behind.
                                                                                    fpath = fpath.Remove(fpath.LastIndexOf(@"\"));
                                                                                }
                                                                                // The comparison ignores case because Windows paths
                                                                                // do.
                                                                                if (string.Compare(fpath, installPath, true) == 0)
                                                                                {
                                                                                    foundPath = true;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }

                                                                        // If we didn't find the exe path, then continue on to the next subkey.
                                                                        if (!foundPath)
                                                                            continue;
                                                                        // Read a second time only to scan the same names
                                                                        // again; the values are now taken from the matched
                                                                        // entry.
                                                                        spixx = binf.GetValueNames();
                                                                        // We have our product -- spin through all the matching names
                                                                        foreach (string name in spixx)
                                                                        {
                                                                            if (name.ToLower() == RV_VERSION)
                                                                            {
                                                                                string ver = binf.GetValue(name, string.Empty).ToString();
                                                                                if (!string.IsNullOrEmpty(ver))
                                                                                {
                                                                                    // new Version throws on a malformed string such as
                                                                                    // "1", and the exception escapes the constructor.
                                                                                    version = new Version(ver);
                                                                                }
                                                                            }
                                                                            if (name.ToLower() == RV_SPON)
                                                                            {
                                                                                string spon = binf.GetValue(name, string.Empty).ToString();
                                                                                if (!string.IsNullOrEmpty(spon))
                                                                                {
                                                                                    softwareProductOfficialName = spon;
                                                                                }
                                                                            }
                                                                            if (name.ToLower() == RV_COPYRIGHT_FROM)
                                                                            {
                                                                                string copyfrom = binf.GetValue(name, string.Empty).ToString();
                                                                                if (!string.IsNullOrEmpty(copyfrom))
                                                                                {
                                                                                    copyrightFrom = copyfrom;
                                                                                }

                                                                            }
                                                                            if (name.ToLower() == RV_COPYRIGHT_TO)
                                                                            {
                                                                                string copyto = binf.GetValue(name, string.Empty).ToString();
                                                                                if (!string.IsNullOrEmpty(copyto))
                                                                                {
                                                                                    copyrightTo = copyto;
                                                                                }

                                                                            }
                                                                        }
                                                                        // Set even when none of the named values were
                                                                        // present, so Manufacturer and SoftwareBaseline
                                                                        // reflect the last matching entry.
                                                                        manufacturer = product;
                                                                        softwareBaseline = prod;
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
        }
        public string SoftwareProductShortName
        {
            get
            {
                return SPSN;
            }
        }

        /// <summary>
        /// Caches the settings fallback in the field on first read, so later reads skip the lookup.
        /// </summary>
        public string SoftwareProductOfficialName
        {
            get
            {
                if (string.IsNullOrEmpty(softwareProductOfficialName))
                    softwareProductOfficialName = Properties.Settings.Default.SPON;

                return softwareProductOfficialName;
            }
        }

        public string Manufacturer
        {
            get
            {
                if (string.IsNullOrEmpty(manufacturer))
                    manufacturer = Properties.Settings.Default.productVendorName;

                return manufacturer;
            }
        }

        public string SoftwareBaseline
        {
            get
            {
                return softwareBaseline;
            }
        }

        /// <summary>
        /// Read from the "Shell" version data beside the running executable on every call, not from
        /// the registry version above.
        /// </summary>
        public string Version
        {
            get
            {
                Ralsanex.Kernos.Platform.VersionInformation bin = new Ralsanex.Kernos.Platform.VersionInformation(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "Shell");
                if (bin.Versions().Count > 0)
                {
                    ApplicationVersion ver = bin.Versions()[0];
                    return ver.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Lists every entry after the first, which Version already shows; with only one entry the
        /// list comes back empty.
        /// </summary>
        public List<string> VersionDetails
        {
            get
            {
                List<string> details = new List<string>();
                Ralsanex.Kernos.Platform.VersionInformation bin = new Ralsanex.Kernos.Platform.VersionInformation(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "Shell");
                if (bin.Versions().Count > 1)
                {
                    foreach (ApplicationVersion ver in bin.Versions())
                    {
                        details.Add(ver.ToString());
                    }
                    // Drops the leading entry, the same one the Version property returns.
                    details.RemoveAt(0);
                }
                return details;
            }
        }

        /// <summary>
        /// Example: from "2010", to "2015" gives "2010-2015"; equal years give "2010"; only one
        /// year set gives that year alone.
        /// </summary>
        public string CopyrightYears
        {
            get
            {
                string copyrightyears = Properties.Settings.Default.copyrightYears;
                if (!string.IsNullOrEmpty(copyrightFrom))
                {
                    copyrightyears = copyrightFrom;
                    // Ordinal, case-sensitive text comparison, so "2015" and " 2015" count as
                    // different years.
                    if (!string.IsNullOrEmpty(copyrightTo) && string.Compare(copyrightFrom, copyrightTo) != 0)
                    {
                        copyrightyears += "-";
                        copyrightyears += copyrightTo;
                    }
                }
                    
                else if (!string.IsNullOrEmpty(copyrightTo))
                    copyrightyears = copyrightTo;

                return copyrightyears;
            }
        }
    }
}
