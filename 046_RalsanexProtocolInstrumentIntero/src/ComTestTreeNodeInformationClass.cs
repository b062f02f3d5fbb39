/*
 * Gives access to the information object that GetNodeInformation returns, whose single call
 * reports a node's position for a chosen direction as a further COM object.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ComImport]
	[Guid("c2a9a031-111d-4022-b508-91cf3d3cff95")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComTestTreeNodeInformationClass : ITestTreeNodeInformation, ComTestTreeNodeInformation
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTestTreeNodePosition GetNodePosition([In] ETestTreeNodeDirection nodeDirection);
	}
}
