/*
 * Database object that keeps one list container of correlated log event records, created empty by
 * the constructor and never replaced. The public CorrelatedRecords property gives it to callers
 * that work with the concrete LogEventContainerCpp type. The explicit IDbTestLoggerCpp property
 * gives it to callers that only know ILogEventContainerCpp. Both getters return the same field, so
 * callers of either one reach the same container.
 */
using System;
using System.Security.Permissions;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
   /// <summary>
   /// Used to define classes to be serialized and support database mapping.
   /// </summary>
   [Serializable]
   public class DbTestLoggerCpp : DbObject, IDbTestLoggerCpp
   {
      /// <summary>
      /// Assigned once by the constructor, so it is not null after construction, despite the null
      /// initializer.
      /// </summary>
      DbDataListContainer<LogEventContainerCpp, ILogEventContainerCpp> m_correlatedRecords = null;
   
      /// <summary>
      /// Constructor
      /// </summary>
      public DbTestLoggerCpp() : base()
      {
         m_correlatedRecords = new DbDataListContainer<LogEventContainerCpp, ILogEventContainerCpp>();
      }

      #region IDbTestLoggerCpp property

      /// <summary>
      /// <see cref="IDbTestLoggerCpp.CorrelatedRecords"/>
      /// </summary>
#pragma warning disable 1591 // Missing XML comment
      public DbData<List<LogEventContainerCpp>> CorrelatedRecords
      {
         get { return m_correlatedRecords; }
      }

      /// <summary>
      /// This explicit implementation is reached only through an IDbTestLoggerCpp reference; it
      /// returns the same field as the public property.
      /// </summary>
      IDbData<IList<ILogEventContainerCpp>> IDbTestLoggerCpp.CorrelatedRecords
      {
         get { return m_correlatedRecords; }
      }
#pragma warning restore 1591
      #endregion
   }
}
