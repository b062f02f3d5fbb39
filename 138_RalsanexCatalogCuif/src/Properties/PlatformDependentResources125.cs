namespace Ralsanex.Catalog.Cuif.Properties
{
    using System.Drawing;

    /// <summary>
    /// The platform-dependent images of this part at 125 % scaling. Their art is not in the tree: each image is a blank
    /// placeholder.
    /// </summary>
    public static class PlatformDependentResources125
    {
        public static Image TrialWarning
        {
            get { return new Bitmap(40, 40); }
        }
    }
}
