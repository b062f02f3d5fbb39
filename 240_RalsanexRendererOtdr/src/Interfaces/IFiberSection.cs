/*
 * Marks a selectable item that carries a settable fiber section.
 */
using Ralsanex.Otdr;

namespace Ralsanex.Renderer.Otdr.Interfaces
{
	internal interface IFiberSection : ISelectable
	{
		FiberSection FiberSection { get; set; }
	}
}
