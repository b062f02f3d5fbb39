using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Used internally for testing
	/// Parent Class
    /// </summary>
    [Serializable]
    public class BaseContainerForTest :
        IBaseContainerForTest
    {
        /// <summary>
        /// Member for the Data1Base property
        /// </summary>
        	private uint m_data1Base;
        /// <summary>
        /// Member for the Data2Base property
        /// </summary>
        	private uint m_data2Base;

        /// <summary>
        /// Construct object
        /// </summary>
        public BaseContainerForTest()
        {
        }

        /// <summary>
        /// Plain stored value, carried by both the binary and the text formatters.
        /// </summary>
        public uint Data1Base
        {
            get { return m_data1Base; }
            set { m_data1Base = value; }
        }

        /// <summary>
        /// Plain stored value, written after Data1Base in both formats.
        /// </summary>
        public uint Data2Base
        {
            get { return m_data2Base; }
            set { m_data2Base = value; }
        }

    }
}
