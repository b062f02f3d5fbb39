using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The automation settings, read once from the configuration source when created.
    /// </summary>
    public class AvsConfiguration : IDisposableAvsConfiguration
    {
        private readonly AvsConfigurationInfo m_info;

        public AvsConfiguration(IWorkContext workContext, IAvsConfigurationSource source)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(source, "source");
            m_info = source.GetAvsConfigurationFromSource() ?? new AvsConfigurationInfo();
        }

        public bool Enabled
        {
            get { return m_info.Enabled; }
        }

        public int NavigationTimeoutValue
        {
            get { return m_info.NavigationTimeoutValue; }
        }

        public void Dispose()
        {
        }
    }
}
