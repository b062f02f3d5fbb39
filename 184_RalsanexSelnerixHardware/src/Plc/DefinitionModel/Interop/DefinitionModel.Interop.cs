using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.Plc.DefinitionModel.Interop
{
	// The installed-product registry's COM types that Catalog reads (the platform definition model).
	// GUIDs and DispIds are the ones 192's detection declares for the same interfaces and class
	// (Detection/IDynamicObjectListProviders.cs, ERInstalledModule.cs, SysDefModelModuleIdentifier.cs);
	// only the members Catalog calls are declared, so the interfaces bind by DispId.

	/// <summary>
	/// The installed-product query: the installed module of a module id, or null when none is
	/// installed. Its GUID is not in the tree.
	/// </summary>
	public interface IERInstalledProductQuery
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		IERInstalledModule InstalledModuleFromID(int nModuleID, bool bKeep);
	}

	[ComImport, Guid("7749D64E-A8BD-11D4-8560-00D0B7834D49"), ClassInterface(ClassInterfaceType.None)]
	public class InstalledProductCollectionClass : IERInstalledProductQuery
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IERInstalledModule InstalledModuleFromID(int nModuleID, bool bKeep);
	}

	[ComImport, Guid("7749D651-A8BD-11D4-8560-00D0B7834D49"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IERInstalledModule
	{
		[DispId(5)]
		IERComponentCollection ComponentCollection { get; }
	}

	[ComImport, Guid("7472F867-A995-11D4-8560-00D0B7834D49"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IERComponentCollection
	{
		[DispId(1)]
		int Count { get; }

		/// <summary>
		/// The component at a 1-based position.
		/// </summary>
		[DispId(0)]
		IERComponent this[int nItem] { get; }
	}

	[ComImport, Guid("7472F86B-A995-11D4-8560-00D0B7834D49"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IERComponent
	{
		[DispId(1)]
		string Name { get; }
	}
}
