using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Used internally for testing
	/// Child A Class
    /// </summary>
    [Serializable]
    public class DerivedAContainerForTest :
        BaseContainerForTest,
        IDerivedAContainerForTest
    {
        /// <summary>
        /// Member for the Data1DerivedA property
        /// </summary>
        	private uint m_data1DerivedA;
        /// <summary>
        /// Member for the Data2DerivedA property
        /// </summary>
        	private uint m_data2DerivedA;

        /// <summary>
        /// Construct object
        /// </summary>
        public DerivedAContainerForTest()
        {
        }

        /// <summary>
        /// Field specific to the A subclass, serialized after the base fields.
        /// </summary>
        public uint Data1DerivedA
        {
            get { return m_data1DerivedA; }
            set { m_data1DerivedA = value; }
        }

        /// <summary>
        /// Second field of the A subclass, written after Data1DerivedA.
        /// </summary>
        public uint Data2DerivedA
        {
            get { return m_data2DerivedA; }
            set { m_data2DerivedA = value; }
        }

    }
}
