/*
 * Orders products by their SPSN, ignoring case, and within one SPSN puts newer versions first.
 * When the major and minor versions match, NS- or HF-numbered packages go after plain ones. Every
 * call reads SPSN and ProductVersion on both arguments, so a null in any of them throws.
 */
using System;
using System.Collections.Generic;

namespace UpdateManager.Definitions
{
    public class ProductInformationComparer : IComparer<IProductInformation>
    {

        public int Compare(IProductInformation x, IProductInformation y)
        {
            // If both ToString results are equal, the method returns 0 before any field is read.
            if (x.ToString().Equals(y.ToString()))
            {
                return 0;
            }

            // The SPSN match ignores case through ToLower, and different names fall through to the
            // final name comparison.
            if (x.SPSN.ToLower() == y.SPSN.ToLower())
            {
                // Same major, minor and service pack: x is placed after y when only x carries an NS
                // or HF number, before y when only y does, and both count as equal otherwise.
                if(x.ProductVersion.MajorVersion == y.ProductVersion.MajorVersion && 
                   x.ProductVersion.MinorVersion == y.ProductVersion.MinorVersion &&
                   x.ProductVersion.ServicePackVersion == y.ProductVersion.ServicePackVersion)
                {
                    bool yMarked = !string.IsNullOrEmpty(y.NSIdentificationNumber) || !string.IsNullOrEmpty(y.HFIdentificationNumber);
                    if(!string.IsNullOrEmpty(x.NSIdentificationNumber))
                    {
                        return yMarked ? 0 : 1;
                    }
                    if(!string.IsNullOrEmpty(x.HFIdentificationNumber))
                    {
                        return yMarked ? 0 : 1;
                    }
                    return yMarked ? -1 : 0;
                }

                // This is reached only when the service pack numbers differ. An NS number then
                // outweighs the service pack, so an NS package goes after a plain one whatever
                // their service packs are.
                if(x.ProductVersion.MajorVersion == y.ProductVersion.MajorVersion
                    && x.ProductVersion.MinorVersion == y.ProductVersion.MinorVersion)
                {
                    if(!string.IsNullOrEmpty(x.NSIdentificationNumber) && !string.IsNullOrEmpty(y.NSIdentificationNumber))
                    {
                        // When both have NS numbers, the order uses the product's SPVersion, not
                        // ProductVersion.ServicePackVersion, with the higher first; for example,
                        // SPVersion 3 against 2 gives -1, so x leads.
                        if(x.SPVersion == y.SPVersion)
                        {
                            return 0;
                        }
                        if(x.SPVersion > y.SPVersion)
                        {
                            return -1;
                        }
                        return 1;
                    }
                    if(!string.IsNullOrEmpty(x.NSIdentificationNumber))
                    {
                        return 1;
                    }
                    if(!string.IsNullOrEmpty(y.NSIdentificationNumber))
                    {
                        return -1;
                    }
                }

                // This is reached when the major or minor versions differ, or when the service
                // pack differs and neither package has an NS number. A newer y returns 1 so that
                // newer versions sort first; for example, x 2.1 against y 3.0 gives 1.
                if(y.ProductVersion.MajorVersion > x.ProductVersion.MajorVersion
                    || (y.ProductVersion.MajorVersion == x.ProductVersion.MajorVersion
                        && y.ProductVersion.MinorVersion > x.ProductVersion.MinorVersion)
                    || (y.ProductVersion.MajorVersion == x.ProductVersion.MajorVersion
                        && y.ProductVersion.MinorVersion == x.ProductVersion.MinorVersion
                        && y.ProductVersion.ServicePackVersion > x.ProductVersion.ServicePackVersion))
                {
                    return 1;
                }
                // In every other case x is newer and goes first, because equal versions have
                // already returned in the first branch.
                return -1;
            }

            // Different names are ordered by a culture-sensitive CompareTo of the lowercased SPSN
            // values.
            return x.SPSN.ToLower().CompareTo(y.SPSN.ToLower());

        }
    }
}
