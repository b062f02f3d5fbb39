namespace Ralsanex.Cfw
{
	using System;
	using Ralsanex.Cfw.Optical;

	/// <summary>
	/// Data class for passing data to a (static) remote method.
	/// </summary>
	[Serializable]
	public class RemoteCallData: BaseConfig
	{
		/// <summary>
		/// Constructor
		/// </summary>
		internal RemoteCallData(): base(typeof(RemoteCallData))
		{}
		
		/// <summary>
		/// The action to call (name of the method).
		/// </summary>
		public string Action
		{
			// Name of the method to call on the remote side.
			get { return action; }
			set { action = value; }
		}
		
		/// <summary>
		/// The optional parameters to pass.
		/// </summary>
		public object[] Parameters
		{
			get { return parameters; }
			set { parameters = value; }
		}
		
		/// <summary>
		/// The container handling the result.
		/// </summary>
		public IRemoteCallResult Result
		{
			get { return resultAction; }
			set { resultAction = value; }
		}

		// ---------------- Data members ----------------

		private string action;
		/// <summary>
		/// Fields travel with the object when it is serialized. Parameters items and Result must
		/// therefore be serializable or marshal-by-reference. Parameters may be null.
		/// </summary>
		private object[] parameters;
		private IRemoteCallResult resultAction;
	}
}
