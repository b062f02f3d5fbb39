using System;
using System.Linq;
using System.Text;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// This class contains the ID for a pattern node.
    /// </summary>
    public class PatternTestCanvasNodeId : TestCanvasNodeId
    {
        /// <summary>
        /// This property returns the pattern type
        /// </summary>
        public PatternType Type { get; private set; }

        /// <summary>
        /// This is the constructor of the pattern ID.
        /// </summary>
        /// <param name="patternType">The pattern type.</param>
        public PatternTestCanvasNodeId(PatternType patternType)
        {
            // Type is the only value that equality uses, so two nodes with the same pattern type
            // count as the same node.
            Type = patternType;
        }

        /// <summary>
        /// This method is used to compare IDs.
        /// </summary>
        /// <param name="other">The other ID.</param>
        /// <returns>True if the IDs reference the same pattern node.</returns>
        protected override bool ValueEquals(TestCanvasNodeId other)
        {
            // Equality needs the same class here: a lane ID or another node ID never equals a
            // pattern ID, even for matching values.
            return other is PatternTestCanvasNodeId && Type.Equals((other as PatternTestCanvasNodeId).Type);
        }

        /// <summary>
        /// This method is used to dump the node id information into a string.
        /// </summary>
        /// <param name="outputStringBuilder">The StringBuilder into which the information is dumped.</param>
        public override void DumpToString(StringBuilder outputStringBuilder)
        {
            // PadRight(10) pads short names to a 10-character column but never cuts longer names,
            // so they widen the dump.
            outputStringBuilder.Append(Type.ToString().PadRight(10));
        }
    }

    /// <summary>
    /// This class contains the ID of a pattern lane node.
    /// </summary>
    public class PatternLaneTestCanvasNodeId : TestCanvasNodeId
    {
        /// <summary>
        /// This property returns the lane number.
        /// </summary>
        public int Number { get; private set; }

        /// <summary>
        /// This is the constructor of the pattern lane ID.
        /// </summary>
        /// <param name="number">The lane number.</param>
        public PatternLaneTestCanvasNodeId(int number)
        {
            // The number is stored as given, with no range check; negative and zero values are
            // kept.
            Number = number;
        }

        /// <summary>
        /// This method is used to compare IDs.
        /// </summary>
        /// <param name="other">The other ID.</param>
        /// <returns>True if the IDs reference the same pattern lane node.</returns>
        protected override bool ValueEquals(TestCanvasNodeId other)
        {
            // Two lane IDs are equal only when their lane numbers match; the type test keeps lane
            // IDs apart from pattern IDs.
            return other is PatternLaneTestCanvasNodeId && Number.Equals((other as PatternLaneTestCanvasNodeId).Number);
        }

        /// <summary>
        /// This method is used to dump the node id information into a string.
        /// </summary>
        /// <param name="outputStringBuilder">The StringBuilder into which the information is dumped.</param>
        public override void DumpToString(StringBuilder outputStringBuilder)
        {
            // For example, lane 3 gives "PatternLane3", which is already 12 characters, so the
            // padding adds nothing and the column is not aligned.
            outputStringBuilder.Append(String.Format("PatternLane{0}", Number).PadRight(10));
        }
    }


    /// <summary>
    /// This class contains the ID for the Pattern test feature.
    /// </summary>
    public class PatternTestFeatureID : TestFeatureID
    {
        /// <summary>
        /// This method is used to compare IDs.
        /// </summary>
        /// <param name="other">The other ID.</param>
        /// <returns>True if the IDs are of the same type.</returns>
        protected override bool ValueEquals(TestFeatureID other)
        {
            // The feature has no data, so every PatternTestFeatureID equals every other one.
            return other is PatternTestFeatureID;
        }
    }
}
