using System;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Base Exception for Remote Control
	/// </summary>
	[Serializable]
	public class RemoteControlException : System.ApplicationException
	{
		/// <summary>
		/// Defaults used when a constructor gets no address or port: the text form of
		/// IPAddress.None and -1.
		/// </summary>
		private string	m_serverAddress	=	System.Net.IPAddress.None.ToString();
		private int		m_port			=	-1;
		private RemoteControlExceptionCause	m_cause = RemoteControlExceptionCause.Unknown;

		/// <summary>
		/// Possible exception causes.
		/// </summary>
		public enum RemoteControlExceptionCause : int
		{
			/// <summary>
			/// Host name is not convertible by gethostbyname
			/// </summary>
			CanNotResolveHostName	=	0,
			/// <summary>
			/// No Catalog are indexed by the remote server catalog.
			/// </summary>
			NoCatalog				=	1,
			/// <summary>
			/// Remote server host is not reachable
			/// </summary>
			RemoteServerUnreachable	=	2,
			/// <summary>
			/// Unknown cause
			/// </summary>
			Unknown					=	3,
		}
		
		/// <summary>
		/// Create a new instance of RemoteControlException.
		/// </summary>
		public RemoteControlException() : base() {}

		/// <summary>
		/// Create a new instance of RemoteControlException
		/// </summary>
		/// <param name="message">Message of this exception</param>
		public RemoteControlException(string message): base(message){}  
		
		/// <summary>
		/// Create a new instance of RemoteControlException
		/// </summary>
		/// <param name="message">Message of this exception</param>
		/// <param name="inner">Inner exception included into this exception</param>
		public RemoteControlException(string message, Exception inner) : base(message, inner) {}
		
		/// <summary>
		/// Create a new instance of RemoteControlException.
		/// </summary>
		/// <param name="serverAddress">Remote host with exception.</param>
		/// <param name="cause">Exception cause.</param>
		/// <param name="message">Displayed exception message.</param>
		/// <param name="inner">Inner exception</param>
		public RemoteControlException(string serverAddress, RemoteControlExceptionCause cause, string message, Exception inner) : base (message, inner) 
		{
			// The port keeps its default of -1 with this overload.
			m_serverAddress	=	serverAddress;
			m_cause			=	cause;
		}

		/// <summary>
		/// Create a new instance of RemoteControlException.
		/// </summary>
		/// <param name="serverAddress">Remote host with exception.</param>
		/// <param name="port">Port number.</param>
		/// <param name="cause">Exception cause.</param>
		/// <param name="message">Displayed exception message.</param>
		/// <param name="inner">Inner exception</param>
		public RemoteControlException(string serverAddress, int port, RemoteControlExceptionCause cause, string message, Exception inner) : base (message, inner) 
		{
			m_serverAddress	=	serverAddress;
			m_port			=	port;
			m_cause			=	cause;
		}

		/// <summary>
		/// Return the ip address or host name
		/// </summary>
		public string	ServerAddress
		{
			get { return m_serverAddress;	}
		}

		/// <summary>
		/// Return the Port number
		/// </summary>
		public int		Port
		{
			get { return m_port;			}
		}

		/// <summary>
		/// Return an enum of cause
		/// </summary>
		/// <seealso cref="RemoteControlExceptionCause" />
		public RemoteControlExceptionCause Cause
		{
			get { return m_cause;			}
		}
	}
}
