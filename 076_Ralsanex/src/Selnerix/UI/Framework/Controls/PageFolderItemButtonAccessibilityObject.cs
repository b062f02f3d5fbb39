/*
 * Accessibility object for a PageFolderItemButton. The class itself can be subclassed, but its
 * empty continued description override is sealed, so derived classes cannot add a description
 * there.
 */
using Ralsanex.Selnerix.Windows.Controls;
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal class PageFolderItemButtonAccessibilityObject : XControlAccessibilityObject
	{
		private readonly PageFolderItemButton m_pageFolderItemButton;
		
		public PageFolderItemButtonAccessibilityObject(PageFolderItemButton pagefolderitembutton)
			: base(pagefolderitembutton)
		{
			m_pageFolderItemButton = pagefolderitembutton;
		}
		
		protected sealed override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
