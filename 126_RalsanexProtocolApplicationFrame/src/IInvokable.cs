/*
 * Thread-marshalling members with the same shapes as a Windows Forms Control's: InvokeRequired,
 * synchronous Invoke, and BeginInvoke paired with EndInvoke on the returned IAsyncResult.
 */
using System;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IInvokable
	{
		IAsyncResult BeginInvoke(Delegate method);
		IAsyncResult BeginInvoke(Delegate method, params Object[] args);
		Object EndInvoke(IAsyncResult result);
		Object Invoke(Delegate method);
		Object Invoke(Delegate method, params Object[] args);
		Boolean InvokeRequired { get; }
	}
}
