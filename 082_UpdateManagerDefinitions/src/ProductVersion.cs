using System;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// This structure represents product version and is represented as Major.Minor.SpVersion.Build
    /// Example: Major.Minor eg 5.0 the product's major and minor version
    ///          SpVersion eg 2 respresents service pack 2
    ///          Build eg 3 represents the build 3
    /// </summary>
    [Serializable]
    public class ProductVersion : IProductVersion
    {
        /// <summary>
        /// The four parts are zero by default, which is also what a string that fails to parse
        /// leaves behind.
        /// </summary>
        private int Major;
        private int Minor;
        private int SP;
        private int BuildNo;

        private String[] m_hotFixes;
        private String[] m_nS;

        #region Constructors

        /// <summary>
        /// Constructor takes product version as string value.
        /// </summary>
        /// <param name="productVersion">String value that denotes the product version.</param>
        public ProductVersion(String productVersion)
        {
            // A null or empty string leaves every part at zero.
            if(!String.IsNullOrEmpty(productVersion))
            {
                try
                {
                    MajorVersion = Convert.ToInt32(productVersion.Substring(0, productVersion.IndexOf(".")));
                    productVersion = productVersion.Substring(productVersion.IndexOf(".") + 1);

                    MinorVersion = Convert.ToInt32(productVersion.Substring(0, productVersion.IndexOf(".")));
                    productVersion = productVersion.Substring(productVersion.IndexOf(".") + 1);

                    ServicePackVersion = Convert.ToInt32(productVersion.Substring(0, productVersion.IndexOf(".")));
                    BuildVersion = Convert.ToInt32(productVersion.Substring(productVersion.IndexOf(".") + 1));
                }
                catch (FormatException)
                {
                    // On a parse error all four parts go back to zero, even those already read; a
                    // missing dot makes Substring throw ArgumentOutOfRangeException, which this
                    // ArgumentException handler also catches.
                    MajorVersion = MinorVersion = ServicePackVersion = BuildNo = 0;
                }
                catch (ArgumentException)
                {
                    MajorVersion = MinorVersion = ServicePackVersion = BuildNo = 0;
                }
                catch (OverflowException)
                {
                    MajorVersion = MinorVersion = ServicePackVersion = BuildNo = 0;
                }
            }
        }

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public ProductVersion()
            : this("0.0.0.0")
        {
        }

        #endregion //End of constructors.

        #region IProductVersion Members

        /// <summary>
        /// Fetch's the product version
        /// </summary>
        /// <returns>String denote's product version</returns>
        public String GetProductVersion()
        {
            return MajorVersion.ToString() + "." + MinorVersion.ToString() + "." + ServicePackVersion.ToString() + "." + 
                BuildVersion.ToString();
        }

        /// <summary>
        /// Sets the product version.
        /// </summary>
        /// <param name="productVersion">String containing product version.</param>
        public void SetProductVersion(String productVersion)
        {
            if (!String.IsNullOrEmpty(productVersion))
            {
                // Unlike the constructor, nothing is caught here, so malformed input throws and
                // can leave the earlier parts already changed.
                MajorVersion = Convert.ToInt32(productVersion.Substring(0, productVersion.IndexOf(".")));
                productVersion = productVersion.Substring(productVersion.IndexOf(".") + 1);

                MinorVersion = Convert.ToInt32(productVersion.Substring(0, productVersion.IndexOf(".")));
                productVersion = productVersion.Substring(productVersion.IndexOf(".") + 1);

                ServicePackVersion = Convert.ToInt32(productVersion.Substring(0, productVersion.IndexOf(".")));
                BuildVersion = Convert.ToInt32(productVersion.Substring(productVersion.IndexOf(".") + 1));
            }
            else
            {
                MajorVersion = 0;
                MinorVersion = 0;
                ServicePackVersion = 0;
                BuildVersion = 0;
            }
        }

        /// <summary>
        /// Fetch the major and minor product version
        /// </summary>
        /// <returns>Returns Major and minor version like 5.0</returns>
        public String GetMajorMinorVersion()
        {
            return MajorVersion.ToString() + "." + MinorVersion.ToString();
        }

        /// <summary>
        /// Denote's major version. Ex : The version 5.2 SP2 - The Major version is 5
        /// </summary>
        public int MajorVersion
        {
            get { return Major; }
            set { Major = value; }
        }

        /// <summary>
        /// Denote's minor version. Ex : The version 5.2 SP2 - The Minor version is 2
        /// </summary>
        public int MinorVersion
        {
            get { return Minor; }
            set { Minor = value; }
        }

        /// <summary>
        /// Denote's service pack version. Ex : The version 5.2 SP2 - The service pack version is SP2
        /// </summary>
        public int ServicePackVersion
        {
            get { return SP; }
            set { SP = value; }
        }

        /// <summary>
        /// Denote's the buil version. Ex : The version 5.2 SP2 - The build version
        /// </summary>
        public int BuildVersion 
        {
            get { return BuildNo; }
            set { BuildNo = value; }
        }

        public String[] HotFixes
        {
            set { m_hotFixes = value; }
            get { return m_hotFixes; }
        }

        public String[] NS
        {
            set { m_nS = value; }
            get { return m_nS; }
        }

        #endregion

        /// <summary>
        /// Compares the product version
        /// </summary>
        /// <param name="obj">object of type ProductVersion</param>
        /// <returns>
        /// true - If the objects are same
        /// false - If the objects are different
        /// </returns>
        public override bool Equals(Object obj)
        {
            bool same = false;
            IProductVersion objpro = obj as IProductVersion;
            if(null == objpro)
            {
                return false;
            }
            if (MajorVersion == objpro.MajorVersion && MinorVersion == objpro.MinorVersion &&
                ServicePackVersion == objpro.ServicePackVersion)
            {
                same = true;
            } 
            return same;
        }

        public override int GetHashCode()
        {
            // The hash is by reference while Equals compares values, so equal versions do not
            // share a hash.
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // The SP suffix appears only for a service pack above zero, for example "5.2 SP1" or
            // "5.2".
            if (ServicePackVersion > 0)
                return this.MajorVersion.ToString() + "." + this.MinorVersion.ToString() + " SP" +
                ServicePackVersion.ToString();
            return this.MajorVersion.ToString() + "." + this.MinorVersion.ToString();
        }
    }
}
