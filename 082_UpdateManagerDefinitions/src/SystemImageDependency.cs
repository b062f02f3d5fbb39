using System;

namespace UpdateManager.Definitions
{
    [Serializable]
    public class SystemImageDependency : ISystemImageDependency
    {
        private IProductVersion m_systemImageVersion;
        private IProductVersion m_systemUpgradeVersion;

        /// <summary>
        /// Each field gets its own ProductVersion instance, so changing one version in place leaves
        /// the other untouched.
        /// </summary>
        public SystemImageDependency()
        {
            m_systemImageVersion = new ProductVersion();
            m_systemUpgradeVersion = new ProductVersion();
        }

        public IProductVersion SystemImageVersion
        {
            get { return m_systemImageVersion; }
            set { m_systemImageVersion = value; }
        }

        public IProductVersion SystemUpgradeVersion
        {
            get { return m_systemUpgradeVersion; }
            set { m_systemUpgradeVersion = value; }
        }
    }
}
