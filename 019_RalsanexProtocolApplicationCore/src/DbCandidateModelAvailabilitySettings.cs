/*
 * Serializable database object holding one boolean flag in a DbData<bool> that the constructor
 * creates.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    [Serializable]
    public class DbCandidateModelAvailabilitySettings : DbObject, IDbCandidateModelAvailabilitySettings
    {
        private DbData<bool> m_candidateModelAvailability;

        public DbCandidateModelAvailabilitySettings()
        {
            m_candidateModelAvailability = new DbData<bool>();
        }

        #region IDbCandidateModelAvailabilitySettings interface

        /// <summary>
        /// Class callers get the concrete DbData&lt;bool&gt;, and interface callers get the same
        /// instance as IDbData&lt;bool&gt;, so a change made through either view is seen by both.
        /// </summary>
        public DbData<bool> CandidateModelAvailability
        {
            get { return m_candidateModelAvailability; }
        }

        #endregion
        #region IDbCandidateModelAvailabilitySettings Members


        IDbData<bool> IDbCandidateModelAvailabilitySettings.CandidateModelAvailability
        {
            get { return m_candidateModelAvailability; }
        }

        #endregion
    }
}
