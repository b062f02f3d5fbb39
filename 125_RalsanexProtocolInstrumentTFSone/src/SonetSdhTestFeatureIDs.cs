/*
 * Defines value-compared IDs for test canvas nodes and test features: three node ID classes each
 * wrap one RateType, HoType or LoType value, and the feature ID carries no data. Equality is
 * decided in ValueEquals overrides by type plus that value, and DumpToString writes the value as a
 * padded text column.
 */
using System;
using System.Text;

using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// @ingroup Testeraufbau
    /// <summary>
    /// ID für ein SonetSdhRate
    /// </summary>
    public class SonetSdhRateTestCanvasNodeId : TestCanvasNodeId
    {
        /// <summary>
        /// The only value compared in ValueEquals; the private setter keeps it fixed after
        /// construction.
        /// </summary>
        public RateType Rate { get; private set; }

        public SonetSdhRateTestCanvasNodeId(RateType rate)
        {
            this.Rate = rate;
        }

        protected override bool ValueEquals(TestCanvasNodeId other)
        {
            // The is test also accepts subclasses; because && short-circuits, the as cast runs
            // only after the is test has passed, so Equals is never called on a null cast result.
            return ((other is SonetSdhRateTestCanvasNodeId) &&
                    this.Rate.Equals((other as SonetSdhRateTestCanvasNodeId).Rate));
        }

        public override void DumpToString(StringBuilder outputStringBuilder)
        {
            // PadRight(10) widens shorter names to ten characters but does not cut longer ones, so
            // the column stays aligned only for names up to ten characters.
            outputStringBuilder.Append(Rate.ToString().PadRight(10));
        }
    }

    /// @ingroup Testeraufbau
    /// <summary>
    /// ID für ein SonetSdhHop
    /// </summary>
    public class SonetSdhHopTestCanvasNodeId : TestCanvasNodeId
    {
        public HoType Ho { get; private set; }

        public SonetSdhHopTestCanvasNodeId(HoType ho)
        {
            this.Ho = ho;
        }

        protected override bool ValueEquals(TestCanvasNodeId other)
        {
            // Same rule as the rate ID: matching type and an equal Ho value.
            return ((other is SonetSdhHopTestCanvasNodeId) &&
                    this.Ho.Equals((other as SonetSdhHopTestCanvasNodeId).Ho));
        }

        public override void DumpToString(StringBuilder outputStringBuilder)
        {
            outputStringBuilder.Append(Ho.ToString().PadRight(10));
        }
    }

    /// @ingroup Testeraufbau
    /// <summary>
    /// ID für ein SonetSdhLop
    /// </summary>
    public class SonetSdhLopTestCanvasNodeId : TestCanvasNodeId
    {
        public LoType Lo { get; private set; }

        public SonetSdhLopTestCanvasNodeId(LoType lo)
        {
            this.Lo = lo;
        }

        protected override bool ValueEquals(TestCanvasNodeId other)
        {
            // Same rule again, comparing the Lo values.
            return ((other is SonetSdhLopTestCanvasNodeId) &&
                    this.Lo.Equals((other as SonetSdhLopTestCanvasNodeId).Lo));
        }

        public override void DumpToString(StringBuilder outputStringBuilder)
        {
            outputStringBuilder.Append(Lo.ToString().PadRight(10));
        }
    }

    /// @ingroup Testeraufbau
    /// <summary>
    /// ID fuer ein TestFeature auf einem SONETSDH Enviroment
    /// </summary>
    public class SonetSdhTestFeatureID : TestFeatureID
    {
        /// <summary>
        /// With no fields to compare, any two SonetSdhTestFeatureID instances, including
        /// subclasses, are equal, so the type alone identifies the feature.
        /// </summary>
        protected override bool ValueEquals(TestFeatureID other)
        {
            return (other is SonetSdhTestFeatureID);
        }
    }
}
