namespace Ralsanex.Selnerix.Plc.PlcConfiguration.Interop
{
	// Types of the platform configuration's type library that the integrated application
	// interfaces return; nothing in the tree calls a member of them, and their GUIDs are not in
	// the tree.

	/// <summary>
	/// The modules given to an integrated application with its parameters.
	/// </summary>
	public interface IParamModules
	{
	}

	/// <summary>
	/// The module specifications an integrated application runs on.
	/// </summary>
	public interface IModuleSpecs
	{
	}
}
