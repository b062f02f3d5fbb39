using System;

namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	///  Represents the event arguments for the script error event.
	/// </summary>
	public class ScriptErrorEventArgs :	EventArgs
	{
		/// <summary>
		/// Represents the exception that occured.
		/// </summary>
		private readonly Exception exception;
		
		/// <summary>
		/// Creates a new instance of the ScriptErrorEventArgs object.
		/// </summary>
		/// <param name="exception">Represents the exception that occured.</param>
		public ScriptErrorEventArgs(Exception exception)
		{
			// May be an ErrorOccuredException whose details exist only in the player's error log.
			this.exception = exception;
		}
		
		/// <summary>
		/// Gets the exception that occured.
		/// </summary>
		public Exception Exception
		{
			get 
			{
				return exception;
			}
		}
	}
}
