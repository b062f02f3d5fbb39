/*
 * Accepts a new value only when it is not equal to the current one, compared with the default
 * equality comparer for T. The parameter is ignored.
 */
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <typeparam name="T"></typeparam>
    public class DbDataBasicSetter<T> : DbDataSetter<T>
    {
        /// <summary>
        /// Passes everything to the base setter and adds no state of its own.
        /// </summary>
        public DbDataBasicSetter(CtrlTestFeatureSetup ownerClass,
                                        CtrlData<T> ctrlData,
                                        IDbObjectID objectId,
                                        IWorkContext workContext,
                                        LocalDataUpdateDelegate localDataUpdateDelegate)
            : base(ownerClass, ctrlData, objectId, workContext, localDataUpdateDelegate)
        {
        }

        /// <summary>
        /// The value is taken when it differs from the current one; no parameter is used.
        /// </summary>
        protected override bool DoSetNewValue<P>(T newValue, P param)
        {
            // For a reference type that does not override Equals, this compares references, so an
            // equal but distinct instance still counts as a change.
            return !System.Collections.Generic.EqualityComparer<T>.Default.Equals(CurrentValue, newValue);
        }
    }
}
