/*
 * Serializable database object holding six string fields describing a report job. Each field is a
 * DbData<string> created in the constructor and never replaced, so callers change values through
 * those objects, not through setters. Every field is exposed twice, as the concrete DbData<string>
 * and as the interface's IDbData<String>, and both return the same instance.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
	[Serializable]
	public class DbReportJobInformationModel : DbObject, IDbReportJobInformationModel
	{
		#region '.ctors'
		/// <summary>
		/// All six fields are created here, so no property returns null on a freshly built model.
		/// </summary>
		public DbReportJobInformationModel()
		{
			m_jobId = new DbData<string>();
			m_circuitId = new DbData<string>();
			m_contractorName = new DbData<string>();
			m_customerName = new DbData<string>();
			m_operatorName = new DbData<string>();
			m_comment = new DbData<string>();
		}
		#endregion '.ctors'

		#region Members

		/// <summary>
		/// Not readonly, yet nothing in this class reassigns these fields after construction.
		/// </summary>
		private DbData<string> m_jobId;
		private DbData<string> m_circuitId;
		private DbData<string> m_contractorName;
		private DbData<string> m_customerName;
		private DbData<string> m_operatorName;
		private DbData<string> m_comment;

		#endregion Members

		#region Properties

		public DbData<string> JobId
		{
			get
			{
				return m_jobId;
			}
		}

		public DbData<string> CircuitId
		{
			get
			{
				return m_circuitId;
			}
		}

		public DbData<string> ContractorName
		{
			get
			{
				return m_contractorName;
			}
		}

		public DbData<string> CustomerName
		{
			get
			{
				return m_customerName;
			}
		}

		public DbData<string> OperatorName
		{
			get
			{
				return m_operatorName;
			}
		}

		public DbData<string> Comment
		{
			get
			{
				return m_comment;
			}
		}

		#endregion Properties
		
		#region Properties from IDbReportJobInformationModel

        /// <summary>
        /// Explicit implementation returns the same object as the public JobId, so a change made
        /// through either view is seen by the other.
        /// </summary>
        IDbData<String> IDbReportJobInformationModel.JobId
        {
            get
            {
                return m_jobId;
            }
        }

        IDbData<String> IDbReportJobInformationModel.CircuitId
        {
            get
            {
                return m_circuitId;
            }
        }

        IDbData<String> IDbReportJobInformationModel.ContractorName
        {
            get
            {
                return m_contractorName;
            }
        }

        IDbData<String> IDbReportJobInformationModel.CustomerName
        {
            get
            {
                return m_customerName;
            }
        }

        IDbData<String> IDbReportJobInformationModel.OperatorName
        {
            get
            {
                return m_operatorName;
            }
        }

        IDbData<String> IDbReportJobInformationModel.Comment
        {
            get
            {
                return m_comment;
            }
        }

        #endregion Properties from IDbReportJobInformationModel
	}
}
