using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the common models to the report generation operations
    /// </summary>
    [Serializable]
    public class DbReportGenerationModel : DbObject, IDbReportGenerationModel
    {

        #region field
        private DbData<Boolean> m_generateReport;
        #endregion
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DbReportGenerationModel"/> class.
        /// </summary>
        public DbReportGenerationModel()
        {
            // The data holder is created once and never replaced, so GenerateReport is never null
            // and formatters can read into it directly.
            m_generateReport = new DbData<bool>();
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets a reference to the generate report
        /// </summary>        
        /// <value>        
        /// The generate report.
        /// </value>    
        public DbData<Boolean> GenerateReport
        {
            get
            {
                return m_generateReport;
            }
        }
        #endregion 
        #region IDbReportGenerationModel implementation

        /// <summary>
        /// Gets a reference to the generate report
        /// </summary>        
        /// <value>        
        /// The generate report.
        /// </value>    
        IDbData<bool> IDbReportGenerationModel.GenerateReport
        {
            // The interface view returns the same instance as the public property, so changes made
            // through either are seen by both.
            get { return m_generateReport; }
        }
        #endregion    
    }
}
