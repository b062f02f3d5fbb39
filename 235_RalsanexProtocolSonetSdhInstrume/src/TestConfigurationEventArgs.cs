using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Class encapsulating the configuration event arguments.
    /// </summary>
    [Serializable]
    public partial class TestConfigurationEventArgs : BaseConfigurationEventArgs, ITestConfiguration
    {
        #region Constructor

        /// <summary>
        /// Carries no data. OnNotifyUpdate raises it without the updated object XML.
        /// </summary>
        public TestConfigurationEventArgs() { }

        #endregion Constructor
    }
}
