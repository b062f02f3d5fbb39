namespace Ralsanex.Kernos.UI.Framework
{
	/// <summary>
	/// Values used to distinguish contextual environments for a particular type.
	/// </summary>
	public class ViewContext
	{
		public ViewContext( object context )
		{
			m_context = context;
		}

		public override string ToString()
		{
			// A null context throws here, because the constructor accepts null.
			return m_context.ToString();
		}

		#region Private members
		private readonly object m_context;
		#endregion
	}
}
