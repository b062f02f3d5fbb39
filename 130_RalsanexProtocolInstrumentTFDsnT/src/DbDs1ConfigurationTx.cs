/*
 * Extends the coupled configuration with one more valid-list setting, a Ds0ZeroSuppressionMethod.
 * It is exposed both as a concrete holder and through IDbDs1ConfigurationTx.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    using System;

    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    [Serializable]
    public class DbDs1ConfigurationTx:DbDs1ConfigurationCoupled, IDbDs1ConfigurationTx
    {
        private DbDataValidList<Ds0ZeroSuppressionMethod> m_zeroCodeSuppressionMethod;

        /// <summary>
        /// The base constructor has allocated the four inherited holders before this line runs, so
        /// after construction all five settings are non-null.
        /// </summary>
        public DbDs1ConfigurationTx ()
        {
            m_zeroCodeSuppressionMethod = new DbDataValidList<Ds0ZeroSuppressionMethod> ();
        }

        public DbDataValidList<Ds0ZeroSuppressionMethod> ZeroCodeSuppressionMethod
        {
            get
            {
                return m_zeroCodeSuppressionMethod;
            }
        }

        #region IDbDs1ConfigurationTx Members

        IDbDataValidList<Ds0ZeroSuppressionMethod> IDbDs1ConfigurationTx.ZeroCodeSuppressionMethod
        {
            get
            {
                return m_zeroCodeSuppressionMethod;
            }
        }

        #endregion
    }
}
