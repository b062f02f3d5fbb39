/*
 * Accessibility object for a PageFolder. It passes the folder to the XControl base, keeps a typed
 * reference, and its continued description override writes nothing.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class PageFolderAccessibilityObject : XControlAccessibilityObject
	{
		private readonly PageFolder m_pagefolder;
		
		public PageFolderAccessibilityObject(PageFolder pagefolder)
			: base(pagefolder)
		{
			m_pagefolder = pagefolder;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
