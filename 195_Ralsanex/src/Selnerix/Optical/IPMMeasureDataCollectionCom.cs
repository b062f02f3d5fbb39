using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// COM face of <see cref="PMMeasureDataCollection"/> (its ComDefaultInterface): lets COM clients enumerate the
	/// items with For Each.
	/// </summary>
	[ComVisible (true)]
	[InterfaceType (ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPMMeasureDataCollectionCom
	{
		[DispId (-4)]
		IEnumerator GetEnumerator ();
	}
}
