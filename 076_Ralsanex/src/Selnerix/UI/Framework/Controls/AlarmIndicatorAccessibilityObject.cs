/*
 * Accessibility object for an AlarmIndicator. It hands the indicator to the
 * XControlAccessibilityObject base, keeps a typed reference to it, and adds nothing to the
 * continued description.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class AlarmIndicatorAccessibilityObject : XControlAccessibilityObject
	{
		private readonly AlarmIndicator m_alarmindicator;
		
		public AlarmIndicatorAccessibilityObject(AlarmIndicator alarmindicator)
			: base(alarmindicator)
		{
			m_alarmindicator = alarmindicator;
		}
		
		/// <summary>
		/// Writes nothing to the writer, so this class adds no text of its own.
		/// </summary>
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
