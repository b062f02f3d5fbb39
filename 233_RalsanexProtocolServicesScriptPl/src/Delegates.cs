namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	/// Delegate involved when the script hass completed.
	/// </summary>
	public delegate void ScriptCompletedEventHandler(object sender, ScriptCompletedEventArgs e);
	
	/// <summary>
	/// Delegate invoked when an error has occured.
	/// </summary>
	public delegate void ScriptErrorEventHandler(object sender, ScriptErrorEventArgs e);
}
