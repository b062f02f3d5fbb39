namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// The platform controller's default interface (PlcPlatformClass implements it); declared with
	/// the member the tree reads. Its GUID is not in the tree.
	/// </summary>
	public interface IBasicPlatform
	{
		/// <summary>
		/// The installed modules; the collection is 1-based.
		/// </summary>
		IModules Modules
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
