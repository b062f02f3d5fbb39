/*
 * Orders setup actions only by the product each one carries; ProductAction plays no part. Products
 * are ordered by lowercased SPSN, and within one product versions go in ascending order, so older
 * ones come first, which is the reverse of ProductInformationComparer. NS numbers are weighed only
 * when the major, minor and service pack numbers all match.
 */
using System;
using System.Collections.Generic;

namespace UpdateManager.Definitions
{
    public class ProductsetupInformationComparer : IComparer<IProductSetupAction>
    {

        public int Compare(IProductSetupAction x, IProductSetupAction  y)
        {
            // If the two products' ToString results match, the actions count as equal.
            if (x.ProductInformation.ToString().Equals(y.ProductInformation.ToString()))
            {
                return 0;
            }

            if (x.ProductInformation.SPSN.ToLower() == y.ProductInformation.SPSN.ToLower())
            {
                // Same version number: an entry with an NS or HF number goes after one without,
                // and two entries alike in that respect compare as equal.
                if(x.ProductInformation.ProductVersion.MajorVersion == y.ProductInformation.ProductVersion.MajorVersion && 
                   x.ProductInformation.ProductVersion.MinorVersion == y.ProductInformation.ProductVersion.MinorVersion &&
                   x.ProductInformation.ProductVersion.ServicePackVersion == y.ProductInformation.ProductVersion.ServicePackVersion)
                {
                    bool xHasEntry = !string.IsNullOrEmpty(x.ProductInformation.NSIdentificationNumber)
                        || !string.IsNullOrEmpty(x.ProductInformation.HFIdentificationNumber);
                    bool yHasEntry = !string.IsNullOrEmpty(y.ProductInformation.NSIdentificationNumber)
                        || !string.IsNullOrEmpty(y.ProductInformation.HFIdentificationNumber);
                    // bool.CompareTo gives 1 when only x has an entry, -1 when only y has one, and
                    // 0 when both or neither have one.
                    return xHasEntry.CompareTo(yHasEntry);
                }

              
                    // The versions differ here, and NS numbers are not considered. A y older than
                    // x returns 1, so x goes later; for example, x 3.0 against y 2.5 gives 1.
                    if(y.ProductInformation.ProductVersion.MajorVersion < x.ProductInformation.ProductVersion.MajorVersion
                        || (y.ProductInformation.ProductVersion.MajorVersion == x.ProductInformation.ProductVersion.MajorVersion
                            && y.ProductInformation.ProductVersion.MinorVersion < x.ProductInformation.ProductVersion.MinorVersion)
                        || (y.ProductInformation.ProductVersion.MajorVersion == x.ProductInformation.ProductVersion.MajorVersion
                            && y.ProductInformation.ProductVersion.MinorVersion == x.ProductInformation.ProductVersion.MinorVersion
                            && y.ProductInformation.ProductVersion.ServicePackVersion < x.ProductInformation.ProductVersion.ServicePackVersion))
                    {
                        return 1;
                    }
                    // Otherwise x is older and goes first.
                    return -1;
                }        
            
            
             // Products with different names are ordered by name, so each product's
             // versions stay together.
             return string.Compare(x.ProductInformation.SPSN.ToLower(), y.ProductInformation.SPSN.ToLower(), StringComparison.Ordinal);
        
        }
    }
}
