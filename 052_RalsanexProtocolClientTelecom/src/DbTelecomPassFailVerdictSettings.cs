/*
 * Holds two pass/fail verdict settings as a DbObject, each kept in a DbDataValidList that the
 * constructor creates. Each field is exposed both through a public property and through an
 * explicit IDbTelecomPassFailVerdictSettings member, and both return the same container.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    [Serializable]
    public class DbTelecomPassFailVerdictSettings : DbObject, IDbTelecomPassFailVerdictSettings
    {
        #region member variables
        /// <summary>
        /// One field is for the bit-error verdict and one is for the SDT verdict. Neither field is
        /// reassigned after construction.
        /// </summary>
        DbDataValidList<BitErrorPassFailVerdict> m_bitErrorPassFailVerdict;
        DbDataValidList<SdtPassFailVerdict> m_sdtPassFailVerdict;
        #endregion member variables


        /// <summary>
        /// Creating both containers here means neither property returns null.
        /// </summary>
        public DbTelecomPassFailVerdictSettings()
        {
            m_bitErrorPassFailVerdict = new DbDataValidList<BitErrorPassFailVerdict>();
            m_sdtPassFailVerdict = new DbDataValidList<SdtPassFailVerdict>();
        }

        public DbDataValidList<BitErrorPassFailVerdict> BitErrorPassFailVerdict
        {
            get { return m_bitErrorPassFailVerdict; }
        }
        public DbDataValidList<SdtPassFailVerdict> SdtPassFailVerdict
        {
            get { return m_sdtPassFailVerdict; }
        }

        #region IDbTelecomPassFailVerdictSettings members
        IDbDataValidList<BitErrorPassFailVerdict> IDbTelecomPassFailVerdictSettings.BitErrorPassFailVerdict
        {
            get { return m_bitErrorPassFailVerdict; }
        }
        IDbDataValidList<SdtPassFailVerdict> IDbTelecomPassFailVerdictSettings.SdtPassFailVerdict
        {
            get { return m_sdtPassFailVerdict; }
        }
        #endregion
    }
}
