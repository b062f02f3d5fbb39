using System;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// Base for the controls that DynamicPanel fills; subclasses must override MemberData, because
	/// the base accessors throw.
	/// </summary>
	public class DynamicPanelMember : UserControl
	{
		/// <summary>
		/// Gets or sets the member data.
		/// </summary>
		/// <value>The member data.</value>
		public virtual IDynamicPanelMemberData MemberData
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Raises the <see cref="M:System.Windows.Forms.Control.CreateHandle"></see> method.
		/// </summary>
		protected override void CreateHandle()
		{
			// Skips creating a handle for a control that is already disposed.
			if (!IsDisposed)
			{
				base.CreateHandle();
			}
		}
	}
}
