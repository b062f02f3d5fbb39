/*
 * Exposes a settable selection flag for items the user can select.
 */
using System;

namespace Ralsanex.Renderer.Otdr.Interfaces
{
	internal interface ISelectable
	{
		Boolean Selected { get; set; }
	}
}
