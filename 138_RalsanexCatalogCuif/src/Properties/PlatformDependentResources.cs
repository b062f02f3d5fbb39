namespace Ralsanex.Catalog.Cuif.Properties
{
    using System.Drawing;

    /// <summary>
    /// The platform-dependent images of this part. Their art is not in the tree: each image is a blank placeholder.
    /// </summary>
    public static class PlatformDependentResources
    {
        public static Image TrialWarning
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
