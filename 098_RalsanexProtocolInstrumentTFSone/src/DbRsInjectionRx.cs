/*
 * Holds trace settings: expected trace messages keyed by TraceFormat, the expected-format
 * selector, a bool named EnableTim and an OperationState container for copying the received trace.
 * The constructor creates every container. Each field is exposed through a concrete getter and an
 * explicit IDbRsInjectionRx member, and the expected-message map reaches interface callers through
 * AsReadOnly.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	[Serializable]
	public class DbRsInjectionRx : DbObject, IDbRsInjectionRx
	{
		#region Private fields
		private DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50> m_expectedTraceMessages;
		private DbDataValidList<TraceFormat> m_expectedTraceFormat;
		private DbData<bool> m_enableTim;
		/// <summary>
		/// DbDataContainer pairs OperationState with its interface IOperationState, so one field
		/// serves both getters. The public getter returns it as DbData&lt;OperationState&gt; and
		/// the interface getter as IDbData&lt;IOperationState&gt;.
		/// </summary>
		private DbDataContainer<OperationState, IOperationState> m_copyTraceFromReceivedOperation;
		#endregion

		#region Ctor / Dtor
		public DbRsInjectionRx()
		{
			m_expectedTraceMessages = new DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50>();
			m_expectedTraceFormat = new DbDataValidList<TraceFormat>();
			m_enableTim = new DbData<bool>();
			m_copyTraceFromReceivedOperation = new DbDataContainer<OperationState, IOperationState>();
		}
		#endregion
		
		#region Public properties
		public Dictionary<TraceFormat, DbData<StringContainerT50>> ExpectedTraceMessages
		{
			// The cast gives callers a Dictionary they can change, whereas the interface member
			// below returns the map through AsReadOnly.
			get { return (Dictionary<TraceFormat, DbData<StringContainerT50>>)m_expectedTraceMessages; }
		}
		
		public DbDataValidList<TraceFormat> ExpectedTraceFormat
		{
			get { return m_expectedTraceFormat; }
		}
		
		public DbData<bool> EnableTim
		{
			get { return m_enableTim; }
		}
		
		public DbData<OperationState> CopyTraceFromReceivedOperation
		{
			get { return m_copyTraceFromReceivedOperation; }
		}
		#endregion
		
		#region IDbRsInjectionRx interface properties
		IDictionary<TraceFormat, IDbData<IStringContainerT50>> IDbRsInjectionRx.ExpectedTraceMessages
		{
			get { return m_expectedTraceMessages.AsReadOnly(); }
		}
		
		IDbDataValidList<TraceFormat> IDbRsInjectionRx.ExpectedTraceFormat
		{
			get { return m_expectedTraceFormat; }
		}
		
		IDbData<bool> IDbRsInjectionRx.EnableTim
		{
			get { return m_enableTim; }
		}
		
		IDbData<IOperationState> IDbRsInjectionRx.CopyTraceFromReceivedOperation
		{
			get { return m_copyTraceFromReceivedOperation; }
		}
		#endregion
	}
}
