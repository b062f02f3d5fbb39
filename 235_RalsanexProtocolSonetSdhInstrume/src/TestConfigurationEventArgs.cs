/*
 * Event arguments for a TestConfiguration update notification, created empty by its
 * OnNotifyUpdate. The class implements ITestConfiguration, but every member throws
 * NotImplementedException, so the arguments carry no configuration values. Subscribers read the
 * current state from the TestConfiguration that raised the notification.
 */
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
        /// The constructor stores nothing, so every instance carries the same empty content.
        /// </summary>
        public TestConfigurationEventArgs() { }

        #endregion Constructor

        #region ITestConfiguration
        // These arguments carry no test configuration object, so its members throw.
        public ComTestModeList GetAvailableTestModes()
        {
        	// Because the interface is fully implemented, casting these arguments to
        	// ITestConfiguration compiles. The failure appears only at run time, on the first
        	// member used.
        	throw new NotImplementedException();
        }

        public ComClockModeList GetAvailableClockModes()
        {
        	throw new NotImplementedException();
        }

        public byte[] SerializeToDataModel()
        {
        	throw new NotImplementedException();
        }

        public void RestoreFromDataModel(byte[] savedTest)
        {
        	throw new NotImplementedException();
        }

        public byte[] GenerateReportData()
        {
        	throw new NotImplementedException();
        }

        public void Mount()
        {
        	throw new NotImplementedException();
        }

        public void Clear()
        {
        	throw new NotImplementedException();
        }

        public void ConfigureTestTree()
        {
        	throw new NotImplementedException();
        }

        /// <summary>
        /// Both accessors throw, so tools that read public properties, such as a debugger's watch
        /// window, show the exception instead of a value.
        /// </summary>
        public ETestMode TestMode
        {
        	get { throw new NotImplementedException(); }
        	set { throw new NotImplementedException(); }
        }

        public EClockMode ClockMode
        {
        	get { throw new NotImplementedException(); }
        	set { throw new NotImplementedException(); }
        }

        public string TestName
        {
        	get { throw new NotImplementedException(); }
        	set { throw new NotImplementedException(); }
        }

        public ComTestTreeNodeConfiguration RootTestTreeNode
        {
        	get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// The interface key is never examined; every call throws, whatever key is passed.
        /// </summary>
        public ComTestTreeNodeConfiguration GetTestTreeNode(string interfaceKey)
        {
        	throw new NotImplementedException();
        }

        public string TestDescription
        {
        	get { throw new NotImplementedException(); }
        	set { throw new NotImplementedException(); }
        }
        #endregion ITestConfiguration
    }
}
