/*
 * An abstract base for workspace builders that adds a border style setting to WorkspaceBuilder.
 * Each constructor passes the ID, the keep-alive flag and the view tag on to the base.
 */
namespace Ralsanex.Kernos.UI.Framework
{
	public abstract class UserControlWorkspaceBuilder : WorkspaceBuilder
	{

		#region Constructors

		protected UserControlWorkspaceBuilder( ViewID ID )
			: base( ID )
		{

		}

		protected UserControlWorkspaceBuilder( ViewID ID, bool keepAlive )
			: base( ID, keepAlive )
		{
		}

		protected UserControlWorkspaceBuilder( ViewID ID, bool keepAlive, object viewTag )
			: base( ID, keepAlive, viewTag )
		{
		}

		protected UserControlWorkspaceBuilder( ViewID ID, bool keepAlive, object viewTag, System.Windows.Forms.BorderStyle borderStyle )
			: base( ID, keepAlive, viewTag )
		{
			m_borderStyle = borderStyle;
		}

		#endregion

		public System.Windows.Forms.BorderStyle BorderStyle
		{
			get
			{
				return m_borderStyle;
			}
			set
			{
				m_borderStyle = value;
			}
		}

		#region Private members

		/// <summary>
		/// This defaults to FixedSingle. Only the four-argument constructor or the BorderStyle
		/// setter changes it.
		/// </summary>
		private System.Windows.Forms.BorderStyle m_borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

		#endregion

	}
}
