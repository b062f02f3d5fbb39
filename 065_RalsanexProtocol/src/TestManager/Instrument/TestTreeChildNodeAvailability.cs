/*
 * Takes a snapshot of a test tree node's child availability: the node type, the available and
 * unavailable position lists, and the maximum position. It builds new wrapper objects from the
 * source's values. By default it then releases the source object. Clone reuses the copying
 * constructor with the release skipped. Each property hands out the stored wrapper itself.
 */
#region Using directives

using System;
using System.Xml.XPath;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Communication;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.TestManager.Instrument
{
    public class TestTreeChildNodeAvailability : ICloneable, ComTestTreeChildNodeAvailability
    {
        /// <summary>
        /// Assigned only in the constructor. The getters return these same instances, so every
        /// caller shares them.
        /// </summary>
        private readonly TestTreeNodePositionList availableNodePosition;
        private readonly ETestTreeNodeType nodeType;
        private readonly TestTreeNodePositionList unavailableNodePosition;
        private readonly TestTreeNodePosition m_maximumPosition;

        /// <summary>
        /// Delegates with releaseComObject true, so the source is released after copying.
        /// </summary>
        public TestTreeChildNodeAvailability(ITestTreeChildNodeAvailability objectToCopy)
            : this(objectToCopy, true)
        { }

        public TestTreeChildNodeAvailability(ITestTreeChildNodeAvailability objectToCopy,
            bool releaseComObject)
        {
            // All four members are read before the release loop below runs.
            availableNodePosition = new TestTreeNodePositionList(objectToCopy.AvailableNodePosition);
            nodeType = objectToCopy.NodeType;
            unavailableNodePosition = new TestTreeNodePositionList(objectToCopy.UnavailableNodePosition);
            // A new TestTreeNodePosition is built from the source's maximum position and is not
            // shared with the source.
            m_maximumPosition = new TestTreeNodePosition(objectToCopy.MaximumPosition);

            // Pass false when the caller still needs objectToCopy afterward. Clone does this.
            if (releaseComObject)
            {
                // Calls Release until it returns zero.
                do
                {
                } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy) != 0);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Clone this className.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Passes false, so building the clone does not run the release loop on this instance.
            return new TestTreeChildNodeAvailability(this, false);
        }

        #endregion

        #region Properties


        #region AvailableNodePosition

        ///<summary>
        /// Gets the availableNodePosition property.
        ///</summary>
        public ComTestTreeNodePositionList AvailableNodePosition
        {
            get
            {
                // Returns the stored list, not a new copy.
                return availableNodePosition;
            }
        }

        #endregion

        #region NodeType

        ///<summary>
        /// Gets the nodeType property.
        ///</summary>
        public ETestTreeNodeType NodeType
        {
            get
            {
                return nodeType;
            }
        }

        #endregion

        #region unavailableNodePosition

        ///<summary>
        /// Gets the unavailableNodePosition property.
        ///</summary>
        public ComTestTreeNodePositionList UnavailableNodePosition
        {
            get
            {
                // Also the stored list, built once in the constructor.
                return unavailableNodePosition;
            }
        }

        #endregion

        ///<summary>
        /// Gets the maximum TestTreeNodePosition
        ///</summary>
        public ComTestTreeNodePosition MaximumPosition
        {
            get
            {
                // Returns the position built in the constructor.
                return m_maximumPosition;
            }
        }

        #endregion
    }
}
