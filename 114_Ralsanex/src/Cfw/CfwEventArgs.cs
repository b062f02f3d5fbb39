using System;

namespace Ralsanex.Cfw
{
	/// <summary>
	/// Arguments of a framework event: the context it happens in.
	/// </summary>
	public class CfwEventArgs : EventArgs
	{
		private IContext context;

		public CfwEventArgs(IContext context)
		{
			this.context = context;
		}

		public IContext Context
		{
			get { return context; }
		}
	}
}
