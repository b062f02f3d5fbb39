using System;

namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	///  Represents the event arguments for the script completed event.
	/// </summary>
	public class ScriptCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// Represents the return code as set from the script.
		/// </summary>
		private readonly int returnCode;

		/// <summary>
		/// Creates a new instance of the ScriptCompletedEventArgs object.
		/// </summary>
		/// <param name="returnCode">Represents the return code of the script.</param>
		public ScriptCompletedEventArgs(int returnCode)
		{
			// Holds whatever value the runner passes, which is 0 or the script's Int32 return
			// value.
			this.returnCode = returnCode;
		}

		/// <summary>
		/// Gets the return code of the script.
		/// </summary>
		public int ReturnCode
		{
			get 
			{
				return returnCode;
			}
		}
	}
}
