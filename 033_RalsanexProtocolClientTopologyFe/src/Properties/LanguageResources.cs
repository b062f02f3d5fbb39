namespace Ralsanex.Protocol.Client.TopologyFeature.Properties
{
    // Declared nowhere; the resources ValidListReferenceTopology reads, from LanguageResources.resx beside it.
    internal static class LanguageResources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                {
                    s_resourceManager = new global::System.Resources.ResourceManager("Ralsanex.Protocol.Client.TopologyFeature.Properties.LanguageResources", typeof(LanguageResources).Assembly);
                }

                return s_resourceManager;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }


        internal static string Topology_SinglePort
        {
            get { return ResourceManager.GetString("Topology_SinglePort", Culture); }
        }

        internal static string Topology_Coupled
        {
            get { return ResourceManager.GetString("Topology_Coupled", Culture); }
        }

        internal static string Topology_Decoupled
        {
            get { return ResourceManager.GetString("Topology_Decoupled", Culture); }
        }

        internal static string Topology_SingleThrough
        {
            get { return ResourceManager.GetString("Topology_SingleThrough", Culture); }
        }

        internal static string Topology_DualRx
        {
            get { return ResourceManager.GetString("Topology_DualRx", Culture); }
        }

        internal static string Topology_DualPort
        {
            get { return ResourceManager.GetString("Topology_DualPort", Culture); }
        }

        internal static string Topology_DualThrough
        {
            get { return ResourceManager.GetString("Topology_DualThrough", Culture); }
        }
    }
}
