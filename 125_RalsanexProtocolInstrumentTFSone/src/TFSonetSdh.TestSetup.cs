/*
 * Position setters for the Hop and Lop position containers. When given a new position value, each
 * one finds the matching canvas node for its connection point and test feature, then pairs that
 * node with a position info built from the value. The two classes follow the same pattern; they
 * differ only in the node ID type they match and the info type they create.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbDataSonetSdhHoPositionSetter : DbDataPositionSetter<TFSonetSdhHoPositionContainer>
    {
        public DbDataSonetSdhHoPositionSetter(CtrlTestFeatureSetup ownerClass, CtrlData<TFSonetSdhHoPositionContainer> ctrlData,
            IEqualityComparer<TFSonetSdhHoPositionContainer> comparer, ITestFeatureID categoryId, DatabaseTypes.IDbObjectID objectId, IWorkContext workContext)
            : base(ownerClass, ctrlData, comparer, categoryId, objectId, workContext)
        {
        }

        /// <summary>
        /// Returns at most one entry: the first node whose NodeId is a SonetSdhHopTestCanvasNodeId,
        /// mapped to a TFSonetSdhHoPositionInfo that wraps newValue. If no node matches, the
        /// dictionary comes back empty; nodes with other ID types and any later Hop nodes are
        /// ignored.
        /// </summary>
        protected override IDictionary<ITestCanvasNodeId, IInfo> GetNewInfos(TFSonetSdhHoPositionContainer newValue)
        {
            IDictionary<ITestCanvasNodeId, IInfo> infos = new Dictionary<ITestCanvasNodeId, IInfo>();

            IList<ITestBluePrintElement> testBluePrintElements;
            // Nodes are looked up by the base class's ConnectionPointID and TestFeatureID.
            WorkbenchTest.TryGetNodesForCategory(ConnectionPointID, TestFeatureID, out testBluePrintElements);
            
            foreach (ITestBluePrintElement testBluePrintElement in testBluePrintElements)
            {

                SonetSdhHopTestCanvasNodeId id
                    = testBluePrintElement.NodeId as SonetSdhHopTestCanvasNodeId;

                if (id != null)
                {
                    infos.Add(testBluePrintElement.NodeId, new TFSonetSdhHoPositionInfo(newValue));
                    // Stopping at the first match keeps the result to one entry, so Dictionary.Add
                    // runs once per call and cannot hit a duplicate key.
                    break;
                }
            }

            return infos;
        }
    }

    

    public class DbDataSonetSdhLoPositionSetter : DbDataPositionSetter<TFSonetSdhLoPositionContainer>
    {
        public DbDataSonetSdhLoPositionSetter(CtrlTestFeatureSetup ownerClass, CtrlData<TFSonetSdhLoPositionContainer> ctrlData,
            IEqualityComparer<TFSonetSdhLoPositionContainer> comparer, ITestFeatureID categoryId, DatabaseTypes.IDbObjectID objectId, IWorkContext workContext)
            : base(ownerClass, ctrlData, comparer, categoryId, objectId, workContext)
        {
        }

        /// <summary>
        /// Works like the Hop setter, but matches SonetSdhLopTestCanvasNodeId and creates a
        /// TFSonetSdhLoPositionInfo; the first matching node wins and the loop stops there.
        /// </summary>
        protected override IDictionary<ITestCanvasNodeId, IInfo> GetNewInfos(TFSonetSdhLoPositionContainer newValue)
        {
            IDictionary<ITestCanvasNodeId, IInfo> infos = new Dictionary<ITestCanvasNodeId, IInfo>();

            IList<ITestBluePrintElement> testBluePrintElements;
            WorkbenchTest.TryGetNodesForCategory(ConnectionPointID, TestFeatureID, out testBluePrintElements);

            foreach (ITestBluePrintElement testBluePrintElement in testBluePrintElements)
            {

                SonetSdhLopTestCanvasNodeId id
                    = testBluePrintElement.NodeId as SonetSdhLopTestCanvasNodeId;

                if (id != null)
                {
                    infos.Add(testBluePrintElement.NodeId, new TFSonetSdhLoPositionInfo(newValue));
                    break;
                }
            }

            return infos;
        }
    }
}
