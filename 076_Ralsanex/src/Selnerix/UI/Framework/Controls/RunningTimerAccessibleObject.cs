/*
 * Accessibility object for a RunningTimer. It hands the timer to the XControl base, keeps a typed
 * reference, and its continued description override adds nothing.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class RunningTimerAccessibleObject : XControlAccessibilityObject
	{
		private readonly RunningTimer m_runningtimer;
		
		public RunningTimerAccessibleObject(RunningTimer runningtimer)
			: base(runningtimer)
		{
			m_runningtimer = runningtimer;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter xdoc)
		{
		}
	}
}
