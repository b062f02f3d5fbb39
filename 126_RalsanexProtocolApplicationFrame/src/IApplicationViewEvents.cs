/*
 * Events a view raises when it is shown, hidden or closed.
 */
using System;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IApplicationViewEvents
	{
		event EventHandler ViewShowing;
		event EventHandler ViewHiding;
		event EventHandler ViewClosing;
	}
}
