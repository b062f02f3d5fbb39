/*
 * A collection item for a ROIImage that copies a region of interest's bounds and text when
 * constructed, so later edits change only this item. Items are selectable by default, and Parent
 * stays null until it is set.
 */
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// ROIImageItem
	/// </summary>
	public class ROIImageItem : ITypedCollectionBaseItem<ROIImage>
	{
		public ROIImageItem(RegionOfInterest regionOfInterest)
		{
			// regionOfInterest must not be null.
			m_bounds = regionOfInterest.Bounds;
			m_text   = regionOfInterest.Text;
		}

		#region ITypedCollectionBaseItem Members

		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}

		public bool Selectable
		{
			get { return m_selectable; }
			set { m_selectable = value; }
		}

		public ROIImage Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		#endregion

		public Rectangle Bounds
		{  
			get { return m_bounds; }
			set { m_bounds = value; }
		}

		private ROIImage m_parent;
		private Rectangle m_bounds;
		private string    m_text;
		private bool      m_selectable = true;

	}
}
