/*
 * Turns a PDH position container into a map from canvas node ids to position infos, with one entry
 * for each lower multiplex level that the chosen mapping carries. GetNewInfos switches on the
 * container's Mapping and reads only the position fields that apply to that mapping. Everything
 * else is inherited from DbDataPositionSetter, and the constructor forwards all its arguments to
 * it unchanged.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDataDsnPdhPositionSetter : DbDataPositionSetter<TFDsnTypes.TFDsnPdhPositionContainer>
    {
        public DbDataDsnPdhPositionSetter(
            CtrlTestFeatureSetup ownerClass,
            CtrlData<TFDsnTypes.TFDsnPdhPositionContainer> ctrlData,
            IEqualityComparer<TFDsnTypes.TFDsnPdhPositionContainer> comparer,
            ITestFeatureID featureId,
            IDbObjectID objectId,
            IWorkContext workContext) : base(ownerClass, ctrlData, comparer, featureId, objectId, workContext)
        {
        }

        /// <summary>
        /// Builds a fresh dictionary on each call. The keys come from DsnPdhFactory.NodeId for the
        /// contained levels, not for the mapping itself. Example: Mapping E4E3E2E1 with
        /// E3TimeSlotInE4 = 2, E2TimeSlotInE3 = 3 and E1TimeSlotInE2 = 1 gives three entries: E3
        /// -&gt; info(2), E2 -&gt; info(3) and E1 -&gt; info(1).
        /// </summary>
        protected override IDictionary<ITestCanvasNodeId, IInfo> GetNewInfos(TFDsnTypes.TFDsnPdhPositionContainer newValue)
        {
            IDictionary<ITestCanvasNodeId, IInfo> newInfos = new Dictionary<ITestCanvasNodeId, IInfo>();

            switch (newValue.Mapping.Value)
            {
                // A DS3 carrying DS1 gives a single DS1 entry. Its info takes two numbers: first
                // the DS2 within the DS3, then the DS1 within that DS2.
                case TFDsnTypes.DsnPdhMapping.Ds3Ds1:
                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.Ds1),
                        new TFDsnPdhPositionInfo((int)newValue.Ds2NumberInDs3.Value, (int)newValue.E1Ds1NumberInDs2.Value));
                    break;
                // Uses the same two-number position as the DS1 case, taken from the same two
                // fields, but keyed by the E1 node.
                case TFDsnTypes.DsnPdhMapping.Ds3E1:
                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E1),
                        new TFDsnPdhPositionInfo((int)newValue.Ds2NumberInDs3.Value, (int)newValue.E1Ds1NumberInDs2.Value));
                    break;
                // The full E4-to-E1 chain gives one entry per level, and each entry holds a single
                // time slot within its parent level.
                case TFDsnTypes.DsnPdhMapping.E4E3E2E1:
                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E3),
                        new TFDsnPdhPositionInfo((int)newValue.E3TimeSlotInE4.Value));

                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E2),
                        new TFDsnPdhPositionInfo((int)newValue.E2TimeSlotInE3.Value));

                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E1),
                        new TFDsnPdhPositionInfo((int)newValue.E1TimeSlotInE2.Value));
                    break;
                // The shorter E4 chains drop the lowest levels, so E1TimeSlotInE2 and then
                // E2TimeSlotInE3 stop being read.
                case TFDsnTypes.DsnPdhMapping.E4E3E2:
                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E3),
                        new TFDsnPdhPositionInfo((int)newValue.E3TimeSlotInE4.Value));

                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E2),
                        new TFDsnPdhPositionInfo((int)newValue.E2TimeSlotInE3.Value));
                    break;
                case TFDsnTypes.DsnPdhMapping.E4E3:
                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E3),
                        new TFDsnPdhPositionInfo((int)newValue.E3TimeSlotInE4.Value));
                    break;
                // Chains that start at E3 have no E4 slot, so E3TimeSlotInE4 is ignored and the
                // top entry is E2.
                case TFDsnTypes.DsnPdhMapping.E3E2E1:
                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E2),
                        new TFDsnPdhPositionInfo((int)newValue.E2TimeSlotInE3.Value));

                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E1),
                        new TFDsnPdhPositionInfo((int)newValue.E1TimeSlotInE2.Value));
                    break;
                case TFDsnTypes.DsnPdhMapping.E3E2:
                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E2),
                        new TFDsnPdhPositionInfo((int)newValue.E2TimeSlotInE3.Value));
                    break;
                case TFDsnTypes.DsnPdhMapping.E2E1:
                    newInfos.Add(
                        DsnPdhFactory.NodeId(TFDsnTypes.DsnPdhMapping.E1),
                        new TFDsnPdhPositionInfo((int)newValue.E1TimeSlotInE2.Value));
                    break;

                // Any other mapping value returns an empty dictionary rather than an error.
                default:
                    break;
            }

            return newInfos;
        }
    }
}
