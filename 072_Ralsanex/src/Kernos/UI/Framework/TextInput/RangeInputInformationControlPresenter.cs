/*
 * Copies the settings' maximum and minimum, turned into strings, into the range control once at
 * construction; it keeps no reference, so later setting changes never reach the control.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Drawing;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	public class RangeInputInformationControlPresenter
	{
		public RangeInputInformationControlPresenter(RangeInputInformationControl rangeInputInformationControl, IMaskRangeTextInputSettings maskRangeTextInputSettings)
		{
				rangeInputInformationControl.MaxValue = maskRangeTextInputSettings.MaxValue.ToString();
				rangeInputInformationControl.MinValue = maskRangeTextInputSettings.MinValue.ToString();
		}
	}
}
