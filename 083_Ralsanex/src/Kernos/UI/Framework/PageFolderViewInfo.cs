/*
 * Holds a page folder's view description: the title and description kept by ViewInfo, plus an
 * enabled flag, a sort priority and a position. Every constructor passes its values on to the
 * four-argument one, so any values left out default to empty strings, priority 0 and enabled.
 */
using System;


namespace Ralsanex.Kernos.UI.Framework
{
	public class PageFolderViewInfo : ViewInfo
	{
		#region ctors


		public PageFolderViewInfo()
			: this(String.Empty, String.Empty)
		{
		}


		public PageFolderViewInfo(String title, String description)
			: this(title, description, 0)
		{
		}

		
		public PageFolderViewInfo(String title, String description, Int32 priorityOrder)
			: this(title, description, true, priorityOrder)
		{
		}


		public PageFolderViewInfo(String title, String description, Boolean enabled, Int32 priorityOrder)
			: base(title, description)
		{
			// Minus one marks a folder that has not been placed yet; only code inside this
			// assembly can assign Position.
			m_position = -1;
			m_viewPriorityOrder = priorityOrder;
			m_enabled = enabled;
		}


		#endregion ctors


		#region OverrideMethods


		public override void CopyTo(out IViewInfo destination)
		{
			// The constructor resets Position to -1, so Position is copied separately afterwards.
			destination = new PageFolderViewInfo(Title, Description, Enabled, PriorityOrder);
			((PageFolderViewInfo)destination).Position = Position;
		}


		#endregion OverrideMethods


		#region PrivateMembers


		private readonly Boolean m_enabled = true;


		#endregion PrivateMembers


		#region Properties


		public Boolean Enabled
		{
			get
			{
				return m_enabled;
			}
		}


		public Int32 Position
		{
			get
			{
				return m_position;
			}
			internal set
			{
				m_position = value;
			}
		}


		public Int32 PriorityOrder
		{
			get
			{
				return m_viewPriorityOrder;
			}
		}


		#endregion Properties


		#region Fields


		private Int32 m_position;
		private readonly Int32 m_viewPriorityOrder;


		#endregion Fields
	}
}
