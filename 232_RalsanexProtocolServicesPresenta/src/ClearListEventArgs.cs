/*
 * Raised during Clear after the selection empties, before cells leave.
 */
using System;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class ClearListEventArgs : EventArgs
	{
	}
}
