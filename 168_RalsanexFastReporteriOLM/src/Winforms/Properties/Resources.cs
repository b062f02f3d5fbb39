namespace Ralsanex.FastReporter.iOLM.Winforms.Properties
{
    /// <summary>
    /// The configuration dialog's images (Resources.resx beside this file), read through their resource manager; written
    /// for the keys this part reads, as the generated Resources.Designer.cs is not in the tree.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.iOLM.Winforms.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static global::System.Drawing.Bitmap VisualClue => (global::System.Drawing.Bitmap)ResourceManager.GetObject("VisualClue", resourceCulture);
    }
}
