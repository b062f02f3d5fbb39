/*
 * Test feature ID whose equality depends only on type: any DsnPdhTestFeatureID matches another.
 */
using Ralsanex.Protocol.Instrument.Framework.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DsnPdhTestFeatureID : TestFeatureID
    {
        protected override bool ValueEquals(TestFeatureID other)
        {
            return other is DsnPdhTestFeatureID;
        }
    }
}
