namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// The platform's module collection; declared with the members the tree calls. Its GUID is not
	/// in the tree.
	/// </summary>
	public interface IModules
	{
		int Count
		{
			get;
		}

		/// <summary>
		/// The module at a 1-based position; each item is a module object (IModuleEx2).
		/// </summary>
		object this[[In] int n]
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
	}
}
