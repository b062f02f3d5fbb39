namespace Ralsanex.Catalog.Properties
{
    /// <summary>
    /// The platform-dependent images of this part (PlatformDependentResources.resx beside this file), read through their
    /// resource manager; written for the keys the code reads.
    /// </summary>
    internal class PlatformDependentResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Catalog.Properties.PlatformDependentResources", typeof(PlatformDependentResources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap DorlerexLogo => (global::System.Drawing.Bitmap)ResourceManager.GetObject("DorlerexLogo");
    }
}
