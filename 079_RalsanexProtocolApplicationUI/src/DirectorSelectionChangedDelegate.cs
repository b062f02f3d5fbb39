using System;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Delegate class representing the signature of the DirectorSelectionChanged event function.
	/// </summary>
	/// <param name="selectedIndex">The newly selected index.</param>
	public delegate void DirectorSelectionChangedDelegate(Int32 selectedIndex);
}
