/*
 * Holds a managed copy of a test tree node's type, data path list, and Tx and Rx positions, taken
 * from any ITestTreeNodeInformation source. The main constructor can release a COM source once it
 * has copied from it. Clone reuses that constructor with release turned off, because the source is
 * then this managed object. Positions are stored per direction in a dictionary that every position
 * accessor reads.
 */
namespace Ralsanex.Protocol.TestManager.Instrument
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class TestTreeNodeInformation : ICloneable, Ralsanex.Protocol.Instrument.Interop.ComTestTreeNodeInformation
    {
        #region Fields

        #region private

        private readonly ETestTreeNodeType nodeType;
        private TestTreeNodeDataPathList m_dataPathList;
        /// <summary>
        /// The constructor fills this with exactly the Tx and Rx entries. Any other direction value
        /// makes GetNodePosition throw KeyNotFoundException.
        /// </summary>
        private Dictionary<ETestTreeNodeDirection, TestTreeNodePosition> nodePosition = new Dictionary<ETestTreeNodeDirection, TestTreeNodePosition>(2);

        #endregion // private

        #endregion // Fields

        #region Methods

        #region Constructors

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="objectToCopy"></param>
        public TestTreeNodeInformation(ITestTreeNodeInformation objectToCopy) : this(objectToCopy, true)
        {
        }

        public TestTreeNodeInformation(ITestTreeNodeInformation objectToCopy, bool releaseComObject)
        {
            this.nodeType = objectToCopy.NodeType;
            // A managed source list is copied through the managed list constructor. Any other list
            // goes through the COM constructor, which also releases that list.
            this.m_dataPathList = objectToCopy.DatapathList is TestTreeNodeDataPathList managedList ? new TestTreeNodeDataPathList(managedList) : new TestTreeNodeDataPathList(objectToCopy.DatapathList);
            this.nodePosition.Add(ETestTreeNodeDirection.TestTreeNodeTypeTx, new TestTreeNodePosition(objectToCopy.GetNodePosition(ETestTreeNodeDirection.TestTreeNodeTypeTx)));
            this.nodePosition.Add(ETestTreeNodeDirection.TestTreeNodeTypeRx, new TestTreeNodePosition(objectToCopy.GetNodePosition(ETestTreeNodeDirection.TestTreeNodeTypeRx)));
            // The one-argument constructor passes true. Clone passes false, so the release loop
            // never runs on a managed instance.
            if (releaseComObject)
            {
                // Every read of objectToCopy happens above this point, before the release.
                do
                {
                }
                while (0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy));
            }
        }

        #endregion // Constructors

        #region ICloneable Members

        public object Clone()
        {
            return new TestTreeNodeInformation(this, false);
        }

        #endregion // ICloneable Members

        #region ITestTreeNodeInformation Members

        public ETestTreeNodeType NodeType
        {
            get
            {
                return this.nodeType;
            }
        }

        public ComTestTreeNodeDataPathList DatapathList
        {
            get
            {
                return this.m_dataPathList;
            }
        }

        public ComTestTreeNodePosition NodePosition
        {
            get
            {
                // This direction-less property always returns the Rx position.
                return this.nodePosition[ETestTreeNodeDirection.TestTreeNodeTypeRx];
            }
        }

        public ComTestTreeNodePosition GetNodePosition(ETestTreeNodeDirection direction)
        {
            return this.nodePosition[direction];
        }

        #endregion // ITestTreeNodeInformation Members

        #endregion // Methods
    }
}
