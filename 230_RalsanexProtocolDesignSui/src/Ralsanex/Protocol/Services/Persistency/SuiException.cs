/*
 * Exception for the persistency service. It adds an optional table key string to the usual message
 * and inner exception, and the key stays empty until whoever throws it sets the key.
 */
using System;

namespace Ralsanex.Protocol.Services.Persistency
{
	public class SuiException : ApplicationException
	{
		#region attributes
		private String m_tableKey = String.Empty;
		#endregion
	
		#region constructor
		public SuiException() : base() {}
		public SuiException(String message) : base(message) {}
		public SuiException(String message, Exception inner)
			: base(message, inner) {}
		#endregion
	
		#region properties
		public string TableKey
		{
			get
			{
				return m_tableKey;
			}
			set
			{
				m_tableKey = value;
			}
		}
		#endregion
	}
}
