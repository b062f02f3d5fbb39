namespace Ralsanex.Protocol.Client.TopologyFeature.Properties
{
    // Declared nowhere; the resources ValidListReferenceTopology reads, from Resources.resx beside it.
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                {
                    s_resourceManager = new global::System.Resources.ResourceManager("Ralsanex.Protocol.Client.TopologyFeature.Properties.Resources", typeof(Resources).Assembly);
                }

                return s_resourceManager;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }


        internal static System.Drawing.Bitmap Topology_coupled_Icon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Topology_coupled_Icon", Culture); }
        }

        internal static System.Drawing.Bitmap Topology_decoupled_Icon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Topology_decoupled_Icon", Culture); }
        }

        internal static System.Drawing.Bitmap Topology_dualRx_Icon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Topology_dualRx_Icon", Culture); }
        }

        internal static System.Drawing.Bitmap Topology_through_Icon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Topology_through_Icon", Culture); }
        }
    }
}
