/*
 * Extends a test setup element with one bulk update, taking a map from database object ID to the
 * object to apply.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public interface ICtrlTestFeatureSetup : ITestSetupElement
    {
        void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply);
    }
}
