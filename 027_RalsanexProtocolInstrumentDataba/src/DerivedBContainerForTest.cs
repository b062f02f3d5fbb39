using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Used internally for testing
	/// Child B Class
    /// </summary>
    [Serializable]
    public class DerivedBContainerForTest :
        BaseContainerForTest,
        IDerivedBContainerForTest
    {
        /// <summary>
        /// Member for the Data1DerivedB property
        /// </summary>
        	private uint m_data1DerivedB;
        /// <summary>
        /// Member for the Data2DerivedB property
        /// </summary>
        	private uint m_data2DerivedB;

        /// <summary>
        /// Construct object
        /// </summary>
        public DerivedBContainerForTest()
        {
        }

        /// <summary>
        /// Field specific to the B subclass, serialized after the base fields.
        /// </summary>
        public uint Data1DerivedB
        {
            get { return m_data1DerivedB; }
            set { m_data1DerivedB = value; }
        }

        /// <summary>
        /// Second field of the B subclass, written after Data1DerivedB.
        /// </summary>
        public uint Data2DerivedB
        {
            get { return m_data2DerivedB; }
            set { m_data2DerivedB = value; }
        }

    }
}
