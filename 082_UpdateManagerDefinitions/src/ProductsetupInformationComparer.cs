using System;
using System.Collections.Generic;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Orders setup actions by their product: same name sorts oldest version first, which is the
    /// reverse of ProductInformationComparer.
    /// </summary>
    public class ProductsetupInformationComparer : IComparer<IProductSetupAction>
    {

        public int Compare(IProductSetupAction x, IProductSetupAction  y)
        {
            // Matching string forms of the products count as equal and skip the version checks.
            if (x.ProductInformation.ToString().Equals(y.ProductInformation.ToString()))
            {
                return 0;
            }

            if (x.ProductInformation.SPSN.ToLower() == y.ProductInformation.SPSN.ToLower())
            {
                // Same version number: an NS or HF entry in x goes after y, otherwise x goes
                // first, whichever order the arguments come in.
                if(x.ProductInformation.ProductVersion.MajorVersion == y.ProductInformation.ProductVersion.MajorVersion && 
                   x.ProductInformation.ProductVersion.MinorVersion == y.ProductInformation.ProductVersion.MinorVersion &&
                   x.ProductInformation.ProductVersion.ServicePackVersion == y.ProductInformation.ProductVersion.ServicePackVersion)
                {
                    if(!string.IsNullOrEmpty(x.ProductInformation.NSIdentificationNumber))
                    {
                        return 1;
                    }
                    if(!string.IsNullOrEmpty(x.ProductInformation.HFIdentificationNumber))
                    {
                        return 1;
                    }
                    return -1;
                }

              
                    // Returns 1 when x is newer than y, so older versions sort first, e.g. 1.2.0
                    // before 1.3.0.
                    if(y.ProductInformation.ProductVersion.MajorVersion < x.ProductInformation.ProductVersion.MajorVersion
                        || (y.ProductInformation.ProductVersion.MajorVersion == x.ProductInformation.ProductVersion.MajorVersion
                            && y.ProductInformation.ProductVersion.MinorVersion < x.ProductInformation.ProductVersion.MinorVersion)
                        || (y.ProductInformation.ProductVersion.MajorVersion == x.ProductInformation.ProductVersion.MajorVersion
                            && y.ProductInformation.ProductVersion.MinorVersion == x.ProductInformation.ProductVersion.MinorVersion
                            && y.ProductInformation.ProductVersion.ServicePackVersion < x.ProductInformation.ProductVersion.ServicePackVersion))
                    {
                        return 1;
                    }
                    return -1;
                }        
            
            
             // Products with different names compare as equal, so their relative order after
             // sorting is not fixed.
             return 0;         
        
        }
    }
}
