/*
 * Forces an XButton back to its released look. It writes the button's private state fields through
 * reflection, stops any key repeater the button holds, and then invalidates the button so it
 * repaints.
 */
namespace Ralsanex.Catalog.Cuif
{
	using System;
	using System.Reflection;
	using Kernos.Windows.Controls;

	/// <summary>
	/// This class provides extension methods for the <see cref="XButton"/> class.
	/// </summary>
	public static class XButtonClassExtensions
	{

		/// <summary>
		/// This method allows to reset the button state.
		/// </summary>
		/// <param name="button">The <see cref="XButton"/> instance.</param>
		public static void Reset(this XButton button)
		{
			Type xbuttonClass = typeof(XButton);
			// DeclaredOnly limits the search to fields declared on XButton itself, not on its base
			// classes.
			FieldInfo buttonState = xbuttonClass.GetField("m_buttonState",
				 BindingFlags.GetField | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly);
			buttonState.SetValue(button, System.Windows.Forms.ButtonState.Normal);
			FieldInfo pushedDown = xbuttonClass.GetField("m_bPushedDown",
				 BindingFlags.GetField | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly);
			pushedDown.SetValue(button, false);
			FieldInfo keyRepeater = xbuttonClass.GetField("m_keyRepeater",
				 BindingFlags.GetField | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly);
			object keyRepeaterInstance = keyRepeater.GetValue(button);
			if (keyRepeaterInstance != null)
			{
				// The repeater's type is loaded by full name from XButton's own assembly; the true
				// argument makes GetType throw if the type is not there.
				MethodInfo stopRepeatMethod = xbuttonClass.Assembly.GetType("Ralsanex.Kernos.Windows.Controls.KeyRepeater", true).GetMethod(
					 "Stop");
				if (stopRepeatMethod != null)
				{
					stopRepeatMethod.Invoke(keyRepeaterInstance, null);
				}
			}
			// Invalidate schedules a repaint so the reset state becomes visible.
			button.Invalidate();
		}
	}
}
