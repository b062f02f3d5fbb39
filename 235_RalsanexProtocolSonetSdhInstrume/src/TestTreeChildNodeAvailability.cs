/*
 * Wraps a test tree child-node availability record from the instrument's COM interface in a
 * serializable object that exposes the same interfaces. The copying constructor reads the four
 * properties once and turns any COM-backed position list or position into its managed counterpart.
 * It can then fully release the source COM object. After that the properties only return the
 * stored values, and Clone builds a new instance from this one without releasing anything.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// <file_summary>
    /// This file defines the connector class for the 
    /// Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeChildNodeAvailability interface.
    /// </file_summary>
    /// </summary>
    [System.Serializable()]
    public class TestTreeChildNodeAvailability : ICloneable, ComTestTreeChildNodeAvailability, ITestTreeChildNodeAvailability
    {
        #region Data Members

        private readonly ComTestTreeNodePositionList availableNodePosition;
        private readonly ETestTreeNodeType nodeType;
        private readonly ComTestTreeNodePositionList unavailableNodePosition;
        private readonly ComTestTreeNodePosition childNodeAvailability;

        #endregion

        #region Constructors

        /// <summary>
        /// Releases the source after copying, so it is meant for wrapping a COM object.
        /// </summary>
        public TestTreeChildNodeAvailability(
            ITestTreeChildNodeAvailability objectToCopy)
            : this(objectToCopy, true) 
        { }

        public TestTreeChildNodeAvailability(
            ITestTreeChildNodeAvailability objectToCopy, 
            bool releaseComObject)
        {
            // Positions that are already managed objects are shared as they are.
            ComTestTreeNodePositionList available = objectToCopy.AvailableNodePosition;
            availableNodePosition = Marshal.IsComObject(available) ? new TestTreeNodePositionList(available) : available;
            nodeType = objectToCopy.NodeType;
            ComTestTreeNodePositionList unavailable = objectToCopy.UnavailableNodePosition;
            unavailableNodePosition = Marshal.IsComObject(unavailable) ? new TestTreeNodePositionList(unavailable) : unavailable;
            ComTestTreeNodePosition maximum = objectToCopy.MaximumPosition;
            childNodeAvailability = Marshal.IsComObject(maximum) ? new TestTreeNodePosition(maximum) : maximum;

            // Releasing in a loop until the count reaches zero drops every reference held by the
            // runtime wrapper, so the caller must not use the source after this constructor
            // returns.
            if (releaseComObject) { while (Marshal.ReleaseComObject(objectToCopy) > 0); }
        }

        #endregion

        public object Clone() {
            // Passing false skips the COM release, because this instance is not a COM object;
            // stored values that are not COM objects are shared with the clone rather than copied.
            return new TestTreeChildNodeAvailability(this, false);
        }

        public ComTestTreeNodePositionList AvailableNodePosition {
            get { 
                return availableNodePosition;
            }
        }

        public ETestTreeNodeType NodeType {
            get { 
                return nodeType;
            }
        }

        public ComTestTreeNodePositionList UnavailableNodePosition {
            get {
                return unavailableNodePosition;
            }
        }

        public ComTestTreeNodePosition MaximumPosition
        {
            get {
                // Returns the copy taken from the source's MaximumPosition.
                return childNodeAvailability; 
            }
        }
    }
}
