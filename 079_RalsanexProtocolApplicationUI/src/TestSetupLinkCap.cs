namespace Ralsanex.Protocol.Application.UI
{       
	/// <summary>
	/// The connection capability indicates if a terminus is capable of having the source or destination changed
	/// </summary>
	/// <remarks>
	/// It is expected the master terminus list will originate from the normalized path information 
	/// provided by the stack manager.  This enum will help the front end determine which endpoints are 
	/// editable (Arrow in his case) and which are not (where value is <see cref="TestSetupLinkCap.None"/>)
	/// </remarks>
	public enum TestSetupLinkCap
	{
		/// <summary>
		/// No user UI capability to change 
		/// </summary>
		None = 0,
		/// <summary>
		/// A UI graphic element allows for changing the connection
		/// </summary>
		Arrow = 1
	}
}
